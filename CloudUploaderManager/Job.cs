/*
 * Runs one upload job on a background thread. Create reads the job's info from its folder and
 * takes a clone of the matching connector. Start marks the job Processing and launches JobProcess,
 * which hands the info to the connector, maps its result code and returns the status to Idle. Stop
 * only asks the connector to stop; the status changes when JobProcess ends.
 */
using CloudUploaderBase;
using System;
using System.Threading;

namespace CloudUploaderManager
{
    public class Job
    {
        /// <summary>
        /// Passed by ref to the connector in JobProcess, so the connector can update or replace it.
        /// </summary>
        private JobInfo _info;

        private JobStatusCode _jobStatusCode;

        private string _jobStatusString;

        private IConnector _connector;

        private string _jobDir;

        private JobResultCode _jobResultCode;
        private Thread hProcessThread;

        public JobInfo Info
        {
            get { return _info; }
            set { _info = value; }
        }

        public JobResultCode Result
        {
            // Only JobProcess sets this value. It keeps its previous value, at first the enum
            // default, until a run maps a known connector result.
            get { return _jobResultCode; }
        }

        public IConnector Connector
        {
            get { return _connector; }
            set { _connector = value; }
        }

        public JobStatusCode JobStatus
        {
            get { return _jobStatusCode; }
            set { _jobStatusCode = value; }
        }

        public String JobDir
        {
            get { return _jobDir; }
            set { _jobDir = value; }
        }

        public String JobStatusString
        {
            get { return _jobStatusString; }
            set { _jobStatusString = value; }
        }

        public Job()
        {
            Info = new JobInfo();
            JobStatus = JobStatusCode.Idle;
        }

        public bool Create(string sJobDir)
        {
            JobDir = sJobDir;

            Info.Create(JobDir);
            // A null or empty ID after loading makes Create fail with Connector still null, so
            // ShowConfiguration, JobProcess and Stop then do nothing with it.
            if (String.IsNullOrEmpty(Info.ID))
                return false;

            IConnector connector = ConnectorManager.GetConnectorById(Info.SettingID);

            if (connector == null)
            {

                return false;
            }

            // Cloned so each job works on its own connector instance rather than the one held by
            // ConnectorManager.
            Connector = connector.Clone();
			return true;
        }

        public void Close()
        {

        }

        public void ShowConfiguration()
        {
            if (Connector != null)
                Connector.ShowJobConfigDialog(Info.ID);
        }

        public void JobProcess()
        {
            if (Connector != null)
            {              
                ConnectorResultCode resultCode = Connector.StartJob(ref _info);

				ServiceManager.GetLogger().WriteMessage(String.Format("Finish Job:{0}", resultCode.ToString()));

				Thread.Sleep(500);

                // Any other result code matches no case and leaves Result unchanged.
                switch (resultCode)
                {
                    case ConnectorResultCode.Success:
                        _jobResultCode = JobResultCode.Success;
                        break;

                    case ConnectorResultCode.Failed:
                        _jobResultCode = JobResultCode.Failed;
                        break;

                    case ConnectorResultCode.Abort:
                        _jobResultCode = JobResultCode.Abort;
                        break;
                }
            }

            // The status returns to Idle only after Result is set, so pollers that see Idle
            // read the final result. A job without a connector goes back to Idle at once.
            _jobStatusCode = JobStatusCode.Idle;
        }

        public void Start()
        {
            // Set before the thread starts, so pollers never see Idle between Start and the thread
            // beginning. A background thread does not keep the process alive.
            _jobStatusCode = JobStatusCode.Processing;

            hProcessThread = new Thread(this.JobProcess);
            hProcessThread.IsBackground = true;
            hProcessThread.Name = "Main JobProcess Thread";
            hProcessThread.Start(); 
        }

        public void Stop()
        {
            if (Connector != null)
                Connector.StopJob(Info.ID);
        }
    }
}

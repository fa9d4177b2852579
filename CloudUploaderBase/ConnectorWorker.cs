/*
 * Runs connector jobs through an IConnectorOperation set beforehand. PerformRetainDirectory logs
 * on and fetches a directory, raising this class's events around each step. PerformUploadJob
 * checks local files, logs on and uploads each file of a job not yet marked as uploaded, reporting
 * to the job observer and logger from ServiceManager. Only one upload job runs at a time, guarded
 * by IsWorking under _workingLock. Stop sets a flag that the upload job reads after logon and
 * after each upload, and the job then ends as aborted. Per-file outcomes are written back into the
 * job's UploadedItems, so a later run retries only what has not succeeded.
 */
using System;
using System.Collections.Generic;


namespace CloudUploaderBase
{
    public class ConnectorWorker
    {
        /// <summary>
        /// Set by Stop and cleared at the start of each upload job. It is only read between steps,
        /// so a logon or upload already under way finishes before the stop takes effect.
        /// </summary>
        private bool _stopRequest = false;
        private IConnectorOperation _operation;
        /// <summary>
        /// Guards the check and set of IsWorking, so two threads cannot both start a job.
        /// </summary>
        private readonly object _workingLock = new object();

        /// <summary>
        /// Only settable from outside. It must be set before any Perform call, since those methods
        /// call through it without a null check.
        /// </summary>
        public IConnectorOperation Operation
        {
            private get { return _operation; }
            set { _operation = value; }
        }

        private bool _bIsWorking = false;
        /// <summary>
        /// True from the start of an upload job until its end report; PerformRetainDirectory does
        /// not set it.
        /// </summary>
        public bool IsWorking
        {
            get { return _bIsWorking; }
            private set { _bIsWorking = value; }
        }


        /// <summary>
        /// Begin events pass a null result and end events pass the step's result; the sender is
        /// null in both.
        /// </summary>
        public event EventHandler<ConnectorResult> OnBeginLogon;
        public event EventHandler<ConnectorResult> OnEndLogon;
        public event EventHandler<ConnectorResult> OnBeginRetainDirectory;
        public event EventHandler<ConnectorResult> OnEndRetainDirectory;
        public event EventHandler<ConnectorResult> OnBeginUploadOneFile;
        public event EventHandler<ConnectorResult> OnEndUploadOneFile;

        public ConnectorWorker()
        {
        }
        public ConnectorWorker(IConnectorOperation operation)
        {
            Operation = operation;
        }

        /// <summary>
        /// Logs on and, only if that succeeds, fetches the directory; returns true only when both
        /// steps succeed. The four logon and directory events are raised without a null check, so
        /// each must have a subscriber. After a failed logon, directory stays the empty instance
        /// created first.
        /// </summary>
        public bool PerformRetainDirectory(out ApplicationDirectory directory)
        {
            directory = new ApplicationDirectory();
            OnBeginLogon(null, null);
            ConnectorResult result;
            Operation.Logon(out result);
            OnEndLogon(null, result);
            ServiceManager.GetLogger().WriteMessage(String.Format("Logon. ResultCode:{0},Description:{1}", result.Result, result.Description));
            if (result.Result == ConnectorResultCode.Success)
            {
                OnBeginRetainDirectory(null, null);
                Operation.RetainDirectory(out directory, out result);
                OnEndRetainDirectory(null, result);
                ServiceManager.GetLogger().WriteMessage(String.Format("RetainDirectory. ResultCode:{0},Description:{1}", result.Result, result.Description));
                return result.Result == ConnectorResultCode.Success;
            }
            return false;
        }

        /// <summary>
        /// Only affects a running PerformUploadJob; a stop requested while no job runs is cleared
        /// when the next job starts.
        /// </summary>
        public void Stop()
        {
            _stopRequest = true;
        }
        /// <summary>
        /// Uploads every file of jobInfo whose status is not Upload_Succed into folder and returns
        /// the final code: Failed for a failed check, logon or upload, Abort after Stop, otherwise
        /// the last step's result. An upload failure ends the job at that file and leaves the rest
        /// untried. When no file is left to upload, the result is the logon's.
        /// </summary>
        public ConnectorResultCode PerformUploadJob(ref JobInfo jobInfo, String folder)
        {
            ConnectorResult result = new ConnectorResult();
            // Checked and set under one lock and before the try, so a call made while a job runs
            // returns at once and leaves that job's flag, stop request and end report alone.
            lock (_workingLock)
            {
                if (IsWorking)
                {
                    result.Result = ConnectorResultCode.Failed;
                    result.Description = "The job is uploading";
                    return result.Result;
                }
                IsWorking = true;
            }
            // Reset after IsWorking is claimed, so a Stop made before this job began does not
            // abort it.
            _stopRequest = false;
            try
            {
                // Every exit below throws into the catch. The finally block then clears
                // IsWorking and ends the job with the current result.
                // Clears the error left by a previous run.
                jobInfo.UploadedItems.UpdateLastError("");
                ServiceManager.GetJobObserver().OnBeginProcessJob(jobInfo.ID);
                // The loop walks this copy of the keys rather than the live collection, because it
                // writes Items[item] as it goes.
                String[] uploadedItems = new String[jobInfo.UploadedItems.Items.Keys.Count];
                jobInfo.UploadedItems.Items.Keys.CopyTo(uploadedItems,0);
                // Only Failed ends the job here, and no last error is set, so the job keeps the
                // empty one set above.
                Operation.CheckLocalFiles(uploadedItems, out result);
                if (result.Result == ConnectorResultCode.Failed)
                {
                    throw new Exception();
                }
                ServiceManager.GetJobObserver().OnBeginLogOn(jobInfo.ID);
                Operation.Logon(out result);
                ServiceManager.GetJobObserver().OnEndLogOn(jobInfo.ID, result.ConvertToJobResult());
                ServiceManager.GetLogger().WriteMessage(String.Format("Logon. ResultCode:{0},Description:{1}", result.Result, result.Description));
                // Checked after logon returns, whatever its result; the observer then gets a
                // second OnEndLogOn carrying Abort.
                if (_stopRequest)
                {
                    ServiceManager.GetLogger().WriteMessage("stop by user");
                    jobInfo.UploadedItems.UpdateLastError(ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorCancelledlByUser));
                    result.Result = ConnectorResultCode.Abort;
                    result.Description = ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorCancelledlByUser);
                    ServiceManager.GetJobObserver().OnEndLogOn(jobInfo.ID, result.ConvertToJobResult());
                    throw new Exception();
                }
                // Only Failed stops the job; any other logon code goes on to the uploads.
                if (result.Result == ConnectorResultCode.Failed)
                {
                    jobInfo.UploadedItems.UpdateLastError(result.Description);
                    throw new Exception(); 
                }
                else
                {
                    // index counts every item in order, including ones skipped as already
                    // uploaded. For items A (uploaded), B and C, B is reported as 1 and C as 2.
                    int index = 0;
                    foreach (String item in uploadedItems)
                    {
                        String localPath = item;
                        FileStatus status = jobInfo.UploadedItems.Items[item];
                        if (status.Code != StatusCode.Upload_Succed)
                        {
                            ServiceManager.GetJobObserver().OnBeginProcessFile(jobInfo.ID,index, localPath);
                            Operation.UploadOneFile(localPath, folder, out result);
                            ServiceManager.GetLogger().WriteMessage(String.Format("UploadOneFile. FilePath:{0},UploadFolder:{1};ResultCode:{2},ResultDescription:{3}", localPath, folder, result.Result, result.Description));
                            // A stop seen after the last item's upload is ignored, so that file's
                            // result is still recorded: with three items, a stop after index 2
                            // lets the job end normally. After an earlier stop, the file just
                            // uploaded keeps its old status, so a later run uploads it again.
                            if (_stopRequest && index < uploadedItems.Length - 1)
                            {
                                jobInfo.UploadedItems.UpdateLastError(ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorCancelledlByUser));
                                ServiceManager.GetLogger().WriteMessage("stop by user");
                                result.Result = ConnectorResultCode.Abort;
                                result.Description = ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorCancelledlByUser);
                                ServiceManager.GetJobObserver().OnEndProcessFile(jobInfo.ID, index, localPath, result.ConvertToJobResult());
                                throw new Exception();
                            }
                            FileStatus fstatus = new FileStatus();
                            // Any code other than Success marks the file Upload_Failed.
                            fstatus.Code = (result.Result == ConnectorResultCode.Success) ? StatusCode.Upload_Succed : StatusCode.Upload_Failed;
                            fstatus.Error = result.Description;
                            jobInfo.UploadedItems.UpdateStatus(localPath, fstatus);
                            // The status check at the top of the loop reads this map, so a later
                            // run skips a file marked Upload_Succed here.
                            jobInfo.UploadedItems.Items[item] = fstatus;
                            ServiceManager.GetJobObserver().OnEndProcessFile(jobInfo.ID, index, localPath, result.ConvertToJobResult());
                            // The first failed upload ends the job; files after it keep their
                            // status and are tried on the next run.
                            if (result.Result != ConnectorResultCode.Success)
                            {
                                jobInfo.UploadedItems.UpdateLastError(result.Description);
                                throw new Exception();
                            }
                        }
                        ++index;
                    }
                }
            }
            catch (Exception e)
            {
                // The exits above leave a result other than Success. An exception from a
                // connector or file call can leave the last step's Success, so it ends the job
                // as failed with its message.
                if (result.Result == ConnectorResultCode.Success)
                {
                    result.Result = ConnectorResultCode.Failed;
                    result.Description = e.Message;
                    jobInfo.UploadedItems.UpdateLastError(e.Message);
                }
            }
            finally
            {
                IsWorking = false;
                ServiceManager.GetJobObserver().OnEndProcessJob(jobInfo.ID, result.ConvertToJobResult());
            }
            // Returns the code of the same result that the end report was built from.
            return result.Result;
        }
        /// <summary>
        /// Uploads only files whose status is Canceled or Upload_Failed and skips all others. Each
        /// exit clears IsWorking and sends OnEndProcessJob itself, and a failed upload breaks out
        /// of the loop. The return comes from allSubmitted: Failed after a failed logon or upload,
        /// Abort after Stop.
        /// </summary>
        public ConnectorResultCode PerformUploadJob_Old(ref JobInfo jobInfo, String folder)
        {
            lock (_workingLock)
            {
                if (IsWorking)
                {
                    return ConnectorResultCode.Failed;
                }
                // Cleared inside the lock, together with claiming IsWorking.
                _stopRequest = false;
                IsWorking = true;
            }
            ServiceManager.GetJobObserver().OnBeginProcessJob(jobInfo.ID);
            ConnectorResult result;
            String[] uploadedItems = new String[jobInfo.UploadedItems.Items.Keys.Count];
            jobInfo.UploadedItems.Items.Keys.CopyTo(uploadedItems,0);
            Operation.CheckLocalFiles(uploadedItems,out result);
            if (result.Result == ConnectorResultCode.Failed)
            {
                ServiceManager.GetJobObserver().OnEndProcessJob(jobInfo.ID, result.ConvertToJobResult());
                IsWorking = false;
                return ConnectorResultCode.Failed;
            }
            // Stays false if logon fails, so the job returns Failed without trying any file.
            bool allSubmitted = false;
            ServiceManager.GetJobObserver().OnBeginLogOn(jobInfo.ID);
            Operation.Logon(out result);
            ServiceManager.GetJobObserver().OnEndLogOn(jobInfo.ID, result.ConvertToJobResult());
            ServiceManager.GetLogger().WriteMessage(String.Format("Logon. ResultCode:{0},Description:{1}", result.Result, result.Description));
            if (_stopRequest)
            {
                ServiceManager.GetLogger().WriteMessage("stop by user");
                jobInfo.UploadedItems.UpdateLastError(ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorCancelledlByUser));
                result.Result = ConnectorResultCode.Abort;
                result.Description = ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorCancelledlByUser);
                ServiceManager.GetJobObserver().OnEndLogOn(jobInfo.ID, result.ConvertToJobResult());
                ServiceManager.GetJobObserver().OnEndProcessJob(jobInfo.ID, result.ConvertToJobResult());
                IsWorking = false;
                return ConnectorResultCode.Abort;
            }
            if (result.Result == ConnectorResultCode.Failed)
            {
                jobInfo.UploadedItems.UpdateLastError(result.Description);
            }
            else
            {
                int index = 0;
                // Set before the loop, so a job with nothing to retry returns Success.
                allSubmitted = true;
                foreach (String item in uploadedItems)
                {
                    String localPath = item;
                    FileStatus status = jobInfo.UploadedItems.Items[item];
                    if (status.Code == StatusCode.Canceled || status.Code == StatusCode.Upload_Failed)
                    {
                        ServiceManager.GetJobObserver().OnBeginProcessFile(jobInfo.ID, index, localPath);
                        Operation.UploadOneFile(localPath, folder, out result);
                        ServiceManager.GetLogger().WriteMessage(String.Format("UploadOneFile. FilePath:{0},UploadFolder:{1};ResultCode:{2},ResultDescription:{3}", localPath, folder, result.Result, result.Description));
                        // A stop here ends the job after any file, the last one included, and that
                        // file's new status is not recorded.
                        if (_stopRequest)
                        {
                            jobInfo.UploadedItems.UpdateLastError(ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorCancelledlByUser));
                            ServiceManager.GetLogger().WriteMessage("stop by user");
                            result.Result = ConnectorResultCode.Abort;
                            result.Description = ConnectorException.GetErrorMessage(ConnectorErrorCodes.ErrorCancelledlByUser);
                            ServiceManager.GetJobObserver().OnEndProcessFile(jobInfo.ID, index, localPath, result.ConvertToJobResult());
                            ServiceManager.GetJobObserver().OnEndProcessJob(jobInfo.ID, result.ConvertToJobResult());
                            IsWorking = false;
                            return ConnectorResultCode.Abort;
                        }
                        FileStatus fstatus = new FileStatus();
                        fstatus.Code = (result.Result == ConnectorResultCode.Success) ? StatusCode.Upload_Succed : StatusCode.Upload_Failed;
                        fstatus.Error = result.Description;
                        jobInfo.UploadedItems.UpdateStatus(localPath, fstatus);
                        jobInfo.UploadedItems.Items[item] = fstatus;
                        ServiceManager.GetJobObserver().OnEndProcessFile(jobInfo.ID, index, localPath, result.ConvertToJobResult());
                        if (result.Result != ConnectorResultCode.Success)
                        {
                            jobInfo.UploadedItems.UpdateLastError(result.Description);
                            allSubmitted = false;
                            // Later files are left untouched, and the end report carries this
                            // file's failed result.
                            break;
                        }
                    }
                    ++index;
                }
            }
            ConnectorResultCode ret = (allSubmitted == true) ? ConnectorResultCode.Success : ConnectorResultCode.Failed;
            ServiceManager.GetJobObserver().OnEndProcessJob(jobInfo.ID, result.ConvertToJobResult());
            IsWorking = false;
            return ret;
        }

    }
}

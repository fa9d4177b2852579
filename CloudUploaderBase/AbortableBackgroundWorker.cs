using System.ComponentModel;
using System.Threading;

namespace CloudUploaderBase
{
    public class AbortableBackgroundWorker : BackgroundWorker
    {
        private Thread workerThread;

        /// <summary>
        /// Records the thread so Abort can target it, and forgets it once the work ends, since the
        /// pool then reuses that thread. ResetAbort stops the abort from being rethrown after the
        /// catch, and Cancel marks the run as cancelled.
        /// </summary>
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            workerThread = Thread.CurrentThread;
            try
            {
                base.OnDoWork(e);
            }
            catch (ThreadAbortException) 
            {
                e.Cancel = true; 
                Thread.ResetAbort();
            }
            finally
            {
                workerThread = null;
            }
        }

        /// <summary>
        /// Does nothing if no work is running or the worker was already aborted.
        /// </summary>
        public void Abort()
        {
            if (workerThread != null)
            {
                workerThread.Abort();
                workerThread = null;
            }
        }
    }
}

using System.ComponentModel;

namespace Neat
{
    /// <summary>
    /// A background worker whose work is the DoWork method of the derived class. It reports
    /// progress and can be cancelled; RunWorkerAsync(argument) starts it.
    /// </summary>
    public class BackgroundWorkerWithProgress : BackgroundWorker
    {
        private volatile bool hasStarted = false;
        private volatile bool isDone = false;

        public BackgroundWorkerWithProgress()
        {
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
            base.DoWork += new DoWorkEventHandler(RunDoWork);
        }

        /// <summary>
        /// True once the work has begun on the worker thread.
        /// </summary>
        public bool HasStarted
        {
            get { return hasStarted; }
        }

        /// <summary>
        /// True once the work has ended, finished or cancelled.
        /// </summary>
        public bool IsDone
        {
            get { return isDone; }
        }

        /// <summary>
        /// True while the work runs.
        /// </summary>
        public bool IsEnabled
        {
            get { return IsBusy; }
        }

        /// <summary>
        /// Asks the work to stop; it checks CancellationPending between its steps.
        /// </summary>
        public virtual void Cancel()
        {
            CancelAsync();
        }

        /// <summary>
        /// The work, run on the worker thread; e.Argument is what RunWorkerAsync was given, and
        /// the value returned becomes the result.
        /// </summary>
        protected new virtual object DoWork(DoWorkEventArgs e)
        {
            return null;
        }

        private void RunDoWork(object sender, DoWorkEventArgs e)
        {
            hasStarted = true;
            try
            {
                e.Result = DoWork(e);
            }
            finally
            {
                isDone = true;
            }
        }
    }
}

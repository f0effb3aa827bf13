namespace JaldaNex.VisualSequencer.Generator.CAPL
{
    /// <summary>
    /// Model for a simple combination of a step and the corresponding write delegate
    /// </summary>
    internal class StepWorkerInfo
    {
        /// <summary>
        /// A plain pair of a step and its writer callback, plus the application channel; the
        /// two-argument constructor supplies a default ApplicationChannel.
        /// </summary>
        public StepWorker StepWorker;
        public WriteDelegate WriteDelegate;
        public ApplicationChannel ApplicationChannel;

        public StepWorkerInfo(StepWorker sw, WriteDelegate wd)
        {
            this.StepWorker = sw;
            this.WriteDelegate = wd;
            this.ApplicationChannel = new ApplicationChannel();
        }

        public StepWorkerInfo(StepWorker sw, WriteDelegate wd, ApplicationChannel applicationChannel)
        {
            this.StepWorker = sw;
            this.WriteDelegate = wd;
            this.ApplicationChannel = applicationChannel;
        }
    }
}

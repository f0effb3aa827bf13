namespace JaldaNex.VisualSequencer.Generator.CAPL
{
    using JaldaNex.VisualSequencer.Model;
    using JaldaNex.VisualSequencerServices;

    /// <summary>
    /// Default step worker class with default behavior for steps of unknown type (syntax).
    /// It creates a warning notification that the user has a part of the sequence that cannot be supported.
    /// Naturally this is the 'default' step worker.
    /// </summary>
    internal class StepWorkerCAPLDefault : StepWorker
    {
        public StepWorkerCAPLDefault(GeneratorEnv env, uint stepNumber, Step step)
            : base(env, stepNumber, step)
        {
        }

        /// <summary>
        /// Logs an unsupported-command warning only when logging to the write window, then returns
        /// 2. Unlike other workers it never writes the standard step end.
        /// </summary>
        public override void WriteSectionMainBody()
        {
            this.WriteStandardStepBegin();

            if (mEnv.LogToWrite)
            {
                mEnv.WriteLine("  WriteLineEx(gWritePage, 3, \"Visual Sequence '" + mEnv.Sequence.Name + "': Command '" + mStep.Command + "' not supported!\");");
            }

            mEnv.WriteLine("  return 2;");
        }
    }
}

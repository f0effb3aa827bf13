namespace JaldaNex.VisualSequencer.Generator.CAPL
{
    using JaldaNex.VisualSequencer.Model;
    using JaldaNex.VisualSequencer.Syntax;
    using JaldaNex.VisualSequencerServices;

    /// <summary>
    /// Special worker object (branch object) for case statements represented within the state machine
    /// </summary>
    internal class StepWorkerCAPLBreak : StepWorker
    {
        public StepWorkerCAPLBreak(GeneratorEnv env, uint stepNumber, Step step)
            : base(env, stepNumber, step)
        {
        }

        /// <summary>
        /// The closing break is written after the standard step end, so it ends the case once the
        /// common step epilogue has run.
        /// </summary>
        public override void WriteSectionMainBody()
        {
            this.WriteStandardStepBegin();
            this.WriteStandardStepEnd();
            this.mEnv.WriteLine("  break;");
        }
    }
}

namespace JaldaNex.VisualSequencer.Generator.CAPL
{
    using JaldaNex.VisualSequencerServices;
    using JaldaNex.VisualSequencer.Model;

    /// <summary>
    /// Special worker object (branch object) for comments represented within the state machine
    /// </summary>
    internal class StepWorkerCAPLComment : StepWorker
    {
        /// <summary>
        /// Adds no behaviour of its own; all output comes from the base StepWorker.
        /// </summary>
        public StepWorkerCAPLComment(GeneratorEnv env, uint stepNumber, Step step)
            : base(env, stepNumber, step)
        {
        }
    }
}

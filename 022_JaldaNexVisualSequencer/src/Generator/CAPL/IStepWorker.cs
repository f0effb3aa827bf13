/*
 * Contract for CAPL generator workers: they register global objects, write the variable, init,
 * body and end sections, and adjust a nesting level passed by reference.
 */
namespace JaldaNex.VisualSequencer.Generator.CAPL
{
    interface IStepWorker
    {
        // functions of the caplgenerator
        void RegisterGlobalObjects();
        void WriteSectionVariablesCommon();
        void WriteSectionVariables();
        void WriteSectionMainInit();
        void WriteSectionMainBody();
        void WriteSectionMainEnd();
        void ModifyNestingLevel(ref long nestingLevel);
    }
}

namespace ZenraRo.LIN.StressIG
{
    internal partial class Strings
    {
        /// <summary>
        /// The online help topics of the module's windows; the host's help takes the value as page id.
        /// </summary>
        internal enum HelpTopic : uint
        {
            LinStressIG_Main,
            LinStressIG_DiagEditCommandWindow,
            LinStressIG_DiagEditFrameWindow,
            LinStressIG_DiagEditNADWindow,
            LinStressIG_DiagEditPCIWindow,
            LinStressIG_DiagEditPIDWindow,
            LinStressIG_DiagEditSidAndFidWindow
        }
    }
}

namespace ZenraRo.SignalGenerators.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenraRo.SignalGenerators.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static string GetText(string key)
        {
            return ResourceManager.GetString(key, resourceCulture);
        }

        private static global::System.Drawing.Bitmap GetBitmap(string key)
        {
            return (global::System.Drawing.Bitmap)ResourceManager.GetObject(key, resourceCulture);
        }

        private static global::System.Drawing.Icon GetIcon(string key)
        {
            return (global::System.Drawing.Icon)ResourceManager.GetObject(key, resourceCulture);
        }

        internal static string AddFileError { get { return GetText("AddFileError"); } }
        internal static string AddFileError2 { get { return GetText("AddFileError2"); } }
        internal static string AddFileError3 { get { return GetText("AddFileError3"); } }
        internal static string AddFileTypeError { get { return GetText("AddFileTypeError"); } }
        internal static string AddSymbolError1 { get { return GetText("AddSymbolError1"); } }
        internal static string AddSymbolError2 { get { return GetText("AddSymbolError2"); } }
        internal static string AddSymbolError3 { get { return GetText("AddSymbolError3"); } }
        internal static string AddSymbolError4 { get { return GetText("AddSymbolError4"); } }
        internal static string AddSymbolError5 { get { return GetText("AddSymbolError5"); } }
        internal static string BusTypeCAN { get { return GetText("BusTypeCAN"); } }
        internal static string BusTypeFlexRay { get { return GetText("BusTypeFlexRay"); } }
        internal static string BusTypeLIN { get { return GetText("BusTypeLIN"); } }
        internal static string CheckError { get { return GetText("CheckError"); } }
        internal static string CheckErrorLogFile { get { return GetText("CheckErrorLogFile"); } }
        internal static string ConfDifferentFiles { get { return GetText("ConfDifferentFiles"); } }
        internal static string ConfErrorLogFileMissing { get { return GetText("ConfErrorLogFileMissing"); } }
        internal static string ConfirmFileRemove { get { return GetText("ConfirmFileRemove"); } }
        internal static string ConfirmFileRemoveCaption { get { return GetText("ConfirmFileRemoveCaption"); } }
        internal static string ContextMenuContinue { get { return GetText("ContextMenuContinue"); } }
        internal static string ContextMenuPause { get { return GetText("ContextMenuPause"); } }
        internal static string ContextMenuStart { get { return GetText("ContextMenuStart"); } }
        internal static string ContextMenuStop { get { return GetText("ContextMenuStop"); } }
        internal static string DefaultNetworkName { get { return GetText("DefaultNetworkName"); } }
        internal static string DlgLogfileFilter { get { return GetText("DlgLogfileFilter"); } }
        internal static string DlgSigFileFilter { get { return GetText("DlgSigFileFilter"); } }
        internal static global::System.Drawing.Bitmap EnvVarImage { get { return GetBitmap("EnvVarImage"); } }
        internal static string ErrorDelay { get { return GetText("ErrorDelay"); } }
        internal static string ErrorDelay1 { get { return GetText("ErrorDelay1"); } }
        internal static string ErrorDifferentChannels { get { return GetText("ErrorDifferentChannels"); } }
        internal static string ErrorNoChannel { get { return GetText("ErrorNoChannel"); } }
        internal static string ErrorNotFoundSymbol { get { return GetText("ErrorNotFoundSymbol"); } }
        internal static string ErrorNotRetrievedPoints { get { return GetText("ErrorNotRetrievedPoints"); } }
        internal static string ErrorSamplingTime { get { return GetText("ErrorSamplingTime"); } }
        internal static string ErrorSamplingTime2 { get { return GetText("ErrorSamplingTime2"); } }
        internal static string ErrorState { get { return GetText("ErrorState"); } }
        internal static string ErrorUDGeneratorNotFound { get { return GetText("ErrorUDGeneratorNotFound"); } }
        internal static string ErrorUserDefinedDlg { get { return GetText("ErrorUserDefinedDlg"); } }
        internal static string FileNotOpenedError { get { return GetText("FileNotOpenedError"); } }
        internal static string GCActive { get { return GetText("GCActive"); } }
        internal static string GCDatabase { get { return GetText("GCDatabase"); } }
        internal static string GCFound { get { return GetText("GCFound"); } }
        internal static string GCGeneratorType { get { return GetText("GCGeneratorType"); } }
        internal static string GCLogFile { get { return GetText("GCLogFile"); } }
        internal static string GCMessage { get { return GetText("GCMessage"); } }
        internal static string GCName { get { return GetText("GCName"); } }
        internal static string GCNetwork { get { return GetText("GCNetwork"); } }
        internal static string GCNode { get { return GetText("GCNode"); } }
        internal static string GCSettings { get { return GetText("GCSettings"); } }
        internal static string GCSigName { get { return GetText("GCSigName"); } }
        internal static string GCVarName { get { return GetText("GCVarName"); } }
        internal static string GeneratorTextLogFile { get { return GetText("GeneratorTextLogFile"); } }
        internal static string GeneratorTextRamp { get { return GetText("GeneratorTextRamp"); } }
        internal static string GeneratorTextRandom { get { return GetText("GeneratorTextRandom"); } }
        internal static string GeneratorTextRange { get { return GetText("GeneratorTextRange"); } }
        internal static string GeneratorTextReplay { get { return GetText("GeneratorTextReplay"); } }
        internal static string GeneratorTextSine { get { return GetText("GeneratorTextSine"); } }
        internal static string GeneratorTextToggle { get { return GetText("GeneratorTextToggle"); } }
        internal static string GeneratorTextUndefined { get { return GetText("GeneratorTextUndefined"); } }
        internal static string GeneratorTextUserDefined { get { return GetText("GeneratorTextUserDefined"); } }
        internal static string GridPropertiesText { get { return GetText("GridPropertiesText"); } }
        internal static string ImportErrorGen { get { return GetText("ImportErrorGen"); } }
        internal static string InterpolationTypeConstant { get { return GetText("InterpolationTypeConstant"); } }
        internal static string InterpolationTypeLinear { get { return GetText("InterpolationTypeLinear"); } }
        internal static string InvalidInputGeneralError { get { return GetText("InvalidInputGeneralError"); } }
        internal static string LogfileVerifyCaption { get { return GetText("LogfileVerifyCaption"); } }
        internal static global::System.Drawing.Icon logging { get { return GetIcon("logging"); } }
        internal static string MillisecondAbbr { get { return GetText("MillisecondAbbr"); } }
        internal static string MoreChannelsInLogFile { get { return GetText("MoreChannelsInLogFile"); } }
        internal static string MsgBoxCaption { get { return GetText("MsgBoxCaption"); } }
        internal static string MsgBoxErrorCaption { get { return GetText("MsgBoxErrorCaption"); } }
        internal static string MsgBoxWarningCaption { get { return GetText("MsgBoxWarningCaption"); } }
        internal static string ParseButtonContinue { get { return GetText("ParseButtonContinue"); } }
        internal static string ParseButtonPause { get { return GetText("ParseButtonPause"); } }
        internal static string ParseButtonStart { get { return GetText("ParseButtonStart"); } }
        internal static string ParseButtonStop { get { return GetText("ParseButtonStop"); } }
        internal static string ParseDlgTableCaption { get { return GetText("ParseDlgTableCaption"); } }
        internal static string ParseState2 { get { return GetText("ParseState2"); } }
        internal static string ParseState2AllFound { get { return GetText("ParseState2AllFound"); } }
        internal static string ParseState2NotAllFound { get { return GetText("ParseState2NotAllFound"); } }
        internal static string ParseState2NotFound { get { return GetText("ParseState2NotFound"); } }
        internal static string ParseStateDBChanged { get { return GetText("ParseStateDBChanged"); } }
        internal static string ParseStateDBChanged2 { get { return GetText("ParseStateDBChanged2"); } }
        internal static string ParseStateFileNotFound { get { return GetText("ParseStateFileNotFound"); } }
        internal static string ParseStateFinished1 { get { return GetText("ParseStateFinished1"); } }
        internal static string ParseStateNoSymbols { get { return GetText("ParseStateNoSymbols"); } }
        internal static string ParseStateNotStarted1 { get { return GetText("ParseStateNotStarted1"); } }
        internal static string ParseStatePaused1 { get { return GetText("ParseStatePaused1"); } }
        internal static string ParseStateRunning1 { get { return GetText("ParseStateRunning1"); } }
        internal static string ParseStateStopped1 { get { return GetText("ParseStateStopped1"); } }
        internal static global::System.Drawing.Bitmap Pause { get { return GetBitmap("Pause"); } }
        internal static string PointsAdjustedAfterDBChanges { get { return GetText("PointsAdjustedAfterDBChanges"); } }
        internal static global::System.Drawing.Bitmap Properties { get { return GetBitmap("Properties"); } }
        internal static global::System.Drawing.Bitmap Properties1 { get { return GetBitmap("Properties1"); } }
        internal static string PropertiesError { get { return GetText("PropertiesError"); } }
        internal static string SamplingTimeError { get { return GetText("SamplingTimeError"); } }
        internal static global::System.Drawing.Icon sgg_state_stop_ev { get { return GetIcon("sgg_state_stop_ev"); } }
        internal static string SigImportError1 { get { return GetText("SigImportError1"); } }
        internal static string SigImportError2 { get { return GetText("SigImportError2"); } }
        internal static string SigImportError3 { get { return GetText("SigImportError3"); } }
        internal static string SigImportError4 { get { return GetText("SigImportError4"); } }
        internal static string SigImportError7 { get { return GetText("SigImportError7"); } }
        internal static string SigImportErrorDef { get { return GetText("SigImportErrorDef"); } }
        internal static global::System.Drawing.Bitmap SignalImage { get { return GetBitmap("SignalImage"); } }
        internal static global::System.Drawing.Bitmap SignalImageFR { get { return GetBitmap("SignalImageFR"); } }
        internal static global::System.Drawing.Bitmap SignalImageLIN { get { return GetBitmap("SignalImageLIN"); } }
        internal static string SpecConfError1 { get { return GetText("SpecConfError1"); } }
        internal static string SpecConfError2 { get { return GetText("SpecConfError2"); } }
        internal static string SpecConfErrorX { get { return GetText("SpecConfErrorX"); } }
        internal static global::System.Drawing.Bitmap Start { get { return GetBitmap("Start"); } }
        internal static global::System.Drawing.Bitmap State_Invalid { get { return GetBitmap("State_Invalid"); } }
        internal static global::System.Drawing.Bitmap State_Pause { get { return GetBitmap("State_Pause"); } }
        internal static global::System.Drawing.Bitmap State_Start { get { return GetBitmap("State_Start"); } }
        internal static global::System.Drawing.Bitmap State_Stop { get { return GetBitmap("State_Stop"); } }
        internal static string StateError { get { return GetText("StateError"); } }
        internal static global::System.Drawing.Bitmap Stop { get { return GetBitmap("Stop"); } }
        internal static global::System.Drawing.Bitmap SymbolFound { get { return GetBitmap("SymbolFound"); } }
        internal static global::System.Drawing.Bitmap SymbolNotFound { get { return GetBitmap("SymbolNotFound"); } }
        internal static global::System.Drawing.Bitmap SymbolNotYetFound { get { return GetBitmap("SymbolNotYetFound"); } }
        internal static global::System.Drawing.Bitmap SysVarImage { get { return GetBitmap("SysVarImage"); } }
        internal static string ToolTipActive { get { return GetText("ToolTipActive"); } }
        internal static string ToolTipOptions { get { return GetText("ToolTipOptions"); } }
        internal static string UserDefinedChangeSamplingTime { get { return GetText("UserDefinedChangeSamplingTime"); } }
        internal static string UserDefinedToManyError { get { return GetText("UserDefinedToManyError"); } }
        internal static string UserDefinedToolTipDelay { get { return GetText("UserDefinedToolTipDelay"); } }
        internal static string UserDefinedToolTipSampling { get { return GetText("UserDefinedToolTipSampling"); } }
        internal static string UserDefinedToolTipSamplingTime { get { return GetText("UserDefinedToolTipSamplingTime"); } }
        internal static string VerifyDlgTableCaption { get { return GetText("VerifyDlgTableCaption"); } }
        internal static string VerifyStateNotStarted1 { get { return GetText("VerifyStateNotStarted1"); } }
        internal static string WindowTitle { get { return GetText("WindowTitle"); } }
    }
}

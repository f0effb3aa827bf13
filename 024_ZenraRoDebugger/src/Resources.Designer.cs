namespace ZenraRo.Debugger
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources 
    {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() 
        {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager 
        {
            get 
            {
                if (object.ReferenceEquals(resourceMan, null)) 
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZenraRo.Debugger.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture 
        {
            get 
            {
                return resourceCulture;
            }
            set 
            {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap AvailableFiles 
        {
            get 
            {
                object obj = ResourceManager.GetObject("AvailableFiles", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Break 
        {
            get 
            {
                object obj = ResourceManager.GetObject("Break", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string BreakpointStateTooltipText_BreakProgram 
        {
            get 
            {
                return ResourceManager.GetString("BreakpointStateTooltipText_BreakProgram", resourceCulture);
            }
        }
        
        internal static string BreakpointStateTooltipText_BreakSimulation 
        {
            get 
            {
                return ResourceManager.GetString("BreakpointStateTooltipText_BreakSimulation", resourceCulture);
            }
        }
        
        internal static string BreakpointStateTooltipText_CompileErrors 
        {
            get 
            {
                return ResourceManager.GetString("BreakpointStateTooltipText_CompileErrors", resourceCulture);
            }
        }
        
        internal static string BreakpointStateTooltipText_DebuggingOff 
        {
            get 
            {
                return ResourceManager.GetString("BreakpointStateTooltipText_DebuggingOff", resourceCulture);
            }
        }
        
        internal static string BreakpointStateTooltipText_Default 
        {
            get 
            {
                return ResourceManager.GetString("BreakpointStateTooltipText_Default", resourceCulture);
            }
        }
        
        internal static string BreakpointStateTooltipText_DisabledByUser 
        {
            get 
            {
                return ResourceManager.GetString("BreakpointStateTooltipText_DisabledByUser", resourceCulture);
            }
        }
        
        internal static string BreakpointStateTooltipText_NoValidStatement 
        {
            get 
            {
                return ResourceManager.GetString("BreakpointStateTooltipText_NoValidStatement", resourceCulture);
            }
        }
        
        internal static string BreakpointStateTooltipText_ProgramDisabled 
        {
            get 
            {
                return ResourceManager.GetString("BreakpointStateTooltipText_ProgramDisabled", resourceCulture);
            }
        }
        
        internal static string BreakpointStateTooltipText_ProgramNotRunning 
        {
            get 
            {
                return ResourceManager.GetString("BreakpointStateTooltipText_ProgramNotRunning", resourceCulture);
            }
        }
        
        internal static string BreakpointStateTooltipText_SimBPInRealMode 
        {
            get 
            {
                return ResourceManager.GetString("BreakpointStateTooltipText_SimBPInRealMode", resourceCulture);
            }
        }
        
        internal static string BreakpointsWindowCaption 
        {
            get 
            {
                return ResourceManager.GetString("BreakpointsWindowCaption", resourceCulture);
            }
        }
        
        internal static string ConfirmDeleteBreakpoints 
        {
            get 
            {
                return ResourceManager.GetString("ConfirmDeleteBreakpoints", resourceCulture);
            }
        }
        
        internal static string ConfirmDeleteBreakpointsCriteria 
        {
            get 
            {
                return ResourceManager.GetString("ConfirmDeleteBreakpointsCriteria", resourceCulture);
            }
        }
        
        internal static string ContextMenuContinue 
        {
            get 
            {
                return ResourceManager.GetString("ContextMenuContinue", resourceCulture);
            }
        }
        
        internal static string ContextMenuStart 
        {
            get 
            {
                return ResourceManager.GetString("ContextMenuStart", resourceCulture);
            }
        }
        
        internal static string DebuggerCaption 
        {
            get 
            {
                return ResourceManager.GetString("DebuggerCaption", resourceCulture);
            }
        }
        
        internal static string DebuggerCaption_Node 
        {
            get 
            {
                return ResourceManager.GetString("DebuggerCaption_Node", resourceCulture);
            }
        }
        
        internal static string DebuggerCaption_Program 
        {
            get 
            {
                return ResourceManager.GetString("DebuggerCaption_Program", resourceCulture);
            }
        }
        
        internal static string DebuggerCaption_Testconfiguration 
        {
            get 
            {
                return ResourceManager.GetString("DebuggerCaption_Testconfiguration", resourceCulture);
            }
        }
        
        internal static string DebuggerCaption_TestModule 
        {
            get 
            {
                return ResourceManager.GetString("DebuggerCaption_TestModule", resourceCulture);
            }
        }
        
        internal static string DebuggerNotActiveCaption 
        {
            get 
            {
                return ResourceManager.GetString("DebuggerNotActiveCaption", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap DebugMode 
        {
            get 
            {
                object obj = ResourceManager.GetObject("DebugMode", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DefaultModeSwitchTooltip 
        {
            get 
            {
                return ResourceManager.GetString("DefaultModeSwitchTooltip", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap DelAllBreakPointCriteria 
        {
            get 
            {
                object obj = ResourceManager.GetObject("DelAllBreakPointCriteria", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DelBreakPoint 
        {
            get 
            {
                object obj = ResourceManager.GetObject("DelBreakPoint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DisableBreakPointCriteria2 
        {
            get 
            {
                object obj = ResourceManager.GetObject("DisableBreakPointCriteria2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Dock_Command_AutoHide_Text 
        {
            get 
            {
                return ResourceManager.GetString("Dock_Command_AutoHide_Text", resourceCulture);
            }
        }
        
        internal static string Dock_Command_Close_Text 
        {
            get 
            {
                return ResourceManager.GetString("Dock_Command_Close_Text", resourceCulture);
            }
        }
        
        internal static string Dock_Command_Options_Text 
        {
            get 
            {
                return ResourceManager.GetString("Dock_Command_Options_Text", resourceCulture);
            }
        }
        
        internal static string Dock_MenuItem_AutoHide 
        {
            get 
            {
                return ResourceManager.GetString("Dock_MenuItem_AutoHide", resourceCulture);
            }
        }
        
        internal static string Dock_MenuItem_Close 
        {
            get 
            {
                return ResourceManager.GetString("Dock_MenuItem_Close", resourceCulture);
            }
        }
        
        internal static string Dock_MenuItem_Dockable 
        {
            get 
            {
                return ResourceManager.GetString("Dock_MenuItem_Dockable", resourceCulture);
            }
        }
        
        internal static string Dock_MenuItem_Floating 
        {
            get 
            {
                return ResourceManager.GetString("Dock_MenuItem_Floating", resourceCulture);
            }
        }
        
        internal static string Dock_MenuItem_Hide 
        {
            get 
            {
                return ResourceManager.GetString("Dock_MenuItem_Hide", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Edit 
        {
            get 
            {
                object obj = ResourceManager.GetObject("Edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EnableBreakPointCriteria 
        {
            get 
            {
                object obj = ResourceManager.GetObject("EnableBreakPointCriteria", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string FileLoadError 
        {
            get 
            {
                return ResourceManager.GetString("FileLoadError", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Find 
        {
            get 
            {
                object obj = ResourceManager.GetObject("Find", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string FindEndOfDocumentReached 
        {
            get 
            {
                return ResourceManager.GetString("FindEndOfDocumentReached", resourceCulture);
            }
        }
        
        internal static string FindReachedStartingPoint 
        {
            get 
            {
                return ResourceManager.GetString("FindReachedStartingPoint", resourceCulture);
            }
        }
        
        internal static string FindTextNotFound 
        {
            get 
            {
                return ResourceManager.GetString("FindTextNotFound", resourceCulture);
            }
        }
        
        internal static string GoToLineNumberInvalid 
        {
            get 
            {
                return ResourceManager.GetString("GoToLineNumberInvalid", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap GotoSourceCode 
        {
            get 
            {
                object obj = ResourceManager.GetObject("GotoSourceCode", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Info 
        {
            get 
            {
                object obj = ResourceManager.GetObject("Info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string Invalid 
        {
            get 
            {
                return ResourceManager.GetString("Invalid", resourceCulture);
            }
        }
        
        internal static string Line 
        {
            get 
            {
                return ResourceManager.GetString("Line", resourceCulture);
            }
        }
        
        internal static string NoModeSwitchMeasurementActive 
        {
            get 
            {
                return ResourceManager.GetString("NoModeSwitchMeasurementActive", resourceCulture);
            }
        }
        
        internal static string NoModeSwitchProfilerActive 
        {
            get 
            {
                return ResourceManager.GetString("NoModeSwitchProfilerActive", resourceCulture);
            }
        }
        
        internal static string NoModeSwitchRealMode 
        {
            get 
            {
                return ResourceManager.GetString("NoModeSwitchRealMode", resourceCulture);
            }
        }
        
        internal static string NoModeSwitchVSActive 
        {
            get 
            {
                return ResourceManager.GetString("NoModeSwitchVSActive", resourceCulture);
            }
        }
        
        internal static string ProgramStateBreakOrStopRequested 
        {
            get 
            {
                return ResourceManager.GetString("ProgramStateBreakOrStopRequested", resourceCulture);
            }
        }
        
        internal static string ProgramStateBreakWithoutSimulationHalt 
        {
            get 
            {
                return ResourceManager.GetString("ProgramStateBreakWithoutSimulationHalt", resourceCulture);
            }
        }
        
        internal static string ProgramStateBreakWithSimulationHalt 
        {
            get 
            {
                return ResourceManager.GetString("ProgramStateBreakWithSimulationHalt", resourceCulture);
            }
        }
        
        internal static string ProgramStateContinueRequested 
        {
            get 
            {
                return ResourceManager.GetString("ProgramStateContinueRequested", resourceCulture);
            }
        }
        
        internal static string ProgramStateDisabled 
        {
            get 
            {
                return ResourceManager.GetString("ProgramStateDisabled", resourceCulture);
            }
        }
        
        internal static string ProgramStateRunning 
        {
            get 
            {
                return ResourceManager.GetString("ProgramStateRunning", resourceCulture);
            }
        }
        
        internal static string SearchComboBoxAll 
        {
            get 
            {
                return ResourceManager.GetString("SearchComboBoxAll", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap StartContinue 
        {
            get 
            {
                object obj = ResourceManager.GetObject("StartContinue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap State_Invalid 
        {
            get 
            {
                object obj = ResourceManager.GetObject("State_Invalid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StepInto 
        {
            get 
            {
                object obj = ResourceManager.GetObject("StepInto", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap StepOver 
        {
            get 
            {
                object obj = ResourceManager.GetObject("StepOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Stop 
        {
            get 
            {
                object obj = ResourceManager.GetObject("Stop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string StrFindReplaceSearchTypeNormal 
        {
            get 
            {
                return ResourceManager.GetString("StrFindReplaceSearchTypeNormal", resourceCulture);
            }
        }
        
        internal static string StrFindReplaceSearchTypeRegularExpression 
        {
            get 
            {
                return ResourceManager.GetString("StrFindReplaceSearchTypeRegularExpression", resourceCulture);
            }
        }
        
        internal static string StrFindReplaceSearchTypeWildcard 
        {
            get 
            {
                return ResourceManager.GetString("StrFindReplaceSearchTypeWildcard", resourceCulture);
            }
        }
        
        internal static string StringAllOpenDocuments 
        {
            get 
            {
                return ResourceManager.GetString("StringAllOpenDocuments", resourceCulture);
            }
        }
        
        internal static string StringCurrentDocument 
        {
            get 
            {
                return ResourceManager.GetString("StringCurrentDocument", resourceCulture);
            }
        }
        
        internal static string StringFind 
        {
            get 
            {
                return ResourceManager.GetString("StringFind", resourceCulture);
            }
        }
        
        internal static string TabTooltipText_CompileErrors 
        {
            get 
            {
                return ResourceManager.GetString("TabTooltipText_CompileErrors", resourceCulture);
            }
        }
        
        internal static string TabTooltipText_DebugModeOff 
        {
            get 
            {
                return ResourceManager.GetString("TabTooltipText_DebugModeOff", resourceCulture);
            }
        }
        
        internal static string TabTooltipText_FileNotValid 
        {
            get 
            {
                return ResourceManager.GetString("TabTooltipText_FileNotValid", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap TAE 
        {
            get 
            {
                object obj = ResourceManager.GetObject("TAE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string TitleDeleteAllBreakpoints 
        {
            get 
            {
                return ResourceManager.GetString("TitleDeleteAllBreakpoints", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Variables 
        {
            get 
            {
                object obj = ResourceManager.GetObject("Variables", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string VariableWindowCaption 
        {
            get 
            {
                return ResourceManager.GetString("VariableWindowCaption", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Warning 
        {
            get 
            {
                object obj = ResourceManager.GetObject("Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Watch 
        {
            get 
            {
                object obj = ResourceManager.GetObject("Watch", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string WatchWindowCaption 
        {
            get 
            {
                return ResourceManager.GetString("WatchWindowCaption", resourceCulture);
            }
        }
    }
}

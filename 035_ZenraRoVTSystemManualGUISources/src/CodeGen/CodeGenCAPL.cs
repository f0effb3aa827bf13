/*
 * Turns a stack of recorded GUI commands into CAPL source text, one block per command, with the
 * earliest pushed command first. Transform reverses the stack. It then sends system-variable
 * assignments to TransformSysvarCommand and everything else to TransformFunctionCommand, which
 * hands names found in FunctionBlacklist to TransformBlacklistEntry. Each path reads the shared
 * IAppSettingsProvider for every command to choose between function-style and method-style call
 * text and whether to add a comment line. ArgumentToCaplString renders every value, and the two
 * list builders differ only in whether the first argument gets a leading comma.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.CodeGen.Enums;

namespace ZenraRo.VTSystem.ManualGUI.Sources.CodeGen
{
    internal class CodeGenCAPL : ICodeGen
    {
        /// <summary>
        /// Settings are read during generation rather than cached, so changing them between
        /// Transform calls changes the output.
        /// </summary>
        private readonly IAppSettingsProvider mAppSettings;

        /// <summary>
        /// Function names that skip the generic vts{0} and sysvar templates. Each tuple holds the
        /// comment template (Item1), the function-call template (Item2) and the method-call
        /// template (Item3). These are filled with {0} the function name, {1} the second
        /// colon-separated segment of the target, and {2} the argument list.
        /// </summary>
        protected Dictionary<string, Tuple<string, string, string>> FunctionBlacklist;

        public CodeGenCAPL(IAppSettingsProvider appSettings)
            : base()
        {
            mAppSettings = appSettings;
            FunctionBlacklist = new Dictionary<string, Tuple<string, string, string>>();
            var tpl = new Tuple<string, string, string>("// Todo: Add the missing parameters to the method call" + System.Environment.NewLine,
                "// vtsSetWFRepeats(\"{1}\", timeIncrement, pause {2});" + System.Environment.NewLine,
                "// sysvar::VTS::{1}.SetWFRepeats(timeIncrement, pause, {2});" + System.Environment.NewLine);
            // Dictionary.Add throws ArgumentException on a repeated key, so each function name can
            // be registered only once.
            FunctionBlacklist.Add("SetWFRepeats", tpl);
            tpl = new Tuple<string, string, string>("// Todo: Add the missing parameters to the method call" + System.Environment.NewLine,
                "// vtsSetWFParams(\"{1}\", timeIncrement {2}, numOfRepeats);" + System.Environment.NewLine,
                "// sysvar::VTS::{1}.SetWFParams(timeIncrement, {2}, numOfRepeats);" + System.Environment.NewLine);
            FunctionBlacklist.Add("SetWFPause", tpl);
            tpl = new Tuple<string, string, string>("// Todo: Add the missing parameters to the method call" + System.Environment.NewLine,
                "// vtsSetWFParams(\"{1}\" {2}, pause, numOfRepeats);" + System.Environment.NewLine,
                "// sysvar::VTS::{1}.SetWFParams({2}, pause, numOfRepeats);" + System.Environment.NewLine);
            FunctionBlacklist.Add("SetWFTimeIncrement", tpl);
            tpl = new Tuple<string, string, string>("// Todo: Add the missing parameters to the method call" + System.Environment.NewLine,
                "// vtsSetWFParams(\"{1}\", timeIncrement, pause, numOfRepeats, startDelay {2});" + System.Environment.NewLine,
                "// sysvar::VTS::{1}.SetWFParams(timeIncrement, pause, numOfRepeats, startDelay, {2});" + System.Environment.NewLine);
            FunctionBlacklist.Add("SetWFStartPoint", tpl);
            tpl = new Tuple<string, string, string>("// Todo: Add the missing parameters to the method call" + System.Environment.NewLine,
                "// vtsSetWFParams(\"{1}\", timeIncrement, pause, numOfRepeats {2}, startPoint);" + System.Environment.NewLine,
                "// sysvar::VTS::{1}.SetWFParams(timeIncrement, pause, numOfRepeats, {2}, startPoint);" + System.Environment.NewLine);
            FunctionBlacklist.Add("SetWFStartDelay", tpl);
            // This entry and the next one emit live code, renaming SetThreshold1To8 to
            // SetThreshold1_8 and SetThreshold9To16 to SetThreshold9_16 in both call styles.
            tpl = new Tuple<string, string, string>("// Calls the method {0} on {1}" + System.Environment.NewLine,
                "vtsSetThreshold1_8(\"{1}\" {2});" + System.Environment.NewLine,
                "sysvar::VTS::{1}.SetThreshold1_8({2});" + System.Environment.NewLine);
            FunctionBlacklist.Add("SetThreshold1To8", tpl);
            tpl = new Tuple<string, string, string>("// Calls the method {0} on {1}" + System.Environment.NewLine,
                "vtsSetThreshold9_16(\"{1}\" {2});" + System.Environment.NewLine,
                "sysvar::VTS::{1}.SetThreshold9_16({2});" + System.Environment.NewLine);
            FunctionBlacklist.Add("SetThreshold9To16", tpl);
            tpl = new Tuple<string, string, string>("// Todo: Add the missing parameters to the method call" + System.Environment.NewLine,
                "// vtsSetRefVoltageMode(\"{1}\", mode {2});" + System.Environment.NewLine,
                "// sysvar::VTS::{1}.SetRefVoltageMode(mode, {2});" + System.Environment.NewLine);
            FunctionBlacklist.Add("SetRefVoltageFactor", tpl);
            tpl = new Tuple<string, string, string>("// Todo: Add the missing parameters to the method call" + System.Environment.NewLine,
                "// vtsSetMaxCurrentMode(\"{1}\", mode {2});" + System.Environment.NewLine,
                "// sysvar::VTS::{1}.SetMaxCurrentMode(mode, {2});" + System.Environment.NewLine);
            FunctionBlacklist.Add("SetMaxCurrentFactor", tpl);
            // These templates contain no {2}, so the command's own parameters never appear in the
            // SerialSend output.
            tpl = new Tuple<string, string, string>("// Todo: Add the missing parameters to the method call" + System.Environment.NewLine,
                "// vtsSerialSend(\"{1}\",  buffer[], number);" + System.Environment.NewLine,
                "// sysvar::VTS::{1}.SerialSend(buffer[], number);" + System.Environment.NewLine);
            FunctionBlacklist.Add("SerialSend", tpl);
        }

        /// <summary>
        /// Create the code via string concatentation.
        /// </summary>
        public string Transform(Stack<MGUICommand> commands)
        {
            // Enumerating a Stack yields the newest item first, and pushing each item into a
            // second stack reverses that. For example, pushes A, B, C enumerate as C, B, A, while
            // revOrderStack enumerates A, B, C.
            var revOrderStack = new Stack<MGUICommand>();
            foreach (MGUICommand item in commands)
                revOrderStack.Push(item);

            // Blocks are concatenated onto an empty string, so an empty command stack returns "".
            var capl = "";
            foreach (var mguiCommand in revOrderStack)
            {
                if (mguiCommand is MGUICommandSysvar)
                {
                    capl += TransformSysvarCommand(mguiCommand as MGUICommandSysvar);
                }
                else
                {
                    // Any command that is not an MGUICommandSysvar is cast with as. A command of
                    // another type becomes null and fails in TransformFunctionCommand when
                    // command.FunctionName is read.
                    capl += TransformFunctionCommand(mguiCommand as MGUICommandFunction);
                }
                // Optionally separate the code blocks by a blank line
                if (mAppSettings.BlankLineAfterCodeBlocks)
                {
                    capl += System.Environment.NewLine;
                }
            }

            return capl;
        }

        private string TransformBlacklistEntry(MGUICommandFunction command)
        {
            // Target "VTS::Ch1" splits into ["VTS", "Ch1"], giving "Ch1". The templates add their
            // own quotes or VTS:: prefix around it. A target with no second segment makes the
            // index throw IndexOutOfRangeException.
            var target = command.Target.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[1];
            var capl = "";
            if (mAppSettings.Comments)
                capl += string.Format(FunctionBlacklist[command.FunctionName].Item1,
                        command.FunctionName, target, CreateFunctionArgumentList(command.Parameters));
            // Each call style uses the argument-list shape that fits where {2} sits in its
            // template. With CaplMethods off and arguments [5, 6], the SetThreshold1To8 entry
            // yields vtsSetThreshold1_8("Ch1" , 5, 6);.
            if (mAppSettings.CaplMethods)
                capl += string.Format(FunctionBlacklist[command.FunctionName].Item3,
                    command.FunctionName, target, CreateMethodArgumentList(command.Parameters));
            else
                capl += string.Format(FunctionBlacklist[command.FunctionName].Item2,
                    command.FunctionName, target, CreateFunctionArgumentList(command.Parameters));
            return capl;
        }

        private string TransformFunctionCommand(MGUICommandFunction command)
        {
            // Blacklisted names bypass the generic templates entirely, including their use of the
            // full, unsplit target.
            if (FunctionBlacklist.ContainsKey(command.FunctionName))
                return TransformBlacklistEntry(command);
            var capl = "";
            // The list shape is chosen to match the template used below. FunctionName Run, Target
            // VTS::Ch1 and Parameters [12] give vtsRun("VTS::Ch1", 12); in function style or
            // sysvar::VTS::Ch1.Run(12); in method style.
            var paramList = mAppSettings.CaplMethods
                    ? CreateMethodArgumentList(command.Parameters)
                    : CreateFunctionArgumentList(command.Parameters);
            if (mAppSettings.CaplMethods)
            {
                if (mAppSettings.Comments)
                    capl += string.Format(mTplMethodCallComment, command.FunctionName, command.Target,
                        paramList);
                capl += string.Format(mTplMethodCall, command.FunctionName, command.Target,
                    paramList);
            }
            else
            {
                if (mAppSettings.Comments)
                    capl += string.Format(mTplFunctionCallComment, command.FunctionName, command.Target,
                        paramList);
                capl += string.Format(mTplFunctionCall, command.FunctionName, command.Target,
                    paramList);
            }
            return capl;
        }

        private string TransformSysvarCommand(MGUICommandSysvar command)
        {
            var capl = "";
            // The comment line formats the raw value, while the assignment uses the CAPL
            // rendering. So Value true shows as True in the comment but as 1 in @sysvar::X = 1;.
            var paramvalue = ArgumentToCaplString(command.Value);
            if (mAppSettings.Comments)
                capl += string.Format(mTplSetSysvarComment, command.Name, command.Value);
            capl += string.Format(mTplSetSysvar, command.Name, paramvalue);
            return capl;
        }

        /// <summary>
        /// Instance field initializers run before the constructor body, so these templates are set
        /// before any Transform call even though they are declared below their users. In function
        /// style, {2} already starts with ", ", which is why no comma follows the quoted target.
        /// </summary>
        private readonly string mTplFunctionCall = "vts{0}(\"{1}\"{2});" + Environment.NewLine;
        private readonly string mTplFunctionCallComment = "// Calls the function {0} on {1}" + Environment.NewLine;

        private readonly string mTplMethodCall = "sysvar::{1}.{0}({2});" + Environment.NewLine;
        private readonly string mTplMethodCallComment = "// This calls the method {0} on {1}" + Environment.NewLine;

        private readonly string mTplSetSysvar = "@sysvar::{0} = {1};" + Environment.NewLine;
        private readonly string mTplSetSysvarComment = "// Set the system variable {0} to {1}" + Environment.NewLine;

        /// <summary>
        /// Fixed display name for this generator.
        /// </summary>
        public string Name
        {
            get { return "CAPL"; }
        }

        #region GenHelpers
        private static string ArgumentToCaplString(object arg)
        {
            // Only backslashes are escaped before the value is wrapped in double quotes, so C:\a
            // becomes "C:\\a".
            if (arg is string)
            {
                return "\"" + arg.ToString().Replace("\\", "\\\\") + "\"";
            }
            if (arg is bool)
            {
                // A bool renders as 1 for true or 0 for false.
                return Convert.ToInt32(arg).ToString(CultureInfo.InvariantCulture);
            }
            if (arg.GetType().IsEnum)
            {
                // Enum values render as the text of their CaplName attribute rather than their C#
                // member name.
                return EnumAttributeReader.GetAttributeValue<CaplName>(arg as Enum);
            }
            // Invariant culture keeps the decimal point, so 1.5 stays 1.5 on any locale. A null
            // argument never gets here, because arg.GetType() above throws first.
            return Convert.ToString(arg, CultureInfo.InvariantCulture);
        }

        private static string CreateFunctionArgumentList(IEnumerable<object> args = null)
        {
            var paramlist = "";
            if (args != null)
                paramlist = args.Aggregate(paramlist, (current, t) => current + ", " + ArgumentToCaplString(t));
            return paramlist;
        }

        private static string CreateMethodArgumentList(IList<object> args = null)
        {
            var paramlist = "";
            if (args != null)
                for (var i = 0; i < args.Count; i++)
                {
                    paramlist += ArgumentToCaplString(args[i]);
                    if(i < args.Count - 1)
                        paramlist += ", ";
                }
            return paramlist;
        }
        #endregion
    }
}

/*
 * Produces VB .NET source text for VT System scripts by overriding the language hooks of
 * CodeGenDotNetBase. Each generator method returns finished lines, each ending in
 * Environment.NewLine. When withComment is set, a VB apostrophe comment line comes first. The
 * channel and module declarations read a variable named vts that only the VTS init output
 * declares, so that statement has to appear earlier in the generated script.
 */
using System;
using System.Globalization;

using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.CodeGen
{
    /// <summary>
    /// Code generator for .NET programming language VB .NET
    /// </summary>
    internal class CodeGenVB : CodeGenDotNetBase, ICodeGen
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CodeGenVB(IAppSettingsProvider appSettings, IDatabase db) :
            base(appSettings, db)
        { }

        /// <summary>
        /// Empty because a VB statement ends at the line break and needs no terminator character.
        /// </summary>
        protected override string LineEnd
        {
            get { return ""; }
        }

        protected override string ArgumentToString(object arg)
        {
            string result;

            if (arg is string)
            {
                // Every double quote is doubled and the value is wrapped in double quotes; VB does
                // not escape backslashes, so C:\a is emitted as "C:\a".
                result = "\"" + arg.ToString().Replace("\"", "\"\"") + "\"";
            }
            else if (arg is bool)
            {
                // Boolean.ToString gives True or False, which VB accepts as literals as they
                // stand.
                result = arg.ToString();
            }
            else if (arg.GetType().IsEnum)
            {
                // Enum values go through the base class translation instead of being printed by
                // name.
                result = TranslateCaplEnumValueToDotNet(arg);
            }
            else
            {
                // Invariant culture keeps the decimal point fixed, so 1.5 stays 1.5 even under a
                // culture that would print 1,5.
                result = Convert.ToString(arg, CultureInfo.InvariantCulture);
            }

            return result;
        }

        protected override string CreateLanguageDependentChannelInit(string channelName, string channelType)
        {
            // The channel name serves as both the VB variable and the quoted lookup key,
            // unescaped. For example, Ch1 with type T gives Dim Ch1 As T = vts.GetChannel("Ch1").
            return String.Format("Dim {0} As {1} = vts.GetChannel(\"{0}\")", channelName, channelType) + Environment.NewLine;
        }


        protected override string CreateLanguageDependentComment(string comment)
        {
            // The apostrophe starts a VB comment that runs to the end of the line.
            return "' " + comment + Environment.NewLine;
        }

        protected override string CreateLanguageDependentMethodCall(string methodName, string callerName, string args, bool withComment)
        {
            string result = "";
            if(withComment)
            {
                result += String.Format("' Calls the method {0} on {1}", methodName, callerName) + Environment.NewLine;
            }
            // The args string is inserted verbatim, so callers pass an already formatted argument
            // list.
            result += String.Format("{0}.{1}({2})", callerName, methodName, args) + Environment.NewLine;
            return result;
        }

        protected override string CreateLanguageDependentModuleInit(string moduleName, string moduleType)
        {
            return String.Format("Dim {0} As {1} = vts.GetModule(\"{0}\")", moduleName, moduleType) + Environment.NewLine;
        }

        protected override string CreateLanguageDependentPropertySet(string propertyName, string callerName, string value, bool withComment)
        {
            string result = "";
            if (withComment)
            {
                result += String.Format("' Sets the property {0} on {1} to {2}", propertyName, callerName, value) + Environment.NewLine;
            }
            // The value is assigned through the property's Value member rather than to the
            // property itself.
            result += String.Format("{0}.{1}.Value = {2}", callerName, propertyName, value) + Environment.NewLine;
            return result;
        }

        protected override string CreateLanguageDependentSysvarSet(string sysvarName, string callerName, string value, bool withComment)
        {
            string result = "";
            if (withComment)
            {
                // Unlike the property comment, this comment omits callerName.
                result += String.Format("' Set the system variable {0} to {1}", sysvarName, value) + Environment.NewLine;
            }
            result += String.Format("{0}.{1}.Value = {2}", callerName, sysvarName, value) + Environment.NewLine;
            return result;
        }

        protected override string CreateLanguageDependentUserValueSysvarSet(string sysvarName, string callerName, string typeName, string value, bool withComment)
        {
            // Only bool is mapped to its VB name; every other type name passes through unchanged.
            if(typeName == "bool")
            {
                typeName = "Boolean";
            }
            string result = "";
            if (withComment)
            {
                result += String.Format("' Set the system variable {0} to {1}", sysvarName, value) + Environment.NewLine;
            }
            // The placeholders are out of order. For example, name S, caller c, type Boolean and
            // value True give c.GetUserWriteValue(Of Boolean)("S").Value = True.
            result += String.Format("{1}.GetUserWriteValue(Of {2})(\"{0}\").Value = {3}", sysvarName, callerName, typeName, value) + Environment.NewLine;
            return result;
        }

        protected override string CreateLanguageDependentVtsInit(bool withComment)
        {
            string result = "";
            if (withComment)
            {
                result += "' Get interfaces for VT System, modules and channels" + Environment.NewLine;
            }
            // Declares the vts variable that the channel and module declarations depend on.
            result += "Dim vts As IVTSystem = VTSystem.Instance" + Environment.NewLine;
            return result;
        }

        /// <summary>
        /// Language name shown to identify this generator.
        /// </summary>
        public string Name
        {
            get { return "VB .NET"; }
        }
    }
}

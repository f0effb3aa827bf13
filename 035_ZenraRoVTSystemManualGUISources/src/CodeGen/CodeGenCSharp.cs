/*
 * Supplies the C# text for each snippet the shared .NET generator base asks for. These are
 * literals, the VT System, module and channel lookups, method calls, and property or system
 * variable writes. Each piece ends with a newline. Where withComment is set, a one-line // comment
 * comes before the code, so the pieces can be joined line by line into a script.
 */
using System;
using System.Globalization;

using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.CodeGen
{
    /// <summary>
    /// Code generator for .NET programming language C#
    /// </summary>
    internal class CodeGenCSharp : CodeGenDotNetBase, ICodeGen
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CodeGenCSharp(IAppSettingsProvider appSettings, IDatabase db) :
            base(appSettings, db)
        { }

        protected override string LineEnd
        {
            get { return ";"; }
        }

        /// <summary>
        /// Turns a runtime value into C# source text. String, bool and enum are tested before the
        /// generic case, because Convert alone would give True for a bool, for example.
        /// </summary>
        protected override string ArgumentToString(object arg)
        {
            string result;

            if (arg is string)
            {
                // Backslashes are doubled so the literal keeps them: a value C:\dir becomes
                // "C:\\dir" in the generated code.
                result = "\"" + arg.ToString().Replace(@"\", @"\\") + "\"";
            }
            else if (arg is bool)
            {
                // C# literals are lower case: true, false.
                result = arg.ToString().ToLowerInvariant();
            }
            else if (arg.GetType().IsEnum)
            {
                // Enum values go through the base class's translation instead of their plain
                // ToString.
                result = TranslateCaplEnumValueToDotNet(arg);
            }
            else
            {
                // Invariant culture keeps numbers in source syntax, so 2.5 stays 2.5 and not 2,5
                // under a comma-decimal locale.
                result = Convert.ToString(arg, CultureInfo.InvariantCulture);
            }

            return result;
        }

        protected override string CreateLanguageDependentChannelInit(string channelName, string channelType)
        {
            // Placeholder {1} is the type and {0} the name: name X and type T give T X =
            // vts.GetChannel("X") as T; so the variable has the name it is looked up by.
            return String.Format("{1} {0} = vts.GetChannel(\"{0}\") as {1};", channelName, channelType) + Environment.NewLine;
        }

        protected override string CreateLanguageDependentComment(string comment)
        {
            return "// " + comment + Environment.NewLine;
        }

        protected override string CreateLanguageDependentMethodCall(string methodName, string callerName, string args, bool withComment)
        {
            string result = "";
            if (withComment)
            {
                result += String.Format("// Calls the method {0} on {1}", methodName, callerName) + Environment.NewLine;
            }
            // Caller r, method Open and args 1 give the line r.Open(1);
            result += String.Format("{0}.{1}({2});", callerName, methodName, args) + Environment.NewLine;
            return result;
        }

        protected override string CreateLanguageDependentModuleInit(string moduleName, string moduleType)
        {
            return String.Format("{1} {0} = vts.GetModule(\"{0}\") as {1};", moduleName, moduleType) + Environment.NewLine;
        }

        protected override string CreateLanguageDependentPropertySet(string propertyName, string callerName, string value, bool withComment)
        {
            string result = "";
            if (withComment)
            {
                result += String.Format("// Sets the property {0} on {1} to {2}", propertyName, callerName, value) + Environment.NewLine;
            }
            // Properties are written through their Value member: caller m, property Volt and value
            // 5 give m.Volt.Value = 5;
            result += String.Format("{0}.{1}.Value = {2};", callerName, propertyName, value) + Environment.NewLine;
            return result;
        }

        protected override string CreateLanguageDependentSysvarSet(string sysvarName, string callerName, string value, bool withComment)
        {
            string result = "";
            if (withComment)
            {
                result += String.Format("// Set the system variable {0} to {1}", sysvarName, value) + Environment.NewLine;
            }
            // Same form as a property write: the system variable is reached as a member of
            // callerName.
            result += String.Format("{0}.{1}.Value = {2};", callerName, sysvarName, value) + Environment.NewLine;
            return result;
        }

        protected override string CreateLanguageDependentUserValueSysvarSet(string sysvarName, string callerName, string typeName, string value, bool withComment)
        {
            string result = "";
            if (withComment)
            {
                result += String.Format("// Set the system variable {0} to {1}", sysvarName, value) + Environment.NewLine;
            }
            // Produces, for example, sv.GetUserWriteValue<bool>("X").Value = true;
            result += String.Format("{1}.GetUserWriteValue<{2}>(\"{0}\").Value = {3};", sysvarName, callerName, typeName, value) + Environment.NewLine;
            return result;
        }

        protected override string CreateLanguageDependentVtsInit(bool withComment)
        {
            string result = "";
            if (withComment)
            {
                result += "// Get interfaces for VT System, modules and channels" + Environment.NewLine;
            }
            // Declares the vts variable that the module and channel lookups use, so this snippet
            // has to be emitted before them.
            result += "IVTSystem vts = VTSystem.Instance;" + Environment.NewLine;
            return result;
        }

        public string Name
        {
            get { return "C#"; }
        }
    }
}

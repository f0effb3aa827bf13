/*
 * Splits a dotted signal name into a namespace path and a leaf name. Dots become "::", other
 * characters that are not letters, digits, underscores or colons become underscores, and the text
 * after the last "::" is the name.
 */
namespace ZenraRo.XCPConfigurator.SysVar
{
    using System;

    internal class VSysVarNameConverterNS : ISysVarNameConverter
    {
        private string mSVName;
        private string mSVSubNameSpace;

        public void Convert(string signalName)
        {
            this.mSVName = string.Empty;
            this.mSVSubNameSpace = string.Empty;
            // Outer dots are trimmed first, so they never produce an empty leading or trailing
            // namespace part.
            signalName = signalName.Trim(new char[] {'.'});
            signalName = signalName.Replace(".", "::");
            char[] destination = signalName.ToCharArray();
            int index = 0;
            while (index < destination.Length)
            {
                if (!char.IsLetterOrDigit(destination[index]) && ((destination[index] != '_') && (destination[index] != ':')))
                {
                    destination[index] = '_';
                }
                index++;
            }
            signalName = new string(destination);
            // Example: "A.B.c-d" becomes "A::B::c_d". LastIndexOf gives 4, so the sub-namespace is
            // "A::B" and the name is "c_d". Without any "::", the whole string is the name and the
            // sub-namespace stays empty.
            int length = signalName.LastIndexOf("::");
            if (length != -1)
            {
                this.mSVSubNameSpace = signalName.Substring(0, length);
                this.mSVName = signalName.Substring(length + 2, signalName.Length - (length + 2));
            }
            else
            {
                this.mSVName = signalName;
            }
        }

        public string SVName =>
            this.mSVName;

        public string SVSubNameSpace =>
            this.mSVSubNameSpace;
    }
}

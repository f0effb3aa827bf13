/*
 * Turns a signal name into a flat name: each character that is not a letter, digit or underscore
 * becomes an underscore, and the sub-namespace is always empty.
 */
namespace ZenraRo.XCPConfigurator.SysVar
{
    using System;

    internal class VSysVarNameConverterFlat : ISysVarNameConverter
    {
        private string mSVName;

        /// <summary>
        /// Example: "Eng.Speed-1" becomes "Eng_Speed_1". SVName stays null until Convert has run.
        /// </summary>
        public void Convert(string signalName)
        {
            char[] destination = signalName.ToCharArray();
            int index = 0;
            while (index < destination.Length)
            {
                if (!char.IsLetterOrDigit(destination[index]) && (destination[index] != '_'))
                {
                    destination[index] = '_';
                }
                index++;
            }
            this.mSVName = new string(destination);
        }

        public string SVName =>
            this.mSVName;

        public string SVSubNameSpace =>
            string.Empty;
    }
}

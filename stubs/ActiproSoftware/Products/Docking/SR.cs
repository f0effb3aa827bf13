// Stand-in for ActiproSoftware.Products.Docking.SR (third-party ActiproSoftware library): the dock library's replaceable UI strings.
using System.Collections.Generic;

namespace ActiproSoftware.Products.Docking
{
    public static class SR
    {
        private static readonly Dictionary<string, string> sCustomStrings = new Dictionary<string, string>();

        public static void SetCustomString(string id, string text)
        {
            sCustomStrings[id] = text;
        }

        /// <summary>The custom string set for the id, else the id itself.</summary>
        public static string GetString(string id)
        {
            string text;
            return sCustomStrings.TryGetValue(id, out text) ? text : id;
        }
    }
}

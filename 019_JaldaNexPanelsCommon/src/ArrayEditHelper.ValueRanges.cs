using System.Collections.Generic;

namespace JaldaNex.Panels.Common
{
    public partial class ArrayEditHelper
    {
        /// <summary>
        /// One row per element: the Rx text in column 0 and the Tx value in column 1.
        /// </summary>
        private static string[,] ConvertToStringArray(IList<ValueRange> ranges)
        {
            string[,] result = new string[ranges.Count, 2];
            for (int i = 0; i < ranges.Count; i++)
            {
                string txValue;
                result[i, 0] = ConvertArrayElementToString(ranges[i], true);
                result[i, 1] = ranges[i] != null && SerializationComponent.Serialize(ranges[i].TxValue, out txValue) ? txValue : "";
            }
            return result;
        }
    }
}

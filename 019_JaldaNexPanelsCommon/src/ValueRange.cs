using System.ComponentModel;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// One array element of a switch/value control: the value sent (Tx) and the range of received
    /// values (Rx) that shows it.
    /// </summary>
    [TypeConverter(typeof(JaldaNex.Panels.Design.ValueRangeConverter))]
    public class ValueRange
    {
        public ValueRange(double txValue)
        {
            TxValue = txValue;
        }

        public double TxValue { get; set; }

        /// <summary>
        /// Whether an Rx range was given; without one, Rx is the Tx value.
        /// </summary>
        public bool HasRxRange { get; set; }

        public double LowerBoundRx { get; set; }

        public double UpperBoundRx { get; set; }

        public bool LowerBoundIncluded { get; set; }

        public bool UpperBoundIncluded { get; set; }
    }
}

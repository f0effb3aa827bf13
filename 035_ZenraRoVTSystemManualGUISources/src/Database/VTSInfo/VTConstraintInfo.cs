/*
 * Describes a constraint that compares a sysvar against a value, optionally tied to a relay
 * opening or closing. The constructor that is used decides which kind it is, and the properties
 * are set only there. ToString renders "sv > 2.5" for a plain constraint. For a relay constraint
 * built from "K1", true, "sv", ">", 2.5 it renders "K1 opens only if sv > 2.5".
 */
using System.Globalization;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo
{
    public class VTConstraintInfo
    {
        #region properties
        /// <summary>
        /// A relay constraint reports its relay name here even though it also carries a sysvar.
        /// </summary>
        public string ConstrainedVariableName
        {
            get
            {
                if (!IsRelayConstraint)
                {
                    return SysvarName;
                }

                return RelayName;
            }
        }

        public bool IsRelayConstraint { get; private set; }

        public string Operator { get; private set; }

        public string RelayName { get; private set; }

        public bool RelayOpening { get; private set; }

        public string SysvarName { get; private set; }

        public double Value { get; private set; }
        #endregion

        #region constructors
        public VTConstraintInfo(string sysvarName, string op, double value)
        {
            SysvarName = sysvarName;
            Operator = op;
            Value = value;

            IsRelayConstraint = false;

            // Plain constraints get an empty relay name and RelayOpening false.
            RelayName = "";
            RelayOpening = false;
        }

        public VTConstraintInfo(string relayName, bool opening, string sysvarName, string op, double value)
        {
            RelayName = relayName;
            RelayOpening = opening;

            SysvarName = sysvarName;
            Operator = op;
            Value = value;

            IsRelayConstraint = true;
        }
        #endregion

        #region private methods
        private string ToConstraintString()
        {
            // The invariant culture keeps 2.5 as "2.5" under cultures that use a decimal comma.
            return SysvarName + " " + Operator + " " + Value.ToString(CultureInfo.InvariantCulture);
        }

        private string ToRelayConstraintString()
        {
            string res = RelayName;
            if (RelayOpening)
            {
                res += " opens only if ";
            }
            else
            {
                res += " closes only if ";
            }

            res += ToConstraintString();
            return res;
        }
        #endregion

        public override string ToString()
        {
            if (!IsRelayConstraint)
            {
                return ToConstraintString();
            }

            return ToRelayConstraintString();
        }
    }
}

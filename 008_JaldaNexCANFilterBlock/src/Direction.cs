/*
 * Converts a direction between its enum value, a fixed display text ("Tx", "Rx", "Tx/Rx") and an
 * integer code (Rx 1, Tx 2, both 3). Unrecognised input in either form becomes TxRx.
 */
using System;

namespace JaldaNex.CAN.FilterBlock
{
	#region Direction

    class Direction
    {
        private DirectionType mValue;

        public Direction(DirectionType dir)
        {
            this.DirectionType = dir;
        }

        public Direction(int dir)
        {
            InitFromInt(dir);
        }

        public DirectionType DirectionType { get { return mValue; } set { mValue = value; } }
        public String Text { get { return ToString(); } set { InitFromString(value); } }

        /// <summary>
        /// Only an exact "Tx" or "Rx" is matched, so "Tx/Rx" and every other string, null included,
        /// reach the final TxRx assignment.
        /// </summary>
        private void InitFromString(String s)
        {
            if (string.CompareOrdinal("Tx", s) == 0)
            {
                this.DirectionType = DirectionType.Tx;
                return;
            }

            if (string.CompareOrdinal("Rx", s) == 0)
            {
                this.DirectionType = DirectionType.Rx;
                return;
            }

            this.DirectionType = DirectionType.TxRx;
        }

        /// <summary>
        /// Code 3 from ToInt lands in the default branch, so TxRx round-trips, and 0 or any other
        /// unlisted number also gives TxRx.
        /// </summary>
        private void InitFromInt(int value)
        {
            switch (value)
            {
                case 1:
                    mValue = DirectionType.Rx;
                    break;
                case 2:
                    mValue = DirectionType.Tx;
                    break;
                default:
                    mValue = DirectionType.TxRx;
                    break;
            }
        }

        public override string ToString()
        {
            switch (mValue)
            {
                case DirectionType.Rx:
                    return "Rx";
                case DirectionType.Tx:
                    return "Tx";
            }

            return "Tx/Rx";
        }

        public int ToInt()
        {
            switch (mValue)
            {
                case DirectionType.Rx: return 1;
                case DirectionType.Tx: return 2;
            }

            return 3;
        }

        /// <summary>
        /// Orders by display text, not by integer code, and a null obj throws when its ToString is
        /// called.
        /// </summary>
        public int CompareTo(object obj)
        {
            return ToString().CompareTo(obj.ToString());
        }

        public static String[] GetValues()
        {
            return new String[]{"Tx/Rx", "Tx", "Rx"};
        }
    }
    #endregion
}

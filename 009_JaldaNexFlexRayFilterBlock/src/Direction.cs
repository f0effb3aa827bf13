/*
 * Holds a traffic direction (Tx, Rx or both) as a DirectionType and converts it to and from
 * display text and integer codes. The Text setter and the int constructor go through private
 * parsers that turn any unrecognised input into TxRx. ToString and ToInt map back the other way,
 * so TxRx is the fallback on both sides.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
    using System;

    internal class Direction
    {
        /// <summary>
        /// These are the choices offered for selection. "Tx/Rx" differs from the "Tx / Rx" that
        /// ToString returns, but the Text setter still reads either one as TxRx, because only exact
        /// "Tx" and "Rx" are matched.
        /// </summary>
        public static string[] GetValues()
        {
            return (new string[] { "Tx/Rx", "Tx", "Rx" });
        }

        private DirectionType mValue;
        public DirectionType DirectionType
        {
            get
            {
                return this.mValue;
            }
            set
            {
                this.mValue = value;
            }
        }

        public string Text
        {
            get
            {
                return this.ToString();
            }
            set
            {
                this.InitFromString(value);
            }
        }

        public Direction(DirectionType dir)
        {
            this.DirectionType = dir;
        }

        public Direction(int dir)
        {
            this.InitFromInt(dir);
        }

        /// <summary>
        /// The match is ordinal and case-sensitive against the enum member names, so "tx", "Tx/Rx",
        /// an empty string or null all fall through to TxRx.
        /// </summary>
        private void InitFromString(string s)
        {
            if (0 == string.CompareOrdinal(DirectionType.Tx.ToString(), s))
            {
                this.DirectionType = DirectionType.Tx;
            }
            else if (0 == string.CompareOrdinal(DirectionType.Rx.ToString(), s))
            {
                this.DirectionType = DirectionType.Rx;
            }
            else
                this.DirectionType = DirectionType.TxRx;
        }

        /// <summary>
        /// The integer codes are 1 for Rx and 2 for Tx; any other value, for example 0 or 3,
        /// becomes TxRx.
        /// </summary>
        private void InitFromInt(int value)
        {
            switch (value)
            {
                case 1:
                    mValue = JaldaNex.FlexRay.FilterBlock.DirectionType.Rx;
                    break;

                case 2:
                    mValue = JaldaNex.FlexRay.FilterBlock.DirectionType.Tx;
                    break;
                default:
                    mValue = JaldaNex.FlexRay.FilterBlock.DirectionType.TxRx;
                    break;
            }
        }

        public override string ToString()
        {
            switch (this.mValue)
            {
                case DirectionType.Rx:
                    return ("Rx");
                case DirectionType.Tx:
                    return ("Tx");
                default:
                    return ("Tx / Rx");
            }
        }

        /// <summary>
        /// This is the inverse of InitFromInt, with TxRx written as 3, so new Direction(0).ToInt()
        /// returns 3, not 0.
        /// </summary>
        public int ToInt()
        {
            switch (this.mValue)
            {
                case DirectionType.Rx:
                    return 1;
                case DirectionType.Tx:
                    return 2;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Orders by display text using culture-sensitive string comparison, giving Rx before Tx
        /// before "Tx / Rx". obj must be non-null because its ToString is called.
        /// </summary>
        public int CompareTo(object obj)
        {
            return this.ToString().CompareTo(obj.ToString());
        }
    }
}

using System;

namespace JaldaNex.IP
{
    /// <summary>
    /// Diection constants
    /// </summary>
    public enum DirFlag
    {
        /// <summary>
        /// None is not produced by any path in Direction; InitFromInt maps it to RxTx.
        /// </summary>
        None = 0,
        /// <summary>
        /// Receive
        /// </summary>
        RX = 1,
        /// <summary>
        /// Transmit
        /// </summary>
        TX = 2,
        /// <summary>
        /// Both
        /// </summary>
        RxTx = (RX | TX)
    }

    /// <summary>
    /// Condition support for direction evaluation
    /// 
    ///   Direction::RX
    ///   Direction::TX
    ///   Direction::RxTx
    ///   
    /// </summary>
    public class Direction
    {
        /// <summary>
        /// A new Direction covers both directions unless a flag is given.
        /// </summary>
        DirFlag mDirFlag = DirFlag.RxTx;

        /// <summary>
        /// Constructor with direction flag
        /// </summary>
        public Direction(DirFlag flag)
        {
            mDirFlag = flag;
        }

        /// <summary>
        /// Factory for RX variable
        /// </summary>
        public static Direction RX
        {
            // Each access returns a new instance, so changing Flag on it never affects later reads
            // of RX.
            get { return new Direction(DirFlag.RX); }
        }
        /// <summary>
        /// Factory for TX variable
        /// </summary>
        public static Direction TX
        {
            get { return new Direction(DirFlag.TX); }
        }
        /// <summary>
        /// Factory for RxTx variable
        /// </summary>
        public static Direction RxTx
        {
            get { return new Direction(DirFlag.RxTx); }
        }

        /// <summary>
        /// Direction flag property accessor 
        /// </summary>
        public DirFlag Flag
        {
            get
            {
                return mDirFlag;
            }
            set
            {
                mDirFlag = value;
            }
        }

        /// <summary>
        /// Access to the direction as text
        /// </summary>
        public string Text
        {
            get
            {
                return ToString();
            }
            set
            {
                InitFromString(value);
            }
        }

        /// <summary>
        /// Get all direction values
        /// </summary>
        public static Direction[] GetValues()
        {
            return new Direction[] { Direction.RX, Direction.TX, Direction.RxTx };
        }

        /// <summary>
        /// Compare object for sorting 
        /// </summary>
        /// <param name="obj">Other object</param>
        /// <returns>Returns the result of the comparison</returns>
        public int CompareTo(object obj)
        {
            Direction that = obj as Direction;
            // Anything that is not a Direction, including null, sorts before this one.
            if (that == null)
                return -1;
            else
                return ((int)this.Flag).CompareTo((int)that.Flag);
        }

        /// <summary>
        /// Initialize direction from a string
        /// </summary>
        /// <param name="text">Text to parse</param>
        public void InitFromString(string text)
        {
            // Matching is ordinal and case-sensitive: only "Tx" and "Rx" are recognised, and every
            // other text, such as "tx", "Tx/Rx" or null, gives RxTx. This keeps ToString output
            // valid input here.
            if (String.CompareOrdinal("Tx", text) == 0)
            {
                mDirFlag = DirFlag.TX;
            }
            else if (String.CompareOrdinal("Rx", text) == 0)
            {
                mDirFlag = DirFlag.RX;
            }
            else
            {
                mDirFlag = DirFlag.RxTx;
            }
        }

        /// <summary>
        /// Initialize direction from a for int value
        /// </summary>
        /// <param name="value">Value to parse</param>
        public void InitFromInt(int value)
        {
            // Values outside 1 and 2, such as 0 or 7, fall back to RxTx.
            switch ((DirFlag)value)
            {
                case DirFlag.RX:
                    mDirFlag = DirFlag.RX;
                    break;
                case DirFlag.TX:
                    mDirFlag = DirFlag.TX;
                    break;
                case DirFlag.RxTx:
                default:
                    mDirFlag = DirFlag.RxTx;
                    break;
            }
        }

        public override string ToString()
        {
            switch (mDirFlag)
            {
                case DirFlag.RX: return "Rx";
                case DirFlag.TX: return "Tx";
                // RxTx and any other flag value, including None, show as "Tx/Rx", which
                // InitFromString reads back as RxTx.
                default: return "Tx/Rx";
            }
        }

        /// <summary>
        /// Convert direction to a int value
        /// </summary>
        /// <returns>Direction value</returns>
        public int ToInt()
        {
            return (int)mDirFlag;
        }
    }
}

using System;
using System.Collections.Generic;
using JaldaNex.SignalGenerators;

namespace JaldaNex.A429.IG.View.Presenters
{
    /// <summary>
    /// A class for wrapping a generator status value.
    /// </summary>
    public class SignalGeneratorStatusWrapper : ValueTypeWrapper<GeneratorStatus>, IComparable
    {
        #region Construction

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="value">The value to be hold</param>
        public SignalGeneratorStatusWrapper(GeneratorStatus value)
            : base(value)
        {
        }

        #endregion

        #region ValueTypeWrapper overrides

        /// <summary>
        /// Gets all general interface values (all strings for the values to be offered to the user).
        /// </summary>
        public override List<ValueTypeWrapper<GeneratorStatus>> GetItems()
        {
            List<ValueTypeWrapper<GeneratorStatus>> types = new List<ValueTypeWrapper<GeneratorStatus>>();
            // Enum.GetValues returns the members sorted by their underlying value, so the list
            // follows that order and not the order of declaration.
            Array values = Enum.GetValues(typeof(GeneratorStatus));
            for (int i = 0; i < values.Length; i++)
            {
                GeneratorStatus type = (GeneratorStatus)values.GetValue(i);
                types.Add(new SignalGeneratorStatusWrapper(type));
            }
            return types;
        }
        /// <summary>
        /// Converts the generator status value to a string value. 
        /// </summary>
        public override string ToString()
        {
            switch (mValue)
            {
                case GeneratorStatus.GeneratorStatusPause:
                    return Properties.Resources.SignalGeneratorStatusPause;
                case GeneratorStatus.GeneratorStatusPlay:
                    return Properties.Resources.SignalGeneratorStatusPlay;
                case GeneratorStatus.GeneratorStatusStop:
                    return Properties.Resources.SignalGeneratorStatusStop;
                // GeneratorStatusUndefined and any status without a case share the undefined
                // label, so a new enum member shows as undefined until a case is added here.
                case GeneratorStatus.GeneratorStatusUndefined:
                default:
                    return Properties.Resources.SignalGeneratorStateUndefined;
            }
        }

        /// <summary>
        /// Gets all possible values of the generator status
        /// </summary>
        public static List<ValueTypeWrapper<GeneratorStatus>> GetPossibleGUIValues()
        {
            // The instance only serves to reach GetItems; its own value has no effect on the list
            // returned.
            SignalGeneratorStatusWrapper dummy = new SignalGeneratorStatusWrapper(GeneratorStatus.GeneratorStatusUndefined);
            return dummy.GetItems();
        }

        /// <summary>
        /// Returns a new wrapper holding the same status value.
        /// </summary>
        public override object Clone()
        {
            return new SignalGeneratorStatusWrapper(mValue);
        }

        #endregion ValueTypeWrapper overrides

        #region IComparable Members

        public int CompareTo(object other)
        {
            // A null or a wrapper of another type sorts before this one, so such entries always go
            // first when sorting.
            SignalGeneratorStatusWrapper wrapper = other as SignalGeneratorStatusWrapper;
            if (wrapper == null)
            {
                return 1;
            }
            // Ordering follows the underlying enum values, which matches the order GetItems builds
            // the list in.
            if (Value > wrapper.Value)
            {
                return 1;
            }
            if (Value < wrapper.Value)
            {
                return -1;
            }

            return 0;
        }

        #endregion
    }
}

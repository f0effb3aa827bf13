using System;
using System.Collections.Generic;
using JaldaNex.SignalGenerators;

namespace JaldaNex.A429.IG.View.Presenters
{
    /// <summary>
    /// A class for wrapping a generator type value.
    /// </summary>
    public class SignalGeneratorTypeWrapper : ValueTypeWrapper<GeneratorType>, IComparable
    {

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="value">The value to be hold</param>
        public SignalGeneratorTypeWrapper(GeneratorType value)
            : base(value)
        {
        }

        #region ValueTypeWrapper overrides

        /// <summary>
        /// Converts the generator type value to a string value. 
        /// </summary>
        public override string ToString()
        {
            switch (mValue)
            {
                case GeneratorType.GeneratorTypeRamp:
                    return Properties.Resources.SignalGeneratorTypeRamp;
                case GeneratorType.GeneratorTypeRandom:
                    return Properties.Resources.SignalGeneratorTypeRandom;
                case GeneratorType.GeneratorTypeRange:
                    return Properties.Resources.SignalGeneratorTypeValueRange;
                case GeneratorType.GeneratorTypeSine:
                    return Properties.Resources.SignalGeneratorTypeSine;
                case GeneratorType.GeneratorTypeToggle:
                    return Properties.Resources.SignalGeneratorTypeToggle;
                case GeneratorType.GeneratorTypeUserDefined:
                    return Properties.Resources.SignalGeneratorTypeUserDefined;
                case GeneratorType.GeneratorTypeVariable:
                    return Properties.Resources.SignalGeneratorTypeVariable;
                // GeneratorTypeUndefined, GeneratorTypeConstValue, GeneratorTypeMux and any
                // unknown value all fall through to the undefined label.
                default:
                    return Properties.Resources.SignalGeneratorTypeUndefined;

            }
        }

        public override object Clone()
        {
            return new SignalGeneratorTypeWrapper(mValue);
        }

        /// <summary>
        /// Gets all general interface values (all strings for the values to be offered to the user).
        /// </summary>
        public override List<ValueTypeWrapper<GeneratorType>> GetItems()
        {
            List<ValueTypeWrapper<GeneratorType>> types = new List<ValueTypeWrapper<GeneratorType>>();
            // Enum.GetValues returns the members sorted by their underlying value, so the choices
            // come in that order, except for the types skipped below.
            Array values = Enum.GetValues(typeof(GeneratorType));
            for (int i = 0; i < values.Length; i++)
            {
                GeneratorType type = (GeneratorType)values.GetValue(i);
                // Constant value and Mux generators are never offered for selection, though
                // ToString would still show them with the undefined label.
                if ((type == GeneratorType.GeneratorTypeConstValue) || (type == GeneratorType.GeneratorTypeMux))
                {
                    // Not supported
                    continue;
                }
                // GeneratorTypeUndefined is not filtered out, so it appears among the choices
                // offered to the user. A type the host names more than once, or one without a
                // label of its own, is not offered again.
                SignalGeneratorTypeWrapper wrapper = new SignalGeneratorTypeWrapper(type);
                if (types.Contains(wrapper) || ((type != GeneratorType.GeneratorTypeUndefined) && (wrapper.ToString() == Properties.Resources.SignalGeneratorTypeUndefined)))
                {
                    continue;
                }
                types.Add(wrapper);
            }
            return types;
        }

        #endregion ValueTypeWrapper overrides

        /// <summary>
        /// Gets all possible values of the generator type
        /// </summary>
        public static List<ValueTypeWrapper<GeneratorType>> GetPossibleGUIValues()
        {
            // The instance only serves to reach GetItems; its own value has no effect on the list
            // returned.
            SignalGeneratorTypeWrapper dummy = new SignalGeneratorTypeWrapper(GeneratorType.GeneratorTypeUndefined);
            return dummy.GetItems();
        }

        #region IComparable Members

        public int CompareTo(object other)
        {
            // A null or a wrapper of another type yields 1, so this wrapper sorts after it. Two
            // such cases, for example both null, are not treated as equal.
            SignalGeneratorTypeWrapper wrapper = other as SignalGeneratorTypeWrapper;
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

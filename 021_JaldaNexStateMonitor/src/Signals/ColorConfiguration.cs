/*
 * Holds a signal's color settings: an ordered list of value conditions, each mapped to a color,
 * plus line, burst, unexpected and default colors. InitializeDefaultColorDefinitions builds that
 * list from the owner's value description, taking red for out-of-limit rules and theme colors from
 * a ColorSet for each symbolic value. GetColor4Value walks the list in order and returns the color
 * of the first matching rule, or the default color when none matches. Most edits raise
 * ValueConfigurationChanged. Custom serialization writes one of two layouts, chosen by the
 * SerializationVersion passed in the streaming context.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

using JaldaNex.Serialization;
using JaldaNex.StateMonitor.Utils;

using SerializationInfo = System.Runtime.Serialization.SerializationInfo;
using StreamingContext = System.Runtime.Serialization.StreamingContext;
using Interfaces = JaldaNex.StateMonitor.Interfaces;

namespace JaldaNex.StateMonitor.Signals
{
    /// <summary>
    /// The deserializing constructor reads mBurstColor only when the SerializationVersion stored in
    /// the stream is at least 1.0.2, the same numbers given in this attribute.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 2)]
    class ColorConfiguration : ISerializable, IEquatable<ColorConfiguration>
    {
        #region Events Begin
        /// <summary>
        /// Raised through OnValueConfigurationChanged by the LineColor and BurstColor setters, by
        /// mapping generation and by list edits. The UnexpectedColor and DefaultColor setters and
        /// SetColorMappings do not raise it.
        /// </summary>
        internal event EventHandler ValueConfigurationChanged;
        #endregion Events End

        #region Members Begin
        /// <summary>
        /// Order matters because GetColor4Value returns the first rule that matches. A non-empty
        /// list makes IsUserDefined true, which blocks InitializeColorDefinitions from regenerating
        /// it.
        /// </summary>
        List<ValueConfiguration> mUDColorMappings;
        /// <summary>
        /// InitializeDefaultColorDefinitions reads ValueDescription from this owner, so it must be
        /// set before defaults are generated.
        /// </summary>
        Interfaces.IMonitoredSignal mOwner;

        /// <summary>
        /// Picks the ColorSet used when defaults are generated. It starts as Gray and is changed
        /// only by InitializeColorDefinitions, and only when no mappings exist yet.
        /// </summary>
        ColorSetType mInitialTheme;

        StateTrackerColor mLineColor;
        StateTrackerColor mBurstColor;
        StateTrackerColor mUnexpectedColor;
        StateTrackerColor mDefaultColor;
        #endregion Members End

        #region Properties Begin
        /// <summary>
        /// Returns the live list rather than a copy. Changing it directly raises no change event.
        /// </summary>
        public List<ValueConfiguration> Mappings
        {
            get { return mUDColorMappings; }
        }

        internal Color LineColor
        {
            get
            {
                return mLineColor.ToColor();
            }
            set
            {
                mLineColor.ColorValue = value.ToArgb();
                OnValueConfigurationChanged();
            }
        }

        internal Color BurstColor
        {
            get
            {
                return mBurstColor.ToColor();
            }
            set
            {
                mBurstColor.ColorValue = value.ToArgb();
                OnValueConfigurationChanged();
            }
        }
        
        public Interfaces.IMonitoredSignal Owner
        {
            set { mOwner = value; }
        }
        
        public Color UnexpectedColor
        {
            get
            {
                return mUnexpectedColor.ToColor();
            }
            set
            {
                mUnexpectedColor.ColorValue = value.ToArgb();
            }
        }

        public Color DefaultColor
        {
            get
            {
                return mDefaultColor.ToColor();
            }
            set
            {
                mDefaultColor.ColorValue = value.ToArgb();
            }
        }
        #endregion Properties End

        #region Construction/Destruction Begin

        /// <summary>
        /// Leaves the mapping list empty, so IsUserDefined is false until mappings are generated,
        /// added or deserialized.
        /// </summary>
        internal ColorConfiguration(Interfaces.IMonitoredSignal owner)
        {
            mOwner = owner;
            mInitialTheme = ColorSetType.Gray;
            InitDefaults();
        }

        /// <summary>
        /// Initialization of member variables
        /// </summary>
        private void InitDefaults()
        {
            mUDColorMappings = new List<ValueConfiguration>();
            mLineColor = new StateTrackerColor(Color.LightGray);
            mBurstColor = new StateTrackerColor(Color.Yellow);
            mDefaultColor = new StateTrackerColor(ColorSets.DefaultColor);
            mUnexpectedColor = new StateTrackerColor(Color.Red);
        }
        #endregion Construction/Destruction End

        #region Operations Begin
        /// <summary>
        /// Does nothing once any mapping exists, so mappings that were loaded or edited survive a
        /// theme change here. Only an empty list takes the new theme and gets rebuilt.
        /// </summary>
        internal void InitializeColorDefinitions(ColorSetType themeType)
        {
            if (IsUserDefined())
                return;
            mInitialTheme = themeType;
            InitializeDefaultColorDefinitions();
        }

        /// <summary>
        /// Create a configuration depending on signal properties
        /// </summary>
        internal void InitializeDefaultColorDefinitions()
        {
            mBurstColor.ColorValue = Color.Yellow.ToArgb();
            mUDColorMappings.Clear();
            // A binary signal gets two red rules, below Min and above Max. For example, with Min 0
            // and Max 1, the values -1 and 2 turn red, while 0 and 1 match nothing and fall back
            // to the default color. The unexpected and default colors are left as they were.
            if (mOwner.ValueDescription.IsBinary)
            {
                ValueConfiguration newItm = new ValueConfiguration();
                newItm.Value.LowerLimit = mOwner.ValueDescription.Min;
                newItm.Condition.Condition = ColorCondition.ConditionType.CondSmaller;
                newItm.Color = Color.Red;
                mUDColorMappings.Add(newItm);
                newItm = new ValueConfiguration();
                newItm.Value.LowerLimit = mOwner.ValueDescription.Max;
                newItm.Condition.Condition = ColorCondition.ConditionType.CondGreater;
                newItm.Color = Color.Red;
                mUDColorMappings.Add(newItm);
                OnValueConfigurationChanged();
                return;
            }

            // The limit rules and theme colors are used when either limit flag is set in
            // DescriptionOptions.
            if ((0 != (mOwner.ValueDescription.DescriptionOptions & Interfaces.MinMaxOptions.eHasMin))
                || (0 != (mOwner.ValueDescription.DescriptionOptions 
                & Interfaces.MinMaxOptions.eHasMax)))
            {
                mUnexpectedColor.ColorValue = (Color.Red).ToArgb();
                ColorSet colSet = new ColorSet(mInitialTheme);
                if (0 != (mOwner.ValueDescription.DescriptionOptions 
                    & Interfaces.MinMaxOptions.eHasMin))
                {
                    // The below-Min rule goes first. Because the first match wins, a symbolic
                    // value lying below Min is shown red, not in its theme color.
                    ValueConfiguration newItm = new ValueConfiguration();
                    newItm.Value.LowerLimit = mOwner.ValueDescription.Min;
                    newItm.Condition.Condition = ColorCondition.ConditionType.CondSmaller;
                    newItm.Color = Color.Red;
                    mUDColorMappings.Add(newItm);
                }
                // Each symbolic value takes the next theme color in order. ColorSet wraps the
                // index once it passes the end of its list.
                int colorIdx = 0;
                foreach (SymbolicValue sv in
                    mOwner.ValueDescription.GetSymbolicValues())
                {
                    ValueConfiguration vc = new ValueConfiguration();
                    vc.Color = colSet[colorIdx++];
                    // A single value becomes an exact-equality rule on LowerLimit. A span becomes
                    // an inclusive LowerLimit..UpperLimit rule.
                    if (sv.Single)
                    {
                        vc.Value.LowerLimit = sv.LowerLimit;
                        vc.Condition.Condition = ColorCondition.ConditionType.CondEquals;
                    }
                    else
                    {
                        vc.Value.LowerLimit = sv.LowerLimit;
                        vc.Value.UpperLimit = sv.UpperLimit;
                        vc.Condition.Condition = ColorCondition.ConditionType.CondInRange;
                    }
                    mUDColorMappings.Add(vc);
                }

                if (0 != (mOwner.ValueDescription.DescriptionOptions & Interfaces.MinMaxOptions.eHasMax))
                {
                    // The above-Max rule is appended last, after all symbolic value rules.
                    ValueConfiguration newItm = new ValueConfiguration();
                    newItm.Value.LowerLimit = mOwner.ValueDescription.Max;
                    newItm.Condition.Condition = ColorCondition.ConditionType.CondGreater;
                    newItm.Color = Color.Red;
                    mUDColorMappings.Add(newItm);
                }
                mDefaultColor.ColorValue = colSet.DefaultColor.ToArgb();
            }
            else
            {
                // With no limits and no symbolic values, no rules are added, so every value gets
                // the default color. The unexpected color is set to White.
                if (0 == mOwner.ValueDescription.GetSymbolicValues().Count)
                {// no condition available use default for unexpected values too
                    mUnexpectedColor.ColorValue = Color.White.ToArgb();
                }
                else
                {
                    ColorSet colSet = new ColorSet(mInitialTheme);

                    int colorIdx = 0;
                    // add configuration for each discrete value (symbolic value)
                    foreach (SymbolicValue sv in
                        mOwner.ValueDescription.GetSymbolicValues())
                    {
                        ValueConfiguration vc = new ValueConfiguration();
                        vc.Color = colSet[colorIdx++];
                        if (sv.Single)
                        {
                            vc.Value.LowerLimit = sv.LowerLimit;
                            vc.Condition.Condition = ColorCondition.ConditionType.CondEquals;
                        }
                        else
                        {
                            vc.Value.LowerLimit = sv.LowerLimit;
                            vc.Value.UpperLimit = sv.UpperLimit;
                            vc.Condition.Condition = ColorCondition.ConditionType.CondInRange;
                        }
                        mUDColorMappings.Add(vc);
                    }

                    mDefaultColor.ColorValue = colSet.DefaultColor.ToArgb();
                }
            }

            // Raised once after the rebuild, in both non-binary branches.
            OnValueConfigurationChanged();
        }

        private void OnValueConfigurationChanged()
        {
            if (ValueConfigurationChanged != null)
            {
                ValueConfigurationChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The first match wins. For example, with rules [&lt;0 red, ==1 A, &gt;5 red], the value 1
        /// gives A, the value 7 gives red, and the value 3 matches nothing and returns the default
        /// color.
        /// </summary>
        internal Color GetColor4Value(double value)
        {
            foreach (ValueConfiguration cm in Mappings)
            {
                if (Matches(value, cm))
                {
                    return cm.Color;
                }
            }

            return mDefaultColor.ToColor();
        }

        /// <summary>
        /// Check, if the given value matches the limits and condition.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="cm"></param>
        /// <returns></returns>
        internal static bool Matches(double value, ValueConfiguration cm)
        {
            // Every condition compares against LowerLimit, and UpperLimit is read only for
            // CondInRange, where both ends count. CondEquals is an exact double comparison. A
            // condition type not listed here never matches.
            bool match = false;

            switch (cm.Condition.Condition)
            {
                case ColorCondition.ConditionType.CondEquals:
                    match = (cm.Value.LowerLimit == value);
                    break;
                case ColorCondition.ConditionType.CondSmallerOrEqual:
                    match = (value <= cm.Value.LowerLimit);
                    break;
                case ColorCondition.ConditionType.CondGreaterOrEqual:
                    match = (value >= cm.Value.LowerLimit);
                    break;
                case ColorCondition.ConditionType.CondSmaller:
                    match = (value < cm.Value.LowerLimit);
                    break;
                case ColorCondition.ConditionType.CondGreater:
                    match = (value > cm.Value.LowerLimit);
                    break;
                case ColorCondition.ConditionType.CondInRange:
                    match = (cm.Value.LowerLimit <= value)
                        && (value <= cm.Value.UpperLimit);
                    break;
                default:
                    break;
            }

            return match;
        }

        internal void SetColorMappings(ColorConfiguration vct)
        {
            // Copies each mapping by constructing a new ValueConfiguration from it, so the two
            // configurations don't share mapping objects. Only the line and burst colors are
            // copied, not the unexpected or default colors, and no event is raised.
            mUDColorMappings.Clear();
            foreach (ValueConfiguration vc in vct.Mappings)
            {
                mUDColorMappings.Add(new ValueConfiguration(vc));
            }
            mLineColor.ColorValue = vct.LineColor.ToArgb();
            mBurstColor.ColorValue = vct.BurstColor.ToArgb();
        }

        /// <summary>
        /// Copies all theme values to configurations and raise an event, that
        /// something has changed.
        /// </summary>
        internal void CopyColorsFromTheme(ColorSetType theme)
        {
            // An empty list is left alone and raises no event. Otherwise every rule is recolored
            // in list order from the theme, including the red limit rules.
            if (mUDColorMappings.Count > 0)
            {
                ColorSet colSet = new ColorSet(theme);
                int colorIdx = 0;
                foreach (ValueConfiguration vc in mUDColorMappings)
                {
                    vc.Color = colSet[colorIdx++];
                }
                OnValueConfigurationChanged();
            }
        }

        /// <summary>
        /// Only raises ValueConfigurationChanged, letting listeners pick up changes made directly
        /// to a mapping object.
        /// </summary>
        internal void Update(ValueConfiguration valueConfiguration)
        {
            OnValueConfigurationChanged();
        }

        internal void AddNewValue()
        {
            // The new rule takes the current default color. Its condition and limits are whatever
            // a new ValueConfiguration starts with.
            ValueConfiguration item = new ValueConfiguration();
            item.Color = mDefaultColor.ToColor();
            mUDColorMappings.Add(item);
            OnValueConfigurationChanged();
        }

        /// <summary>
        /// List.Remove drops the first equal entry for each item and ignores items it does not
        /// find. One event is raised after all removals.
        /// </summary>
        internal void DeleteValues(List<ValueConfiguration> items)
        {
            foreach (ValueConfiguration item in items)
            {
                mUDColorMappings.Remove(item);
            }
            OnValueConfigurationChanged();
        }

        /// <summary>
        /// targetIndex counts positions after the removal. For example, moving index 0 to 2 in
        /// [A,B,C] gives [B,C] and then [B,C,A]. The object inserted is sourceValue, not the one
        /// taken from sourceIndex.
        /// </summary>
        internal void MoveValueConfiguration(int sourceIndex, int targetIndex, ValueConfiguration sourceValue) 
        {
            mUDColorMappings.RemoveAt(sourceIndex);
            mUDColorMappings.Insert(targetIndex, sourceValue);
            OnValueConfigurationChanged();
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // A context version below 4.6.2 writes plain Color values and no burst color. Newer
            // contexts write the StateTrackerColor objects and include mBurstColor.
            if(!((SerializationVersion)context.Context).IsGreaterOrEqualTo(4, 6, 2))
            {
                info.AddValue("mLineColor", mLineColor.ToColor() );
                info.AddValue("mDefaultColor", mDefaultColor.ToColor());
                info.AddValue("mUnexpectedColor", mUnexpectedColor.ToColor());
            }
            else
            {
                info.AddValue("mLineColor", mLineColor);
                info.AddValue("mDefaultColor", mDefaultColor);
                info.AddValue("mUnexpectedColor", mUnexpectedColor);
                info.AddValue("mBurstColor", mBurstColor);
            }

            // Mappings are stored as a count followed by the keys UDColor0, UDColor1, and so on.
            // The constructor reads them back with the same keys.
            info.AddValue("mUDColorMappingsCount", mUDColorMappings.Count);
            for (UInt32 i = 0; i < mUDColorMappings.Count; i++)
            {
                info.AddValue("UDColor" + i.ToString(), mUDColorMappings[(int)i]);
            }
        }

        /// <summary>
        /// InitDefaults runs first, so anything the stream doesn't supply keeps its default. For
        /// example, the burst color stays Yellow for older streams. On any exception a message box
        /// shows the error and construction finishes with whatever had been read.
        /// </summary>
        protected ColorConfiguration(SerializationInfo info, StreamingContext context)
        {
            InitDefaults();
            try
            {
                // The version written into the stream decides whether mBurstColor is present. It
                // is a separate value from the version in the streaming context, which selects the
                // layout.
                SerializationVersion versionInSeicalizationStream =
                    (SerializationVersion)info.GetValue("SerializationVersion",
                    typeof(SerializationVersion));
                
                if (!((SerializationVersion)context.Context).IsGreaterOrEqualTo(4, 6, 2))
                {
                    //old file format
                    mLineColor = new StateTrackerColor((Color)info.GetValue("mLineColor", typeof(Color)));
                    mDefaultColor = new StateTrackerColor((Color)info.GetValue("mDefaultColor", typeof(Color)));
                    mUnexpectedColor = new StateTrackerColor((Color)info.GetValue("mUnexpectedColor", typeof(Color)));
                }
                else
                {
                    mLineColor = (StateTrackerColor)info.GetValue("mLineColor", typeof(StateTrackerColor));
                    mDefaultColor = (StateTrackerColor)info.GetValue("mDefaultColor", typeof(StateTrackerColor));
                    mUnexpectedColor = (StateTrackerColor)info.GetValue("mUnexpectedColor", typeof(StateTrackerColor));

                    if (versionInSeicalizationStream.IsGreaterOrEqualTo(1, 0, 2))
                    {
                        mBurstColor = (StateTrackerColor)info.GetValue("mBurstColor", typeof(StateTrackerColor));
                    }
                }

                // Entries are added in their stored order, which keeps the first-match order of
                // GetColor4Value.
                int mUDColorMappingsCount = info.GetInt32("mUDColorMappingsCount");
                for (UInt32 i = 0; i < mUDColorMappingsCount; i++)
                {
                    ValueConfiguration item = (ValueConfiguration)info.GetValue("UDColor" + i.ToString(),
                        typeof(ValueConfiguration));
                    mUDColorMappings.Add(item);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// True only when at least one mapping exists.
        /// </summary>
        public bool IsUserDefined()
        {
            return mUDColorMappings != null && mUDColorMappings.Count > 0;
        }

        /// <summary>
        /// Copies every mapping and all four colors, then raises the change event. Owner and theme
        /// are not copied.
        /// </summary>
        internal void CopyAllSettingsFrom(ColorConfiguration colorConfiguration)
        {
            mUDColorMappings.Clear();
            foreach (ValueConfiguration vc in colorConfiguration.mUDColorMappings)
            {
                mUDColorMappings.Add(new ValueConfiguration(vc));
            }
            mLineColor.ColorValue = colorConfiguration.mLineColor.ColorValue;
            mUnexpectedColor.ColorValue = colorConfiguration.mUnexpectedColor.ColorValue;
            mDefaultColor.ColorValue = colorConfiguration.mDefaultColor.ColorValue;
            mBurstColor.ColorValue = colorConfiguration.mBurstColor.ColorValue;
            OnValueConfigurationChanged();
        }

        /// <summary>
        /// Compares only the line color and the mappings, pairwise in order. The burst, unexpected
        /// and default colors and the theme are not compared.
        /// </summary>
        public bool Equals(ColorConfiguration other)
        {
            bool rv = true;
            rv = rv && (mLineColor == other.mLineColor);

            rv = rv && (mUDColorMappings.Count == other.mUDColorMappings.Count);
            if (rv)
            {
                for (int i = 0; i < other.Mappings.Count; i++)
                {
                    rv = rv && mUDColorMappings[i].Equals(other.mUDColorMappings[i]);
                }
            }
            return rv;
        }

        /// <summary>
        /// Builds a new configuration on the same owner, then overwrites its defaults with this
        /// instance's theme, colors and copies of each mapping. Handlers attached to
        /// ValueConfigurationChanged are not carried over.
        /// </summary>
        public ColorConfiguration Clone()
        {
            ColorConfiguration colorConfiguration = new ColorConfiguration(mOwner);
            colorConfiguration.mInitialTheme = mInitialTheme;
            colorConfiguration.mUnexpectedColor.ColorValue = mUnexpectedColor.ColorValue;
            colorConfiguration.mLineColor.ColorValue = mLineColor.ColorValue;
            colorConfiguration.mDefaultColor.ColorValue = mDefaultColor.ColorValue;
            colorConfiguration.mBurstColor.ColorValue = mBurstColor.ColorValue;
            foreach(ValueConfiguration vc in mUDColorMappings)
            {
                colorConfiguration.mUDColorMappings.Add(new ValueConfiguration(vc));
            }
            return colorConfiguration;
        }

        #endregion Operations End
    }
}

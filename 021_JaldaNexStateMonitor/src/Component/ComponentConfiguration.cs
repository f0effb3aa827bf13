/*
 * Holds the display and buffering settings of a state monitor component, with defaults, copying,
 * equality and versioned serialization. A new instance gets its defaults from Initialize. Clone
 * builds such an instance and then overwrites it through ApplyConfiguration, which copies values
 * field by field and puts color values into the instance's own color objects. GetObjectData writes
 * each field under its field name, enums as ints and colors in one of two formats chosen by the
 * version passed in the streaming context. The protected constructor reads them back the same way,
 * taking later fields only when the stored class version is high enough. Static members supply
 * fixed defaults and the choice lists for memory size, view update interval and trigger
 * post-delay.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;

using JaldaNex.StateMonitor.Utils;
using JaldaNex.Serialization;

namespace JaldaNex.StateMonitor.Component
{
    #region ComponentConfiguration class

    /// <summary>
    /// The 1,0,5 in the attribute equals the newest version tested in the deserialization
    /// constructor, so a field added later needs a higher version here and a matching version check
    /// there.
    /// </summary>
    [Serializable, Versionable(1,0,5)]
    public class ComponentConfiguration : ISerializable, IEquatable<ComponentConfiguration>
    {
        /// <summary>
        /// Stored as its int value under "mXAxisStyle", so the numbers of existing members must not
        /// change or saved settings would load as a different style.
        /// </summary>
        public enum XAxisStyle
        {
            /// <summary>
            /// Axis moved needed by Autoscroll will be chosen depending on values
            /// </summary>
            Smart = 0,
            /// <summary>
            /// Fixed axis length (by user settings) is used. Axis moves on x-/y-Axis.
            /// </summary>
            Fixed = 1,
            /// <summary>
            /// Fixed axis length (by user settings) is used. Axis moves on x-Axis.
            /// </summary>
            Autoscroll = 2
        };

        /// <summary>
        /// Persisted as an int under "mXAxisPosition"; keep the explicit numbers stable.
        /// </summary>
        public enum AxisPosition
        {
            Top = 0,
            Bottom = 1
        };

        /// <summary>
        /// Persisted as an int under "mGridStyle"; keep the explicit numbers stable.
        /// </summary>
        public enum GridLineStyle
        {
            Solid = 0,
            Dash = 1,
        };

        /// <summary>
        /// Persisted as an int under "mUnit"; renumbering would change the unit of settings already
        /// saved.
        /// </summary>
        public enum TimeUnit
        {
            Microseconds = 0,
            Milliseconds = 1,
            Seconds = 2,
            Minutes=3
        };

        #region Constants for general calculations in StateTracker

        /// <summary>
        /// Divisor in CalculateSamplingsCount, so changing it changes how many samplings fit into a
        /// given memory size.
        /// </summary>
        public static int SamplingSizeInBytes
        {
            get
            {
                return 70;
            }
        }


        /// <summary>
        /// Initialize wraps this in a new StateTrackerColor, so it is the grid color of every
        /// freshly built or reset configuration.
        /// </summary>
        public static Color DefaultStateViewGridColor
        {
            get { return Color.Gray; }
        }

        /// <summary>
        /// Initialize wraps this in a new StateTrackerColor, so it is the back color of every
        /// freshly built or reset configuration.
        /// </summary>
        public static Color DefaultStateViewBackColor
        {
            get { return Color.White; }
        }

        /// <summary>
        /// Initialize assigns GridLineStyle.Solid directly rather than reading this property, so
        /// changing one does not change the other.
        /// </summary>
        public static GridLineStyle DefaultGridLineStyle
        {
            get { return GridLineStyle.Solid; }
        }


        /// <summary>
        /// Each call builds a new array, so a caller may change the returned copy without affecting
        /// later callers. The default mMemoryUsagePerSignal of 5 is one of these values.
        /// </summary>
        internal static int[] AvailablePerSignalMemorySizes
        {
            get
            {
                return new int[] { 1, 5, 10 };

            }
        }

        /// <summary>
        /// Each call returns a new array; the default mViewUpdateInterval of 30 is the first entry.
        /// </summary>
        internal static int[] AvailableGUIUpdateIntervalls
        {
            get
            {
                return new int[] { 30, 50, 100, 500 };

            }
        }

        /// <summary>
        /// Each call returns a new array; the default mSimpleTriggerPostDelayInterval of 500 is the
        /// first entry.
        /// </summary>
        internal static int[] AvailableSimpleTriggerPostDelayIntervalls
        {
            get
            {
                return new int[] { 500, 1000, 2000, 5000, 10000 };

            }
        }


        #endregion

        #region private member variables

        // settings shown by global settings dialog
        private int mXTimeOffsetMin;
        /// <summary>
        /// Both offsets have private setters, so outside code can only change them through
        /// ApplyConfiguration or deserialization.
        /// </summary>
        private int mXTimeOffsetMax;
        /// <summary>
        /// The two color objects are created by Initialize and then changed in place through
        /// ColorValue by ApplyConfiguration and the color properties.
        /// </summary>
        private StateTrackerColor mGridColor;
        private StateTrackerColor mBackColor;
       private GridLineStyle mGridStyle;

        private XAxisStyle mXAxisStyle;
        private bool mShowGrid;
        private AxisPosition mXAxisPosition;
        private bool mShowNavigation;
        private int mNavigatorWidth;
        private TimeUnit mUnit;
        private bool mAutoShift;
        private bool mSmartLabel;
        /// <summary>
        /// Exposed as ShiftFactor and read as a percentage; the default is 30.
        /// </summary>
        private int mShiftFactorPercent;
        private bool mShowSamplingPoints;
        private bool mShowStateLabels;
        private bool mShowSimpleTrigger;
        private bool mShowCurrentValue;
        /// <summary>
        /// Initialize does not assign this, so it is false on a new instance until it is set or
        /// read from a stream.
        /// </summary>
        private bool mDragZoomMode;

        private bool mSamplingsOptimization; 
        private int mMemoryUsagePerSignal;
        /// <summary>
        /// Holds 0 or 1 behind UseSystemBuffer; it is read from a stream only when the stored
        /// version is 1.0.2 or later.
        /// </summary>
        private int mSystemBufferUsage;

        private int mViewUpdateInterval;
        private int mSimpleTriggerPostDelayInterval;
        private bool mShowInitValues;

        /// <summary>
        /// The legend column widths are read from a stream only when the stored version is 1.0.5 or
        /// later; otherwise the defaults from Initialize stay.
        /// </summary>
        private int mLegendColNameWidth;
        private int mLegendColTriggConditionWidth;
        private int mLegendColTriggActionWidth;
        private int mLegendColTriggValueWidth;
        private int mLegendColSetMarkersWidth;
        private int mLegendColValueWidth;

        #endregion

        #region Initialization

        /// <summary>
        /// Every public construction starts from the defaults of Initialize.
        /// </summary>
        public ComponentConfiguration()
        {
            Initialize();
        }

        /// <summary>
        /// Resets the fields to their defaults and creates new color objects. It runs from the
        /// public constructor, once before the deserialization constructor reads any value, and
        /// again there when reading fails.
        /// </summary>
        private void Initialize()
        {
            // init with default values
            mXTimeOffsetMin = 0;
            mXTimeOffsetMax = 10000;
            mGridColor = new StateTrackerColor(DefaultStateViewGridColor);
            mBackColor = new StateTrackerColor(DefaultStateViewBackColor);
            mShowGrid = false;
            mXAxisStyle = XAxisStyle.Smart;
            mSmartLabel = false;
            mGridStyle = GridLineStyle.Solid;
            mXAxisPosition = AxisPosition.Top;
            mShowNavigation = true;
            mNavigatorWidth = 150;
            mUnit = TimeUnit.Seconds;
            mAutoShift = false;
            mShiftFactorPercent = 30;
            mShowSamplingPoints = false;
            mShowStateLabels = true;
            mShowSimpleTrigger = false;
            mShowCurrentValue = false;

            mMemoryUsagePerSignal = 5;

            mViewUpdateInterval = 30;
            mSimpleTriggerPostDelayInterval = 500;
            mSamplingsOptimization = true;
            mSystemBufferUsage = 0;

            mShowInitValues = true;

            mLegendColNameWidth = 121;
            mLegendColValueWidth = 61;
            mLegendColTriggConditionWidth = 44;
            mLegendColTriggValueWidth = 44;
            mLegendColTriggActionWidth = 60;
            mLegendColSetMarkersWidth = 30;


        }

        /// <summary>
        /// Overwrites this instance's values with those of src. It requires src and the color
        /// objects on both sides to be non-null.
        /// </summary>
        internal void ApplyConfiguration(ComponentConfiguration src)
        {
            mXTimeOffsetMin = src.mXTimeOffsetMin;
            mXTimeOffsetMax = src.mXTimeOffsetMax;
            // Only the numeric color value is copied, so the two configurations keep separate
            // StateTrackerColor objects and a later color change on one does not show on the
            // other.
            mGridColor.ColorValue = src.mGridColor.ColorValue;
            mBackColor.ColorValue = src.mBackColor.ColorValue;
            mShowGrid = src.mShowGrid;
            mXAxisStyle = src.mXAxisStyle;
            mSmartLabel = src.mSmartLabel;
            mGridStyle = src.mGridStyle;
            mXAxisPosition = src.mXAxisPosition;
            mShowNavigation = src.mShowNavigation;
            mNavigatorWidth = src.mNavigatorWidth;
            mUnit = src.mUnit;
            mAutoShift = src.mAutoShift;
            mShiftFactorPercent = src.mShiftFactorPercent;
            mShowSamplingPoints = src.mShowSamplingPoints;
            mShowStateLabels = src.mShowStateLabels;
            mShowSimpleTrigger = src.mShowSimpleTrigger;
            mShowCurrentValue = src.mShowCurrentValue;
            mMemoryUsagePerSignal = src.mMemoryUsagePerSignal;
            mViewUpdateInterval = src.mViewUpdateInterval;
            mSimpleTriggerPostDelayInterval = src.mSimpleTriggerPostDelayInterval;
            mSamplingsOptimization = src.mSamplingsOptimization;
            mSystemBufferUsage = src.mSystemBufferUsage;
            mShowInitValues = src.mShowInitValues;

            mLegendColNameWidth = src.mLegendColNameWidth;
            mLegendColSetMarkersWidth = src.mLegendColSetMarkersWidth;
            mLegendColTriggActionWidth = src.mLegendColTriggActionWidth;
            mLegendColTriggConditionWidth = src.mLegendColTriggConditionWidth;
            mLegendColTriggValueWidth = src.mLegendColTriggValueWidth;
            mLegendColValueWidth = src.mLegendColValueWidth;
        }

        /// <summary>
        /// Builds a default instance and overwrites it through ApplyConfiguration, so the copy
        /// carries whatever ApplyConfiguration transfers and defaults for the rest.
        /// </summary>
        public ComponentConfiguration Clone()
        {
            ComponentConfiguration newConfiguration = new ComponentConfiguration();

            newConfiguration.ApplyConfiguration(this);

            return newConfiguration;
        }
        #endregion

        #region ISerializable Members

        /// <summary>
        /// Writes each value under the same key the deserialization constructor reads, so renaming
        /// a key breaks loading of data that is already stored.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("mXTimeOffsetMin", mXTimeOffsetMin);
            info.AddValue("mXTimeOffsetMax", mXTimeOffsetMax);
            info.AddValue("mShowGrid", mShowGrid);
            // Enums are written as ints and read back with typeof(int) and a cast, which keeps the
            // stream independent of the enum types.
            info.AddValue("mXAxisStyle", (int)mXAxisStyle);
            info.AddValue("mGridStyle", (int)mGridStyle);
            info.AddValue("mXAxisPosition", (int)mXAxisPosition);
            info.AddValue("mShowNavigation", mShowNavigation);
            info.AddValue("mUnit", (int)mUnit);
            info.AddValue("mAutoShift", mAutoShift);
            info.AddValue("mShiftFactorPercent", mShiftFactorPercent);
            info.AddValue("mShowSamplingPoints", mShowSamplingPoints);
            info.AddValue("mShowStateLabels", mShowStateLabels);
            info.AddValue("mShowSimpleTrigger", mShowSimpleTrigger);
            info.AddValue("mShowCurrentValue", mShowCurrentValue);
            info.AddValue("mMemoryUsagePerSignal", mMemoryUsagePerSignal);
            info.AddValue("mViewUpdateInterval", mViewUpdateInterval);
            info.AddValue("mSamplingsOptimization", mSamplingsOptimization);
            info.AddValue("mDragZoomMode", mDragZoomMode);
            info.AddValue("mSmartLabel", mSmartLabel);
            info.AddValue("mSimpleTriggerPostDelayInterval", mSimpleTriggerPostDelayInterval);
            info.AddValue("mSystemBufferUsage", mSystemBufferUsage);
            info.AddValue("mShowInitValues", mShowInitValues);
            info.AddValue("mNavigatorWidth", mNavigatorWidth);
            info.AddValue("mLegendColNameWidth", mLegendColNameWidth);
            info.AddValue("mLegendColSetMarkersWidth", mLegendColSetMarkersWidth);
            info.AddValue("mLegendColTriggActionWidth", mLegendColTriggActionWidth);
            info.AddValue("mLegendColTriggConditionWidth", mLegendColTriggConditionWidth);
            info.AddValue("mLegendColTriggValueWidth", mLegendColTriggValueWidth);
            info.AddValue("mLegendColValueWidth", mLegendColValueWidth);

            // The cast requires the caller to place a SerializationVersion in
            // StreamingContext.Context; that value names the format the stream is written for.
            SerializationVersion targetVersion = (SerializationVersion)context.Context;
            // Below 4.6.2, for example a target of 4.6.1, both colors are converted to the legacy
            // color type and the method returns before the current format is written.
            if (!targetVersion.IsGreaterOrEqualTo(4,6,2))
            {
                info.AddValue("mGridColor", mGridColor.ToXNALegacyColor());
                info.AddValue("mBackColor", mBackColor.ToXNALegacyColor());
                return;
            }
            // From 4.6.2 on, the StateTrackerColor objects themselves are written.
            info.AddValue("mGridColor", mGridColor);
            info.AddValue("mBackColor", mBackColor);
        }

        // Deserialization
        protected ComponentConfiguration(SerializationInfo info, StreamingContext context)
        {
            // This class version read sits outside the try, so if the entry is absent the
            // exception reaches the caller instead of falling back to defaults.
            SerializationVersion v = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
            try
            {
                // Defaults are set first so that fields an older stored version did not write keep
                // sensible values after the reads below.
                Initialize();

                mXTimeOffsetMin = info.GetInt32("mXTimeOffsetMin");
                mXTimeOffsetMax = info.GetInt32("mXTimeOffsetMax");

                // The color format is chosen by the version in the streaming context, not by the
                // class version v. Reader and writer therefore must pass compatible versions for
                // the same 4.6.2 boundary.
                SerializationVersion sourceVersion = (SerializationVersion)context.Context;
                if (!sourceVersion.IsGreaterOrEqualTo(4,6,2))
                {
                    // Older streams store legacy colors, which are wrapped into new
                    // StateTrackerColor objects and replace those created by Initialize.
                    mGridColor = new StateTrackerColor((XNALegacyColor)info.GetValue("mGridColor", typeof(XNALegacyColor)));
                    mBackColor = new StateTrackerColor((XNALegacyColor)info.GetValue("mBackColor", typeof(XNALegacyColor)));
                }
                else
                {
                    mGridColor = (StateTrackerColor)info.GetValue("mGridColor", typeof(StateTrackerColor));
                    mBackColor = (StateTrackerColor)info.GetValue("mBackColor", typeof(StateTrackerColor));
                }
                
                mShowGrid = info.GetBoolean("mShowGrid");
                // The stored int is cast to the enum without a range check, so a number that names
                // no member is kept as it is.
                mXAxisStyle = (XAxisStyle)info.GetValue("mXAxisStyle", typeof(int));
                mGridStyle = (GridLineStyle)info.GetValue("mGridStyle", typeof(int));
                mXAxisPosition = (AxisPosition)info.GetValue("mXAxisPosition", typeof(int));
                mShowNavigation = info.GetBoolean("mShowNavigation");
                mUnit = (TimeUnit)info.GetValue("mUnit", typeof(int));
                mAutoShift = info.GetBoolean("mAutoShift");
                mShiftFactorPercent = info.GetInt32("mShiftFactorPercent");
                mShowSamplingPoints = info.GetBoolean("mShowSamplingPoints");
                mShowStateLabels = info.GetBoolean("mShowStateLabels");
                mShowSimpleTrigger = info.GetBoolean("mShowSimpleTrigger");
                mShowCurrentValue = info.GetBoolean("mShowCurrentValue");
                mMemoryUsagePerSignal = info.GetInt32("mMemoryUsagePerSignal");
                mViewUpdateInterval = info.GetInt32("mViewUpdateInterval");
                mSamplingsOptimization = info.GetBoolean("mSamplingsOptimization");
                mDragZoomMode = info.GetBoolean("mDragZoomMode");
                mSmartLabel = info.GetBoolean("mSmartLabel");
                mSimpleTriggerPostDelayInterval = info.GetInt32("mSimpleTriggerPostDelayInterval");
                
                // Example: a stored version of 1.0.3 passes this check but not the next two, so
                // mShowInitValues, the navigator width and the legend widths keep their Initialize
                // defaults.
                if (v.IsGreaterOrEqualTo(1,0,2))
                {   // ratio between system buffer and local buffer usage introduced with version 1.0.2
                    mSystemBufferUsage = info.GetInt32("mSystemBufferUsage");
                }

                if (v.IsGreaterOrEqualTo(1,0,4))
                {
                    mShowInitValues = info.GetBoolean("mShowInitValues");
                }

                // Fields from 1.0.5 are read together; if any one key is missing, the
                // SerializationException resets the whole configuration to defaults.
                if (v.IsGreaterOrEqualTo(1,0,5))
                {
                    mNavigatorWidth = info.GetInt32("mNavigatorWidth");

                    mLegendColNameWidth = info.GetInt32("mLegendColNameWidth");
                    mLegendColSetMarkersWidth = info.GetInt32("mLegendColSetMarkersWidth");
                    mLegendColTriggActionWidth = info.GetInt32("mLegendColTriggActionWidth");
                    mLegendColTriggConditionWidth = info.GetInt32("mLegendColTriggConditionWidth");
                    mLegendColTriggValueWidth = info.GetInt32("mLegendColTriggValueWidth");
                    mLegendColValueWidth = info.GetInt32("mLegendColValueWidth");

                }

            }
            catch (System.Runtime.Serialization.SerializationException)
            {
                // we need to initialize default values if any desired value not present
                // This may happen if state tracker am older or newer version of the one used actually.
                Initialize();
            }
        }

        #endregion

        #region IEquatable Members

        /// <summary>
        /// Starts from true and ANDs each comparison, so the result turns false at the first
        /// mismatch and later comparisons are skipped by short-circuit evaluation. It requires
        /// other to be non-null.
        /// </summary>
        public bool Equals(ComponentConfiguration other)
        {
            bool bRes = true;

            bRes = bRes && (this.mXTimeOffsetMin == other.mXTimeOffsetMin);
            bRes = bRes && (this.mXTimeOffsetMax == other.mXTimeOffsetMax);
            // Colors are compared by their numeric value, not by object identity, so two instances
            // with separate but equal color objects count as equal.
            bRes = bRes && (this.mGridColor.ColorValue == other.mGridColor.ColorValue);
            bRes = bRes && (this.mBackColor.ColorValue == other.mBackColor.ColorValue);
            bRes = bRes && (this.mShowGrid == other.mShowGrid);
            bRes = bRes && (this.mXAxisStyle == other.mXAxisStyle);
            // Reads the SmartLabel property of other, which returns the same field as the other
            // comparisons use.
            bRes = bRes && (this.mSmartLabel == other.SmartLabel);
            bRes = bRes && (this.mGridStyle == other.mGridStyle);
            bRes = bRes && (this.mXAxisPosition == other.mXAxisPosition);
            bRes = bRes && (this.mShowNavigation == other.mShowNavigation);
            bRes = bRes && (this.mNavigatorWidth == other.mNavigatorWidth);
            bRes = bRes && (this.mUnit == other.mUnit);
            bRes = bRes && (this.mAutoShift == other.mAutoShift);
            bRes = bRes && (this.mShiftFactorPercent == other.mShiftFactorPercent);
            bRes = bRes && (this.mShowSamplingPoints == other.mShowSamplingPoints);
            bRes = bRes && (this.mShowStateLabels == other.mShowStateLabels);
            bRes = bRes && (this.mShowSimpleTrigger == other.mShowSimpleTrigger);
            bRes = bRes && (this.mShowCurrentValue == other.mShowCurrentValue);
            bRes = bRes && (this.mMemoryUsagePerSignal == other.mMemoryUsagePerSignal);
            bRes = bRes && (this.mViewUpdateInterval == other.mViewUpdateInterval);
            bRes = bRes && (this.mSimpleTriggerPostDelayInterval == other.mSimpleTriggerPostDelayInterval);
            bRes = bRes && (this.mSamplingsOptimization == other.mSamplingsOptimization);
            bRes = bRes && (this.mSystemBufferUsage == other.mSystemBufferUsage);
            bRes = bRes && (this.mShowInitValues == other.mShowInitValues);

            bRes = bRes && (this.mLegendColNameWidth == other.mLegendColNameWidth);
            bRes = bRes && (this.mLegendColSetMarkersWidth == other.mLegendColSetMarkersWidth);
            bRes = bRes && (this.mLegendColTriggActionWidth == other.mLegendColTriggActionWidth);
            bRes = bRes && (this.mLegendColTriggConditionWidth == other.mLegendColTriggConditionWidth);
            bRes = bRes && (this.mLegendColTriggValueWidth == other.mLegendColTriggValueWidth);
            bRes = bRes && (this.mLegendColValueWidth == other.mLegendColValueWidth);
            return bRes;
        }
        #endregion

        #region accessors

        /// <summary>
        /// Elapsed time (x) in seconds preceding the discrete event time frame
        /// </summary>
        public int XTimeOffsetMin
        {
            // The getter is public but the setter is private, so the offset can only be changed
            // from inside this class.
            get { return mXTimeOffsetMin; }
           private set { mXTimeOffsetMin = value; }
        }

        /// <summary>
        /// Elapsed time (x) in seconds subsequent the discrete event time frame
        /// </summary>
        public int XTimeOffsetMax
        {
            get { return mXTimeOffsetMax; }
            private set { mXTimeOffsetMax = value; }
        }

        /// <summary>
        /// Stored as an ARGB int: the setter saves value.ToArgb() into the existing color object
        /// and the getter builds a Color back through ToColor.
        /// </summary>
        public Color StateViewGridColor
        {
            get { return mGridColor.ToColor(); }
            set { mGridColor.ColorValue = value.ToArgb(); }
        }

        /// <summary>
        /// Works like StateViewGridColor on the back color object; the object is changed in place,
        /// not replaced.
        /// </summary>
        public Color StateViewBackColor
        {
            get { return mBackColor.ToColor(); }
            set { mBackColor.ColorValue = value.ToArgb(); }
        }

        public GridLineStyle GridStyle
        {
            get { return mGridStyle; }
            set { mGridStyle = value; }
        }

        public XAxisStyle AxisStyle
        {
            get { return mXAxisStyle; }
            set { mXAxisStyle = value; }
        }

        public bool ShowGrid
        {
            get { return mShowGrid; }
            set { mShowGrid = value; }
        }

        public bool ShowNavigation
        {
            get { return mShowNavigation; }
            set { mShowNavigation = value; }
        }

        public int NavigatorWidth
        {
            get { return mNavigatorWidth; }
            set { mNavigatorWidth = value; }
        }
        

        public TimeUnit Unit
        {
            get { return mUnit; }
            set { mUnit = value; }
        }

        public bool AutoShift
        {
            get { return mAutoShift; }
            set { mAutoShift = value; }
        }

        public bool SmartLabel
        {
            get { return mSmartLabel; }
            set { mSmartLabel = value; }
        }

        /// <summary>
        /// Exposes mShiftFactorPercent, a percentage with a default of 30.
        /// </summary>
        public int ShiftFactor
        {
            get { return mShiftFactorPercent; }
            set { mShiftFactorPercent = value; }
        }

        public bool ShowSamplingPoints
        {
            get { return mShowSamplingPoints; }
            set { mShowSamplingPoints = value; }
        }

        public bool ShowStateLabels
        {
            get { return mShowStateLabels; }
            set { mShowStateLabels = value; }
        }

        public bool ShowSimpleTrigger
        {
            get { return mShowSimpleTrigger; }
            set { mShowSimpleTrigger = value; }
        }

        public bool ShowCurrentValue
        {
            get { return mShowCurrentValue; }
            set { mShowCurrentValue = value; }
        }


        public bool DragZoomMode
        {
            get { return mDragZoomMode; }
            set { mDragZoomMode = value; }
        }

        public bool SamplingsOptimization
        {
            get { return mSamplingsOptimization; }
            set { mSamplingsOptimization = value; }
        }
        

        /// <summary>
        /// The value here, in the units multiplied by 1024*1024 in CalculateSamplingsCount, sets
        /// how many samplings fit per signal.
        /// </summary>
        public int MemoryPerSignal
        {
            get { return mMemoryUsagePerSignal; }
            set { mMemoryUsagePerSignal = value; }
        }

        /// <summary>
        /// Maps the stored int to a flag: only the value 1 reads as true, and the setter writes 1
        /// or 0, so a stored 2 would read as false.
        /// </summary>
        public bool UseSystemBuffer
        {
            get { return (mSystemBufferUsage == 1); }
            set { mSystemBufferUsage = value ? 1 : 0; }
        }

        /// <summary>
        /// Divides the memory size in bytes by SamplingSizeInBytes and subtracts a reserve of 1000
        /// samplings. With the default of 5: 5*1024*1024 = 5242880, then 5242880 / 70 = 74898 by
        /// integer division, minus 1000 gives 73898. A value of 1 gives 14979 - 1000 = 13979.
        /// </summary>
        internal int CalculateSamplingsCount()
        {
            return ((mMemoryUsagePerSignal*1024*1024) / ComponentConfiguration.SamplingSizeInBytes) - 1000; // reserve for minimum
        }

        /// <summary>
        /// Default 30, the first entry of AvailableGUIUpdateIntervalls.
        /// </summary>
        public int ViewUpdateInterval
        {
            get { return mViewUpdateInterval; }
            set { mViewUpdateInterval = value; }
        }

        /// <summary>
        /// Default 500, the first entry of AvailableSimpleTriggerPostDelayIntervalls.
        /// </summary>
        public int SimpleTriggerPostDelayInterval
        {
            get { return mSimpleTriggerPostDelayInterval; }
            set { mSimpleTriggerPostDelayInterval = value; }
        }

        /// <summary>
        /// Exposes mShowInitValues, which is read from a stream only from version 1.0.4; older data
        /// keeps the default of true.
        /// </summary>
        public bool ShowInitialValues
        {
            get { return mShowInitValues; }
            set { mShowInitValues = value; }
        }

        /// <summary>
        /// Default 121. Like the other legend widths below, it is persisted and compared in Equals.
        /// </summary>
        public int LegendColNameWidth
        {
            get { return mLegendColNameWidth; }
            set { mLegendColNameWidth = value; }
        }

        /// <summary>
        /// Default 44.
        /// </summary>
        public int LegendColTriggConditionWidth
        {
            get { return mLegendColTriggConditionWidth; }
            set { mLegendColTriggConditionWidth = value; }
        }

        /// <summary>
        /// Default 60.
        /// </summary>
        public int LegendColTriggActionWidth
        {
            get { return mLegendColTriggActionWidth; }
            set { mLegendColTriggActionWidth = value; }
        }

        /// <summary>
        /// Default 44.
        /// </summary>
        public int LegendColTriggValueWidth
        {
            get { return mLegendColTriggValueWidth; }
            set { mLegendColTriggValueWidth = value; }
        }

        /// <summary>
        /// Default 30.
        /// </summary>
        public int LegendColSetMarkersWidth
        {
            get { return mLegendColSetMarkersWidth; }
            set { mLegendColSetMarkersWidth = value; }
        }

        /// <summary>
        /// Default 61.
        /// </summary>
        public int LegendColValueWidth
        {
            get { return mLegendColValueWidth; }
            set { mLegendColValueWidth = value; }
        }
        #endregion
    }

    #endregion
}

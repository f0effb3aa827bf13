/*
 * Saves the main control's two splitter distances and expanded states, and tracks whether any of
 * them was ever set. Every property setter sets mIsAnyPropertyChanged, so IsEmpty is true only
 * while no property has been assigned. The flag is stored and reloaded along with the values, so a
 * loaded instance reports the same emptiness as the one that was saved.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.A429.IG.Controller;
using JaldaNex.Serialization;

namespace JaldaNex.A429.IG.Model.Persistence.GUI
{
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class MainControlSettings : ISerializable
    {
        private static class PersistenceNames
        {
            internal static readonly string LeftRightSplitterDistance = "LeftRightSplitterDistance";
            internal static readonly string UpperLowerSplitterDistance = "UpperLowerSplitterDistance";
            internal static readonly string IsLeftRightSplitterExpanded = "IsLeftRightSplitterExpanded";
            internal static readonly string IsUpperLowerSplitterExpanded = "IsUpperLowerSplitterExpanded";
            internal static readonly string IsAnyPropertyChanged = "IsAnyPropertyChanged";
        }

        /// <summary>
        /// indicates if this object contains valid information to be persisted.
        /// </summary>
        private bool mIsAnyPropertyChanged = false;

        private bool mIsLeftRightSplitterExpanded = false;
        private bool mIsUpperLowerSplitterExpanded = false;

        /// <summary>
        /// -1 is the distance returned while no value has been set; both splitters also start as
        /// not expanded.
        /// </summary>
        private int mLeftRightSplitterDistance = -1;
        private int mUpperLowerSplitterDistance = -1;

        internal MainControlSettings()
            : base()
        {}

        /// <summary>
        /// restore previous settings: deserialization constructor
        /// </summary>
        public MainControlSettings(SerializationInfo info, StreamingContext context)
            : base()
        {
            // Values are assigned through the properties, whose setters mark the object as
            // changed. The stored flag is read last so that it overrides this: a record saved with
            // the flag false still loads with IsEmpty true.
            LeftRightSplitterDistance = info.GetInt32(PersistenceNames.LeftRightSplitterDistance);
            UpperLowerSplitterDistance = info.GetInt32(PersistenceNames.UpperLowerSplitterDistance);

            IsLeftRightSplitterExpanded = info.GetBoolean(PersistenceNames.IsLeftRightSplitterExpanded);
            IsUpperLowerSplitterExpanded = info.GetBoolean(PersistenceNames.IsUpperLowerSplitterExpanded);

            mIsAnyPropertyChanged = info.GetBoolean(PersistenceNames.IsAnyPropertyChanged);
        }

        /// <summary>
        /// True until any property setter has run, or after loading a record whose stored flag was
        /// false.
        /// </summary>
        internal bool IsEmpty()
        {
            return !mIsAnyPropertyChanged;
        }

        /// <summary>
        /// Each setter marks the object as changed even when the new value equals the old one.
        /// </summary>
        internal int LeftRightSplitterDistance
        {
            get { return mLeftRightSplitterDistance; }
            set
            {
                mLeftRightSplitterDistance = value;
                mIsAnyPropertyChanged = true;
            }
        }

        internal int UpperLowerSplitterDistance
        {
            get { return mUpperLowerSplitterDistance; }
            set
            {
                mUpperLowerSplitterDistance = value;
                mIsAnyPropertyChanged = true;
            }
        }

        internal bool IsLeftRightSplitterExpanded
        {
            get { return mIsLeftRightSplitterExpanded; }
            set
            {
                mIsLeftRightSplitterExpanded = value;
                mIsAnyPropertyChanged = true;
            }
        }

        internal bool IsUpperLowerSplitterExpanded
        {
            get { return mIsUpperLowerSplitterExpanded; }
            set
            {
                mIsUpperLowerSplitterExpanded = value;
                mIsAnyPropertyChanged = true;
            }
        }

        /// <summary>
        /// Writes all four values and the flag whether or not anything changed; an untouched
        /// instance stores false, false, -1, -1 and a false flag.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(PersistenceNames.IsLeftRightSplitterExpanded, IsLeftRightSplitterExpanded);
            info.AddValue(PersistenceNames.IsUpperLowerSplitterExpanded, IsUpperLowerSplitterExpanded);

            info.AddValue(PersistenceNames.LeftRightSplitterDistance, LeftRightSplitterDistance);
            info.AddValue(PersistenceNames.UpperLowerSplitterDistance, UpperLowerSplitterDistance);

            info.AddValue(PersistenceNames.IsAnyPropertyChanged, mIsAnyPropertyChanged);
        }
    }
}

/*
 * Holds the values one legend row shows for a signal, as a GroupingPresenter subclass. Most
 * members are plain storage, but two carry logic. DisplayColor falls back to gray unless the row
 * is active and colored. XOffset keeps a two-decimal text copy in step with itself.
 */
using System;
using JaldaNex.SharedUtilsNET;
using System.Drawing;

using DevExpress.XtraGrid.Views.Grid.Handler;

using JaldaNex.Graphic.GroupingHelper;
using JaldaNex.Serialization;

namespace JaldaNex.Graphic
{
    internal class LegendPresenter : GroupingPresenter
    {
        #region private members
        private string mNamePart1;
        private string mUnit;
        private string mDetailedNamePart1;
        private string mDetailedNamePart2;
        private double mXOffset;
        private bool mIsActive;
        private bool mDataIsCompressed;
        #endregion
        
        #region constructor
        public LegendPresenter()
        {
        }
        #endregion

        #region public properties
        public bool IsValid { get; set; }

        public bool ShowColor { get; set; }

        /// <summary>
        /// The getter returns the inherited SignalColor only when IsActive and ShowColor are both
        /// true; otherwise it returns gray. The setter writes SignalColor only while the row is
        /// active, so a color assigned to an inactive row is dropped. Set IsActive before assigning
        /// the color when filling a row.
        /// </summary>
        public Color DisplayColor {
            get
            {
                if( IsActive && ShowColor )
                {
                    return SignalColor;
                }
                else
                {
                    return Color.Gray;
                }
            }
            set
            {
                if (IsActive)
                {
                    SignalColor = value;
                }
            }
        }

        /// <summary>
        /// Gates DisplayColor in both directions: what it reports and whether a new color is
        /// stored.
        /// </summary>
        public bool IsActive
        {
            get 
            {
                return mIsActive;
            }
            set
            {
                mIsActive = value;
            }
        }

        public string Name { get; set; }

        public string NamePart1 {
            get
            {
                return mNamePart1;
            }
            set
            {
                mNamePart1 = value;
            }
        }

        public string Unit
        {
            get
            {
                return mUnit;
            }
            set
            {
                mUnit = value;
            }
        }

        public string DetailedNamePart1 {
            get
            {
                return mDetailedNamePart1;
            }
            set
            {
                mDetailedNamePart1 = value;
            }
        }

        public string DetailedNamePart2 {
            get
            {
                return mDetailedNamePart2;
            }
            set
            {
                mDetailedNamePart2 = value;
            }
        }

        public bool IsUserDefinedName { get; set; }

        /// <summary>
        /// The numeric values and their display strings (YValue/YString, DY/DYString) are stored
        /// separately, and nothing here keeps each pair in step.
        /// </summary>
        public double YValue { get; set; }

        public string YString { get; set; }

        public double DY { get; set; }

        public string DYString { get; set; }

        public string BinValue { get; set; }

        public string HexValue { get; set; }

        public string YDiff { get; set; }

        /// <summary>
        /// Min and Max are display strings, while MinY and MaxY below are doubles; the two pairs
        /// are set independently.
        /// </summary>
        public string Min { get; set; }

        public string Max { get; set; }

        public string Fullname { get; set; }

        public string Tooltip { get; set; }

        /// <summary>
        /// Setting this also rewrites XOffsetString with two decimals, for example 1.5 becomes
        /// "1.50". ToString("F2") uses the current culture, so the decimal separator can be a
        /// comma.
        /// </summary>
        public double XOffset
        {
            get
            {
                return mXOffset;
            }
            set
            {
                mXOffset = value;
                XOffsetString = mXOffset.ToString("F2");
            }
        }

        /// <summary>
        /// Has its own public setter, so a direct assignment can leave it out of step with XOffset
        /// until XOffset is set again.
        /// </summary>
        public string XOffsetString { get; set; }

        public bool HasJ1939State { get; set; }

        public bool J1939Enabled { get; set; }

        public bool HasRawPhysDistinction { get; set; }
        
        public bool RawDisplay { get; set; }

        public Int32 LineType { get; set; }

        public Int32 SampleType { get; set; }

        public bool DataIsCompressed
        {
            get
            {
                return mDataIsCompressed;
            }
            set
            {
                mDataIsCompressed = value;
            }
        }

        public string YAxisCaption { get; set; }

        public double MinY { get; set; }

        public double MaxY { get; set; }

        #endregion
    }

}

/*
 * Public-field container for everything the legend shows: signal rows, per-column visibility,
 * width and position, font settings, time info and axes.
 */
using System.Collections.Generic;
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.Graphic
{
    public class LegendInfoDataNet
    {
        /// <summary>
        /// The list fields have no initializer and stay null until a caller assigns them.
        /// </summary>
        public List<LegendSignalInfoDataNet> mSignalList;
        public List<bool> mColumnVisible;
        public List<int> mColumnWidth;
        public List<int> mColumnPosition;
        public bool mShowDetailsInColumn = false;
        public bool mGrayNotSelectedSignals = false;
        public bool mMinMaxIsGlobal = false;
        public string mFontName = null;
        public int mFontSize = 0;
        public bool mFontIsItalic = false;
        public bool mFontIsBold = false;
        public byte mFontCharSet = 0;
        public int mSelectedIndex;
        public List<string> mTimeInfo;
        public int mTimeTextColor = 0;
        public bool mShowSamples = false;

        public List<LegendAxisDataNet> mAxisList;
    }
}

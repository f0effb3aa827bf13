using System.Collections.Generic;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.CommonObjects
{
    /// <summary>
    /// Labels drawn as one column: every label of the group gets the width of the widest one.
    /// </summary>
    public class LabelGroup
    {
        private readonly List<VTSLabel> mLabels = new List<VTSLabel>();
        private int mWidth;

        /// <summary>
        /// Adds a label to the group (the label calls this when it is created).
        /// </summary>
        public void RegisterLabel(VTSLabel label)
        {
            if (!mLabels.Contains(label))
            {
                mLabels.Add(label);
            }
        }

        /// <summary>
        /// Returns the width a label of the given own width is drawn with; a wider label widens
        /// the whole group.
        /// </summary>
        public int GetLabelWidth(int width)
        {
            if (width > mWidth)
            {
                mWidth = width;
                foreach (VTSLabel label in mLabels)
                {
                    label.Refresh();
                }
            }
            return mWidth;
        }
    }
}

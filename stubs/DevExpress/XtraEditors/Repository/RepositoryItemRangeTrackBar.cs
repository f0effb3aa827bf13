// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemRangeTrackBar (third-party DevExpress): the settings of a range track bar.
using System;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRangeTrackBar : RepositoryItemTrackBar
    {
        public override string EditorTypeName => "RangeTrackBarControl";
        public AppearanceObject LabelAppearance { get; } = new AppearanceObject();
        public TrackBarLabelCollection Labels { get; } = new TrackBarLabelCollection();
        public bool ShowLabels { get; set; }
        public TickStyle TickStyle { get; set; }

        public int TickFrequency
        {
            get { return mTickFrequency; }
            set
            {
                mTickFrequency = value;
                PropertiesChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised here only by TickFrequency; DevExpress raises it when other settings change too.
        /// </summary>
        public event EventHandler PropertiesChanged;

        private int mTickFrequency = 1;
    }
}

// Stand-in for DevExpress.XtraEditors.SplitContainerControl (third-party DevExpress): a SplitContainer whose panels are
// Panel1 and Panel2; Horizontal false stacks them.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors
{
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private readonly SplitContainer mSplit = new SplitContainer { Dock = DockStyle.Fill };

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            mSplit.Panel1.Controls.Add(Panel1);
            mSplit.Panel2.Controls.Add(Panel2);
            Controls.Add(mSplit);
        }

        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public bool Horizontal
        {
            get { return mSplit.Orientation == Orientation.Vertical; }
            set { mSplit.Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }

        /// <summary>Size of Panel1; kept until the control is large enough to show it.</summary>
        public int SplitterPosition
        {
            get { return mSplitterPosition > 0 ? mSplitterPosition : mSplit.SplitterDistance; }
            set
            {
                mSplitterPosition = value;
                ApplySplitterPosition();
            }
        }

        private int mSplitterPosition;

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplySplitterPosition();
        }

        private void ApplySplitterPosition()
        {
            int extent = Horizontal ? mSplit.Width : mSplit.Height;
            if (mSplitterPosition > 0 && mSplitterPosition < extent - mSplit.SplitterWidth - 20)
            {
                mSplit.SplitterDistance = mSplitterPosition;
            }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
    }
}

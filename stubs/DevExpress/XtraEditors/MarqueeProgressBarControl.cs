// Stand-in for DevExpress.XtraEditors.MarqueeProgressBarControl (third-party DevExpress): repaints itself on a timer so
// its painter can animate.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class MarqueeProgressBarControl : BaseEdit
    {
        private readonly Timer mTimer = new Timer();

        public MarqueeProgressBarControl()
        {
            mTimer.Tick += (s, e) => Invalidate();
        }

        public override string EditorTypeName => "MarqueeProgressBar";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMarqueeProgressBar Properties => base.Properties as RepositoryItemMarqueeProgressBar;

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Speed and Stopped are read only on visibility changes here, whereas the real control
            // applies changes to them at once.
            mTimer.Interval = Math.Max(10, Properties?.MarqueeAnimationSpeed ?? 100);
            mTimer.Enabled = Visible && !(Properties?.Stopped ?? false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

// Host stand-in for part 034: a configuration page the native trace adds to the dialog (highlighting of failed verdicts).
using System.Windows.Forms;
using ZenraRo.TestTrace;

namespace HostStart.TestTrace034
{
    /// <summary>
    /// The "Output" page: whether failed verdicts are drawn in red.
    /// </summary>
    public class NativeOutputPage : INativeConfigurationPageHolder
    {
        private readonly NativeTestTraceControl mTrace;
        private Panel mPage;
        private CheckBox mHighlightFailed;

        public NativeOutputPage(NativeTestTraceControl trace)
        {
            mTrace = trace;
        }

        public Control PageControl
        {
            get
            {
                if (mPage == null || mPage.IsDisposed)
                {
                    mPage = new Panel();
                    mHighlightFailed = new CheckBox();
                    mHighlightFailed.Text = "Show failed verdicts in red";
                    mHighlightFailed.AutoSize = true;
                    mHighlightFailed.Location = new System.Drawing.Point(12, 16);
                    mPage.Controls.Add(mHighlightFailed);
                }
                mHighlightFailed.Checked = mTrace.HighlightFailed;
                return mPage;
            }
        }

        public bool SavePageData()
        {
            if (mHighlightFailed == null || mHighlightFailed.Checked == mTrace.HighlightFailed)
            {
                return false;
            }
            mTrace.HighlightFailed = mHighlightFailed.Checked;
            mTrace.RefreshRows();
            return true;
        }

        public void CancelPageData()
        {
        }

        public bool ShowHelp()
        {
            mTrace.HostApplication.Write("Help: native page Output");
            return true;
        }
    }
}

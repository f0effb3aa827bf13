/*
 * Connects a settings page with three options to a host: a check box, an axis mode and a caption
 * mode. The controller builds the view lazily on first access to ConfigurationPageView, reads the
 * host's data once and loads it into the controls with SetData. SavePageData reads the controls
 * back with GetData and passes a fresh data object to the host. The page's only event logic
 * enables the hint panel while the separate-views option is selected.
 */
using System;
using System.Windows.Forms;
using Vector.Common.Forms;

namespace JaldaNex.Graphic.ConfigurationDialog
{
    public partial class YAxisAppearancePage : ConfigurationPageView
    {
        YAxisAppearancePageController mController;

        public YAxisAppearancePage(YAxisAppearancePageController controller)
        {
            mController = controller;
            InitializeComponent();
        }

        /// <summary>
        /// Maps each enum value onto one radio button; a value matching no case leaves that group's
        /// buttons as they were.
        /// </summary>
        internal void SetData(YAxisAppearanceDataNet data)
        {
            mChkShowYAxes.Checked = data.ShowYAxes;

            switch (data.YAxisMode)
            {
                case EnumYAxisMode.eAxisMode_All:
                    mRbAllAxes.Checked = true;
                    break;
                case EnumYAxisMode.eAxisMode_AlternatingAxis:
                    mRbAlternatingAxis.Checked = true;
                    break;
                case EnumYAxisMode.eAxisMode_SeparateViews:
                    mRbSeparateViews.Checked = true;
                    break;
            }

            switch (data.CaptionMode)
            {
                case EnumCaptionMode.eCaption_None:
                    mRbNoCaption.Checked = true;
                    break;
                case EnumCaptionMode.eCaption_AtAxes:
                    mRbCaptionAtAxes.Checked = true;
                    break;
                case EnumCaptionMode.eCaption_AboveDiagram:
                    mRbCaptionAboveDiagram.Checked = true;
                    break;
            }

            // Called directly because setting Checked raises CheckedChanged only when the value
            // changes, so the hint panel would otherwise keep its designer state when the loaded
            // mode is not separate views.
            mRbSeparateViews_CheckedChanged(null, null);
        }

        /// <summary>
        /// Each group is read by falling through, so with no axis button checked the mode becomes
        /// eAxisMode_SeparateViews, and with no caption button checked it becomes
        /// eCaption_AboveDiagram.
        /// </summary>
        internal void GetData(ref YAxisAppearanceDataNet data)
        {
            data.ShowYAxes = mChkShowYAxes.Checked;
            if (mRbAllAxes.Checked)
            {
                data.YAxisMode = EnumYAxisMode.eAxisMode_All;
            }
            else if (mRbAlternatingAxis.Checked)
            {
                data.YAxisMode = EnumYAxisMode.eAxisMode_AlternatingAxis;
            }
            else
            {
                data.YAxisMode = EnumYAxisMode.eAxisMode_SeparateViews;
            }

            if (mRbNoCaption.Checked)
            {
                data.CaptionMode = EnumCaptionMode.eCaption_None;
            }
            else if (mRbCaptionAtAxes.Checked)
            {
                data.CaptionMode = EnumCaptionMode.eCaption_AtAxes;
            }
            else
            {
                data.CaptionMode = EnumCaptionMode.eCaption_AboveDiagram;
            }
        }

        /// <summary>
        /// Only this button is wired, but unchecking it when a sibling in the same group is chosen
        /// also raises the event, so the panel is disabled again.
        /// </summary>
        private void mRbSeparateViews_CheckedChanged(object sender, EventArgs e)
        {
            pnlHint.Enabled = mRbSeparateViews.Checked;
        }
    }

    public class YAxisAppearancePageController : IConfigurationPageController, IDisposable
    {
        YAxisAppearancePage mView;
        IYAxisAppearanceDataHost mHost;

        internal YAxisAppearancePageController(IYAxisAppearanceDataHost host)
        {
            mHost = host;
        }


        #region IDisposable Members

        /// <summary>
        /// Clearing mView makes the next ConfigurationPageView access build a new page and reload
        /// the host's data.
        /// </summary>
        public void Dispose()
        {
            if (mView != null)
            {
                mView.Dispose();
                mView = null;
            }
        }

        #endregion

        #region IConfigurationPageController Members

        public uint PageID
        {
            get { return 1; }
        }

        public uint HelpID
        {
            get { return 274; }
        }

        /// <summary>
        /// Nothing is sent to the host if the page was never shown; the result is false on every
        /// path.
        /// </summary>
        public bool SavePageData()
        {
            if (mView != null)
            {
                YAxisAppearanceDataNet editedData = new YAxisAppearanceDataNet();
                mView.GetData(ref editedData);
                mHost.SetYAxisAppearanceData(editedData);
            }
            return false;
        }

        public virtual void CancelPageData()
        {
        }

        /// <summary>
        /// The host is read only when the view is first created; later calls return the same page
        /// with its unsaved edits.
        /// </summary>
        public Control ConfigurationPageView
        {
            get
            {
                if (mView == null)
                {
                    YAxisAppearanceDataNet data;
                    mHost.GetYAxisAppearanceData(out data);
                    mView = new YAxisAppearancePage(this);
                    mView.SetData(data);
                }
                return mView;
            }
        }

        public void OnViewOpening()
        {
        }

        public void OnViewOpened()
        {
        }

        public bool OnViewClosing()
        {
            return true;
        }

        public void OnViewClosed()
        {
        }

        /// <summary>
        /// Like the parameterless overload, this never blocks closing.
        /// </summary>
        public bool OnViewClosing(DialogResult closingReason)
        {
            return true;
        }

        #endregion
    }
}

/*
 * Settings page for diagram display. SetData copies a DiagramDataNet into the check boxes, combo
 * box, tooltip-length text box and two grid colors, and GetData writes them back. The background
 * group keeps one grid color per background (white or black): the radio buttons choose which color
 * the color button and the shared pen show, and the preview panel draws a dashed grid with that
 * pen. ValidateInput checks the tooltip length through GUIValidator only while tooltips are on,
 * and shows format errors with mErrorProvider. HasErrors reports the result of the last
 * validation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Vector.Common.Forms;
using JaldaNex.ConfigFile;
using JaldaNex.EnvVar;
using Vector.ValidationFramework;


namespace JaldaNex.Graphic.ConfigurationDialog {
    public partial class DiagramPage : ConfigurationPageView {
        private DiagramPageController mController;
        /// <summary>
        /// Spacing of the preview grid lines, set once in the constructor from a quarter of the
        /// panel size.
        /// </summary>
        private int mXLineDistance;
        private int mYLineDistance;
        /// <summary>
        /// Shared by SetColor and mGridPanel_Paint; disposed in Dispose.
        /// </summary>
        private Pen mPen = new Pen(Color.Blue);
        /// <summary>
        /// Each background keeps its own grid color, so switching the radio buttons restores the
        /// color last chosen for that background.
        /// </summary>
        private Color mBlackGridColor = Color.Blue;
        private Color mWhiteGridColor = Color.Blue;
        private GUIValidator mGuiValidator = new GUIValidator();
        private ValidationData mValidateData = new ValidationData();
        /// <summary>
        /// Parser built with the bounds 7 and 255; ValidateInput uses it for the tooltip length
        /// text.
        /// </summary>
        private VP_Int32 mRangeValueParser = new VP_Int32(7, 255);

        public DiagramPage(DiagramPageController controller) {
            mController = controller;
            InitializeComponent();

            // Integer division after InitializeComponent, so the panel already has its resource
            // size; for example, a width of 81 gives 20, with lines at 20, 40, 60 and 80. Later
            // resizing does not update these values.
            mXLineDistance = mGridPanel.Width / 4;
            mYLineDistance = mGridPanel.Height / 4;
            // Registering the provider here lets ActivateErrorProvidersForFormatAndModelErrors
            // show icons for format errors.
            mGuiValidator.General.RegisterErrorProviderForErrorClass(
                ValidationErrorClass.FormatError, mErrorProvider);
        }



        internal void SetData(DiagramDataNet data) {
            // General group:
            mChkShowGrid.Checked = data.IsGridShown;
            mChkShowMarkerBar.Checked = data.ShowMarkerBar;
            mChkShowSamples.Checked = data.AreSamplesShown;
            mChkShowSymbolicValues.Checked = data.AreSymbolicValuesShown;
            mChkEmphasize.Checked = data.Emphasize;
            mCboDisplayMode.SelectedIndex = EnumSignalDisplayMode2Index(data.SignalDisplayMode);
            mChkShowToolTip.Checked = data.IsToolTipShown;

            // Max tooltip length:
            mTxtMaxToolTipLength.Text = data.ToolTipMaxWidth.ToString();

            // Refresh the mTxtMaxToolTipLength.Enabled property:
            mChkShowToolTip_CheckedChanged(null, null);

            // Background group:
            mBlackGridColor = ColorTranslator.FromWin32(data.BlackGridColor);
            mWhiteGridColor = ColorTranslator.FromWin32(data.WhiteGridColor);

            mRbWhite.Checked = data.IsBackgroundWhite;
            mRbBlack.Checked = !data.IsBackgroundWhite;
            // Called directly because no CheckedChanged event fires if mRbWhite was already
            // checked, and the grid colors just loaded must still reach the button, the pen and
            // the preview.
            mRbBackgroundColor_CheckedChanged(null, null);
        }


        internal void GetData(ref DiagramDataNet data) {
            // General group:
            data.IsGridShown = mChkShowGrid.Checked;
            data.ShowMarkerBar = mChkShowMarkerBar.Checked;
            data.AreSamplesShown = mChkShowSamples.Checked;
            data.AreSymbolicValuesShown = mChkShowSymbolicValues.Checked;
            data.Emphasize = mChkEmphasize.Checked;
            data.SignalDisplayMode = Index2EnumSignalDisplayMode(mCboDisplayMode.SelectedIndex);
            data.IsToolTipShown = mChkShowToolTip.Checked;
            int maxLength = 0;
            // If the text is not an integer, ToolTipMaxWidth keeps its previous value in data. The
            // 7 to 255 range is not checked here; only ValidateInput checks it.
            if (int.TryParse(mTxtMaxToolTipLength.Text, out maxLength)) { //lint !e534
                data.ToolTipMaxWidth = maxLength;
            }

            // Background group:
            data.IsBackgroundWhite = mRbWhite.Checked;
            // ToWin32 produces a Win32 color value with no alpha, matching the FromWin32 calls in
            // SetData.
            data.WhiteGridColor = ColorTranslator.ToWin32(mWhiteGridColor);
            data.BlackGridColor = ColorTranslator.ToWin32(mBlackGridColor);
        }


        internal void SetXAxisMode(EnumXAxisMode mode) {
            // Only the Enabled state changes; the check state stays as it is, so GetData still
            // returns it in XY mode.
            if (mode == EnumXAxisMode.eXYDisplay) {
                mChkShowMarkerBar.Enabled = false;
            } else {
                mChkShowMarkerBar.Enabled = true;
            }
        }

        //-------------------
        // General group:
        private void mChkShowToolTip_CheckedChanged(object sender, EventArgs e) {
            mTxtMaxToolTipLength.Enabled = mChkShowToolTip.Checked;
            
            ValidateInput();
        }


        /// <summary>
        /// The indexes must match the order of the three combo box items; an enum value not listed
        /// gives index 0.
        /// </summary>
        private static int EnumSignalDisplayMode2Index(EnumSignalDisplayMode displayMode) {
            int indexInComboBox = 0;
            switch (displayMode) {
                case EnumSignalDisplayMode.eShowAllSignalsWithColor:
                    indexInComboBox = 0;
                    break;
                case EnumSignalDisplayMode.eGrayUnmarkedSignals:
                    indexInComboBox = 1;
                    break;
                case EnumSignalDisplayMode.eShowOnlyMarkedSignals:
                    indexInComboBox = 2;
                    break;
            }
            return indexInComboBox;
        }

        /// <summary>
        /// An index of -1 (no selection) or any other unlisted index gives
        /// eShowAllSignalsWithColor.
        /// </summary>
        private static EnumSignalDisplayMode Index2EnumSignalDisplayMode(int indexInComboBox) {
            EnumSignalDisplayMode displayMode = EnumSignalDisplayMode.eShowAllSignalsWithColor;
            switch (indexInComboBox) {
                case 0:
                    displayMode = EnumSignalDisplayMode.eShowAllSignalsWithColor;
                    break;
                case 1:
                    displayMode = EnumSignalDisplayMode.eGrayUnmarkedSignals;
                    break;
                case 2:
                    displayMode = EnumSignalDisplayMode.eShowOnlyMarkedSignals;
                    break;
            }
            return displayMode;
        }


        //-------------------
        // Font group
        private void mBtnFont_Click(object sender, EventArgs e) {
            mController.ShowFontDialog();
        }


        //-------------------
        // Background color group:
        private void mBtnReset_Click(object sender, EventArgs e) {
            // Resets only the color of the background currently selected; the other background's
            // color is kept.
            if (mRbWhite.Checked) {
                mWhiteGridColor = Color.FromArgb(0xb2, 0xb2, 0xb2);
            } else {
                mBlackGridColor = ColorTranslator.FromWin32(0x008000);
            }
            // Pushes the reset value to the button, the pen and the preview.
            mRbBackgroundColor_CheckedChanged(null, null);
        }


        private void mBtnColor_Click(object sender, EventArgs e) {
            // show the color window
            Point pLeft = mBtnColor.Location;
            Point pLeftBottom = new Point(pLeft.X, pLeft.Y + mBtnColor.Height);
            Point pLeftScreen = PointToScreen(pLeftBottom);
            // The dialog opens 5 pixels right of and below the point computed from the button's
            // bottom-left corner.
            MyColorDlg ColorDlg = new MyColorDlg(pLeftScreen.X + 5, pLeftScreen.Y + 5);

            if(ColorDlg.ShowDialog() == DialogResult.OK) {
                SetColor(ColorDlg.Color);
            }
        }

        /// <summary>
        /// Shared by both radio buttons; it reads only the current checked state, so running it
        /// once per button during a switch gives the same result.
        /// </summary>
        private void mRbBackgroundColor_CheckedChanged(object sender, EventArgs e) {
            mGridPanel.BackColor = mRbWhite.Checked ? Color.White : Color.Black;
            mBtnColor.SelectedColor = mRbWhite.Checked ? mWhiteGridColor : mBlackGridColor;
            // SetColor stores the color back into the field it came from, so this call mostly
            // updates the pen and repaints the preview.
            SetColor(mBtnColor.SelectedColor);
        }

        /// <summary>
        /// Also stores the color in the field for the current background, so a color picked here is
        /// kept when GetData runs.
        /// </summary>
        private void SetColor(Color color) {
            mBtnColor.SelectedColor = color;
            mPen.Color = color;
            mGridPanel.Invalidate();
            if (mRbWhite.Checked) {
                mWhiteGridColor = color;
            } else {
                mBlackGridColor = color;
            }
        }

        private void mGridPanel_Paint(object sender, PaintEventArgs e) {
            mPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            // Four horizontal and four vertical dashed lines; the fourth line lies on or near the
            // far edge, e.g. at 100 for a width of 100.
            for (int i = 1; i <= 4; i++) {
                e.Graphics.DrawLine(mPen, 0, i * mYLineDistance, mGridPanel.Width, i * mYLineDistance);
                e.Graphics.DrawLine(mPen, i * mXLineDistance, 0, i * mXLineDistance, mGridPanel.Height);
            }
        }


        //-----------------------

        private void control_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            ValidateInput();
        }

        public bool ValidateInput() {
            bool valid = true;

            // Clears earlier errors before checking again, and the Refresh calls repaint the
            // groups so old error icons disappear.
            mGuiValidator.General.Reset(true, true);
            titledGroup1.Refresh();
            titledGroup2.Refresh();
            titledGroup3.Refresh();

            // While tooltips are off, the text is not checked at all, so any text passes.
            if (mChkShowToolTip.Checked) {
                // The non-short-circuit & keeps later checks running even after one fails; the
                // parsed value goes into mValidateData.
                valid = valid & mGuiValidator.Control.ValidateFormatAndUpdateModel<System.Int32>(mTxtMaxToolTipLength.Text, mRangeValueParser,
                    delegate(System.Int32 value) { mValidateData.MaxToolTipLength = value; }, mValidateData, ValidationErrorType.NotAValidValue, mTxtMaxToolTipLength);
            }

            mGuiValidator.General.ActivateErrorProvidersForFormatAndModelErrors();

            return valid;
        }

        /// <summary>
        /// Reads the state left by the last ValidateInput call; it does not validate again.
        /// </summary>
        public bool HasErrors() {
            return mGuiValidator.General.HasErrors(ValidationErrorClass.FormatError)
                || mGuiValidator.General.HasErrors(ValidationErrorClass.LocalModelError);
        }

        //-------------------
        private void titledGroup_Click(object sender, EventArgs e) {
            // Clicking a group header validates the page; the null event args are not used by
            // control_Validating.
            control_Validating(sender, null);
        }
    }
}

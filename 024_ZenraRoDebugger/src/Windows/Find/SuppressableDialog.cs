/*
 * Shows an information message with a do-not-show-again box, centered over a given screen
 * rectangle. After it closes, ShowDialogAgain tells the caller whether to show this message next
 * time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.Debugger.Windows.Find
{
    public partial class SuppressableDialog : Form
    {
        #region private attributes
        private Point mWindowLocation = new Point();
        /// <summary>
        /// Defaults to true, so closing without touching the checkbox keeps the message enabled.
        /// </summary>
        private bool mbShowDialogAgain = true;
        #endregion

        #region constructors
        public SuppressableDialog( string oText, Rectangle findDialogRectangle )
        {
            InitializeComponent();
            pictureBoxInformation.Image = Resources.Info;
            labelText.Text = oText;
            // The location is computed here and applied in Load. For example, a rectangle at (300,
            // 300) sized 400 by 200 and a 300 by 100 dialog give (350, 350).
            mWindowLocation.X = findDialogRectangle.X + findDialogRectangle.Width / 2 - this.Width / 2;
            mWindowLocation.Y = findDialogRectangle.Y + findDialogRectangle.Height / 2 - this.Height / 2;
        }
        #endregion

        #region public properties
        public bool ShowDialogAgain
        {
            get
            {
                return mbShowDialogAgain;
            }
        }
        #endregion

        #region event handlers
        private void SuppressableDialog_Load( object sender, EventArgs e )
        {
            Location = mWindowLocation;
        }

        private void checkBoxDoNotShowDialogAgain_CheckedChanged( object sender, EventArgs e )
        {
            // Inverted: ticking the box makes ShowDialogAgain false.
            mbShowDialogAgain = !checkBoxDoNotShowDialogAgain.Checked;
        }

        private void buttonOK_Click( object sender, EventArgs e )
        {
            Close();
        }
        #endregion

        #region protected methods
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
    }
}

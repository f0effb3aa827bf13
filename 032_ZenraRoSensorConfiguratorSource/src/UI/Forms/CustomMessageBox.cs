using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Forms
{
    /// <summary>
    /// A custom message box needed for scaled environments
    /// </summary>
    public partial class CustomMessageBox : Form
    {
        #region Constructors
        public CustomMessageBox()
        {
            InitializeComponent();
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Takes the basic size of one button in technical units (96 dpi for one unit) and returns new
        /// size in pixels, based on the target monitor's DPI setting.
        /// </summary>
        /// <returns>The new size im pixels for the button.</returns>
        private Size GetButtonSize()
        {
            // 86 x 26 is the button size at 96 dpi, scaled per axis and truncated; for example,
            // 120 dpi gives 107 x 32.
            var currGraphics = CreateGraphics();
            return new Size((int)(currGraphics.DpiX / 96.0f * 86.0f), (int)(currGraphics.DpiY / 96.0f * 26.0f));
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so Escape closes with Cancel from any focused control.
            if(e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Adds all given buttons to the message box after resizing them according to current DPI settings.
        /// </summary>
        /// <param name="buttons">The list of buttons to add.</param>
        public void SetButtons(List<Tuple<string, DialogResult>> buttons)
        {
            var buttonSize = GetButtonSize();
            // Buttons are added last to first, so the panel's control order is the reverse of the
            // list; an empty list adds none.
            for(var i = buttons.Count - 1; i >= 0; --i)
            {
                // A button with a DialogResult closes the modal form with that result when
                // clicked.
                var button = new Button
                    {
                        Text = buttons[i].Item1, 
                        Width = buttonSize.Width,
                        Height = buttonSize.Height,
                        DialogResult = buttons[i].Item2
                    };
                mButtonPanel.Controls.Add(button);
            }
        }

        /// <summary>
        /// Sets the icon of the message box.
        /// </summary>
        /// <param name="icon">The icon to set.</param>
        public void SetIcon(MessageBoxIcon icon)
        {
            // Hand and Stop share Error's value and Exclamation shares Warning's; any other value
            // leaves the current image.
            switch(icon)
            {
                case MessageBoxIcon.Error: mIcon.Image = SystemIcons.Error.ToBitmap();
                    break;
                case MessageBoxIcon.Question: mIcon.Image = SystemIcons.Question.ToBitmap();
                    break;
                case MessageBoxIcon.Warning: mIcon.Image = SystemIcons.Warning.ToBitmap();
                    break;
            }
        }

        /// <summary>
        /// Sets the text of the message box message.
        /// </summary>
        /// <param name="message">The message text to display.</param>
        public void SetMessage(string message)
        {
            mMessageLabel.Text = message;
        }
        #endregion Methods
    }
}

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Vector.Common.DotNetBar;
using System.Drawing;

namespace Vector.Common.Forms
{
    public class TitledGroupBase : UserControl
    {
        private const int WM_SETFOCUS = 0x0007;

        #region Properties

        #region Hidden

        internal bool LayoutInitialized { get; set; }

        #endregion Hidden

        [Category("Titled Group")]
        [Description("Specifies whether AutoSize property is used at run time.")]
        public bool AutoSizeGroup { get; set; }

        #endregion Properties

        #region Life Cycle

        public TitledGroupBase()
        {
            InitializeComponent();

            // AutoSizeGroup defaults to true. LayoutInitialized is set last, so derived size
            // handling skips the sizes set during InitializeComponent.
            AutoSizeGroup = true;

            LayoutInitialized = true;
        }

        #endregion Life Cycle

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            DotNetBarGeneralService.CustomizeButtons(this);

            // Auto-size is read only once, at load and outside the designer, so the designer keeps
            // free sizing. Changing AutoSizeGroup after load has no effect.
            if (!DesignMode && AutoSizeGroup)
            {
                // resize group according to the position and size of its child elements
                AutoSizeMode = AutoSizeMode.GrowAndShrink;
                AutoSize = true;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // set focus to the group instead of the first child element (normally a TextBox),
            // otherwise the text in TextBox is automatically selected,
            // which is annoying because it is usually triggered by an accidental click on the group
            Focus();
        }

        /// <summary>
        /// Dropping WM_SETFOCUS keeps the default container handling from passing focus to the
        /// first child. This applies to every focus message, including the one from Focus() in
        /// OnClick.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_SETFOCUS)
            {
                return; // WM_SETFOCUS is sent when the control gets keyboard focus
            }
            base.WndProc(ref m);
        }

        #endregion Overrides

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TitledGroupBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.DoubleBuffered = true;
            this.Name = "TitledGroupBase";
            this.Size = new System.Drawing.Size(300, 300);
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code
    }
}

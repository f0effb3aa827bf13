/*
 * Hosts a single GroupTitle child control and exposes its title text, image, tooltips and tooltip
 * delay as designer-visible properties that read and write straight through to that child.
 * Whenever the control loads, resizes or changes font, ResetLayout stretches the title across the
 * control with equal margins on both sides and keeps its height. The LayoutInitialized flag from
 * the base class decides when this resizing may run.
 */
using Vector.Common.DotNetBar;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Vector.Common.Forms
{
    [Designer(typeof(GroupDesigner))]
    public class TitledGroup : TitledGroupBase
    {
        // all the methods referring to mGroupTitle are for convenience
        // because it is like wrapper
        private GroupTitle mGroupTitle;

        #region Properties

        [Category("Titled Group")]
        [Localizable(true)]
        public string Title
        {
            get { return mGroupTitle.Title; }
            set { mGroupTitle.Title = value; }
        }

        [Category("Titled Group")]
        public Image Image
        {
            get { return mGroupTitle.Image; }
            set { mGroupTitle.Image = value; }
        }

        [Localizable(true)]
        [Category("Titled Group")]
        public string TitleToolTip
        {
            get { return mGroupTitle.TitleToolTip; }
            set { mGroupTitle.TitleToolTip = value; }
        }

        [Localizable(true)]
        [Category("Titled Group")]
        public string ImageToolTip
        {
            get { return mGroupTitle.ImageToolTip; }
            set { mGroupTitle.ImageToolTip = value; }
        }

        [Category("Titled Group")]
        [DisplayName("Tooltip Popup Time")]
        [DefaultValue(5000)]
        [Description("AutoPopDelay of tooltip of group title (in ms)\nMaximum 32s")]
        public int ToolTipPopupTime
        {
            get { return mGroupTitle.ToolTipPopupTime; }
            set { mGroupTitle.ToolTipPopupTime = value; }
        }

        [Category("Titled Group")]
        public UserControl Group
        {
            // Returns the same instance as GroupTitle below, but typed as UserControl, so outside
            // code cannot reach GroupTitle-specific members through it.
            get { return mGroupTitle; }
        }

        internal GroupTitle GroupTitle
        {
            get { return mGroupTitle; }
        }

        #endregion Properties

        #region Life Cycle

        public TitledGroup()
        {
            InitializeComponent();
        }

        #endregion Life Cycle

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Layout is redone at load time as well as on size and font changes, so the title fits
            // the width the control actually has when shown.
            ResetLayout();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            ResetLayout();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);

            ResetLayout();
        }

        #endregion Overrides

        #region Implementations

        private void ResetLayout()
        {
            // The base constructor's designer code sets the size before mGroupTitle is created,
            // which already calls OnSizeChanged here. LayoutInitialized is still false at that
            // point, so this return keeps the code from touching a null mGroupTitle.
            if (!LayoutInitialized) return;

            // The title's left offset is mirrored as the right margin. With X = 8 and Width = 300,
            // the title becomes 300 - 16 = 284 wide.
            int gap=mGroupTitle.Location.X;
            int width = Width - 2 * gap;
            // Only the width changes; the title keeps its current height.
            mGroupTitle.Size = new Size(width, mGroupTitle.Height);
        }

        #endregion Implementations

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TitledGroup));
            this.mGroupTitle = new GroupTitle();
            this.SuspendLayout();
            // 
            // mGroupTitle
            // 
            resources.ApplyResources(this.mGroupTitle, "mGroupTitle");
            this.mGroupTitle.BackColor = System.Drawing.SystemColors.Window;
            this.mGroupTitle.Image = null;
            this.mGroupTitle.ImageToolTip = "";
            this.mGroupTitle.Name = "mGroupTitle";
            this.mGroupTitle.TabStop = false;
            this.mGroupTitle.Title = "Group Title";
            this.mGroupTitle.TitleToolTip = "";
            this.mGroupTitle.ToolTipPopupTime = 5000;
            // 
            // TitledGroup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.mGroupTitle);
            this.Name = "TitledGroup";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code
    }
}

using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ZenraRo.TestTrace
{
    partial class TestTraceConfigurationDialog
    {
        private IContainer components = null;
        private ButtonItem mGeneralBtn;
        private ButtonItem mColumnsBtn;
        private ButtonItem mBufferBtn;
        private ButtonItem mViewBtn;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TestTraceConfigurationDialog));
            this.mGeneralBtn = new DevComponents.DotNetBar.ButtonItem();
            this.mColumnsBtn = new DevComponents.DotNetBar.ButtonItem();
            this.mBufferBtn = new DevComponents.DotNetBar.ButtonItem();
            this.mViewBtn = new DevComponents.DotNetBar.ButtonItem();
            this.mNavigationPanel.SuspendLayout();
            this.mNavigationArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // mHelp
            // 
            resources.ApplyResources(this.mHelp, "mHelp");
            // 
            // mCancel
            // 
            resources.ApplyResources(this.mCancel, "mCancel");
            // 
            // mOK
            // 
            resources.ApplyResources(this.mOK, "mOK");
            // 
            // mNavigationPanel
            // 
            resources.ApplyResources(this.mNavigationPanel, "mNavigationPanel");
            // 
            // mButtonsPanel
            // 
            resources.ApplyResources(this.mButtonsPanel, "mButtonsPanel");
            this.mButtonsPanel.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.mButtonsPanel.BackgroundStyle.BorderColor = System.Drawing.SystemColors.Window;
            this.mButtonsPanel.BackgroundStyle.Class = "ItemPanel";
            this.mButtonsPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.mButtonsPanel.ColorScheme.ItemCheckedBackground = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(203)))), ((int)(((byte)(255)))));
            this.mButtonsPanel.ColorScheme.ItemCheckedBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(203)))), ((int)(((byte)(255)))));
            this.mButtonsPanel.ColorScheme.ItemCheckedBorder = System.Drawing.SystemColors.Highlight;
            this.mButtonsPanel.ColorScheme.ItemCheckedText = System.Drawing.SystemColors.HighlightText;
            this.mButtonsPanel.ColorScheme.ItemHotBackground = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.mButtonsPanel.ColorScheme.ItemHotBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.mButtonsPanel.ColorScheme.ItemHotBorder = System.Drawing.SystemColors.Highlight;
            this.mButtonsPanel.ColorScheme.ItemPressedBackground = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(203)))), ((int)(((byte)(255)))));
            this.mButtonsPanel.ColorScheme.ItemPressedBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(203)))), ((int)(((byte)(255)))));
            this.mButtonsPanel.ColorScheme.ItemPressedBorder = System.Drawing.SystemColors.Highlight;
            this.mButtonsPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mGeneralBtn,
            this.mColumnsBtn,
            this.mBufferBtn,
            this.mViewBtn});
            // 
            // mConfigurationPagePanel
            // 
            resources.ApplyResources(this.mConfigurationPagePanel, "mConfigurationPagePanel");
            // 
            // mNavigationArea
            // 
            resources.ApplyResources(this.mNavigationArea, "mNavigationArea");
            // 
            // mShowMoreButton
            // 
            resources.ApplyResources(this.mShowMoreButton, "mShowMoreButton");
            // 
            // mGeneralBtn
            // 
            resources.ApplyResources(this.mGeneralBtn, "mGeneralBtn");
            this.mGeneralBtn.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.mGeneralBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mGeneralBtn.ImagePaddingVertical = 5;
            this.mGeneralBtn.Name = "mGeneralBtn";
            // 
            // mColumnsBtn
            // 
            resources.ApplyResources(this.mColumnsBtn, "mColumnsBtn");
            this.mColumnsBtn.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.mColumnsBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mColumnsBtn.ImagePaddingVertical = 5;
            this.mColumnsBtn.Name = "mColumnsBtn";
            // 
            // mBufferBtn
            // 
            resources.ApplyResources(this.mBufferBtn, "mBufferBtn");
            this.mBufferBtn.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.mBufferBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mBufferBtn.ImagePaddingVertical = 5;
            this.mBufferBtn.Name = "mBufferBtn";
            // 
            // mViewBtn
            // 
            resources.ApplyResources(this.mViewBtn, "mViewBtn");
            this.mViewBtn.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.mViewBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mViewBtn.ImagePaddingVertical = 5;
            this.mViewBtn.Name = "mViewBtn";
            // 
            // TestTraceConfigurationDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TestTraceConfigurationDialog";
            this.mNavigationPanel.ResumeLayout(false);
            this.mNavigationPanel.PerformLayout();
            this.mNavigationArea.ResumeLayout(false);
            this.mNavigationArea.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}

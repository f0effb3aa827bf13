/*
 * Presents the trace configuration dialog's view page as four titled groups, each holding a label
 * and one button. A button click becomes a ControlCommand that DispatchControlCommand hands to the
 * owning MainDialog. The page then re-reads the dialog's view settings to decide whether the
 * specific highlighting group is shown. MainDialog must be assigned by the owner before clicks
 * have any effect.
 */
using System;
using System.Windows.Forms;

using Vector.Common.Forms;
using System.Drawing;
using DevComponents.DotNetBar;

namespace JaldaNex.Trace
{
    /// <summary>
    /// View page of the trace configuration dialog.
    /// </summary>
    public class PageViewCfgView : ConfigurationPageView
    {
        /// <summary>
        /// Owning dialog that receives the commands; it is assigned from outside the class, and
        /// while it is null the buttons do nothing.
        /// </summary>
        internal TraceConfigurationDialog MainDialog;

        /// <summary>
        /// Constructor.
        /// </summary>
        public PageViewCfgView()
            : base()
        {
            // Builds the four groups and wires each button's Click handler to its command.
            InitializeComponent();
        }
            
        /// <summary>
        /// Updates the page view with the required settings.
        /// </summary>
        /// <param name="settings">Settings to apply, or null to hide the specific highlighting group</param>
        internal void UpdateViewSettings(TraceViewSettings settings)
        {
            // only show group for systems which support it
            mSpecificHLGroup.Visible = ((settings != null) && settings.SpecificHLEnabled);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageViewCfgView));
            this.mFontGroup = new Vector.Common.Forms.TitledGroup();
            this.mGlobalFontSettings = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.mDecimalPlacesGroup = new Vector.Common.Forms.TitledGroup();
            this.mGlobalDPSettings = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.mEventHighlightingGroup = new Vector.Common.Forms.TitledGroup();
            this.mGlobalStandardHLSettings = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.mSpecificHLGroup = new Vector.Common.Forms.TitledGroup();
            this.mMOSTHighlighting = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.mFontGroup.SuspendLayout();
            this.mDecimalPlacesGroup.SuspendLayout();
            this.mEventHighlightingGroup.SuspendLayout();
            this.mSpecificHLGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // mFontGroup
            // 
            resources.ApplyResources(this.mFontGroup, "mFontGroup");
            this.mFontGroup.AllowDrop = true;
            this.mFontGroup.AutoSizeGroup = true;
            this.mFontGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mFontGroup.Controls.Add(this.mGlobalFontSettings);
            this.mFontGroup.Controls.Add(this.label1);
            this.mFontGroup.Image = null;
            this.mFontGroup.Name = "mFontGroup";
            // 
            // mGlobalFontSettings
            // 
            resources.ApplyResources(this.mGlobalFontSettings, "mGlobalFontSettings");
            this.mGlobalFontSettings.BackColor = System.Drawing.SystemColors.Control;
            this.mGlobalFontSettings.Name = "mGlobalFontSettings";
            this.mGlobalFontSettings.UseVisualStyleBackColor = true;
            this.mGlobalFontSettings.Click += new System.EventHandler(this.mGlobalFontSettings_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mDecimalPlacesGroup
            // 
            resources.ApplyResources(this.mDecimalPlacesGroup, "mDecimalPlacesGroup");
            this.mDecimalPlacesGroup.AllowDrop = true;
            this.mDecimalPlacesGroup.AutoSizeGroup = true;
            this.mDecimalPlacesGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mDecimalPlacesGroup.Controls.Add(this.mGlobalDPSettings);
            this.mDecimalPlacesGroup.Controls.Add(this.label2);
            this.mDecimalPlacesGroup.Image = null;
            this.mDecimalPlacesGroup.Name = "mDecimalPlacesGroup";
            // 
            // mGlobalDPSettings
            // 
            resources.ApplyResources(this.mGlobalDPSettings, "mGlobalDPSettings");
            this.mGlobalDPSettings.BackColor = System.Drawing.SystemColors.Control;
            this.mGlobalDPSettings.Name = "mGlobalDPSettings";
            this.mGlobalDPSettings.UseVisualStyleBackColor = true;
            this.mGlobalDPSettings.Click += new System.EventHandler(this.mGlobalDPSettings_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // mEventHighlightingGroup
            // 
            resources.ApplyResources(this.mEventHighlightingGroup, "mEventHighlightingGroup");
            this.mEventHighlightingGroup.AllowDrop = true;
            this.mEventHighlightingGroup.AutoSizeGroup = true;
            this.mEventHighlightingGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mEventHighlightingGroup.Controls.Add(this.mGlobalStandardHLSettings);
            this.mEventHighlightingGroup.Controls.Add(this.label3);
            this.mEventHighlightingGroup.Image = null;
            this.mEventHighlightingGroup.Name = "mEventHighlightingGroup";
            // 
            // mGlobalStandardHLSettings
            // 
            resources.ApplyResources(this.mGlobalStandardHLSettings, "mGlobalStandardHLSettings");
            this.mGlobalStandardHLSettings.BackColor = System.Drawing.SystemColors.Control;
            this.mGlobalStandardHLSettings.Name = "mGlobalStandardHLSettings";
            this.mGlobalStandardHLSettings.UseVisualStyleBackColor = true;
            this.mGlobalStandardHLSettings.Click += new System.EventHandler(this.mGlobalStandardHLSettings_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // mSpecificHLGroup
            // 
            resources.ApplyResources(this.mSpecificHLGroup, "mSpecificHLGroup");
            this.mSpecificHLGroup.AllowDrop = true;
            this.mSpecificHLGroup.AutoSizeGroup = true;
            this.mSpecificHLGroup.BackColor = System.Drawing.SystemColors.Window;
            this.mSpecificHLGroup.Controls.Add(this.mMOSTHighlighting);
            this.mSpecificHLGroup.Controls.Add(this.label4);
            this.mSpecificHLGroup.Image = null;
            this.mSpecificHLGroup.Name = "mSpecificHLGroup";
            // 
            // mMOSTHighlighting
            // 
            resources.ApplyResources(this.mMOSTHighlighting, "mMOSTHighlighting");
            this.mMOSTHighlighting.BackColor = System.Drawing.SystemColors.Control;
            this.mMOSTHighlighting.Name = "mMOSTHighlighting";
            this.mMOSTHighlighting.UseVisualStyleBackColor = true;
            this.mMOSTHighlighting.Click += new System.EventHandler(this.mMOSTHighlighting_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // PageViewCfgView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mSpecificHLGroup);
            this.Controls.Add(this.mEventHighlightingGroup);
            this.Controls.Add(this.mDecimalPlacesGroup);
            this.Controls.Add(this.mFontGroup);
            this.Name = "PageViewCfgView";
            this.mFontGroup.ResumeLayout(false);
            this.mDecimalPlacesGroup.ResumeLayout(false);
            this.mEventHighlightingGroup.ResumeLayout(false);
            this.mSpecificHLGroup.ResumeLayout(false);
            this.mSpecificHLGroup.PerformLayout();
            this.ResumeLayout(false);

        }

        private Vector.Common.Forms.TitledGroup mFontGroup;
        private System.Windows.Forms.Label label1;
        private Vector.Common.Forms.TitledGroup mDecimalPlacesGroup;
        private Vector.Common.Forms.TitledGroup mEventHighlightingGroup;
        private System.Windows.Forms.Button mGlobalFontSettings;
        private System.Windows.Forms.Button mGlobalDPSettings;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button mGlobalStandardHLSettings;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// The only group whose visibility is changed at run time, through UpdateViewSettings.
        /// </summary>
        private Vector.Common.Forms.TitledGroup mSpecificHLGroup;
        private System.Windows.Forms.Button mMOSTHighlighting;
        private System.Windows.Forms.Label label4;

        #endregion
        #region MainDialog Event Handlers

        /// <summary>
        /// Each handler maps its button to one fixed ControlCommand and leaves delivery and the
        /// refresh to DispatchControlCommand.
        /// </summary>
        private void mGlobalFontSettings_Click(object sender, EventArgs e)
        {
            DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.FontDialog));
        }

        private void mGlobalDPSettings_Click(object sender, EventArgs e)
        {
            DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.GlobalTraceSettingsSelect));
        }

        private void mGlobalStandardHLSettings_Click(object sender, EventArgs e)
        {
            DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.TraceHighlightingDialog));
        }

        private void mMOSTHighlighting_Click(object sender, EventArgs e)
        {
            DispatchControlCommand(new ControlCommandEventArgs(ControlCommand.MOSTHighlightingDialog));
        }

        private void DispatchControlCommand(ControlCommandEventArgs e)
        {
            if (MainDialog != null)
            {
                // The dialog acts on the command first, so the refresh below sees any settings it
                // changed.
                MainDialog.OnDialogCommandClicked(e);
                // With no dialog settings the group keeps its current visibility; with settings
                // whose ViewSettings is null, UpdateViewSettings hides the group.
                if (MainDialog.Settings != null)
                {
                    UpdateViewSettings(MainDialog.Settings.ViewSettings);
                }
            }
        }

        #endregion
    }
}

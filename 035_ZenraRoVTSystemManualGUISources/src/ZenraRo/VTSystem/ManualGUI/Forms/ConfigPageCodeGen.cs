using System.Windows.Forms;
using Vector.Common.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Forms
{
    /// <summary>
    /// The configuration page of the module, allowing the changing of the generator settings
    /// </summary>
    public class ConfigPageCodeGen : ConfigurationPageView, IConfigurationPageController
    {
        #region Members

        private readonly IMainController mMainController;
        /// <summary>
        /// Starts false and is only ever set to true, never reset, so once the page has been
        /// opened, every later confirm saves its values.
        /// </summary>
        private bool mWasOpened = false;

        #endregion

        #region Construction

        /// <summary>  
        /// Constructs the object
        /// </summary>
        /// <param name="mainController">The main controller object.</param>
        public ConfigPageCodeGen(IMainController mainController)
        {
            InitializeComponent();

            mMainController = mainController;

            // Loading happens after InitializeComponent, so the stored settings override the
            // designer defaults, which check every box.
            chxComments.Checked = AppSettingsProvider.Instance.Comments;
            rdxMethods.Checked = AppSettingsProvider.Instance.CaplMethods;
            // Both radio buttons are set explicitly because the designer leaves both unchecked.
            // CaplMethods alone decides the choice, and saving reads back only rdxMethods.
            rdxFunctions.Checked = !AppSettingsProvider.Instance.CaplMethods;
            chxBackground.Checked = AppSettingsProvider.Instance.CaptureInBackground;
            chxBlankLines.Checked = AppSettingsProvider.Instance.BlankLineAfterCodeBlocks;

            chxInit.Checked = AppSettingsProvider.Instance.CreateInitialization;
        }

        #endregion

        #region IConfigurationPageController implementation

        /// <summary> 
        /// Identifies this configuration page. This can help to provide context sensitive help. 
        /// </summary>
        public uint PageID
        {
            get
            {
                // This fixed ID identifies this page to the dialog, for example for context help.
                return 1;
            }
        }
        /// <summary> 
        /// The unique support context ID, MSDN ID, or any other reference used by the Help callback to provide the correct help topic for the current configuration page. 
        /// </summary> 
        public uint HelpID
        {
            get
            {
                // Zero is returned because no help topic is given for this page.
                return 0;
            }
        }
        /// <summary> 
        /// Called when the user confirmed the changes made in the UI and the values should be saved.
        /// </summary> 
        /// <returns>Returns a bool value indicating whether the action was completed or not.</returns>
        public bool SavePageData()
        {
            // Saving is skipped until the page has been shown, so the checkbox values, which were
            // only loaded in the constructor, never overwrite settings that may have changed
            // elsewhere in the meantime. Returning false also keeps the code generator from being
            // refreshed for a page the user never looked at.
            if (!mWasOpened)
                return false;

            AppSettingsProvider.Instance.Comments = chxComments.Checked;
            AppSettingsProvider.Instance.CaplMethods = rdxMethods.Checked;
            AppSettingsProvider.Instance.CaptureInBackground = chxBackground.Checked;
            AppSettingsProvider.Instance.BlankLineAfterCodeBlocks = chxBlankLines.Checked;
            AppSettingsProvider.Instance.CreateInitialization = chxInit.Checked;

            // The settings are written first and the refresh comes after, so the generator picks
            // up the new values. Swapping these two steps would rebuild it with the old settings.
            mMainController.RefreshCodeGenerator();

            return true;
        }
        /// <summary>
        /// Called when the configuration dialog is closed and no values should be saved; the previous settings should be kept. This call is not mandatory (eg. if ctrl+alt+delete was pressed). 
        /// </summary> 
        public virtual void CancelPageData()
        {
        }
        /// <summary> 
        /// Return a .net interface control that will be displayed in the Configuration dialog. The control will be resized equally for all Configuration pages to fend into the configuration dialog. 
        /// </summary> 
        public Control ConfigurationPageView
        {
            get
            {
                // The page hosts itself, so the dialog resizes and shows this very control.
                return this;
            }
        }
        /// <summary>
        /// Informs the page object that the user selected it.
        /// </summary>
        public void OnViewOpening()
        {
            // This is the only place that arms SavePageData; if the flag were set anywhere else,
            // an unopened page could write its stale control state back on confirm.
            mWasOpened = true;
        }
        /// <summary>
        /// Informs the page object that the user selected it.
        /// </summary>
        public void OnViewOpened()
        {
        }
        /// <summary>
        /// Informs the page object that the user is about to navigate from the selection.
        /// </summary>
        public bool OnViewClosing(DialogResult closingReason)
        {
            // Leaving the page is never blocked, because there is no input here that needs to be
            // checked first.
            return true;
        }
        /// <summary>
        /// Informs the page object that the user has navigated from the selection.
        /// </summary>
        public void OnViewClosed()
        {
        }

        #endregion

        #region Dispose method

        /// <summary> 
        /// Clean Up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components stays null unless the designer adds container-owned components, so the
            // check guards against disposing it when nothing was added.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer var




        #region Class members

        // Components
        private System.ComponentModel.IContainer components = null;





        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigPageCodeGen));
            this.titledGroup1 = new TitledGroup();
            this.chxBlankLines = new System.Windows.Forms.CheckBox();
            this.chxBackground = new System.Windows.Forms.CheckBox();
            this.chxComments = new System.Windows.Forms.CheckBox();
            this.titledGroup2 = new TitledGroup();
            this.rdxMethods = new System.Windows.Forms.RadioButton();
            this.rdxFunctions = new System.Windows.Forms.RadioButton();
            this.titledGroup3 = new TitledGroup();
            this.chxInit = new System.Windows.Forms.CheckBox();
            this.titledGroup1.SuspendLayout();
            this.titledGroup2.SuspendLayout();
            this.titledGroup3.SuspendLayout();
            this.SuspendLayout();
            // 
            // titledGroup1
            // 
            this.titledGroup1.AllowDrop = true;
            resources.ApplyResources(this.titledGroup1, "titledGroup1");
            this.titledGroup1.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup1.Controls.Add(this.chxBlankLines);
            this.titledGroup1.Controls.Add(this.chxBackground);
            this.titledGroup1.Controls.Add(this.chxComments);
            this.titledGroup1.Image = null;
            this.titledGroup1.Name = "titledGroup1";
            // 
            // chxBlankLines
            // 
            resources.ApplyResources(this.chxBlankLines, "chxBlankLines");
            this.chxBlankLines.Checked = true;
            this.chxBlankLines.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chxBlankLines.Name = "chxBlankLines";
            this.chxBlankLines.UseVisualStyleBackColor = true;
            // 
            // chxBackground
            // 
            resources.ApplyResources(this.chxBackground, "chxBackground");
            this.chxBackground.Checked = true;
            this.chxBackground.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chxBackground.Name = "chxBackground";
            this.chxBackground.UseVisualStyleBackColor = true;
            // 
            // chxComments
            // 
            resources.ApplyResources(this.chxComments, "chxComments");
            this.chxComments.Checked = true;
            this.chxComments.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chxComments.Name = "chxComments";
            this.chxComments.UseVisualStyleBackColor = true;
            // 
            // titledGroup2
            // 
            this.titledGroup2.AllowDrop = true;
            resources.ApplyResources(this.titledGroup2, "titledGroup2");
            this.titledGroup2.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup2.Controls.Add(this.rdxMethods);
            this.titledGroup2.Controls.Add(this.rdxFunctions);
            this.titledGroup2.Image = null;
            this.titledGroup2.Name = "titledGroup2";
            // 
            // rdxMethods
            // 
            resources.ApplyResources(this.rdxMethods, "rdxMethods");
            this.rdxMethods.Name = "rdxMethods";
            this.rdxMethods.TabStop = true;
            this.rdxMethods.UseVisualStyleBackColor = true;
            // 
            // rdxFunctions
            // 
            resources.ApplyResources(this.rdxFunctions, "rdxFunctions");
            this.rdxFunctions.Name = "rdxFunctions";
            this.rdxFunctions.TabStop = true;
            this.rdxFunctions.UseVisualStyleBackColor = true;
            // 
            // titledGroup3
            // 
            this.titledGroup3.AllowDrop = true;
            resources.ApplyResources(this.titledGroup3, "titledGroup3");
            this.titledGroup3.BackColor = System.Drawing.SystemColors.Window;
            this.titledGroup3.Controls.Add(this.chxInit);
            this.titledGroup3.Image = null;
            this.titledGroup3.Name = "titledGroup3";
            // 
            // chxInit
            // 
            resources.ApplyResources(this.chxInit, "chxInit");
            this.chxInit.Checked = true;
            this.chxInit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chxInit.Name = "chxInit";
            this.chxInit.UseVisualStyleBackColor = true;
            // 
            // ConfigPageCodeGen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.titledGroup3);
            this.Controls.Add(this.titledGroup2);
            this.Controls.Add(this.titledGroup1);
            this.Name = "ConfigPageCodeGen";
            this.titledGroup1.ResumeLayout(false);
            this.titledGroup1.PerformLayout();
            this.titledGroup2.ResumeLayout(false);
            this.titledGroup2.PerformLayout();
            this.titledGroup3.ResumeLayout(false);
            this.titledGroup3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Control members



        private TitledGroup titledGroup1;
        private System.Windows.Forms.CheckBox chxBlankLines;
        private System.Windows.Forms.CheckBox chxBackground;
        private System.Windows.Forms.CheckBox chxComments;
        private TitledGroup titledGroup2;
        private System.Windows.Forms.RadioButton rdxMethods;
        private System.Windows.Forms.RadioButton rdxFunctions;


        private TitledGroup titledGroup3;
        private System.Windows.Forms.CheckBox chxInit;

        #endregion

        #endregion
    }
}

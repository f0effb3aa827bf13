namespace JaldaNex.A429.IG.View.FrameSignalPayloadView
{
    partial class FrameSignalPayloadViewControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameSignalPayloadViewControl));
            this.FrameDataViewTabControl = new System.Windows.Forms.TabControl();
            this.SignalsViewTabPage = new System.Windows.Forms.TabPage();
            this.SignalListControl = new SignalListControl();
            this.RawDataTabPage = new System.Windows.Forms.TabPage();
            this.RawFrameDataEditor = new RawFrameDataControl();
            this.signalPresenterBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.FrameDataViewTabControl.SuspendLayout();
            this.SignalsViewTabPage.SuspendLayout();
            this.RawDataTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.signalPresenterBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // FrameDataViewTabControl
            // 
            resources.ApplyResources(this.FrameDataViewTabControl, "FrameDataViewTabControl");
            this.FrameDataViewTabControl.Controls.Add(this.SignalsViewTabPage);
            this.FrameDataViewTabControl.Controls.Add(this.RawDataTabPage);
            this.FrameDataViewTabControl.Name = "FrameDataViewTabControl";
            this.FrameDataViewTabControl.SelectedIndex = 0;
            // 
            // SignalsViewTabPage
            // 
            resources.ApplyResources(this.SignalsViewTabPage, "SignalsViewTabPage");
            this.SignalsViewTabPage.Controls.Add(this.SignalListControl);
            this.SignalsViewTabPage.Name = "SignalsViewTabPage";
            this.SignalsViewTabPage.UseVisualStyleBackColor = true;
            // 
            // SignalListControl
            // 
            resources.ApplyResources(this.SignalListControl, "SignalListControl");
            this.SignalListControl.Name = "SignalListControl";
            // 
            // RawDataTabPage
            // 
            resources.ApplyResources(this.RawDataTabPage, "RawData");
            this.RawDataTabPage.Controls.Add(this.RawFrameDataEditor);
            this.RawDataTabPage.Name = "RawData";
            this.RawDataTabPage.UseVisualStyleBackColor = true;
            // 
            // RawFrameDataEditor
            // 
            resources.ApplyResources(this.RawFrameDataEditor, "RawFrameDataEditor");
            this.RawFrameDataEditor.Name = "RawFrameDataEditor";
            // 
            // signalPresenterBindingSource
            // 
            this.signalPresenterBindingSource.DataSource = typeof(JaldaNex.A429.IG.View.Presenters.SignalPresenter);
            // 
            // FrameSignalPayloadViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FrameDataViewTabControl);
            this.Name = "FrameSignalPayloadViewControl";
            this.FrameDataViewTabControl.ResumeLayout(false);
            this.SignalsViewTabPage.ResumeLayout(false);
            this.RawDataTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.signalPresenterBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl FrameDataViewTabControl;
        private System.Windows.Forms.TabPage SignalsViewTabPage;
        private System.Windows.Forms.TabPage RawDataTabPage;
        private System.Windows.Forms.BindingSource signalPresenterBindingSource;
        private RawFrameDataControl RawFrameDataEditor;
        internal SignalListControl SignalListControl;
    }
}

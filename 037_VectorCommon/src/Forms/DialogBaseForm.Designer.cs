namespace Vector.Common.Forms
{
  partial class DialogBaseForm
  {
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogBaseForm));
      this.mCaptionMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mAddDialogToFavoritesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.mCaptionMenuStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // mCaptionMenuStrip
      // 
      resources.ApplyResources(this.mCaptionMenuStrip, "mCaptionMenuStrip");
      this.mCaptionMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mAddDialogToFavoritesToolStripMenuItem});
      this.mCaptionMenuStrip.Name = "mCaptionMenuStrip";
      this.mCaptionMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mCaptionMenuStrip_ItemClicked);
      // 
      // addToFavoritesToolStripMenuItem
      // 
      resources.ApplyResources(this.mAddDialogToFavoritesToolStripMenuItem, "addToFavoritesToolStripMenuItem");
      this.mAddDialogToFavoritesToolStripMenuItem.Name = "addToFavoritesToolStripMenuItem";
      // 
      // DialogBaseForm
      // 
      resources.ApplyResources(this, "$this");
      this.Name = "DialogBaseForm";
      this.mCaptionMenuStrip.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
    #region [ Captionmenus ]
    /// <summary>
    /// The context menu strip to display on our caption.
    /// Code in the WndProc override shows the menu.
    /// </summary>
    protected System.Windows.Forms.ContextMenuStrip mCaptionMenuStrip = null;
    protected System.Windows.Forms.ToolStripMenuItem mAddDialogToFavoritesToolStripMenuItem;
    #endregion
  }
}

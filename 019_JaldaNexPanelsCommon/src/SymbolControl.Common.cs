/*
 * A UserControl that shows one symbol configuration as a button with a check mark that flags
 * whether the symbol is assigned. Pressing the button tells the parent MultiSymbolSelectionDialog
 * the symbol is selected and starts a drag that carries the configuration. It then tells the
 * dialog the symbol is deselected. The dialog can clear the mark by symbol name.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex.Panels.Design;
using Vector.PopupList.Editors;

namespace JaldaNex.Panels.Common
{
  public class SymbolControl : System.Windows.Forms.UserControl
  {
    private SymbolConfiguration mSymbolConfiguration;
    private System.Windows.Forms.Button mButtonSymbol;
    private System.Windows.Forms.PictureBox mPictureBoxCheckMark;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private int mIndex = -1;
    private MultiSymbolSelectionDialog mParentDlg;

    public SymbolControl(SymbolConfiguration symbolConfiguration, int index, bool symbolIsAssigned, MultiSymbolSelectionDialog dlg)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      
      mSymbolConfiguration = symbolConfiguration;
      mIndex = index;
      mParentDlg = dlg;
      mPictureBoxCheckMark.Visible = symbolIsAssigned;

      if (symbolConfiguration != null)
      {
        // AutoSize lets the button measure the text and image set by the helper, then is switched
        // off so the button keeps that width plus 16 pixels, e.g. 80 becomes 96.
        mButtonSymbol.AutoSize = true;
        Helper.AssignSymbolToButton(mButtonSymbol, mSymbolConfiguration);

        // Proper size adjustment
        Size sz = mButtonSymbol.Size;
        sz.Width += 16;
        mButtonSymbol.AutoSize = false;
        mButtonSymbol.Size = sz;
        
        // With a null configuration this is skipped and the control keeps the designer size of 66
        // by 23.
        Size = mButtonSymbol.Size;
      }
    }

    /// <summary>
    /// The check mark is anchored top-right, so it follows the new right edge.
    /// </summary>
    internal void SetWidth(int width)
    {
      Width = width;  // set width of this user control
      mButtonSymbol.Width = width;
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.mButtonSymbol = new System.Windows.Forms.Button();
      this.mPictureBoxCheckMark = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.mPictureBoxCheckMark)).BeginInit();
      this.SuspendLayout();
      // 
      // mButtonSymbol
      // 
      this.mButtonSymbol.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.mButtonSymbol.BackColor = System.Drawing.SystemColors.Window;
      this.mButtonSymbol.Image = global::JaldaNex.Panels.Design.Properties.Resources.SystemVariable;
      this.mButtonSymbol.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.mButtonSymbol.Location = new System.Drawing.Point(0, 0);
      this.mButtonSymbol.Name = "mButtonSymbol";
      this.mButtonSymbol.Size = new System.Drawing.Size(66, 23);
      this.mButtonSymbol.TabIndex = 0;
      this.mButtonSymbol.Text = "SysVar";
      this.mButtonSymbol.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.mButtonSymbol.UseVisualStyleBackColor = false;
      this.mButtonSymbol.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mButtonSymbol_MouseDown);
      // 
      // mPictureBoxCheckMark
      // 
      this.mPictureBoxCheckMark.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.mPictureBoxCheckMark.Image = global::JaldaNex.Panels.Design.Properties.Resources.tick;
      this.mPictureBoxCheckMark.Location = new System.Drawing.Point(47, 4);
      this.mPictureBoxCheckMark.Name = "mPictureBoxCheckMark";
      this.mPictureBoxCheckMark.Size = new System.Drawing.Size(15, 12);
      this.mPictureBoxCheckMark.TabIndex = 1;
      this.mPictureBoxCheckMark.TabStop = false;
      this.mPictureBoxCheckMark.Visible = false;
      // 
      // SymbolControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.mPictureBoxCheckMark);
      this.Controls.Add(this.mButtonSymbol);
      this.Name = "SymbolControl";
      this.Size = new System.Drawing.Size(66, 23);
      ((System.ComponentModel.ISupportInitialize)(this.mPictureBoxCheckMark)).EndInit();
      this.ResumeLayout(false);
    }
    #endregion

    private void mButtonSymbol_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      // DoDragDrop blocks until the drag ends, so the dialog sees the symbol as selected for the
      // whole drag.
      mParentDlg.SymbolSelected(mSymbolConfiguration);

      DataObject d = new DataObject();
      // Keyed by type, so a drop target must ask for SymbolConfiguration to read it.
      d.SetData(typeof(SymbolConfiguration), mSymbolConfiguration);
      DragDropEffects dde = mButtonSymbol.DoDragDrop(d, DragDropEffects.Copy | DragDropEffects.Move);
      // A Move or no drop leaves the mark as it was.
      if (dde == DragDropEffects.Copy)
      {
        // symbol was dropped to the canvas, set the CheckMark according to usage
        mPictureBoxCheckMark.Visible = true;
      }

      mParentDlg.SymbolDeselected();
    }

    /// <summary>
    /// Returns true only when the names match exactly, telling the caller this control held that
    /// symbol.
    /// </summary>
    internal bool RemoveCheckMarkForSymbolName(string lastSymbolName)
    {
      if (mSymbolConfiguration.SymbolName == lastSymbolName)
      {
        mPictureBoxCheckMark.Visible = false;
        return true;
      }
      return false;
    }
  }
}

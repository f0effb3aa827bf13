using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.Graphic
{
	/// <exclude/>
	[System.ComponentModel.DesignerCategory("Form")]
	public partial class AxisNameDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AxisNameDialog));
			this.mButtonOK = new System.Windows.Forms.Button();
			this.mTextBoxName = new System.Windows.Forms.TextBox();
			this.mLabelDescription = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mButtonOK
			// 
			resources.ApplyResources(this.mButtonOK, "mButtonOK");
			this.mButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mButtonOK.Name = "mButtonOK";
			this.mButtonOK.UseVisualStyleBackColor = true;
			// 
			// mTextBoxName
			// 
			resources.ApplyResources(this.mTextBoxName, "mTextBoxName");
			this.mTextBoxName.Name = "mTextBoxName";
			// 
			// mLabelDescription
			// 
			resources.ApplyResources(this.mLabelDescription, "mLabelDescription");
			this.mLabelDescription.Name = "mLabelDescription";
			// 
			// AxisNameDialog
			// 
			this.AcceptButton = this.mButtonOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mLabelDescription);
			this.Controls.Add(this.mTextBoxName);
			this.Controls.Add(this.mButtonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AxisNameDialog";
			this.ShowInTaskbar = false;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AxisNameDialog_KeyDown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
		private System.Windows.Forms.Button mButtonOK;
		private System.Windows.Forms.TextBox mTextBoxName;
		private System.Windows.Forms.Label mLabelDescription;
	}
}

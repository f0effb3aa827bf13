using System;
using System.Windows.Forms;

namespace JaldaNex.Graphic
{
	/// <exclude/>
	public partial class AxisNameDialog : Form
	{
		/// <summary>
		/// c'tor
		/// </summary>
		public AxisNameDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Receive or set the user selected name, or name appearing
		/// in dialog
		/// </summary>
		public string AxisName
		{
			// Until OK closes the dialog, this returns the original name, not the edited text.
			get
			{
				// User says yes by pressing OK
				if (this.DialogResult == DialogResult.OK)
				{
					// Return what's in the dialog
					return mTextBoxName.Text;
				}
					// User cancel pressed
				else
				{
					// Return the same name as default when dialog appears
					return mDefaultAxisName;
				}
			}

			set
			{
				mDefaultAxisName = value;

				// Set the dialog's text box
				mTextBoxName.Text = value;
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			mTextBoxName.Focus();
			// Selected so typing replaces the whole name.
			mTextBoxName.SelectAll();
		}

		/// <exclude/>
		private void AxisNameDialog_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				// No CancelButton is set; KeyPreview routes Escape here, and Cancel makes AxisName
				// return the original name.
				this.DialogResult = DialogResult.Cancel;
				this.Close();
			}
		}



		#region Class options
		/// <summary>
		/// The axis name received when the dialog is created
		/// </summary>
		private string mDefaultAxisName;
		#endregion


	}
}

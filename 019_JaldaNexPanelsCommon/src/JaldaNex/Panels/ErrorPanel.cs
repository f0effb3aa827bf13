/*
 * User control that reports a file which could not be opened. It shows an error icon, a fixed
 * caption, the file name and an error description, with texts and layout loaded from the control's
 * resources. Callers set FileName and ErrorText after construction. Each setter also copies its
 * text into a tooltip so that text cut off by the label stays readable.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace JaldaNex.Panels
{
    namespace Common
    {
        public class ErrorPanel : System.Windows.Forms.UserControl
        {
            /// <summary>
            /// Owns the ToolTip, so Dispose releases it through this container.
            /// </summary>
            private System.ComponentModel.IContainer components;
            private System.Windows.Forms.PictureBox mWarningPicture;
            private System.Windows.Forms.Label mStaticCouldNotBeOpened;
            private System.Windows.Forms.Label mStaticFile;
            private System.Windows.Forms.ToolTip mToolTip;
            private System.Windows.Forms.Label mStaticErrorDescription;

            /// <summary>
            /// The icon is set after InitializeComponent because the PictureBox is created there.
            /// This replaces any image the resources applied with the system error icon.
            /// </summary>
            public ErrorPanel()
            {
                // This call is required by the Windows.Forms Designer.
                InitializeComponent();
                mWarningPicture.Image = SystemIcons.Error.ToBitmap();
            }
            
            /// <summary>
            /// Write-only. An empty name leaves the label's tooltip as it was, either the resource
            /// tooltip or the last non-empty name.
            /// </summary>
            public string FileName
            {
                set
                {
                    mStaticFile.Text = value;
                    if (value != string.Empty)
                    {
                        mToolTip.SetToolTip(mStaticFile, value);
                    }
                }
            }

            /// <summary>
            /// Write-only, and it handles the tooltip like FileName: an empty text does not clear
            /// the previous tooltip.
            /// </summary>
            public string ErrorText
            {
                set
                {
                    mStaticErrorDescription.Text = value;
                    if (value != string.Empty)
                    {
                        mToolTip.SetToolTip(mStaticErrorDescription, value);
                    }
                }
            }
            
            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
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
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JaldaNex.Panels.Common.ErrorPanel));
                this.mWarningPicture = new System.Windows.Forms.PictureBox();
                this.mStaticCouldNotBeOpened = new System.Windows.Forms.Label();
                this.mStaticFile = new System.Windows.Forms.Label();
                this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
                this.mStaticErrorDescription = new System.Windows.Forms.Label();
                ((System.ComponentModel.ISupportInitialize)(this.mWarningPicture)).BeginInit();
                this.SuspendLayout();
                // 
                // mWarningPicture
                // 
                resources.ApplyResources(this.mWarningPicture, "mWarningPicture");
                this.mWarningPicture.Name = "mWarningPicture";
                this.mWarningPicture.TabStop = false;
                this.mToolTip.SetToolTip(this.mWarningPicture, resources.GetString("mWarningPicture.ToolTip"));
                // 
                // mStaticCouldNotBeOpened
                // 
                resources.ApplyResources(this.mStaticCouldNotBeOpened, "mStaticCouldNotBeOpened");
                this.mStaticCouldNotBeOpened.Name = "mStaticCouldNotBeOpened";
                this.mToolTip.SetToolTip(this.mStaticCouldNotBeOpened, resources.GetString("mStaticCouldNotBeOpened.ToolTip"));
                // 
                // mStaticFile
                // 
                resources.ApplyResources(this.mStaticFile, "mStaticFile");
                this.mStaticFile.Name = "mStaticFile";
                this.mToolTip.SetToolTip(this.mStaticFile, resources.GetString("mStaticFile.ToolTip"));
                // 
                // mStaticErrorDescription
                // 
                resources.ApplyResources(this.mStaticErrorDescription, "mStaticErrorDescription");
                this.mStaticErrorDescription.Name = "mStaticErrorDescription";
                this.mToolTip.SetToolTip(this.mStaticErrorDescription, resources.GetString("mStaticErrorDescription.ToolTip"));
                // 
                // ErrorPanel
                // 
                resources.ApplyResources(this, "$this");
                this.AutoScaleMode = AutoScaleMode.Font;
                this.BackColor = Color.White;
                this.Controls.Add(this.mStaticErrorDescription);
                this.Controls.Add(this.mStaticFile);
                this.Controls.Add(this.mStaticCouldNotBeOpened);
                this.Controls.Add(this.mWarningPicture);
                this.Name = "ErrorPanel";
                this.mToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
                ((System.ComponentModel.ISupportInitialize)(this.mWarningPicture)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();
            }
    #endregion
        }
    }
}

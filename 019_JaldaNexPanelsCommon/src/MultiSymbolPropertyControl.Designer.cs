using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using JaldaNex.Panels.Design.Properties;

namespace JaldaNex.Panels.Common
{
    partial class MultiSymbolPropertyControl
    {
        #region clean up resources ================================================================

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

        #endregion

        #region Component Designer generated code ================================================

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mMultiSymbolPropertyButtonDelete = new System.Windows.Forms.Button();
            this.mMultiSymbolPropertyButtonSymbol = new MultiSymbolPropertyButton();
            this.mMultiSymbolPropertyButtonProperty = new MultiSymbolPropertyButton();
            this.SuspendLayout();
            // 
            // mMultiSymbolPropertyButtonDelete
            // 
            this.mMultiSymbolPropertyButtonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mMultiSymbolPropertyButtonDelete.BackColor = System.Drawing.SystemColors.Window;
            this.mMultiSymbolPropertyButtonDelete.Image = global::JaldaNex.Panels.Design.Properties.Resources.delete;
            this.mMultiSymbolPropertyButtonDelete.Location = new System.Drawing.Point(201, 36);
            this.mMultiSymbolPropertyButtonDelete.Name = "mMultiSymbolPropertyButtonDelete";
            this.mMultiSymbolPropertyButtonDelete.Size = new System.Drawing.Size(18, 18);
            this.mMultiSymbolPropertyButtonDelete.TabIndex = 2;
            this.mMultiSymbolPropertyButtonDelete.UseVisualStyleBackColor = false;
            this.mMultiSymbolPropertyButtonDelete.Click += new System.EventHandler(this.mMultiSymbolPropertyButtonDelete_Click);
            // 
            // mMultiSymbolPropertyButtonSymbol
            // 
            this.mMultiSymbolPropertyButtonSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mMultiSymbolPropertyButtonSymbol.BackColor = System.Drawing.SystemColors.Window;
            this.mMultiSymbolPropertyButtonSymbol.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.mMultiSymbolPropertyButtonSymbol.Location = new System.Drawing.Point(39, 36);
            this.mMultiSymbolPropertyButtonSymbol.Name = "mMultiSymbolPropertyButtonSymbol";
            this.mMultiSymbolPropertyButtonSymbol.Size = new System.Drawing.Size(162, 23);
            this.mMultiSymbolPropertyButtonSymbol.TabIndex = 1;
            this.mMultiSymbolPropertyButtonSymbol.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.mMultiSymbolPropertyButtonSymbol.UseVisualStyleBackColor = false;
            // 
            // mMultiSymbolPropertyButtonProperty
            // 
            this.mMultiSymbolPropertyButtonProperty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mMultiSymbolPropertyButtonProperty.AutoEllipsis = true;
            this.mMultiSymbolPropertyButtonProperty.BackColor = System.Drawing.SystemColors.Window;
            this.mMultiSymbolPropertyButtonProperty.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMultiSymbolPropertyButtonProperty.Location = new System.Drawing.Point(0, 0);
            this.mMultiSymbolPropertyButtonProperty.Name = "mMultiSymbolPropertyButtonProperty";
            this.mMultiSymbolPropertyButtonProperty.Size = new System.Drawing.Size(117, 47);
            this.mMultiSymbolPropertyButtonProperty.TabIndex = 0;
            this.mMultiSymbolPropertyButtonProperty.UseVisualStyleBackColor = false;
            // 
            // MultiSymbolPropertyControl
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.mMultiSymbolPropertyButtonDelete);
            this.Controls.Add(this.mMultiSymbolPropertyButtonSymbol);
            this.Controls.Add(this.mMultiSymbolPropertyButtonProperty);
            this.Name = "MultiSymbolPropertyControl";
            this.Size = new System.Drawing.Size(219, 59);
            this.EnabledChanged += new System.EventHandler(this.MultiSymbolPropertyControl_EnabledChanged);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MultiSymbolPropertyControl_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.MultiSymbolPropertyControl_DragEnter);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private MultiSymbolPropertyButton mMultiSymbolPropertyButtonProperty;
        private MultiSymbolPropertyButton mMultiSymbolPropertyButtonSymbol;
        private System.Windows.Forms.Button mMultiSymbolPropertyButtonDelete;
    }
}

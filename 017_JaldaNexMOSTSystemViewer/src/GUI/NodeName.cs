/*
 * Dialog for entering a node name, opened just to the right of a given control. The caller may set
 * GivenNodeName to prefill the text box, then shows the form and reads GivenNodeName back. The
 * typed text is copied back only on OK, so Cancel keeps the earlier value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.MOST.SystemViewer.GUI
{
    internal class NodeName : Form
    {
        private IContainer components;
        private Label mNodeNameLabel;
        private Button mCancelButton;
        private Button mOKButton;
        internal TextBox mNodeNameTextBox;

        private string mName = string.Empty;

        /// <summary>
        /// The given NodeName
        /// </summary>
        public string GivenNodeName
        {
            get { return mName; }
            set
            {
                mName = value;
                // This works only after InitializeComponent has created the text box, which the
                // constructor does.
                mNodeNameTextBox.Text = mName;
            }
        }

        public NodeName(Control box)
        {
            InitializeComponent();
            // box.Parent must not be null, because Location is relative to the parent. For
            // example, a box at screen X 100 with width 200 places the dialog at X 305.
            Point p = box.Parent.PointToScreen(box.Location);
            p.X = p.X + (box.Size.Width + 5); // the current width + 5
            Location = p;
        }

        private void mOKButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // Because AcceptButton is the OK button, pressing Enter runs this handler too.
            mName = mNodeNameTextBox.Text;
            Close();
        }

        private void mCancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NodeName));
            mNodeNameLabel = new Label();
            mCancelButton = new Button();
            mOKButton = new Button();
            mNodeNameTextBox = new TextBox();
            SuspendLayout();
            // 
            // mNodeNameLabel
            // 
            resources.ApplyResources(mNodeNameLabel, "mNodeNameLabel");
            mNodeNameLabel.Name = "mNodeNameLabel";
            // 
            // mCancelButton
            // 
            resources.ApplyResources(mCancelButton, "mCancelButton");
            mCancelButton.DialogResult = DialogResult.Cancel;
            mCancelButton.Name = "mCancelButton";
            mCancelButton.UseVisualStyleBackColor = true;
            mCancelButton.Click += new EventHandler(mCancelButton_Click);
            // 
            // mOKButton
            // 
            resources.ApplyResources(mOKButton, "mOKButton");
            mOKButton.Name = "mOKButton";
            mOKButton.UseVisualStyleBackColor = true;
            mOKButton.Click += new EventHandler(mOKButton_Click);
            // 
            // mNodeNameTextBox
            // 
            resources.ApplyResources(mNodeNameTextBox, "mNodeNameTextBox");
            mNodeNameTextBox.Name = "mNodeNameTextBox";
            // 
            // NodeName
            // 
            AcceptButton = mOKButton;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = mCancelButton;
            Controls.Add(mNodeNameLabel);
            Controls.Add(mCancelButton);
            Controls.Add(mOKButton);
            Controls.Add(mNodeNameTextBox);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "NodeName";
            ShowIcon = false;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

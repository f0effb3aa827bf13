using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace JaldaNex.CAN.FilterBlock
{
    /// <summary>
    /// The InitializeComponent method of the
    /// <see cref="JaldaNex.CAN.FilterBlock.ColumnConfigurationWindow" />.
    /// Contains the machine-generated code holding the WinForms designer
    /// settings.
    /// </summary>
    /// <remarks>
    /// This class was split into a machine-generated InitializeComponent method
    /// containing the WinForms designer settings (this file) and a declaration
    /// for the C# compiler (located in ColumnConfigurationWindow.cs at
    /// compile-time)
    /// </remarks>
    /// <threadsafety static="true" instance="false" />
    /// <version number="1.0.0" date="2006-03-29">Created</version>
    internal partial class ColumnConfigurationWindow : Form
    {
        private IContainer components = null;

        private ListView mListView;
        private ColumnHeader mColumn;
        private ColumnHeader mColumnDescription;
        private DevComponents.DotNetBar.ButtonX mButtonSetDefaults;
        private DevComponents.DotNetBar.ButtonX mButtonOK;
        private DevComponents.DotNetBar.ButtonX mButtonCancel;

        /// <summary>
        /// This routine is the machine-generated code holding the WinForms
        /// designer settings.
        /// </summary>
        /// <version number="1.0.0" date="2006-03-29">Created</version>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnConfigurationWindow));

            this.mListView = new System.Windows.Forms.ListView();
            this.mColumn = new System.Windows.Forms.ColumnHeader();
            this.mColumnDescription = new System.Windows.Forms.ColumnHeader();
            this.mButtonSetDefaults = new DevComponents.DotNetBar.ButtonX();
            this.mButtonOK = new DevComponents.DotNetBar.ButtonX();
            this.mButtonCancel = new DevComponents.DotNetBar.ButtonX();

            this.SuspendLayout();

            resources.ApplyResources(this.mListView, "mListView");
            this.mListView.Columns.AddRange(new ColumnHeader[]
                {
                    this.mColumn,
                    this.mColumnDescription
                }
            );

            this.mListView.CheckBoxes = true;
            this.mListView.FullRowSelect = true; 
            this.mListView.GridLines = true;
            this.mListView.HeaderStyle = ColumnHeaderStyle.Nonclickable; 
            this.mListView.MultiSelect = false;
            this.mListView.Name = "mListView";
            this.mListView.ShowGroups = false;
            this.mListView.UseCompatibleStateImageBehavior = false;
            this.mListView.View = System.Windows.Forms.View.Details;

            this.mListView.ColumnWidthChanging += new ColumnWidthChangingEventHandler(this.mListView_ColumnWidthChanging);

            resources.ApplyResources(this.mColumn, "mColumn");
            resources.ApplyResources(this.mColumnDescription, "mColumnDescription");

            this.mButtonSetDefaults.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.mButtonSetDefaults, "mButtonSetDefaults");
            this.mButtonSetDefaults.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.mButtonSetDefaults.Name = "mButtonSetDefaults";
            this.mButtonSetDefaults.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.mButtonSetDefaults.ThemeAware = true;
            this.mButtonSetDefaults.Click += new EventHandler(this.mButtonSetDefaults_Click);

            this.mButtonOK.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.mButtonOK, "mButtonOK");
            this.mButtonOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.mButtonOK.Name = "mButtonOK";
            this.mButtonOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.mButtonOK.ThemeAware = true;
            this.mButtonOK.Click += new EventHandler(this.mButtonOK_Click);

            this.mButtonCancel.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.mButtonCancel, "mButtonCancel");
            this.mButtonCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.mButtonCancel.DialogResult = DialogResult.Cancel;
            this.mButtonCancel.Name = "mButtonCancel";
            this.mButtonCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
            this.mButtonCancel.ThemeAware = true;
            this.mButtonCancel.Click += new EventHandler(this.mButtonCancel_Click);

            this.ShowInTaskbar = false;
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.mButtonOK;
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.mButtonCancel;
            this.Controls.Add(this.mButtonCancel);
            this.Controls.Add(this.mButtonOK);
            this.Controls.Add(this.mButtonSetDefaults);
            this.Controls.Add(this.mListView);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.Name = "ColumnConfigurationWindow";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;

            this.ResumeLayout(false);
        }
    }
}

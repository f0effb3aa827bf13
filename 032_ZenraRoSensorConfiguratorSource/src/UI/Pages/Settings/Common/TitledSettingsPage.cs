using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Common;
using Vector.Common.Forms;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common
{
    /// <summary>
    /// Page for a root of the tree that binds no values: a titled group, and the help page it selects.
    /// The control is named after the page's class.
    /// </summary>
    internal class TitledSettingsPage : SettingsPageBase
    {
        private TitledGroup mTitledGroup;

        /// <summary>
        /// Initializes a new instance of the <see cref="TitledSettingsPage"/> class.
        /// </summary>
        /// <param name="title">The text of the titled group.</param>
        /// <param name="helpPage">The help page the page selects.</param>
        protected TitledSettingsPage(string title, HelpPages helpPage)
        {
            InitializeComponent(title);
            HelpPage = helpPage;
        }

        private void InitializeComponent(string title)
        {
            mTitledGroup = new TitledGroup();
            SuspendLayout();
            mTitledGroup.AutoSizeGroup = true;
            mTitledGroup.BackColor = System.Drawing.SystemColors.Window;
            mTitledGroup.Dock = DockStyle.Top;
            mTitledGroup.Name = "mTitledGroup";
            mTitledGroup.Text = title;
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Window;
            Controls.Add(mTitledGroup);
            Name = GetType().Name;
            ResumeLayout(false);
        }
    }
}

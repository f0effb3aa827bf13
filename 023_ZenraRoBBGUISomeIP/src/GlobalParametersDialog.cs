using System.Drawing;
using System.Windows.Forms;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
using ZenraRo.BBGUI.SomeIP.Views;

namespace ZenraRo.BBGUI.SomeIP
{
    /// <summary>
    /// Dialog of the global SOME/IP parameters: service discovery server and client timings and
    /// serialization settings. Values are written to the binding as they are edited.
    /// </summary>
    internal class GlobalParametersDialog : Form
    {
        private readonly GlobalParametersView mGlobalParametersView;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="someIPBindingWrapper">Binding whose global parameters are edited.</param>
        public GlobalParametersDialog(SOMEIPBindingWrapper someIPBindingWrapper)
        {
            Text = "Global Parameters";
            ClientSize = new Size(460, 520);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;

            var presenter = new PropertyGridPresenterGlobalParameters(someIPBindingWrapper.SDServerConfig, someIPBindingWrapper.SDClientConfig, someIPBindingWrapper.SerializationConfig);
            mGlobalParametersView = new GlobalParametersView(presenter) { Dock = DockStyle.Fill };

            var buttonClose = new Button { Text = "Close", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            var buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            buttonClose.Location = new Point(buttonPanel.Width - buttonClose.Width - 8, 6);
            buttonPanel.Controls.Add(buttonClose);
            Controls.Add(mGlobalParametersView);
            Controls.Add(buttonPanel);
            AcceptButton = buttonClose;
            CancelButton = buttonClose;
        }

        /// <summary>
        /// The view of the parameters.
        /// </summary>
        internal GlobalParametersView GlobalParametersView
        {
            get { return mGlobalParametersView; }
        }
    }
}

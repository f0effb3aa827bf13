using System.Collections.Generic;
using System.Windows.Forms;

namespace JaldaNex.IP.NetworkStack
{
    public class NetworkStackSelectController : StackConfigurationPageController
    {
        /// <summary>
        /// default c'tor of <see cref="NetworkStackSelectController"/>
        /// </summary>
        /// <param name="configuration">the <see cref="NetworkStackConfiguration"/> belonging to this controller</param>
        public NetworkStackSelectController(NetworkStackConfiguration configuration) : base(configuration)
        {
            // Kept locally because the page loads from and stores into this object.
            mConfiguration = configuration;
        }


        /// <summary>See <see cref="StackConfigurationPageController.Order"/>.</summary>
        public override uint Order
        {
            // Zero, so this selection page comes first among the stack configuration pages,
            // assuming lower orders are shown earlier.
            get { return 0; }
        }


        /// <summary>Get the help context ID of the configuration page.</summary>
        public override uint HelpID
        {
            get { return 259; }
        }


        /// <summary>See <see cref="StackConfigurationPageController.SavePageData"/>.</summary>
        public override bool SavePageData()
        {
            return mPage.StoreData(mConfiguration);
        }


        /// <summary>See <see cref="StackConfigurationPageController.CancelPageData"/>.</summary>
        public override void CancelPageData()
        {
        }


        /// <summary>See <see cref="StackConfigurationPageController.ConfigurationPageView"/>.</summary>
        public override System.Windows.Forms.Control ConfigurationPageView
        {
            get { return mPage; }
        }


        /// <summary>See <see cref="StackConfigurationPageController.OnViewOpening"/>.</summary>
        public override void OnViewOpening()
        {
            // Refills the shared page from this configuration each time, so edits discarded on an
            // earlier cancel never reappear.
            mPage.ReloadData(mConfiguration);
        }


        /// <summary>See <see cref="StackConfigurationPageController.OnViewOpened"/>.</summary>
        public override void OnViewOpened()
        {
        }


        /// <summary>See <see cref="StackConfigurationPageController.OnViewClosing"/>.</summary>
        public override bool OnViewClosing(System.Windows.Forms.DialogResult closingReason)
        {
            // Returning false keeps the dialog open. Cancel or any other close reason always
            // closes without storing, and OK closes only if the page stores successfully.
            return closingReason != System.Windows.Forms.DialogResult.OK || mPage.StoreData(mConfiguration);
        }


        /// <summary>See <see cref="StackConfigurationPageController.OnViewClosed"/>.</summary>
        public override void OnViewClosed()
        {
        }

        /// <summary>See <see cref="StackConfigurationPageController.Dispose"/>.</summary>
        public override void Dispose()
        {
        }


        /// <summary>See <see cref="StackConfigurationPageController.PageName"/>.</summary>
        public override string PageName
        {
            get
            {
                // Only the built-in stack is renamed, using the product the dialog runs in; any
                // other stack shows its configured name unchanged.
                if (mConfiguration.Name == "CANoe Network Stack")
                {
                    if(NetworkStackDialog.IsCANalyzer)
                        return string.Format(Properties.Resources.CANoeStack, "CANalyzer");

                    return string.Format(Properties.Resources.CANoeStack, "CANoe");
                }

                return mConfiguration.Name;
            }
        }

        /// <summary>
        /// the page which manages the controller
        /// </summary>
        private static NetworkStackSelectPage mPage = new NetworkStackSelectPage();
    }
}

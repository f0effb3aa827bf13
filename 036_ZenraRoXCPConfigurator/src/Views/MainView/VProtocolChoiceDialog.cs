/*
 * Lets the user pick one protocol from a given list in a modal dialog and returns the chosen
 * protocol. The constructor wraps each protocol in a VProtocolTypeItem, whose ToString supplies
 * the combo box text. It then preselects the first entry and may replace the label text.
 * ProtocolChoice unwraps whichever item is selected when it is read.
 */
using System;
using System.Windows.Forms;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Properties;
using ZenraRo.XCPConfigurator.Views.MainView;
using System.Globalization;

namespace ZenraRo.XCPConfigurator.Views.MainView {
    partial class VProtocolChoiceDialog : Form {
        #region LIFECYCLE

        /// <summary>
        /// hasNoTP only changes the label. The German resource is used only when the UI culture
        /// name is exactly de-DE, and every other culture gets the English text.
        /// </summary>
        public VProtocolChoiceDialog(VProtocolTypeList arrProtocol, bool hasNoTP) {
            InitializeComponent();

            mCbProtocol.Items.Clear();
            foreach (VProtocolType Type in arrProtocol) {
                mCbProtocol.Items.Add(new VProtocolTypeItem(Type));
            }
            // Preselecting index 0 lets OK return a protocol without the user touching the list.
            // An empty list leaves nothing selected.
            if (mCbProtocol.Items.Count > 0) 
                mCbProtocol.SelectedIndex = 0;

            if (hasNoTP) {
                if (CultureInfo.CurrentUICulture.ToString() == "de-DE") {
                    mLblProtocol.Text = ZenraRo.XCPConfigurator.Properties.Resources.StrDBnoTPGer;
                } else {
                    mLblProtocol.Text = ZenraRo.XCPConfigurator.Properties.Resources.StrDBnoTPEng;
                }
            }
        }

        #endregion




        #region PUBLIC

        /// <summary>
        /// Reflects the combo box selection at the moment it is read. The DropDownList style limits
        /// that selection to the wrapped items.
        /// </summary>
        public VProtocolType ProtocolChoice {
            get { return ((VProtocolTypeItem)mCbProtocol.SelectedItem).Protocol; }
        }

        #endregion
    }




    /// <summary>
    /// An item for use in protocol-type choice dialogs
    /// </summary>
    class VProtocolTypeItem {
        #region LIFECYCLE

        public VProtocolTypeItem(VProtocolType type) {
            mType = type;
        }

        #endregion




        #region PUBLIC

        public VProtocolType Protocol {
            get { return mType; }
        }

        #endregion




        #region OVERRIDES

        /// <summary>
        /// Builds the display text from the transport type. For example, XcpOnEthernet with IpType
        /// 1 and instance name "A" gives the Ethernet resource text plus " (UDP) - A". Any XcpType
        /// not listed throws.
        /// </summary>
        public override string ToString() {
            string strText = string.Empty;
            switch (mType.XcpType) {
                case XcpType.CcpOnCan:
                    strText = ZenraRo.XCPConfigurator.Properties.Resources.StrCcpOnCan;
                    break;
                case XcpType.XcpOnCan:
                    strText = ZenraRo.XCPConfigurator.Properties.Resources.StrXcpOnCan;
                    break;
                case XcpType.XcpOnFlexRay:
                    strText = ZenraRo.XCPConfigurator.Properties.Resources.StrXcpOnFlexRay;
                    break;
                case XcpType.XcpOnLin:
                    strText = ZenraRo.XCPConfigurator.Properties.Resources.StrXcpOnLin;
                    break;
                case XcpType.XcpOnEthernet:
                    // Ethernet entries are read through the VProtocolTypeEthernet subtype to get
                    // IpType.
                    VProtocolTypeEthernet ethernetProtocol = mType as VProtocolTypeEthernet;
                    //  0 = TCP, otherwise UDP
                    if (ethernetProtocol.IpType == 0) {
                        strText = ZenraRo.XCPConfigurator.Properties.Resources.StrXcpOnEthernet + " (TCP)";
                    } else {
                        strText = ZenraRo.XCPConfigurator.Properties.Resources.StrXcpOnEthernet + " (UDP)";
                    }
                    break;
                default:
                    throw new Exception("No string available!");
            }

            // append instance name
            if (!string.IsNullOrWhiteSpace(mType.InstanceName)) {
                // A null, empty or whitespace-only instance name adds no suffix.
                strText += " - " + mType.InstanceName;
            }

            return strText;
        }

        #endregion




        #region FIELDS

        /// <summary>
        /// Set once in the constructor and never reassigned.
        /// </summary>
        private VProtocolType mType;
        #endregion
    }
}

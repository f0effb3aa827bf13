/*
 * Displays one channel's details in read-only form: the network name, a channel label built from
 * the bus type and channel number, the transmission mode, and lists of databases and extended
 * properties. Assigning DataContext triggers EstablishBindings, which binds the fixed text boxes
 * through the BindToPropertyPath helpers. It then generates one row control per database and per
 * extended property. Each optional section is hidden, together with its caption label, when it has
 * nothing to show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using JaldaNex.OfflineMode.GUI.Converters;
using JaldaNex.OfflineMode.GUI.Metadata;
using JaldaNex.OfflineMode.GUI.Mvvm;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Views
{
    public partial class ChannelInfoView : UserControl
    {
        private IChannelInfoViewModel mDataContext;

        public ChannelInfoView()
        {
            this.InitializeComponent();

            // This runs after InitializeComponent, so this padding replaces whatever the designer
            // or resource file applied.
            this.mTextBoxNetworkName.Padding = new Padding(3, 3, 3, 3);
        }

        #region Public Properties

        public IChannelInfoViewModel DataContext
        {
            get
            {
                return this.mDataContext;
            }
            set
            {
                // Assigning the same instance again returns early, so bindings and row controls
                // are not rebuilt for it.
                if (ReferenceEquals(value, this.mDataContext))
                {
                    return;
                }
                // The field must be set before EstablishBindings runs, because every binding
                // lambda and both Create methods read through the DataContext property.
                this.mDataContext = value;
                this.EstablishBindings();
            }
        }

        #endregion

        #region Non-public Methods

        private void EstablishBindings()
        {
            this.mTextBoxNetworkName.BindToPropertyPath(() => this.DataContext.NetworkName);

            this.mTextBoxChannel.BindToPropertyPaths(
                () => this.DataContext.BusType,
                () => this.DataContext.ChannelNumber,
                new ChannelNameMultiConverter());

            // The row's visibility is decided only here, from the mode at assignment time.
            // Unspecified hides the label and box instead of binding them, even though the mapping
            // below also has a text for Unspecified.
            if (this.DataContext.TransmissionMode == TransmissionMode.Unspecified)
            {
                this.mLabelTransmissionMode.Visible = false;
                this.mTextBoxTransmissionMode.Visible = false;
            }
            else
            {
                this.mTextBoxTransmissionMode.BindToPropertyPath(
                    () => this.DataContext.TransmissionMode,
                    new Dictionary<TransmissionMode, string>
                    {
                        { TransmissionMode.Receive, Texts.TransmissionModeReceive },
                        { TransmissionMode.Send, Texts.TransmissionModeSend },
                        { TransmissionMode.SendAndReceive, Texts.TransmissionModeSendAndReceive },
                        { TransmissionMode.Unspecified, Texts.TransmissionModeUnspecified },
                    });
            }

            var controlArrayForDatabases = this.CreateDatabaseControls();
            // RowCount is set to the number of generated controls, so each database gets its own
            // row.
            this.mPanelDatabases.RowCount = controlArrayForDatabases.Length;
            this.mPanelDatabases.Controls.AddRange(controlArrayForDatabases);
            // An empty list hides both the value panel and its caption, leaving no blank row.
            this.mPanelDatabases.Visible = controlArrayForDatabases.Length > 0;
            this.mLabelDatabases.Visible = controlArrayForDatabases.Length > 0;

            var controlArrayForKeyValues = this.CreateKeyValueControls();
            this.mPanelAdditionalDataValues.RowCount = controlArrayForKeyValues.Length;
            this.mPanelAdditionalDataValues.Controls.AddRange(controlArrayForKeyValues);
            this.mPanelAdditionalDataValues.Visible = controlArrayForKeyValues.Length > 0;
            this.mLabelAdditionalData.Visible = controlArrayForKeyValues.Length > 0;
        }

        private Control[] CreateKeyValueControls()
        {
            // Each extended property becomes a KeyValueView docked to the top and sized to its
            // content, with a 3-pixel gap above it.
            return this.DataContext.ExtendedProperties.Select(
                extendedProperty => new KeyValueView
                                        {
                                            DataContext = extendedProperty,
                                            Dock = DockStyle.Top,
                                            AutoSize = true,
                                            AutoSizeMode = AutoSizeMode.GrowAndShrink,
                                            Margin = new Padding(0, 3, 0, 0) // top = 3
                                        }).Cast<Control>().ToArray();
        }

        private Control[] CreateDatabaseControls()
        {
            // Each database is a pair. When Item2 is null, empty or whitespace, only Item1 is
            // shown. Otherwise Item2 is appended in parentheses with its trailing backslashes
            // trimmed, so ("Body", @"D:\dbc\") displays as "Body (D:\dbc)".
            return this.DataContext.DatabaseList.Select(
                database => new TextBox
                                    {
                                        BorderStyle = BorderStyle.None,
                                        BackColor = SystemColors.Window,
                                        AutoSize = true,
                                        ReadOnly = true,
                                        Dock = DockStyle.Fill,
                                        Margin = new Padding(3, 3, 0, 4), // top = 3, bottom = 4
                                        Text = string.IsNullOrWhiteSpace(database.Item2) ?
                                                    database.Item1 :
                                                    string.Format("{0} ({1})", database.Item1, database.Item2.TrimEnd('\\'))
                                    }).Cast<Control>().ToArray();
        }

        #endregion
    }
}

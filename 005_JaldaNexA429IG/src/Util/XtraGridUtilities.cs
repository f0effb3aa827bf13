using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.View.Presenters;

namespace JaldaNex.A429.IG.Util
{
    internal class XtraGridUtilities
    {
        /// <summary>
        /// These colours are shared by the grid editors so highlighted values look the same
        /// everywhere.
        /// </summary>
        internal static readonly Color ColorForHighlightedValues = Color.AliceBlue;
        internal static readonly Color ColorForMultiplexorSignals = Color.LightSeaGreen;
        internal static readonly Color ColorForMultiplexedSignals = Color.LightGreen;

        /// <summary>
        /// This method preandels the repository item parity to what the users defined in the parameters Tab.
        /// </summary>
        /// <param name="repositoryEditorParity">The repository item.</param>
        internal static void SetSelectableParitySettings(RepositoryItemImageComboBox repositoryEditorParity)
        {
            if (repositoryEditorParity != null)
            {
                // The list is cleared first so calling this again does not add the parity items
                // twice.
                repositoryEditorParity.Items.Clear();

                repositoryEditorParity.Items.AddEnum<A429Parity>(EnumLookups.ConvertParity);

                // The cast assumes every item value is an A429Parity, which holds because the list
                // was just filled from that enum only.
                ImageComboBoxItem itemHardware = repositoryEditorParity.Items.FirstOrDefault(i => (A429Parity)i.Value == A429Parity.Hardware);
                if (itemHardware != null)
                {
                    repositoryEditorParity.Items.Remove(itemHardware);
                }
                
                // [CANONEDEV-26791] Hardware parity has never been a valid file input option
                repositoryEditorParity.Items.Remove(A429Parity.Hardware);

                // The drop-down shows every remaining option, so it needs no scroll bar.
                repositoryEditorParity.DropDownRows = repositoryEditorParity.Items.Count;
            }
        }
        /// <summary>
        /// This method presets the repository item for channel radio group.
        /// </summary>
        /// <param name="maxChannel">The maximum number of transmit channels.</param>
        /// <param name="repositoryItemChannelComboBox">The repository item.</param>
        internal static void SetSelectableChannelsForEditor(uint maxChannel, RepositoryItemComboBox repositoryItemChannelComboBox)
        {
            // The list is cleared even when maxChannel is 0, so the editor then offers no
            // channels.
            repositoryItemChannelComboBox.Items.Clear();

            if (maxChannel > 0)
            {
                List<ApplicationChannel> channels = new List<ApplicationChannel>();
                for (uint i = 1; i <= maxChannel; i++)
                {
                    A429ChannelSettings channelSettings = A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(i);
                    // A channel with no settings is still offered. A channel that has settings is
                    // offered only if it is active and can transmit.
                    if (channelSettings == null || (channelSettings.ChannelActive && channelSettings.TxChannel))
                    {
                        // Channel numbers start at 1, so i runs from 1 through maxChannel
                        // inclusive.
                        channels.Add(new ApplicationChannel(i, BusType.A429));
                    }
                }
                repositoryItemChannelComboBox.Items.AddRange(channels);
                repositoryItemChannelComboBox.DropDownRows = repositoryItemChannelComboBox.Items.Count;
            }
        }

        /// <summary>
        /// Sets the color of the editor for highlightable values to ColorForHighlightedValues.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        internal static void SetEditorBackColor(object sender)
        {
            BaseEdit cbxEditor = sender as BaseEdit;
            if (cbxEditor != null)
            {
                // Editors whose value is not an IHighlightableValue keep their back colour
                // unchanged.
                IHighlightableValue value = cbxEditor.EditValue as IHighlightableValue;
                if (value != null && value.ShouldHighlight)
                {
                    // The colour is only ever set here, never reset, so an editor that is reused
                    // keeps the highlight.
                    cbxEditor.BackColor = ColorForHighlightedValues;
                }
            }
        }

        /// <summary>
        /// This method delivers the respective value for the value of a highlightable checkeditor value.
        /// </summary>
        /// <param name="e">The eventargs with the current status from the main editor.</param>
        internal static void GetHighlightableValueForCheckState(QueryValueByCheckStateEventArgs e)
        {
            switch (e.CheckState)
            {
                case CheckState.Checked:
                    e.Value = new HighlightableValue<bool>(true);
                    break;
                case CheckState.Unchecked:
                    e.Value = new HighlightableValue<bool>(false);
                    break;
                default:
                    // Any state other than checked or unchecked, such as indeterminate, becomes a
                    // value built with the default constructor.
                    e.Value = new HighlightableValue<bool>();
                    break;
            }

            // Setting Handled tells the editor to use this Value instead of its own default
            // mapping.
            e.Handled = true;
        }

        /// <summary>
        /// This method delivers the respective checkstate for a highlightable checkeditor value.
        /// </summary>
        /// <param name="e">The eventargs with the current value from the main editor.</param>
        internal static void SetCheckStateForHighlightableValue(QueryCheckStateByValueEventArgs e)
        {
            // Values of any other type, including null, show as indeterminate, so this mapping
            // mirrors the one in GetHighlightableValueForCheckState.
            HighlightableValue<bool> value = e.Value as HighlightableValue<bool>;
            if (value != null)
            {
                if (value.Value)
                {
                    e.CheckState = CheckState.Checked;
                }
                else
                {
                    e.CheckState = CheckState.Unchecked;
                }
            }
            else
            {
                e.CheckState = CheckState.Indeterminate;
            }

            e.Handled = true;
        }
    }
}

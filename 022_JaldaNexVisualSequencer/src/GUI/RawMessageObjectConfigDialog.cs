/*
 * Edits one CAN raw message object string: the constructor parses the incoming string into the
 * channel, ID, byte-index and syntax-type fields and copies them into the controls, and
 * Control_Validating parses the controls back into those same fields. ObjectString rebuilds the
 * string from the fields, so it reflects the most recent validation pass rather than the raw
 * control text. The selector combo box is only usable when the step's command accepts DLC or byte
 * objects. The CAN FD check boxes are shown or hidden from the step's CAN FD state, which is
 * refreshed whenever a channel is chosen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.VisualSequencer.Properties;
using JaldaNex.VisualSequencer.Syntax;
using JaldaNex.VisualSequencer.Model;

namespace JaldaNex.VisualSequencer.GUI
{
    /// <summary>
    /// Dialog to configure a CAN raw message object.
    /// </summary>
    internal partial class RawMessageObjectConfigDialog : Form
    {
        #region Members

        private VisualSequencerComponent mComponent;
        /// <summary>
        /// True when the step's command allows DLC or byte objects; otherwise the selector is
        /// disabled and validation always yields a whole-message syntax type.
        /// </summary>
        private bool mUseSelector;
        /// <summary>
        /// Stays false while InitFromString fills the controls, so change events raised by that
        /// filling do not run validation on half-set values.
        /// </summary>
        private bool mIsInitialized;
        private uint mChannel;
        /// <summary>
        /// Holds the ID in encoded form, with the extended flag folded in by Utils.CanId2Xtd and
        /// read back by Utils.CanIsXtd and Utils.CanXtd2Id.
        /// </summary>
        private uint mID;
        private uint mIndex;
        private SyntaxType mSyntaxType;
        private JaldaNex.VisualSequencer.Model.Step mSelectedStep;
        private ErrorProvider mErrorProvider;
        /// <summary>
        /// Text of the first selector entry; validation compares the selector text to it exactly,
        /// with no case folding.
        /// </summary>
        private string mStrAllData = TextResources.Selector_AllData;

        #endregion

        #region Constructors

        /// <summary>
        /// The dialog constructor.
        /// </summary>
        /// <param name="component">The VisualSequencerComponent.</param>
        /// <param name="objectString">An object string.</param>
        public RawMessageObjectConfigDialog( VisualSequencerComponent component, JaldaNex.VisualSequencer.Model.Step selectedStep, string objectString )
        {
            this.mComponent = component;

            Syntax.Syntax syntax = this.mComponent.Syntax;
            ICollection<SyntaxType> allowedObjectTypes = syntax.GetAllowedObjectTypes( selectedStep.Command );
            // Either DLC or byte access is enough to enable the selector, because both choices
            // share one combo box.
            this.mUseSelector = allowedObjectTypes.Contains( SyntaxType.CANRawMessageDlc )
                || allowedObjectTypes.Contains( SyntaxType.CANRawMessageByte );

            this.InitializeComponent();

            // The error provider is created after InitializeComponent because it needs the
            // controls to exist before their icon alignment can be set.
            mErrorProvider = new ErrorProvider( this );
            mErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            mErrorProvider.SetIconAlignment( mComboBoxChannel, ErrorIconAlignment.MiddleLeft );
            mErrorProvider.SetIconAlignment( mTextBoxID, ErrorIconAlignment.MiddleLeft );
            mErrorProvider.SetIconAlignment( mComboBoxSelector, ErrorIconAlignment.MiddleLeft );

            this.Text = string.Format( TextResources.RawMessageConfigDialogTitle, selectedStep.Command );

            mSelectedStep = selectedStep;
            // Items must be in place before InitFromString sets the combo box text, so that the
            // loaded channel and selector can match existing entries.
            FillComboboxes();
            InitFromString( objectString );
            // mIsInitialized is already true here, so each Validating handler parses the loaded
            // values and flags any that fail the checks.
            ValidateChildren();

            if ( mSelectedStep.CANFDFeatureConfigureable )
            {
                cbEDLEnabled.Checked = selectedStep.ObjectDetailCanIsEDLEnabled;
                cbBRSEnabled.Checked = selectedStep.ObjectDetailCanIsBRSEnabled;
                // BRS and ESI follow the EDL state at load, the same rule
                // cbEDLEnabled_CheckedChanged applies later.
                cbBRSEnabled.Enabled = selectedStep.ObjectDetailCanIsEDLEnabled; // if FD disabled -> also BRS is disabled
                cbESIEnabled.Checked = selectedStep.ObjectDetailCanIsESIEnabled;
                cbESIEnabled.Enabled = selectedStep.ObjectDetailCanIsEDLEnabled; // if FD disabled -> also ESI is disabled
            }
            else
            {
                // The boxes are cleared as well as hidden so that the Get*Enabled properties
                // report false for a controller without CAN FD.
                cbEDLEnabled.Checked = false;
                cbBRSEnabled.Checked = false;
                cbESIEnabled.Checked = false;

                // hide because active CAN controller supports no CAN FD
                cbEDLEnabled.Visible = false;
                cbBRSEnabled.Visible = false;
                cbESIEnabled.Visible = false;
                mLabelCANFD.Visible = false;
            }
        }

        #endregion

        /// <summary>
        /// Fill the comboboxes with their default entries.
        /// </summary>
        private void FillComboboxes()
        {
            // The channel count is cast to ushort before the loop; with two channels the list
            // holds CAN1 and CAN2.
            ushort numberOfChannels = (ushort)this.mComponent.Configuration.GetChannels( BusType.CAN );
            for ( int i = 1; i <= numberOfChannels; ++i )
            {
                mComboBoxChannel.Items.Add( BusType.CAN.ToString() + i );
            }

            // The selector ends up with 66 entries: the all-data text, DLC, then Byte0 through
            // Byte63.
            this.mComboBoxSelector.Items.Add( this.mStrAllData );
            this.mComboBoxSelector.Items.Add( "DLC" );
            for( int byteIndex = 0; byteIndex < 64; ++byteIndex )
            {
                mComboBoxSelector.Items.Add( "Byte" + byteIndex );
            }
        }

        /// <summary>
        /// Initialize the dialog from the given object string.
        /// </summary>
        /// <param name="objectString">An object string.</param>
        private void InitFromString( string objectString )
        {
            this.mIsInitialized = false;
            this.mSyntaxType = SyntaxType.Unknown;
            // The syntax type is reset to Unknown first and passed by reference, so a string that
            // gives no type leaves it Unknown and the selector falls back to all data.
            Utils.GetCANRawMessageChannelAndIdTyped( objectString, ref this.mSyntaxType, out this.mChannel, out this.mID, out this.mIndex );
            // A channel outside 1 to kMaxCanChannelNumber is shown as CAN1; the field itself keeps
            // the parsed value until validation reads CAN1 back from the combo box.
            if ( this.mChannel >= 1 && this.mChannel <= Utils.kMaxCanChannelNumber )
            {
                mComboBoxChannel.Text = "CAN" + this.mChannel.ToString();
            }
            else
            {
                mComboBoxChannel.Text = "CAN1";
            }

            // The stored ID is decoded for display and its extended flag drives the check box, so
            // an extended ID appears as the plain number with Extended ticked.
            mTextBoxID.Text = Utils.MakeDisplayStringCANID( Utils.CanXtd2Id( this.mID ) );
            mCheckBoxExtended.Checked = Utils.CanIsXtd( this.mID );

            if ( this.mSyntaxType == SyntaxType.CANRawMessageDlc )
            {
                mComboBoxSelector.Text = "DLC";
            }
            else if ( this.mSyntaxType == SyntaxType.CANRawMessageByte )
            {
                // A byte object is shown by its index, so index 5 selects Byte5.
                mComboBoxSelector.Text = "Byte" + this.mIndex;
            }
            else
            {
                mComboBoxSelector.Text = this.mStrAllData;
            }
            this.mIsInitialized = true;
        }

        /// <summary>
        /// Window is shown. Set the controls to their start values.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void RawMessageObjectConfigDialog_Shown( object sender, EventArgs e )
        {
            // enable controls
            mLabelSelector.Enabled = mUseSelector;
            // Without a selector the text is cleared so no leftover choice is shown; validation
            // ignores the selector in that case anyway.
            if ( !mUseSelector )
            {
                mComboBoxSelector.Text = string.Empty;
            }
            mComboBoxSelector.Enabled = mUseSelector;
        }

        /// <summary>
        /// Get the object string.
        /// </summary>
        internal string ObjectString
        {
            get
            {
                // Built from the fields written by Control_Validating, not from the controls, so a
                // caller should read it after the dialog closed with OK.
                return Utils.MakeCANRawMessageObject( this.mSyntaxType, this.mChannel, this.mID, this.mIndex );
            }
        }

        /// <summary>
        /// Get whether EDL is enabled.
        /// </summary>
        internal bool GetEDLEnabled
        {
            get 
            {
                return this.cbEDLEnabled.Checked;
            }
        }

        internal bool GetBRSEnabled
        {
            get
            {
                return this.cbBRSEnabled.Checked; 
            }
        }

        internal bool GetESIEnabled
        {
            get
            {
                return this.cbESIEnabled.Checked;
            }
        }

        /// <summary>
        /// User clicked OK. Validate the input.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void ButtonOK_Click( object sender, EventArgs e )
        {
            // DialogResult is set first and reset to None when validation fails, which keeps the
            // dialog open so the user can correct the input.
            this.DialogResult = DialogResult.OK;
            if ( !ValidateChildren() )
            {
                this.DialogResult = DialogResult.None;
                MessageBox.Show( this, TextResources.IllegalInput, TextResources.IllegalInputTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning );
            }
        }

        /// <summary>
        /// Extended checkbox changed. Validate the input.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void CheckBoxExtended_CheckedChanged( object sender, EventArgs e )
        {
            // A fresh CancelEventArgs is used because no Validating event is in progress; its
            // Cancel result is discarded and only the error icons change.
            Control_Validating( sender, new CancelEventArgs() );
        }

        /// <summary>
        /// Validate the input of the textfields.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        private void Control_Validating( object sender, CancelEventArgs e )
        {
            // Every control's Validating event lands here and all three inputs are checked
            // together, whichever control raised it.
            if ( !this.mIsInitialized ) // don't validate before dialog is initialized
            {
                return;
            }

            mErrorProvider.SetError( this.mComboBoxChannel, String.Empty );
            mErrorProvider.SetError( this.mTextBoxID, String.Empty );
            mErrorProvider.SetError( this.mComboBoxSelector, String.Empty );

            // The channel is rejected if its text does not parse or if its number is above the
            // configured CAN channel count.
            if ( !Utils.GetCanChannel( this.mComboBoxChannel.Text, out this.mChannel ) || this.mComponent.Configuration.GetChannels( BusType.CAN ) < this.mChannel )
            {
                e.Cancel = true;
                mErrorProvider.SetError( this.mComboBoxChannel, TextResources.RawMessageConfigError_InvalidChannel );
            }

            bool parseOk = true;
            // Hex IDs may be written as "x1F" or "0x1F", both giving 31; "0x1F" does not start
            // with "x", so it falls through to the second branch.
            if ( mTextBoxID.Text.StartsWith( "x", StringComparison.OrdinalIgnoreCase ) )
            {
                parseOk = uint.TryParse( mTextBoxID.Text.Substring( 1 ), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out this.mID );
            }
            else if ( mTextBoxID.Text.StartsWith( "0x", StringComparison.OrdinalIgnoreCase ) )
            {
                parseOk = uint.TryParse( mTextBoxID.Text.Substring( 2 ), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out this.mID );
            }
            else
            {
                // Plain text is parsed as decimal with the current culture, while the hex branches
                // use the invariant culture.
                parseOk = uint.TryParse( mTextBoxID.Text, out this.mID );
            }
            if ( !parseOk )
            {
                e.Cancel = true;
                mErrorProvider.SetError( this.mTextBoxID, TextResources.RawMessageConfigError_InvalidID );
            }
            else if ( this.mCheckBoxExtended.Checked )
            {
                if ( this.mID < 0 || this.mID > Utils.kMaxCanId )
                {
                    e.Cancel = true;
                    mErrorProvider.SetError( this.mTextBoxID, TextResources.RawMessageConfigError_InvalidID );
                }
                // The extended flag is folded into mID here, matching the decoding InitFromString
                // applies when loading.
                this.mID = Utils.CanId2Xtd( this.mID );
            }
            else
            {
                // Standard IDs are checked against kMaxCanIdShort; "x7FF" gives 2047 before that
                // comparison.
                if ( this.mID < 0 || this.mID > Utils.kMaxCanIdShort )
                {
                    e.Cancel = true;
                    mErrorProvider.SetError( this.mTextBoxID, TextResources.RawMessageConfigError_InvalidID );
                }
            }

            // The whole-message type is the default, and it stays in place when the selector is
            // not in use.
            this.mSyntaxType = SyntaxType.CANRawMessage;
            if ( this.mUseSelector )
            {
                // DLC is matched before the byte-index parse, and case does not matter, so "dlc"
                // is also accepted.
                if ( this.mComboBoxSelector.Text.Equals( "DLC", StringComparison.OrdinalIgnoreCase ) )
                {
                    this.mSyntaxType = SyntaxType.CANRawMessageDlc;
                }
                else if ( Utils.GetByteIndex( this.mComboBoxSelector.Text, out this.mIndex ) )
                {
                    this.mSyntaxType = SyntaxType.CANRawMessageByte;
                }
                else if ( this.mComboBoxSelector.Text.Equals( this.mStrAllData ) )
                {
                    this.mSyntaxType = SyntaxType.CANRawMessage;
                }
                else
                {
                    // An unrecognised selector text is flagged as an error but still leaves a
                    // usable whole-message type in the field.
                    this.mSyntaxType = SyntaxType.CANRawMessage;
                    e.Cancel = true;
                    mErrorProvider.SetError( this.mComboBoxSelector, TextResources.RawMessageConfigError_InvalidSelector );
                }
            }
        }

        /// <summary>
        /// User clicked "Help", show the help page.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ButtonHelp_Click( object sender, EventArgs e )
        {
            this.mComponent.ShowHelpPage( HelpTopic.CANRawMessageDialog );
        }

        /// <summary>
        /// Shortcut for ShowHelp.
        /// </summary>
        /// <param name="sender">The control.</param>
        /// <param name="hlpevent">The help event.</param>
        private void OnHelpRequested( object sender, HelpEventArgs hlpevent )
        {
            this.mComponent.ShowHelpPage( HelpTopic.CANRawMessageDialog );
        }

        /// <summary>
        /// Selecting a channel updates the step's CAN FD state for that channel before the step's
        /// flags are read to decide whether the FD check boxes are shown.
        /// </summary>
        private void mComboBoxChannel_SelectedIndexChanged( object sender, EventArgs e )
        {
            ComboBox combo = sender as ComboBox;
            if ( combo == null )
                return;

            string text = combo.Text;
            if ( !string.IsNullOrEmpty( text ) )
            {
                uint channel = 0;
                if ( Utils.GetCanChannel( text, out channel ) )
                {
                    // Only a text that parses as a CAN channel reaches this call; empty or
                    // unparsable text leaves the step and the check boxes unchanged.
                    this.mSelectedStep.UpdateCANFDActive( channel );

                    if ( mSelectedStep.CANFDFeatureConfigureable )
                    {
                        cbEDLEnabled.Visible = mSelectedStep.ObjectDetailIsCANFDActive;
                        cbBRSEnabled.Visible = mSelectedStep.ObjectDetailIsCANFDActive;
                        cbESIEnabled.Visible = mSelectedStep.ObjectDetailIsCANFDActive;
                        mLabelCANFD.Visible = mSelectedStep.ObjectDetailIsCANFDActive;
                        // Hidden FD boxes are also unchecked, so a channel without active CAN FD
                        // makes all three Get*Enabled properties return false.
                        if ( !mSelectedStep.ObjectDetailIsCANFDActive )
                        {
                            cbEDLEnabled.Checked = false;
                            cbBRSEnabled.Checked = false;
                            cbESIEnabled.Checked = false;
                        }
                    }
                }
            }
        }

        private void cbEDLEnabled_CheckedChanged( object sender, EventArgs e )
        {
            CheckBox cb = sender as CheckBox;
            // A sender that is not a CheckBox counts as unchecked, which disables BRS and ESI;
            // their checked state is left as it is.
            bool isEnabled = cb != null && cb.Checked;
            cbBRSEnabled.Enabled = isEnabled;
            cbESIEnabled.Enabled = isEnabled;
        }
    }
}

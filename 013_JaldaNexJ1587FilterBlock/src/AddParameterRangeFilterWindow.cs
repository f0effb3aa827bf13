/*
 * Collects a J1708 parameter range filter as two numeric bounds, a parameter type and a channel,
 * exposing them through read-only properties once the dialog closes. The constructor fills the
 * channel list, fills the type selector, collapses the selector's panel when the Torronix database
 * check fails, and shows a default range of 0 to 255 as PID text. Each bound box runs ValidateData
 * on its Validating event, and the OK click runs it again. ValidateData parses both boxes, stores
 * the bounds, reconciles differing types and sets or clears error icons. The type selector
 * reformats both boxes whenever neither one shows an error.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JaldaNex.DatabaseUtils;

namespace JaldaNex.J1587.FilterBlock
{
    public partial class AddParameterRangeFilterWindow : Form
    {
        /// <summary>
        /// Height of the type selector panel, captured before any collapse, so the form and split
        /// container shrink and later grow by the same amount.
        /// </summary>
        private int mSplitContainerPanel1Height;



        /// <summary>
        /// Lower bound, written by ValidateData only when both boxes parse and the first value is
        /// below the second.
        /// </summary>
        private int mParameter1;
        public int PGN1 { get { return mParameter1; } }
      
        private int mParameter2;
        public int PGN2 { get { return mParameter2; } }

        private Parameters.ParameterType mParameterType;
        public Parameters.ParameterType ParameterType { get { return mParameterType; } }

        private int mChannel;
        public int Channel { get { return mChannel; } }

        private FilterBlockComponent mComponent;

        #region Hide and Show type cbox

        /// <summary>
        /// The Panel1Collapsed guard keeps repeated calls from subtracting the panel height more
        /// than once.
        /// </summary>
        private void HideTypeCBox()
        {
            if (!splitContainer1.Panel1Collapsed)
            {
                splitContainer1.Panel1Collapsed = true;
                this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height - mSplitContainerPanel1Height);
                splitContainer1.Size = new System.Drawing.Size(splitContainer1.Size.Width, splitContainer1.Size.Height - mSplitContainerPanel1Height);
            }
        }

        /// <summary>
        /// Restores the form and split container heights before expanding the panel, mirroring
        /// HideTypeCBox.
        /// </summary>
        private void ShowTypeCBox()
        {
            if (splitContainer1.Panel1Collapsed)
            {
                this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height + mSplitContainerPanel1Height);
                splitContainer1.Size = new System.Drawing.Size(splitContainer1.Size.Width, splitContainer1.Size.Height + mSplitContainerPanel1Height);
                splitContainer1.Panel1Collapsed = false;
            }
        }

        #endregion
        
        #region Hanlding of the ErrorProvider which is displaying the symbol for invalid input

        /// <summary>
        /// The error text stored per box also acts as a validity flag, which
        /// mTypeCBox_SelectedIndexChanged reads before it reformats anything.
        /// </summary>
        private ErrorProvider mErrProvider = new ErrorProvider();

        #endregion

        #region Constructor/Destructor

        internal AddParameterRangeFilterWindow(FilterBlockComponent component)
        {
            InitializeComponent();
           
            /* Assigning all form attributes */
            mErrProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            // Puts the error icons to the left of the boxes.
            mErrProvider.SetIconAlignment(mTextBoxPID1, ErrorIconAlignment.MiddleLeft);
            mErrProvider.SetIconAlignment(mTextBoxPID2, ErrorIconAlignment.MiddleLeft);

            mComponent = component;
           
            // add channels to channel box
            for (int i = 1; i <= mComponent.ApplicationInterface.Application.Configuration.GetChannels(BusType.J1708); i++)
            {
                // Channels are numbered from 1 up to the configured J1708 count. With a count of
                // 2, the list holds two channels plus the wildcard entry, and index 0 selects the
                // first channel; with a count of 0, it selects the wildcard.
                mComboBoxChannel.Items.Add("J1708 " + Utils.GetChannelStrFromInt(i));
            }
            mComboBoxChannel.Items.Add("J1708 " + Utils.GetChannelStrFromInt(ApplicationChannel.CHANNEL_WILDCARD));
            mComboBoxChannel.SelectedIndex = 0;

            // Hide type cbox
            mSplitContainerPanel1Height = this.splitContainer1.Panel1.Size.Height;
            // The manager is created only for the database check and is disposed right after it.
            DBLibManager dbLibMgr = new DBLibManager(mComponent.ApplicationInterface.Application.Database);

            if (!Parameters.IsTorronixDBAdded(dbLibMgr))
            {
                HideTypeCBox();
            }
            dbLibMgr.Dispose();
            
           // Fill type cbox
            mTypeCBox.Items.Clear();
            foreach (Parameters.ParameterTypeDefinition type in Parameters.ParameterTypes)
            {
                mTypeCBox.Items.Add(new Parameters.ParameterTypeCBoxDisplay(type));
            }
            mTypeCBox.SelectedIndex = 0;

            /* default settings for the values which will be written to the inidividual filter set */
            mParameter1 = 0;
            // Defaults span 0 to 255 as PID text, in hex or decimal according to the application
            // options.
            mTextBoxPID1.Text = Utils.GetParameterAsText(mParameter1, Parameters.ParameterType.PID, mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay);

            mParameter2 = 255;
            mTextBoxPID2.Text = Utils.GetParameterAsText(mParameter2, Parameters.ParameterType.PID, mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay);
        }

        #endregion
        
        /* Buton OK clicked -> validate data and fill global attributes */
        private void mButtonOK_Click(object sender, EventArgs e)
        {
            /* Show message box if data has been invalid */
            if (ValidateData(sender))
            {
                // ValidateData returns true for invalid input. Resetting DialogResult to None
                // keeps the dialog open even though the OK button carries DialogResult.OK.
                MessageBox.Show(this, TextResources.TEXT_MSG_INVALID_INPUT + Environment.NewLine + TextResources.TEXT_MSG_SEE_ERROR_SYMBOL, TextResources.TEXT_MSG_INVALID_INPUT, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.DialogResult = DialogResult.None;
            }

            // The type comes from the selector, which ValidateData synchronises, and the channel
            // is parsed from the selected channel text.
            mParameterType = ((Parameters.ParameterTypeCBoxDisplay)mTypeCBox.Items[mTypeCBox.SelectedIndex]).ParameterType;
            mChannel = Utils.GetChannelFromString(mComboBoxChannel.Text);
        }

        /* Method which checks if the validatiation of a control has failed */
        private bool ValidateData(Object sender)
        {
            // Inverted flag: true means the input is invalid.
            bool returnValue = false;

            // Errors are cleared first, so any icon left afterwards comes from this run.
            mErrProvider.SetError(mTextBoxPID1, "");
            mErrProvider.SetError(mTextBoxPID2, "");

            Parameters.ParameterType type1, type2;
            bool hexMode = mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay;
            uint P1u = 0;
            // Each parse returns success and also outputs the numeric value and the parameter type
            // detected from the text.
            bool test1 = Utils.GetValidParameterFromHexDecText(mTextBoxPID1.Text, hexMode, out P1u, out type1);

            uint P2u = 0;
            bool test2 = Utils.GetValidParameterFromHexDecText(mTextBoxPID2.Text, hexMode, out P2u, out type2);

            if (test1 && test2)
            {
                // Strict comparison, so equal bounds such as 5 and 5 are rejected as a range
                // error.
                if (P1u < P2u)
                {
                    // Pid 1
                    mParameter1 = (int)P1u;
                    // Pid 2
                    mParameter2 = (int)P2u;

                    // Determine type of parameters                   
                    if (type1 != type2)
                    {
                        // When the types differ, the box that raised validation decides the type,
                        // and the other box is rewritten in that type. When the sender is the OK
                        // button, neither branch runs and mParameterType keeps its previous value.
                        if (sender == mTextBoxPID1)
                        {
                            mParameterType = type1;
                            mTextBoxPID2.Text = Utils.GetParameterAsText(mParameter2, type1, mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay);
                        }
                        else if (sender == mTextBoxPID2)
                        {
                            mParameterType = type2;
                            mTextBoxPID1.Text = Utils.GetParameterAsText(mParameter1, type2, mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay);
                        }
                    }
                    else
                    {
                        mParameterType = type1;
                    }
                    // A PPID range is accepted only while the Torronix database is added; every
                    // other type passes.
                    DBLibManager dbLibMgr = new DBLibManager(mComponent.ApplicationInterface.Application.Database);
                    // Check if data is valid
                    if ((mParameterType != Parameters.ParameterType.PPID) || Parameters.IsTorronixDBAdded(dbLibMgr))
                    {
                        // Moves the selector to the matching type. If the index changes,
                        // SelectedIndexChanged fires, and because the errors were cleared at the
                        // start of this method, it reformats both boxes.
                        for (int i = 0; i < Parameters.ParameterTypes.Length; i++)
                        {
                            if (Parameters.ParameterTypes[i].ParameterType == mParameterType)
                            {
                                mTypeCBox.SelectedIndex = i;
                                break;
                            }
                        }

                        mErrProvider.SetError(mTextBoxPID1, "");
                        mErrProvider.SetError(mTextBoxPID2, "");
                    }
                    else
                    {
                        // A PPID range without the Torronix database is reported on both boxes.
                        returnValue = true;
                        mErrProvider.SetError(mTextBoxPID1, TextResources.TEXT_MSG_NO_PROPRIETARY_DATABASE);
                        mErrProvider.SetError(mTextBoxPID2, TextResources.TEXT_MSG_NO_PROPRIETARY_DATABASE);
                    }
                    dbLibMgr.Dispose();
                }
                else
                {
                    // Both boxes are marked because neither bound alone is at fault when the order
                    // is wrong.
                    returnValue = true;
                    mErrProvider.SetError(mTextBoxPID1, TextResources.TEXT_MSG_INVALID_PID_RANGE);
                    mErrProvider.SetError(mTextBoxPID2, TextResources.TEXT_MSG_INVALID_PID_RANGE);
                }
            }
            else
            {
                // Only the box or boxes whose text failed to parse receive the invalid-parameter
                // message.
                returnValue = true;
                if (P1u < 0 || !test1)
                {
                    mErrProvider.SetError(mTextBoxPID1, TextResources.TEXT_MSG_INVALID_PID);
                }
                if (P2u < 0 || !test2)
                {
                    mErrProvider.SetError(mTextBoxPID2, TextResources.TEXT_MSG_INVALID_PID);
                }
            }

            // Set error behaviour correct
            if (!returnValue)
            {
                // On success, both icons are cleared again after any reformatting above.
                mErrProvider.SetError(mTextBoxPID1, "");
                mErrProvider.SetError(mTextBoxPID2, "");
            }

            return returnValue;
        }

        /* Only used for the validate event of the control which handles the two input parameter values */
        private void ValidatingHandler(object sender, CancelEventArgs e)
        {
            // Setting Cancel reports a failed validation. Under the form's EnableAllowFocusChange
            // setting, focus can still leave the box while the error icon stays visible.
            if (ValidateData(sender))
            {
                e.Cancel = true;
            }
        }

        private void mTypeCBox_SelectedIndexChanged(object sender, EventArgs e)
        {
           // Skips reformatting while either box shows an error, so text the user still has to
           // correct is not replaced with the stored bounds.
           if ((mErrProvider.GetError(mTextBoxPID1).Equals("")) && (mErrProvider.GetError(mTextBoxPID2).Equals("")))
            {
                mParameterType = ((Parameters.ParameterTypeCBoxDisplay)mTypeCBox.Items[mTypeCBox.SelectedIndex]).ParameterType;

                // Rewrites both stored bounds in the newly chosen type's text format.
                mTextBoxPID1.Text = Utils.GetParameterAsText(mParameter1, mParameterType, mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay);
                mTextBoxPID2.Text = Utils.GetParameterAsText(mParameter2, mParameterType, mComponent.ApplicationInterface.Application.Options.HexadecimalNumberDisplay);
           }
        }
    }
}

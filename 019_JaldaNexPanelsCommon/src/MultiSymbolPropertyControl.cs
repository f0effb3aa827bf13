/*
 * Pairs one panel property with one symbol slot. The user assigns a symbol by dragging a
 * SymbolConfiguration onto the control, or clears it with the delete button. Every assignment goes
 * through the SymbolConfiguration setter, which redraws the symbol button and rebuilds its
 * tooltip. Drops that yield a symbol, and every delete, are reported to the owning selection
 * dialog with the previous symbol name and this slot's index. The constructor must assign the
 * panel control and create the tooltip before setting PropertyName and SymbolConfiguration,
 * because those setters depend on them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using JaldaNex.Panels.Design.Properties;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Control used to assign a symbol to a property of a multi symbol panel
    /// </summary>
    public partial class MultiSymbolPropertyControl : UserControl
    {
        #region private members ===================================================================

        /// <summary>
        /// Supplies the description shown under the property name, so it must be set before
        /// PropertyName is first assigned.
        /// </summary>
        private MultiSymbolPanelControl mMultiSymbolPanelControl;
        private string mPropertyName;
        private SymbolDataTypes mDataTypes;
        private SymbolConfiguration mSymbolConfiguration;
        /// <summary>
        /// Stays -1 until the constructor runs; it tells the dialog which slot changed.
        /// </summary>
        private int mIndex = -1;
        private MultiSymbolSelectionDialog mParentDlg;
        private ToolTip mTooltip;
        private Color cFillEnableColor = SystemColors.Window;
        private Color cFillDisableColor = SystemColors.Control;

        #endregion

        #region constructor =======================================================================

        public MultiSymbolPropertyControl(MultiSymbolPanelControl multiSymbolPanelControl, string name, SymbolDataTypes dataTypes, SymbolConfiguration symbolConfiguration, int index, MultiSymbolSelectionDialog dlg)
        {
            InitializeComponent();

            mMultiSymbolPanelControl = multiSymbolPanelControl;
            mMultiSymbolPropertyButtonProperty.ShortenName = false;
            mMultiSymbolPropertyButtonSymbol.ShortenName = true;
            // The PropertyName setter calls mMultiSymbolPanelControl, so it has to run after that
            // field is assigned.
            PropertyName = name;
            // The tooltip must exist before the SymbolConfiguration assignment below, whose setter
            // calls SetToolTip.
            mTooltip = new ToolTip();
            mTooltip.ShowAlways = true;
            // Stays inactive until SetToolTip finds a symbol type that has a header.
            mTooltip.Active = false;
            SymbolConfiguration = symbolConfiguration;
            mDataTypes = dataTypes;
            mIndex = index;
            mParentDlg = dlg;
        }
        #endregion

        /// <summary>
        /// Chooses the tooltip title from the symbol type and attaches the text only to the symbol
        /// button. A null configuration, or a type missing from the switch, leaves the header empty
        /// and switches the tooltip off.
        /// </summary>
        private void SetToolTip()
        {
            string msg = "";
            string header = "";

            if (mSymbolConfiguration != null)
            {
                switch (mSymbolConfiguration.SymbolType)
                {
                    case SymbolTypes.EnvironmentVariable:
                        header = StringResources.ToolTipEnvVarHeader;
                        break;
                    case SymbolTypes.Signal:
                        header = StringResources.ToolTipSignalHeader;
                        break;
                    case SymbolTypes.SystemVariable:
                    case SymbolTypes.SystemVariableMember:
                        header = StringResources.ToolTipSysVarHeader;
                        break;
                    case SymbolTypes.Label:
                        header = StringResources.ToolTipLabelHeader;
                        break;
                    case SymbolTypes.DiagnosticParameter:
                        header = StringResources.ToolTipDiagParamHeader;
                        break;
                    case SymbolTypes.ServiceSignal:
                        header = StringResources.ToolTipServiceParamHeader;
                        break;
                }
                if (header != "")
                {
                    if (string.Empty == mSymbolConfiguration.CustomToolTip)
                    {
                        // Without a custom text, the tooltip shows the display name and, on a
                        // second line, the qualified name.
                        msg = mSymbolConfiguration.DisplaySymbolName;
                        msg += Environment.NewLine + mSymbolConfiguration.QualifiedName;
                    }
                    else
                    {
                        msg = mSymbolConfiguration.CustomToolTip;
                    }

                    mTooltip.Active = true;
                    mTooltip.ToolTipTitle = header;
                    mTooltip.SetToolTip(mMultiSymbolPropertyButtonSymbol, msg);
                }
                else
                {
                    mTooltip.Active = false;
                }
            }
            else
            {
                mTooltip.Active = false;
            }
        }

        #region public properties =================================================================

        public string PropertyName
        {
            get { return (mPropertyName); }
            set 
            {
                mPropertyName = value;
                // For example, a property "Value" produces a two-line label: "Value" and then the
                // panel's description in parentheses.
                mMultiSymbolPropertyButtonProperty.Text = value + "\n(" + mMultiSymbolPanelControl.GetSymbolPropertyDescription(mPropertyName) + ")";
            }
        }

        public SymbolConfiguration SymbolConfiguration
        {
            get { return (mSymbolConfiguration); }
            set
            {
                mSymbolConfiguration = value;
                // Runs for null as well, so clearing the symbol also resets the button and turns
                // off the tooltip.
                Helper.AssignSymbolToButton(mMultiSymbolPropertyButtonSymbol, mSymbolConfiguration);
                SetToolTip();
            }
        }

        public SymbolDataTypes DataTypes
        {
            get { return (mDataTypes); }
        }

        public int Index
        {
            get { return (mIndex); }
            set { mIndex = value; }
        }

        #endregion
 
        private void MultiSymbolPropertyControl_DragEnter(object sender, DragEventArgs e)
        {
            // Only SymbolConfiguration data gets the Copy effect; any other data gets None, so no
            // drop is offered for it.
            if (e.Data.GetDataPresent(typeof(SymbolConfiguration)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void MultiSymbolPropertyControl_DragDrop(object sender, DragEventArgs e)
        {
            // The as cast yields null when the data is not a SymbolConfiguration.
            SymbolConfiguration symbolConfiguration = e.Data.GetData(typeof(SymbolConfiguration)) as SymbolConfiguration;

            // The old name is captured before the setter replaces the configuration; it is empty
            // when no symbol was assigned.
            string oldSymbolName = (SymbolConfiguration != null) ? SymbolConfiguration.SymbolName : "";
            SymbolConfiguration = symbolConfiguration;
            // The dialog is notified only when the drop produced a symbol.
            if (SymbolConfiguration != null)
            {
                mParentDlg.SymbolChangedForMultiSymbolPropertyControl(oldSymbolName, mIndex);
            }
        }

        private void MultiSymbolPropertyControl_EnabledChanged(object sender, EventArgs e)
        {
            // A child control reports Enabled as false while its parent is disabled, so each
            // button's own Enabled value follows this control's state.
            mMultiSymbolPropertyButtonProperty.BackColor = mMultiSymbolPropertyButtonProperty.Enabled ? cFillEnableColor : cFillDisableColor;
            mMultiSymbolPropertyButtonSymbol.BackColor = mMultiSymbolPropertyButtonSymbol.Enabled ? cFillEnableColor : cFillDisableColor;
        }

        private void mMultiSymbolPropertyButtonDelete_Click(object sender, EventArgs e)
        {
            // Unlike a drop, a delete always notifies the dialog, even when the slot was already
            // empty.
            string oldSymbolName = (SymbolConfiguration != null) ? SymbolConfiguration.SymbolName : "";
            SymbolConfiguration = null;
            mParentDlg.SymbolChangedForMultiSymbolPropertyControl(oldSymbolName, mIndex);
        }
    }
}

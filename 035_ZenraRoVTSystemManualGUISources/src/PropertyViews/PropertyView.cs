/*
 * Abstract base for a channel's property panel in the sidebar list view. It holds the
 * system-variable provider, the function interface, the channel state manager and the channel's
 * value descriptions, and in its constructor it subscribes the subclass's handler to the list
 * controller's ControlAction event. Shared helpers check text-box input against ranges, write
 * system variables under "VTS::" + Name + "::", push values into controls by their type, and
 * report errors on the last used control. Every check clears the controller's errors first, so
 * only the latest error stays visible.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews
{
    public abstract class PropertyView
    {
        //
        //      MEMBERS
        //

        protected IChannelStateManager ChannelService;
        /// <summary>
        /// Error reports from ReportConstraintCheckFailed and ReportFunctionCallFailed are dropped
        /// while this is null.
        /// </summary>
        protected MGUIListViewItem LastUsedControl;
        protected MGUIListViewController LvController;
        protected ISysvarProvider SVProvider;
        protected IVTSFunctionInterface VTSInterface;
        protected ReadOnlyCollection<VTValueInfo> Values;

        //
        //      PROPERTIES
        //

        public string Name { get; set; }


        //
        //      METHODS
        //

        protected PropertyView(string channelName, MGUIListViewController lvController, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface, ReadOnlyCollection<VTValueInfo> values, IChannelStateManager channelStateService)
        {
            SVProvider = svProvider;
            VTSInterface = vtsInterface;
            Name = channelName;
            Values = values;
            LvController = lvController;
            ChannelService = channelStateService;
            // A null controller is accepted here and simply leaves the handler unsubscribed.
            if (lvController != null)
            {
                lvController.ControlAction += new EventHandler(lvController_ControlAction);
            }
        }

        /// <summary>
        /// Bounds are inclusive. A control that is not a text box falls through to the error path.
        /// Example: min 0, max 10, exceptions -1: input -1 passes, 12 fails with "0" and "10" in
        /// the message.
        /// </summary>
        protected bool CheckIfValueIsInRange(MGUIListViewItem lvi, double min, double max, params double[] exceptions)
        {
            LvController.ClearErrors();
            var txt = lvi.Control as MGUITextBox;
            if (txt != null)
            {
                var newValue = txt.Value;
                // new value inside range or on exception list
                if (newValue >= min && newValue <= max || (exceptions != null && exceptions.Any(d => d == newValue)))
                    return true;
            }

            // The "0.######" format drops trailing zeros and keeps up to six decimals: 1.0 shows
            // as "1" and 0.5 as "0.5".
            var minString = string.Format("{0:0.######}", min);
            var maxString = string.Format("{0:0.######}", max);
            LvController.SetError(lvi.Control, string.Format(ErrorMessages.ValueOutOfBounds, minString, maxString));
            return false;
        }

        protected bool HasProperty(string name)
        {
            // String == compares exactly and case-sensitively.
            return Values.Any(vi => vi.Name == name);
        }

        /// <summary>
        /// No-op hook for subclasses to override.
        /// </summary>
        public virtual void ProcessAsyncRequestResponse(int response)
        {
        }

        public void ReportConstraintCheckFailed(string errorMsg)
        {
            if (LastUsedControl != null)
                LvController.SetError(LastUsedControl.Control, errorMsg);
        }

        public void ReportFunctionCallFailed(int returnCode)
        {
            if (LastUsedControl != null)
                LvController.SetError(LastUsedControl.Control, string.Format(ErrorMessages.FunctionCallFailed, returnCode));
        }

        public virtual void RequestChannelUpdate()
        {
            // VTSInterface is only checked here, not used; the request goes out only when both
            // services are present.
            if (VTSInterface != null && ChannelService != null)
                ChannelService.RequestChannelStateUpdate(Name);
        }

        public virtual void Reset()
        {
        }

        protected void SetControlValue<T>(MGUIListViewItem item, T value)
        {
            if (item == null || item.Control == null)
                return;

            // A focused combo box is skipped, so an incoming update does not overwrite a choice
            // the user is making. Control types not listed are left unchanged.
            if (item.Control is MGUIComboBox)
            {
                if (!item.Control.Focused)
                    ((MGUIComboBox)item.Control).Value = Convert.ToInt32(value);
            }
            else if (item.Control is MGUICheckBox)
                ((MGUICheckBox)item.Control).Checked = Convert.ToBoolean(value);
            else if (item.Control is MGUITextBox)
                ((MGUITextBox)item.Control).Value = Convert.ToDouble(value);
            else if (item.Control is MGUILabel)
                ((MGUILabel)item.Control).Value = Convert.ToDouble(value);
            else if (item.Control is MGUILinkLabel)
                ((MGUILinkLabel)item.Control).Text = Convert.ToString(value);
        }

        /// <summary>
        /// Unlike CheckIfValueIsInRange, a control that is not a text box returns false without
        /// setting an error; bounds are inclusive and appear in the message without the six-decimal
        /// formatting.
        /// </summary>
        protected bool TryToSetSysvarValue(MGUIListViewItem lvi, string sysvarName, double min, double max)
        {
            LvController.ClearErrors();

            var textBox = lvi.Control as MGUITextBox;
            if (textBox == null)
                return false;

            var doubleValue = textBox.Value;
            if (doubleValue >= min && doubleValue <= max)
            {
                SVProvider.SetSVValueDouble("VTS::" + Name + "::" + sysvarName, doubleValue);
                return true;
            }

            LvController.SetError(lvi.Control, string.Format(ErrorMessages.ValueOutOfBounds, min, max));
            return false;
        }

        protected bool TryToSetSysvarValueInt(MGUIListViewItem lvi, string sysvarName, long min, long max)
        {
            LvController.ClearErrors();

            var textBox = lvi.Control as MGUITextBox;
            if (textBox == null)
                return false;

            // The cast truncates toward zero before the range check: 10.7 with max 10 passes and
            // is written as 10, and -3.9 becomes -3.
            var singleValue = (long)textBox.Value;
            if (singleValue >= min && singleValue <= max)
            {
                SVProvider.SetSVValueInteger("VTS::" + Name + "::" + sysvarName, singleValue);
                return true;
            }

            LvController.SetError(lvi.Control, string.Format(ErrorMessages.ValueOutOfBounds, min, max));
            return false;
        }

        /// <summary>
        /// Each subclass reacts here to user actions in the list view; the constructor wires it to
        /// ControlAction.
        /// </summary>
        protected abstract void lvController_ControlAction(object sender, EventArgs e);

        /// <summary>
        /// No-op hook that subclasses override to show a new channel state.
        /// </summary>
        public virtual void UpdateChannelState(IChannelState channelState)
        {
        }

        /// <summary>
        /// Full name of a system variable of this channel or module: "VTS::" + Name + "::" + variable.
        /// </summary>
        protected string GetFullSysvarPath(string variable)
        {
            return "VTS::" + Name + "::" + variable;
        }
    }
}

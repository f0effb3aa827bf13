namespace ZenraRo.LIN.StressIG {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the localized strings of the module.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal partial class Strings {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal Strings() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (ReferenceEquals(resourceMan, null)) {
                    ResourceManager manager = new ResourceManager("ZenraRo.LIN.StressIG.Strings", typeof(Strings).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static string Get(string key) {
            return ResourceManager.GetString(key, resourceCulture);
        }

        internal static string STR_ACT_ADD_FRAME { get { return Get("STR_ACT_ADD_FRAME"); } }
        internal static string STR_ACT_INVALID { get { return Get("STR_ACT_INVALID"); } }
        internal static string STR_ACT_RESET_RESP { get { return Get("STR_ACT_RESET_RESP"); } }
        internal static string STR_ACT_SEL_FRAME { get { return Get("STR_ACT_SEL_FRAME"); } }
        internal static string STR_ACT_SEND_FRAME { get { return Get("STR_ACT_SEND_FRAME"); } }
        internal static string STR_ACT_SEND_FRAME_ERR { get { return Get("STR_ACT_SEND_FRAME_ERR"); } }
        internal static string STR_ACT_SEND_HEADER { get { return Get("STR_ACT_SEND_HEADER"); } }
        internal static string STR_ACT_SEND_HEADER_ERR { get { return Get("STR_ACT_SEND_HEADER_ERR"); } }
        internal static string STR_ACT_SET_RESP { get { return Get("STR_ACT_SET_RESP"); } }
        internal static string STR_ACT_SET_RESP_ERR { get { return Get("STR_ACT_SET_RESP_ERR"); } }
        internal static string STR_ACT_TOOLTIP_DEACTIVATED_CHANNEL { get { return Get("STR_ACT_TOOLTIP_DEACTIVATED_CHANNEL"); } }
        internal static string STR_ACT_TOOLTIP_DEACTIVATED_MASTERMODE_1 { get { return Get("STR_ACT_TOOLTIP_DEACTIVATED_MASTERMODE_1"); } }
        internal static string STR_ACT_TOOLTIP_INVALID_CHANNEL { get { return Get("STR_ACT_TOOLTIP_INVALID_CHANNEL"); } }
        internal static string STR_ACT_TOOLTIP_MODULE_INACTIVE { get { return Get("STR_ACT_TOOLTIP_MODULE_INACTIVE"); } }
        internal static string STR_ACT_TOOLTIP_SIMULATED_MODE { get { return Get("STR_ACT_TOOLTIP_SIMULATED_MODE"); } }
        internal static string STR_BITS { get { return Get("STR_BITS"); } }
        internal static string STR_CSMODEL_CLASSIC { get { return Get("STR_CSMODEL_CLASSIC"); } }
        internal static string STR_CSMODEL_ENHANCED { get { return Get("STR_CSMODEL_ENHANCED"); } }
        internal static string STR_CSTYPE_AUTOMATIC { get { return Get("STR_CSTYPE_AUTOMATIC"); } }
        internal static string STR_CSTYPE_MANUAL { get { return Get("STR_CSTYPE_MANUAL"); } }
        internal static string STR_CSTYPE_PREDEFINED { get { return Get("STR_CSTYPE_PREDEFINED"); } }
        internal static string STR_DIAG_BYTE { get { return Get("STR_DIAG_BYTE"); } }
        internal static string STR_DIAG_COMMAND_ASSIGN_FRAME_ID { get { return Get("STR_DIAG_COMMAND_ASSIGN_FRAME_ID"); } }
        internal static string STR_DIAG_COMMAND_ASSIGN_FRAME_ID_RANGE { get { return Get("STR_DIAG_COMMAND_ASSIGN_FRAME_ID_RANGE"); } }
        internal static string STR_DIAG_COMMAND_ASSIGN_NAD { get { return Get("STR_DIAG_COMMAND_ASSIGN_NAD"); } }
        internal static string STR_DIAG_COMMAND_ASSIGN_NAD_VIA_SNPD { get { return Get("STR_DIAG_COMMAND_ASSIGN_NAD_VIA_SNPD"); } }
        internal static string STR_DIAG_COMMAND_CONDITIONAL_CHANGE_NAD { get { return Get("STR_DIAG_COMMAND_CONDITIONAL_CHANGE_NAD"); } }
        internal static string STR_DIAG_COMMAND_Data_Dump { get { return Get("STR_DIAG_COMMAND_Data_Dump"); } }
        internal static string STR_DIAG_COMMAND_READ_BY_IDENTIFIER { get { return Get("STR_DIAG_COMMAND_READ_BY_IDENTIFIER"); } }
        internal static string STR_DIAG_COMMAND_SAVE_CONFIGURATION { get { return Get("STR_DIAG_COMMAND_SAVE_CONFIGURATION"); } }
        internal static string STR_DIAG_COMMAND_SLAVE_RESP_NEGATIVE { get { return Get("STR_DIAG_COMMAND_SLAVE_RESP_NEGATIVE"); } }
        internal static string STR_DIAG_COMMAND_SLAVE_RESP_POSITIVE { get { return Get("STR_DIAG_COMMAND_SLAVE_RESP_POSITIVE"); } }
        internal static string STR_DIAG_COMMAND_TARGETED_RESET { get { return Get("STR_DIAG_COMMAND_TARGETED_RESET"); } }
        internal static string STR_DIAG_COMMAND_UNKNOWN_COMMAND { get { return Get("STR_DIAG_COMMAND_UNKNOWN_COMMAND"); } }
        internal static string STR_DIAG_CURRENT_PID { get { return Get("STR_DIAG_CURRENT_PID"); } }
        internal static string STR_DIAG_DIALOG_COMMANDS { get { return Get("STR_DIAG_DIALOG_COMMANDS"); } }
        internal static string STR_DIAG_DIALOG_FRAME_ID { get { return Get("STR_DIAG_DIALOG_FRAME_ID"); } }
        internal static string STR_DIAG_DIALOG_IGNORE_PID { get { return Get("STR_DIAG_DIALOG_IGNORE_PID"); } }
        internal static string STR_DIAG_DIALOG_INIT_NAD { get { return Get("STR_DIAG_DIALOG_INIT_NAD"); } }
        internal static string STR_DIAG_DIALOG_LIN { get { return Get("STR_DIAG_DIALOG_LIN"); } }
        internal static string STR_DIAG_DIALOG_MSG_ID { get { return Get("STR_DIAG_DIALOG_MSG_ID"); } }
        internal static string STR_DIAG_DIALOG_NAD { get { return Get("STR_DIAG_DIALOG_NAD"); } }
        internal static string STR_DIAG_DIALOG_NEW_NAD { get { return Get("STR_DIAG_DIALOG_NEW_NAD"); } }
        internal static string STR_DIAG_DIALOG_NODE_BROADCAST { get { return Get("STR_DIAG_DIALOG_NODE_BROADCAST"); } }
        internal static string STR_DIAG_DIALOG_PCI_CF { get { return Get("STR_DIAG_DIALOG_PCI_CF"); } }
        internal static string STR_DIAG_DIALOG_PCI_CF_HINT { get { return Get("STR_DIAG_DIALOG_PCI_CF_HINT"); } }
        internal static string STR_DIAG_DIALOG_PCI_FF { get { return Get("STR_DIAG_DIALOG_PCI_FF"); } }
        internal static string STR_DIAG_DIALOG_PCI_FF_HINT { get { return Get("STR_DIAG_DIALOG_PCI_FF_HINT"); } }
        internal static string STR_DIAG_DIALOG_PCI_FRAME_COUNTER { get { return Get("STR_DIAG_DIALOG_PCI_FRAME_COUNTER"); } }
        internal static string STR_DIAG_DIALOG_PCI_LENGTH { get { return Get("STR_DIAG_DIALOG_PCI_LENGTH"); } }
        internal static string STR_DIAG_DIALOG_PCI_SF { get { return Get("STR_DIAG_DIALOG_PCI_SF"); } }
        internal static string STR_DIAG_DIALOG_PCI_SF_HINT { get { return Get("STR_DIAG_DIALOG_PCI_SF_HINT"); } }
        internal static string STR_DIAG_DIALOG_PID_VALUES { get { return Get("STR_DIAG_DIALOG_PID_VALUES"); } }
        internal static string STR_DIAG_DIALOG_POSITION_INDEX { get { return Get("STR_DIAG_DIALOG_POSITION_INDEX"); } }
        internal static string STR_DIAG_DIALOG_SLAVE_NODES { get { return Get("STR_DIAG_DIALOG_SLAVE_NODES"); } }
        internal static string STR_DIAG_DIALOG_SUPPLIERS { get { return Get("STR_DIAG_DIALOG_SUPPLIERS"); } }
        internal static string STR_DIAG_DIALOG_UNASSIGN { get { return Get("STR_DIAG_DIALOG_UNASSIGN"); } }
        internal static string STR_DIAG_DIALOG_VALID_PID { get { return Get("STR_DIAG_DIALOG_VALID_PID"); } }
        internal static string STR_DIAG_FIELD_D1 { get { return Get("STR_DIAG_FIELD_D1"); } }
        internal static string STR_DIAG_FIELD_D2 { get { return Get("STR_DIAG_FIELD_D2"); } }
        internal static string STR_DIAG_FIELD_D3 { get { return Get("STR_DIAG_FIELD_D3"); } }
        internal static string STR_DIAG_FIELD_D4 { get { return Get("STR_DIAG_FIELD_D4"); } }
        internal static string STR_DIAG_FIELD_D5 { get { return Get("STR_DIAG_FIELD_D5"); } }
        internal static string STR_DIAG_FIELD_D6 { get { return Get("STR_DIAG_FIELD_D6"); } }
        internal static string STR_DIAG_FIELD_DIAGNOSTIC { get { return Get("STR_DIAG_FIELD_DIAGNOSTIC"); } }
        internal static string STR_DIAG_FIELD_ERROR_CODE { get { return Get("STR_DIAG_FIELD_ERROR_CODE"); } }
        internal static string STR_DIAG_FIELD_INITIAL_NAD { get { return Get("STR_DIAG_FIELD_INITIAL_NAD"); } }
        internal static string STR_DIAG_FIELD_LEN { get { return Get("STR_DIAG_FIELD_LEN"); } }
        internal static string STR_DIAG_FIELD_NODE_CONFIGURATION { get { return Get("STR_DIAG_FIELD_NODE_CONFIGURATION"); } }
        internal static string STR_DIAG_FIELD_PCI { get { return Get("STR_DIAG_FIELD_PCI"); } }
        internal static string STR_DIAG_FIELD_RSID { get { return Get("STR_DIAG_FIELD_RSID"); } }
        internal static string STR_DIAG_FIELD_SERVICE_ID { get { return Get("STR_DIAG_FIELD_SERVICE_ID"); } }
        internal static string STR_DIAG_FIELD_SID { get { return Get("STR_DIAG_FIELD_SID"); } }
        internal static string STR_DIAG_FUNCTION_ID_LSB { get { return Get("STR_DIAG_FUNCTION_ID_LSB"); } }
        internal static string STR_DIAG_FUNCTION_ID_MSB { get { return Get("STR_DIAG_FUNCTION_ID_MSB"); } }
        internal static string STR_DIAG_HEADER_RAW { get { return Get("STR_DIAG_HEADER_RAW"); } }
        internal static string STR_DIAG_HEADER_SELECT { get { return Get("STR_DIAG_HEADER_SELECT"); } }
        internal static string STR_DIAG_HEADER_SYMBOLIC { get { return Get("STR_DIAG_HEADER_SYMBOLIC"); } }
        internal static string STR_DIAG_ID { get { return Get("STR_DIAG_ID"); } }
        internal static string STR_DIAG_INVERT { get { return Get("STR_DIAG_INVERT"); } }
        internal static string STR_DIAG_MASK { get { return Get("STR_DIAG_MASK"); } }
        internal static string STR_DIAG_MESSAGE_ID_LSB { get { return Get("STR_DIAG_MESSAGE_ID_LSB"); } }
        internal static string STR_DIAG_MESSAGE_ID_MSB { get { return Get("STR_DIAG_MESSAGE_ID_MSB"); } }
        internal static string STR_DIAG_NAD { get { return Get("STR_DIAG_NAD"); } }
        internal static string STR_DIAG_NEW_NAD { get { return Get("STR_DIAG_NEW_NAD"); } }
        internal static string STR_DIAG_NO_RECONF_SUPPORT { get { return Get("STR_DIAG_NO_RECONF_SUPPORT"); } }
        internal static string STR_DIAG_PID { get { return Get("STR_DIAG_PID"); } }
        internal static string STR_DIAG_PID_INDEX { get { return Get("STR_DIAG_PID_INDEX"); } }
        internal static string STR_DIAG_SELECT_BUTTON { get { return Get("STR_DIAG_SELECT_BUTTON"); } }
        internal static string STR_DIAG_SERIAL { get { return Get("STR_DIAG_SERIAL"); } }
        internal static string STR_DIAG_SERIAL_LSB { get { return Get("STR_DIAG_SERIAL_LSB"); } }
        internal static string STR_DIAG_SERIAL_MSB { get { return Get("STR_DIAG_SERIAL_MSB"); } }
        internal static string STR_DIAG_START_INDEX { get { return Get("STR_DIAG_START_INDEX"); } }
        internal static string STR_DIAG_SUPPLIER_ID_LSB { get { return Get("STR_DIAG_SUPPLIER_ID_LSB"); } }
        internal static string STR_DIAG_SUPPLIER_ID_MSB { get { return Get("STR_DIAG_SUPPLIER_ID_MSB"); } }
        internal static string STR_DIAG_SYMBOLIC_CF { get { return Get("STR_DIAG_SYMBOLIC_CF"); } }
        internal static string STR_DIAG_SYMBOLIC_CONFIGURATION { get { return Get("STR_DIAG_SYMBOLIC_CONFIGURATION"); } }
        internal static string STR_DIAG_SYMBOLIC_DIAGNOSTIC { get { return Get("STR_DIAG_SYMBOLIC_DIAGNOSTIC"); } }
        internal static string STR_DIAG_SYMBOLIC_FF { get { return Get("STR_DIAG_SYMBOLIC_FF"); } }
        internal static string STR_DIAG_SYMBOLIC_FRAME_COUNTER { get { return Get("STR_DIAG_SYMBOLIC_FRAME_COUNTER"); } }
        internal static string STR_DIAG_SYMBOLIC_GO_TO_SLEEP { get { return Get("STR_DIAG_SYMBOLIC_GO_TO_SLEEP"); } }
        internal static string STR_DIAG_SYMBOLIC_IGNORE { get { return Get("STR_DIAG_SYMBOLIC_IGNORE"); } }
        internal static string STR_DIAG_SYMBOLIC_INCOMPATIBLE_NODE { get { return Get("STR_DIAG_SYMBOLIC_INCOMPATIBLE_NODE"); } }
        internal static string STR_DIAG_SYMBOLIC_INVALID_PID { get { return Get("STR_DIAG_SYMBOLIC_INVALID_PID"); } }
        internal static string STR_DIAG_SYMBOLIC_LENGTH { get { return Get("STR_DIAG_SYMBOLIC_LENGTH"); } }
        internal static string STR_DIAG_SYMBOLIC_NAD_BROADCAST { get { return Get("STR_DIAG_SYMBOLIC_NAD_BROADCAST"); } }
        internal static string STR_DIAG_SYMBOLIC_SF { get { return Get("STR_DIAG_SYMBOLIC_SF"); } }
        internal static string STR_DIAG_SYMBOLIC_UNASSIGN_PID { get { return Get("STR_DIAG_SYMBOLIC_UNASSIGN_PID"); } }
        internal static string STR_DIAG_SYMBOLIC_UNKNOWN_PCI { get { return Get("STR_DIAG_SYMBOLIC_UNKNOWN_PCI"); } }
        internal static string STR_DIAG_SYMBOLIC_VALID_PID { get { return Get("STR_DIAG_SYMBOLIC_VALID_PID"); } }
        internal static string STR_DIAG_USER_DEFINED { get { return Get("STR_DIAG_USER_DEFINED"); } }
        internal static string STR_DIAG_VARIANT { get { return Get("STR_DIAG_VARIANT"); } }
        internal static string STR_DIAG_WILDCARD { get { return Get("STR_DIAG_WILDCARD"); } }
        internal static string STR_ENTRY_DEL_CONFIRM { get { return Get("STR_ENTRY_DEL_CONFIRM"); } }
        internal static string STR_ENTRY_UPDATE_RAW_DATA_BY_ID { get { return Get("STR_ENTRY_UPDATE_RAW_DATA_BY_ID"); } }
        internal static string STR_HINT { get { return Get("STR_HINT"); } }
        internal static string STR_INTERBYTE { get { return Get("STR_INTERBYTE"); } }
        internal static string STR_MILLISECONDS { get { return Get("STR_MILLISECONDS"); } }
        internal static string STR_NOT_APPLICABLE_ABBR { get { return Get("STR_NOT_APPLICABLE_ABBR"); } }
        internal static string STR_REMOVE { get { return Get("STR_REMOVE"); } }
        internal static string STR_STRESSED_CS_MODEL { get { return Get("STR_STRESSED_CS_MODEL"); } }
        internal static string STR_STRESSED_HDR_COMPONENT { get { return Get("STR_STRESSED_HDR_COMPONENT"); } }
        internal static string STR_STRESSED_HDR_LENGTH { get { return Get("STR_STRESSED_HDR_LENGTH"); } }
        internal static string STR_STRESSED_HEADER { get { return Get("STR_STRESSED_HEADER"); } }
        internal static string STR_STRESSED_PARITY { get { return Get("STR_STRESSED_PARITY"); } }
        internal static string STR_STRESSED_RESP_LENGTH { get { return Get("STR_STRESSED_RESP_LENGTH"); } }
        internal static string STR_STRESSED_RESPONSE { get { return Get("STR_STRESSED_RESPONSE"); } }
        internal static string STR_STRESSED_VAL_ACCEPT_RANGE { get { return Get("STR_STRESSED_VAL_ACCEPT_RANGE"); } }
        internal static string STR_STRESSED_VAL_ACCEPT_SINGLE { get { return Get("STR_STRESSED_VAL_ACCEPT_SINGLE"); } }
        internal static string STR_WINDOW_TITLE { get { return Get("STR_WINDOW_TITLE"); } }
    }
}

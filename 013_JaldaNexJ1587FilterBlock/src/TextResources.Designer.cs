namespace JaldaNex.J1587.FilterBlock {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TextResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal TextResources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("JaldaNex.J1587.FilterBlock.TextResources", typeof(TextResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string CMD_ADD_FROM_DATABASE {
            get {
                return ResourceManager.GetString("CMD_ADD_FROM_DATABASE", resourceCulture);
            }
        }

        internal static string CMD_ADD_ID_RANGE_FILTER {
            get {
                return ResourceManager.GetString("CMD_ADD_ID_RANGE_FILTER", resourceCulture);
            }
        }

        internal static string CMD_ADD_NODE_FILTER {
            get {
                return ResourceManager.GetString("CMD_ADD_NODE_FILTER", resourceCulture);
            }
        }

        internal static string CMD_ADD_PARAMETER_FILTER {
            get {
                return ResourceManager.GetString("CMD_ADD_PARAMETER_FILTER", resourceCulture);
            }
        }

        internal static string CMD_COLUMN_CONFIG {
            get {
                return ResourceManager.GetString("CMD_COLUMN_CONFIG", resourceCulture);
            }
        }

        internal static string CMD_DISABLE_ALL {
            get {
                return ResourceManager.GetString("CMD_DISABLE_ALL", resourceCulture);
            }
        }

        internal static string CMD_ENABLE_ALL {
            get {
                return ResourceManager.GetString("CMD_ENABLE_ALL", resourceCulture);
            }
        }

        internal static string CMD_GROUP_CHANNEL {
            get {
                return ResourceManager.GetString("CMD_GROUP_CHANNEL", resourceCulture);
            }
        }

        internal static string CMD_GROUP_NONE {
            get {
                return ResourceManager.GetString("CMD_GROUP_NONE", resourceCulture);
            }
        }

        internal static string CMD_REMOVE_ALL {
            get {
                return ResourceManager.GetString("CMD_REMOVE_ALL", resourceCulture);
            }
        }

        internal static string CMD_REMOVE_SELECTED {
            get {
                return ResourceManager.GetString("CMD_REMOVE_SELECTED", resourceCulture);
            }
        }

        internal static string CMD_SHOW_OVERVIEW {
            get {
                return ResourceManager.GetString("CMD_SHOW_OVERVIEW", resourceCulture);
            }
        }

        internal static string COLGRP_COMMON {
            get {
                return ResourceManager.GetString("COLGRP_COMMON", resourceCulture);
            }
        }

        internal static string COLGRP_DATABASE {
            get {
                return ResourceManager.GetString("COLGRP_DATABASE", resourceCulture);
            }
        }

        internal static string COLGRP_J1587 {
            get {
                return ResourceManager.GetString("COLGRP_J1587", resourceCulture);
            }
        }

        internal static string COLGRP_NODE {
            get {
                return ResourceManager.GetString("COLGRP_NODE", resourceCulture);
            }
        }

        internal static string COLGRP_SRC_NODE {
            get {
                return ResourceManager.GetString("COLGRP_SRC_NODE", resourceCulture);
            }
        }

        internal static string COL_ADDR {
            get {
                return ResourceManager.GetString("COL_ADDR", resourceCulture);
            }
        }

        internal static string COL_ADDR_DESC {
            get {
                return ResourceManager.GetString("COL_ADDR_DESC", resourceCulture);
            }
        }

        internal static string COL_CHANNEL {
            get {
                return ResourceManager.GetString("COL_CHANNEL", resourceCulture);
            }
        }

        internal static string COL_CHANNEL_DESC {
            get {
                return ResourceManager.GetString("COL_CHANNEL_DESC", resourceCulture);
            }
        }

        internal static string COL_DATABASE {
            get {
                return ResourceManager.GetString("COL_DATABASE", resourceCulture);
            }
        }

        internal static string COL_DATABASE_DESC {
            get {
                return ResourceManager.GetString("COL_DATABASE_DESC", resourceCulture);
            }
        }

        internal static string COL_DISP {
            get {
                return ResourceManager.GetString("COL_DISP", resourceCulture);
            }
        }

        internal static string COL_DISP_DESC {
            get {
                return ResourceManager.GetString("COL_DISP_DESC", resourceCulture);
            }
        }

        internal static string COL_ENABLED {
            get {
                return ResourceManager.GetString("COL_ENABLED", resourceCulture);
            }
        }

        internal static string COL_ENABLED_DESC {
            get {
                return ResourceManager.GetString("COL_ENABLED_DESC", resourceCulture);
            }
        }

        internal static string COL_NAME {
            get {
                return ResourceManager.GetString("COL_NAME", resourceCulture);
            }
        }

        internal static string COL_NAME_DESC {
            get {
                return ResourceManager.GetString("COL_NAME_DESC", resourceCulture);
            }
        }

        internal static string COL_PAGE {
            get {
                return ResourceManager.GetString("COL_PAGE", resourceCulture);
            }
        }

        internal static string COL_PAGE_DESC {
            get {
                return ResourceManager.GetString("COL_PAGE_DESC", resourceCulture);
            }
        }

        internal static string COL_PARAMETER {
            get {
                return ResourceManager.GetString("COL_PARAMETER", resourceCulture);
            }
        }

        internal static string COL_PARAMETER_DESC {
            get {
                return ResourceManager.GetString("COL_PARAMETER_DESC", resourceCulture);
            }
        }

        internal static string COL_SRCADDR {
            get {
                return ResourceManager.GetString("COL_SRCADDR", resourceCulture);
            }
        }

        internal static string COL_SRCADDR_DESC {
            get {
                return ResourceManager.GetString("COL_SRCADDR_DESC", resourceCulture);
            }
        }

        internal static string COL_SRCDISP {
            get {
                return ResourceManager.GetString("COL_SRCDISP", resourceCulture);
            }
        }

        internal static string TEXT_ADD_NODE {
            get {
                return ResourceManager.GetString("TEXT_ADD_NODE", resourceCulture);
            }
        }

        internal static string TEXT_ADD_NODE_NOT_J1708 {
            get {
                return ResourceManager.GetString("TEXT_ADD_NODE_NOT_J1708", resourceCulture);
            }
        }

        internal static string TEXT_ADD_PARAMETER {
            get {
                return ResourceManager.GetString("TEXT_ADD_PARAMETER", resourceCulture);
            }
        }

        internal static string TEXT_ADD_PARAMETER_NOT_J1587 {
            get {
                return ResourceManager.GetString("TEXT_ADD_PARAMETER_NOT_J1587", resourceCulture);
            }
        }

        internal static string TEXT_FILTER_BLOCK {
            get {
                return ResourceManager.GetString("TEXT_FILTER_BLOCK", resourceCulture);
            }
        }

        internal static string TEXT_FILTER_PASS {
            get {
                return ResourceManager.GetString("TEXT_FILTER_PASS", resourceCulture);
            }
        }

        internal static string TEXT_FORM_TITLE {
            get {
                return ResourceManager.GetString("TEXT_FORM_TITLE", resourceCulture);
            }
        }

        internal static string TEXT_MSG_INVALID_ADDRESS {
            get {
                return ResourceManager.GetString("TEXT_MSG_INVALID_ADDRESS", resourceCulture);
            }
        }

        internal static string TEXT_MSG_INVALID_ADDRESS_NO_ASTERISK {
            get {
                return ResourceManager.GetString("TEXT_MSG_INVALID_ADDRESS_NO_ASTERISK", resourceCulture);
            }
        }

        internal static string TEXT_MSG_INVALID_INPUT {
            get {
                return ResourceManager.GetString("TEXT_MSG_INVALID_INPUT", resourceCulture);
            }
        }

        internal static string TEXT_MSG_INVALID_PID {
            get {
                return ResourceManager.GetString("TEXT_MSG_INVALID_PID", resourceCulture);
            }
        }

        internal static string TEXT_MSG_INVALID_PID_RANGE {
            get {
                return ResourceManager.GetString("TEXT_MSG_INVALID_PID_RANGE", resourceCulture);
            }
        }

        internal static string TEXT_MSG_NO_PROPRIETARY_DATABASE {
            get {
                return ResourceManager.GetString("TEXT_MSG_NO_PROPRIETARY_DATABASE", resourceCulture);
            }
        }

        internal static string TEXT_MSG_RANGE {
            get {
                return ResourceManager.GetString("TEXT_MSG_RANGE", resourceCulture);
            }
        }

        internal static string TEXT_MSG_REMOVE_QUESTION {
            get {
                return ResourceManager.GetString("TEXT_MSG_REMOVE_QUESTION", resourceCulture);
            }
        }

        internal static string TEXT_MSG_SEE_ERROR_SYMBOL {
            get {
                return ResourceManager.GetString("TEXT_MSG_SEE_ERROR_SYMBOL", resourceCulture);
            }
        }

        internal static string TEXT_MSG_UNKNOWN {
            get {
                return ResourceManager.GetString("TEXT_MSG_UNKNOWN", resourceCulture);
            }
        }

        internal static string TEXT_NO {
            get {
                return ResourceManager.GetString("TEXT_NO", resourceCulture);
            }
        }

        internal static string TEXT_NODE_FILTER {
            get {
                return ResourceManager.GetString("TEXT_NODE_FILTER", resourceCulture);
            }
        }

        internal static string TEXT_NODE_UNKNOWN {
            get {
                return ResourceManager.GetString("TEXT_NODE_UNKNOWN", resourceCulture);
            }
        }

        internal static string TEXT_OVERVIEW_ITEMS_BLOCKED {
            get {
                return ResourceManager.GetString("TEXT_OVERVIEW_ITEMS_BLOCKED", resourceCulture);
            }
        }

        internal static string TEXT_OVERVIEW_ITEMS_PASSED {
            get {
                return ResourceManager.GetString("TEXT_OVERVIEW_ITEMS_PASSED", resourceCulture);
            }
        }

        internal static string TEXT_PARAMETER_FILTER {
            get {
                return ResourceManager.GetString("TEXT_PARAMETER_FILTER", resourceCulture);
            }
        }

        internal static string TEXT_TOOLBAR_TOGGLE_BUTTON_OFF {
            get {
                return ResourceManager.GetString("TEXT_TOOLBAR_TOGGLE_BUTTON_OFF", resourceCulture);
            }
        }

        internal static string TEXT_TOOLBAR_TOGGLE_BUTTON_ON {
            get {
                return ResourceManager.GetString("TEXT_TOOLBAR_TOGGLE_BUTTON_ON", resourceCulture);
            }
        }

        internal static string TEXT_TOOLTIP_BLOCK_MODE {
            get {
                return ResourceManager.GetString("TEXT_TOOLTIP_BLOCK_MODE", resourceCulture);
            }
        }

        internal static string TEXT_UNKNOWN_NODE_NAME {
            get {
                return ResourceManager.GetString("TEXT_UNKNOWN_NODE_NAME", resourceCulture);
            }
        }

        internal static string TEXT_YES {
            get {
                return ResourceManager.GetString("TEXT_YES", resourceCulture);
            }
        }
    }
}

/*
 * Models problems found in panels so they can be collected and listed with one description each.
 * GeneralError fixes a severity when the object is built and keeps a settable padding value.
 * Subclasses build the text through ErrorDescription. Panel errors return their message as given.
 * Control and serialization errors add a prefix. Symbol errors always carry Warning severity and
 * choose a resource message from the symbol's type.
 */
using System;
using System.Windows.Forms;

namespace JaldaNex.Panels
{
    namespace Common
    {
        /// <summary>
        /// interface that has to be implemented by all errors
        /// </summary>
        public abstract class GeneralError
        {
            /// <summary>
            /// Set only by the constructor, so an error's severity cannot change after creation.
            /// </summary>
            private Severity m_Severity;
            /// <summary>
            /// Stored here and exposed through ErrorPadding; no code in this class reads it for its
            /// own logic.
            /// </summary>
            private int mPadding;

            protected GeneralError(Severity severity)
            {
                m_Severity = severity;
            }
            
            public Severity Severity
            {
                get
                {
                    return m_Severity;
                }
            }

            public int ErrorPadding
            {
                get
                {
                    return mPadding; 
                }

                set
                {
                    mPadding = value; 
                }
            }

            /// <summary>
            /// Subclasses must supply the text shown for the error; it is computed on each read,
            /// not cached.
            /// </summary>
            public abstract string ErrorDescription {get;}
        }

        /// <summary>
        /// describes warnings concerning panels
        /// </summary>
        public class PanelError : GeneralError
        {
            private string m_ErrorMessage = "";

            public PanelError(Severity severity, string errorMessage) : base(severity)
            {
                m_ErrorMessage = errorMessage;   
            }

            public override string ErrorDescription
            {
                get
                {
                    return m_ErrorMessage;
                }
            }
        }
        
        /// <summary>
        /// describes warnings concerning controls
        /// </summary>
        public class ControlError : GeneralError
        {
            /// <summary>
            /// The control the error is tied to, kept with the error so callers can reach it
            /// through Control.
            /// </summary>
            private Control m_Control;
            private string m_ErrorMessage = "";
            private string m_ControlName = "";
            private string m_Source = "";
            
            /// <summary>
            /// Source and controlName decide the prefix that ErrorDescription puts before
            /// errorMessage.
            /// </summary>
            public ControlError(Severity severity, string source, Control control, string controlName, string errorMessage) : base (severity)
            {
                m_Source = source;
                m_Control = control;
                m_ControlName = controlName;
                m_ErrorMessage = errorMessage;
            }            

            public string ErrorMessage
            {
                get
                {
                    return m_ErrorMessage;
                }
            }

            public Control Control
            {
                get
                {
                    return m_Control;
                }
            }

            public string ControlName
            {
                get
                {
                    return m_ControlName;
                }
            }

            public string Source
            {
                get
                {
                    return m_Source;
                }
            }
            
            /// <summary>
            /// Puts a prefix before the message only for the parts that are not the empty string.
            /// </summary>
            public override string ErrorDescription
            {
                get
                {
                    // Example: Source "Gauge", ControlName "btn1" and message "bad" give "Gauge
                    // (btn1): bad". Source only gives "Gauge: bad", name only gives "(btn1): bad",
                    // and neither gives "bad".
                    string strReturn = "";
                    if (m_Source != "" && m_ControlName != "")
                    {
                        strReturn = string.Format("{0} ({1}): ",m_Source,m_ControlName);
                    }
                    else if (m_Source != "" && m_ControlName == "")
                    {
                        strReturn = string.Format("{0}: ",m_Source);
                    }
                    else if (m_Source == "" && m_ControlName != "")
                    {
                        strReturn = string.Format("({0}): ",m_ControlName);
                    }
                    strReturn += m_ErrorMessage;
                    return strReturn;
                }
            }
        }

        /// <summary>
        /// describes warnings concerning panel symbols
        /// </summary>
        public class SymbolError : GeneralError
        {
            private Control m_Control;
            private SymbolConfiguration m_SymbolConfiguration;
            
            /// <summary>
            /// The severity is always Warning, whatever the symbol type.
            /// </summary>
            public SymbolError(Control control, SymbolConfiguration symbConfig) : base (Severity.Warning)
            {
                m_Control = control;
                m_SymbolConfiguration = symbConfig;
            }            

            public SymbolConfiguration SymbolConfiguration
            {
                get
                {
                    return m_SymbolConfiguration;
                }
            }

            public Control Control
            {
                get
                {
                    return m_Control;
                }
            }			
            
            /// <summary>
            /// Returns "" when no configuration is attached. Otherwise it builds a message that
            /// depends on the configuration's SymbolType.
            /// </summary>
            public override string ErrorDescription
            {
                get
                {
                    // Set for Unknown and the two FunctionBus types. For these, the text chosen in
                    // the switch is discarded and UnknownSymbolType is returned in its place.
                    bool isUnknownSymbolType = false;
                    if (m_SymbolConfiguration != null)
                    {
                        string symbolError;
                        switch (m_SymbolConfiguration.SymbolType)
                        {
                            case SymbolTypes.EnvironmentVariable:
                            symbolError = GlobalStringResources.UndefinedEnvironmentVariable;
                            break;
                            case SymbolTypes.Signal:
                            symbolError = GlobalStringResources.UndefinedSignal;
                            break;
                            case SymbolTypes.SystemVariable:
                            symbolError = GlobalStringResources.UndefinedSystemVariable;
                            break;
                            case SymbolTypes.SystemVariableMember:
                            symbolError = GlobalStringResources.UndefinedSystemVariableMember;
                            break;
                            case SymbolTypes.Label:
                            symbolError = GlobalStringResources.UndefinedLabel;
                            break;
                            case SymbolTypes.ServiceSignal:
                            symbolError = GlobalStringResources.UndefinedServiceSignal;
                            break;
                            case SymbolTypes.Unknown:
                            symbolError = GlobalStringResources.UndefinedSymbolType;
                            isUnknownSymbolType = true;
                            break;
                            case SymbolTypes.FunctionBusPort:
                            case SymbolTypes.FunctionBusMethod:
                            symbolError = GlobalStringResources.UndefinedCommunicationObjectValue;
                            isUnknownSymbolType = true;
                            break;
                            // Any symbol type not listed here falls back to the generic
                            // undefined-symbol text.
                            default:
                            symbolError = GlobalStringResources.UndefinedSymbol;
                            break;
                        }
                        string errorDesc;
                        if (isUnknownSymbolType)
                        {
                            errorDesc = GlobalStringResources.UnknownSymbolType;
                        }
                        else
                        {
                            // The format string receives three arguments: the type-specific text,
                            // a line break and the symbol's display name.
                            errorDesc = String.Format(GlobalStringResources.InvalidDataType_Part1, symbolError, Environment.NewLine, m_SymbolConfiguration.DisplaySymbolName);
                        }						
                        return errorDesc;
                    }
                    else
                    {
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// describes warnings concerning (de)-serialization
        /// </summary>
        public class SerializationError : GeneralError
        {
            /// <summary>
            /// Protected, so subclasses can set the message that ErrorDescription reads.
            /// </summary>
            protected string m_ErrorMessage = "";

            public SerializationError(Severity severity, string errorMessage) : base (severity)
            {
                m_ErrorMessage = errorMessage;   
            }

            public string ErrorMessage
            {
                get
                {
                    return m_ErrorMessage;
                }
            }

            public override string ErrorDescription
            {
                get
                {
                    // The Serialization resource text is put directly in front of the message. Any
                    // separator must come from that resource.
                    return GlobalStringResources.Serialization + m_ErrorMessage;
                }
            }
        }
    }
}

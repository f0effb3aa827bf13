/*
 * Caches, per control type name, values read from attributes on panel control classes, and
 * combines them with the current host application to decide which symbol types and data types a
 * control accepts and whether it is prohibited, restricted or can be enabled. A lazily created
 * single instance holds one dictionary per attribute kind, and the static methods forward to it
 * using keys built by GetControlTypeName. Control- and Type-based lookups fill an entry by
 * reflection on a miss, but several string-only lookups just read the cache, so a control-based
 * call or AddAttributesToDictionary must run first for those names.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JaldaNex.Panels.Design;
using System.IO;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Has no public constructor. Callers reach the caches through the static methods or through
    /// the object returned by Instance, which is also how AddAttributesToDictionary, the one public
    /// instance method, is called. Entries are added to the dictionaries but never removed in this
    /// class.
    /// </summary>
    public class Utility
    {
        static Utility()
        {
        }

        /// <summary>
        /// The single instance. It is created by the first call to Instance and is not reset
        /// anywhere in this class.
        /// </summary>
        static private Utility mInstance;

        /// <summary>
        /// Symbol data types keyed by control type name, or by the name plus "_" and a property for
        /// multi-symbol controls. For a property key, the plain name also gets an entry that ORs
        /// the flags of every property seen so far. After "X_Value" with flag A and "X_Min" with
        /// flag B are added, "X" holds A|B.
        /// </summary>
        private Dictionary<string, SymbolDataTypes> mType2SymbolDataType = new Dictionary<string, SymbolDataTypes>();

        /// <summary>
        /// Supported symbol types per control type name. The value includes the CANape-only
        /// additions if the host was CANape when the entry was first filled. It is not recomputed
        /// if the host changes later.
        /// </summary>
        private Dictionary<string, SymbolTypes> mType2SymbolTypes = new Dictionary<string, SymbolTypes>();

        /// <summary>
        /// Using kind per control type name, taken from the first UsingTypeAttribute declared on
        /// the type. Undefined is stored when there is none.
        /// </summary>
        private Dictionary<string, ControlUsingKind> mType2ControlUsingKind = new Dictionary<string, ControlUsingKind>();

        /// <summary>
        /// Default properties per control type name. None is stored when the type has no
        /// SupportedDefaultPropertiesAttribute.
        /// </summary>
        private Dictionary<string, SupportedDefaultProperties> mType2DefaultProperties = new Dictionary<string, SupportedDefaultProperties>();

        /// <summary>
        /// Flag from the first InternalSymbolUsingAttribute per control type name; false when the
        /// attribute is missing.
        /// </summary>
        private Dictionary<string, bool> mType2InternalSymbolUsing = new Dictionary<string, bool>();

        /// <summary>
        /// Flag from the first OnlyMonospaceFontsAllowedAttribute per control type name; false when
        /// the attribute is missing.
        /// </summary>
        private Dictionary<string, bool> mType2OnlyMonospaceFontAllowed = new Dictionary<string, bool>();

        /// <summary>
        /// Mask of host applications that a control type name is not supported in. None is stored
        /// when the type has no UnsupportedApplicationsAttribute.
        /// </summary>
        private Dictionary<string, HostApplications> mType2HostApplications = new Dictionary<string, HostApplications>();

        /// <summary>
        /// Toolbox images per control type name. The first image added for a name is kept, and
        /// later ones are ignored.
        /// </summary>
        private Dictionary<string, Bitmap> mType2Image = new Dictionary<string, Bitmap>();

        // store the name of the dictionary item that represents a control that should also be checked for symbol using type
        private List<string> mConsiderSymbolType = new List<string>();

        #region Methods

        /// <summary>
        /// Private, so the caches exist once, inside the object that Instance creates and keeps in
        /// mInstance.
        /// </summary>
        private Utility()
        {
            
        }

        /// <summary>
        /// Creates the instance on first use and returns the same object afterwards. As a result,
        /// the caches below are shared by all callers of the static methods.
        /// </summary>
        static public Utility Instance()
        {
            if (mInstance == null)
                mInstance = new Utility();

            return mInstance;
        }

        #region Static Interface

        /// <summary>
        /// True means the control is not to be used in the current host application. At design time
        /// only the unsupported-host mask is consulted; at run time the bindings count as well.
        /// </summary>
        static public bool IsControlProhibited(Control control, Boolean designTime)
        {
            return Instance().IsControlProhibitedInternal(control, designTime);
        }

        /// <summary>
        /// True means the control should be disabled; false means it may be enabled.
        /// IsControlRestrictedInternal holds the host and symbol rules.
        /// </summary>
        static public bool IsControlRestricted(Control control, bool designTime)
        {
            return Instance().IsControlRestrictedInternal(control, designTime);
        }

        /// <summary>
        /// Determines whether the specified control can be enabled. The value of the Enabled property is no indicator for that.
        /// It is possible that the value of the Enabled property was manipulated by the user but the control must be enabled anyways.
        /// (e.g. CAN Monitor and Message Sender)
        /// </summary>
        /// <param name="control">The control to check.</param>
        /// <returns>true, if the control can be enabled otherwise false</returns>
        static public bool CanControlBeEnabled(Control control)
        {
            return Instance().CanControlBeEnabledInternal(control);
        }

        /// <summary>
        /// True when the control implements ISymbolControl and its cached symbol types are anything
        /// other than Unknown. The first call for a control type fills mType2SymbolTypes by
        /// reflection.
        /// </summary>
        static public bool SupportsSymbols(Control control)
        {
            SymbolTypes symbolTypes = Instance().SupportedSymbolTypes(control);
            if (symbolTypes == SymbolTypes.Unknown)
                return false;
            else
                return true;
        }

        /// <summary>
        /// This overload reads UsingTypeAttribute into the cache on a miss. A null control or a
        /// non-symbol control gives Undefined without touching the cache.
        /// </summary>
        static public ControlUsingKind UsingType(Control control)
        {
            return Instance().UsingTypeInternal(control);
        }

        /// <summary>
        /// This overload reads the cache only. A name not yet filled by a Control-based call or by
        /// AddAttributesToDictionary gives Undefined.
        /// </summary>
        static public ControlUsingKind UsingType(string controlTypeName)
        {
            return Instance().UsingTypeInternal(controlTypeName);
        }

        static public bool SupportsSymbolDataType(Control control, SymbolDataTypes symbolDataType, string propertyName)
        {
            if (symbolDataType == SymbolDataTypes.Unknown)
                return false;

            // A miss here fills the cache and then reads the per-property key. Later calls read
            // the same per-property key, so with a propertyName this returns the value for that
            // one property.
            SymbolDataTypes supportedSymbolDataTypes = Instance().SupportedSymbolDataTypes(control, propertyName);

            // One shared flag is enough. With supported A|B and requested B, the AND is non-zero
            // and the result is true. A request holding several flags passes if any one of them is
            // supported.
            if ((supportedSymbolDataTypes & symbolDataType) != 0)
                return true;

            return false;
        }

        /// <summary>
        /// Cache-only lookup. controlTypeName may be a plain name or a name carrying "_" and a
        /// property. A name not yet filled gives Unknown, which shares no flag with the request
        /// here.
        /// </summary>
        static public bool SupportsSymbolDataType(string controlTypeName, SymbolDataTypes symbolDataType)
        {
            if (symbolDataType == SymbolDataTypes.Unknown)
                return false;

            SymbolDataTypes supportedSymbolDataTypes = Instance().SupportedSymbolDataTypes(controlTypeName);


            if ((supportedSymbolDataTypes & symbolDataType) != 0)
                return true;

            return false;
        }

        /// <summary>
        /// On the first call for controlTypeName, the attribute of controlType is read and cached.
        /// Later calls return the cached flag for that name, whatever Type is passed.
        /// </summary>
        static public bool InternalSymbolUsing(string controlTypeName, Type controlType)
        {
            return Instance().InternalSymbolUsingInternal(controlTypeName, controlType);
        }

        /// <summary>
        /// A null control gives None without touching the cache. Otherwise the key and Type come
        /// from the control itself.
        /// </summary>
        static public SupportedDefaultProperties SupportedDefaultProperties(Control control)
        {
            SupportedDefaultProperties supportedDefaultProperties = Panels.Common.SupportedDefaultProperties.None;

            if (control != null)
            {
                supportedDefaultProperties = Instance().SupportedDefaultPropertiesInternal(Utility.GetControlTypeName(control), control.GetType());
            }

            return supportedDefaultProperties;
        }

        /// <summary>
        /// On the first call for a name, the cache is filled from controlType. A null or empty name
        /// gives None and adds nothing.
        /// </summary>
        static public SupportedDefaultProperties SupportedDefaultProperties(string controlTypeName, Type controlType)
        {
            return Instance().SupportedDefaultPropertiesInternal(controlTypeName, controlType);
        }

        /// <summary>
        /// A null control gives false. Otherwise the key is built from the control's type and
        /// plugin names, and the Type comes from the control.
        /// </summary>
        static public bool OnlyMonospaceFontsAllowed(Control control)
        {
            bool onlyMonospaceFontsAllowed = false;
            if (control != null)
            {
                onlyMonospaceFontsAllowed = OnlyMonospaceFontsAllowed(Utility.GetControlTypeName(control), control.GetType());
            }

            return onlyMonospaceFontsAllowed;
        }

        /// <summary>
        /// A null or empty name gives false and adds nothing. Otherwise the first call reads the
        /// attribute from controlType and caches it under the name.
        /// </summary>
        static public bool OnlyMonospaceFontsAllowed(string controlTypeName, Type controlType)
        {
            return Instance().OnlyMonospaceFontsAllowedInternal(controlTypeName, controlType);
        }

        /// <summary>
        /// Returns the unsupported-host mask. considerSymbolType comes out true when the
        /// attribute's ConsiderSymbolType flag was set for this name.
        /// </summary>
        static public HostApplications UnsupportedApplications(string controlTypeName, Type controlType, out bool considerSymbolType)
        {
            return Instance().UnsupportedApplicationsInternal(controlTypeName, controlType, out considerSymbolType);
        }

        /// <summary>
        /// Builds the cache keys used here. A plain control uses its type's short Name. A plugin
        /// control with both names set uses the library file name without directory or extension,
        /// then "_" and the plugin control name. A non-empty propertyName adds "_" and the
        /// property. For example, library "MyLib.dll", plugin "Dial" and property "Value" give
        /// "MyLib_Dial_Value". A null control gives an empty string.
        /// </summary>
        static public string GetControlTypeName(Control control, string propertyName = "")
        {
            if (control == null)
                return "";

            // Because only the short Name is used, two types with the same short name in different
            // namespaces map to the same key and share cache entries.
            string controlName = control.GetType().Name;

            // plugin control -> use control name with plugin
            if (control is PluginPanelControl)
            {
                PluginPanelControl plugin = control as PluginPanelControl;
                // If either plugin name is missing, the plugin keeps its type name, so such
                // plugins of one type share a key.
                if (plugin != null && !String.IsNullOrEmpty(plugin.PluginControlName) && !String.IsNullOrEmpty(plugin.PluginControlLibName))
                {
                    string pluginLibNameWithoutExtension = Path.GetFileNameWithoutExtension(plugin.PluginControlLibName); 
                    // GetFileNameWithoutExtension can return an empty string, for example for a
                    // name that is only an extension. In that case the type name is kept.
                    if (!String.IsNullOrEmpty(pluginLibNameWithoutExtension))                        
                        controlName = pluginLibNameWithoutExtension + "_" + plugin.PluginControlName;
                }
            }
            
            // An empty propertyName leaves the plain name. This is why single-symbol controls and
            // the aggregated multi-symbol entry use the same key.
            if (propertyName != "")
            {
                controlName += "_" + propertyName;
            }
            
            return controlName;
        }

        /// <summary>
        /// True only when the configuration names a struct and that name equals, case-sensitively,
        /// the struct named by the control's StructForAutomaticAttachAttribute. The attribute is
        /// read by reflection on every call, not from a cache.
        /// </summary>
        static public bool SupportsStruct(Control control, SymbolConfiguration symbolConfiguration)
        {
            if (symbolConfiguration.StructName != "")
            {
                string supportedStructForAutomaticAttach = Instance().SupportedStructForAutomaticAttach(control);
                if (supportedStructForAutomaticAttach == symbolConfiguration.StructName)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Pairs a SupportedSymbolDataTypesAttribute's Name with the data type flags it declares.
        /// The constructor and properties are internal, so only this assembly can create instances
        /// or read their values.
        /// </summary>
        public class SupportedSymbolDataType
        {
            internal SupportedSymbolDataType(string name, SymbolDataTypes dataTypes)
            {
                Name = name;
                DataTypes = dataTypes;
            }
            internal string Name { get; set; }
            internal SymbolDataTypes DataTypes { get; set; }
        }
        
        /// <summary>
        /// Reads the control's SupportedSymbolDataTypesAttribute entries directly, not from the
        /// cache. It returns null for a null or non-symbol control, and an empty list when no
        /// attribute has a name. Otherwise it returns one entry per named attribute. A plugin
        /// control's instance data types are not part of the result.
        /// </summary>
        static public IList<SupportedSymbolDataType> GetSupportedSymbolDataTypes(Control control)
        {
            IList<SupportedSymbolDataType> supportedSymbolDatatypes = null;
            if (control != null)
            {
                ISymbolControl symControl = control as ISymbolControl;
                if (symControl != null)
                {
                    SupportedSymbolDataTypesAttribute supportedSymbolDataTypesAttribute = null;
                    supportedSymbolDatatypes = new List<SupportedSymbolDataType>();
                    object[] attribs = control.GetType().GetCustomAttributes(typeof(SupportedSymbolDataTypesAttribute), false);
                    if (attribs != null)
                    {
                        foreach (object attrib in attribs)
                        {
                            supportedSymbolDataTypesAttribute = attrib as SupportedSymbolDataTypesAttribute;
                            if ((supportedSymbolDataTypesAttribute != null) && (!String.IsNullOrEmpty(supportedSymbolDataTypesAttribute.Name)))
                            {
                                supportedSymbolDatatypes.Add(new SupportedSymbolDataType(supportedSymbolDataTypesAttribute.Name, supportedSymbolDataTypesAttribute.SupportedSymbolDataTypes));
                            }
                        }
                    }
                }
            }
            return supportedSymbolDatatypes;
        }

        /// <summary>
        /// Cache-only read. A null, empty or not yet filled name gives Unknown. The name may be
        /// plain or carry a property suffix.
        /// </summary>
        static public SymbolDataTypes GetSupportedSymbolDataTypes(string controlTypeName)
        {
            return Instance().GetSupportedSymbolDataTypesInternal(controlTypeName);
        }

        #region SymbolTypes

        static internal bool SupportsSymbolType(Control control, SymbolTypes symbolType, bool isReadOnly = false)
        {
            // Fills the symbol type cache for the control on a miss. UsingType(control) below
            // likewise fills the using kind, so both checks see declared values.
            SymbolTypes supportedSymbolTypes = Instance().SupportedSymbolTypes(control);

            // A member of a system variable is checked as a system variable. A control declaring
            // SystemVariable therefore accepts members without listing SystemVariableMember.
            if(symbolType == SymbolTypes.SystemVariableMember)
                symbolType = SymbolTypes.SystemVariable;



            // Both the declared mask and the host rules in IsSymbolTypeAllowedForControl must
            // agree. isReadOnly matters only for the system-variable group of types on operating
            // controls.
            if ((supportedSymbolTypes & symbolType) != 0 && IsSymbolTypeAllowedForControl(symbolType, UsingType(control), isReadOnly))
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// String overload: the symbol types and the using kind both come from the caches only. For
        /// a name not yet filled, the mask falls back to Unknown and the using kind to Undefined.
        /// </summary>
        static public bool SupportsSymbolType(string controlTypeName, SymbolTypes symbolType, bool isReadOnly = false)
        {
            SymbolTypes supportedSymbolTypes = Instance().SupportedSymbolTypes(controlTypeName);

            if (symbolType == SymbolTypes.SystemVariableMember)
                symbolType = SymbolTypes.SystemVariable;



            if ((supportedSymbolTypes & symbolType) != 0 && IsSymbolTypeAllowedForControl(symbolType, UsingType(controlTypeName), isReadOnly))
            {
                return true;
            }


            return false;
        }

        static public bool SupportsOneOrMoreOfSymbolTypes(string controlTypeName, SymbolTypes symbolTypes, bool isReadOnly = false)
        {
            SymbolTypes supportedSymbolTypes = Instance().SupportedSymbolTypes(controlTypeName);

            // The overlap with the declared mask and the host allowance are evaluated separately.
            // The allowance is checked by splitting symbolTypes into single enum values.
            if ((supportedSymbolTypes & symbolTypes) != 0 && IsOneOrMoreSymbolTypeAllowedForControl(symbolTypes, UsingType(controlTypeName), isReadOnly))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Walks every defined SymbolTypes value and ORs in those that overlap the cached mask and
        /// pass the host rules with isReadOnly set to false. When nothing passes, the result stays
        /// Unknown.
        /// </summary>
        static public SymbolTypes GetSupportedSymbolTypes(string controlTypeName)
        {
            SymbolTypes supportedSymbolTypes = Instance().SupportedSymbolTypes(controlTypeName);
            SymbolTypes availableSymbolTypes = SymbolTypes.Unknown;

            foreach (SymbolTypes symbolType in Enum.GetValues(typeof(SymbolTypes)))
            {
                if ((symbolType & supportedSymbolTypes) != 0 && IsSymbolTypeAllowedForControl(symbolType, UsingType(controlTypeName), false))
                {
                    availableSymbolTypes = availableSymbolTypes | symbolType;
                }
            }

            return availableSymbolTypes;
        }


        /// <summary>
        /// Returns true as soon as one single SymbolTypes value contained in the mask passes
        /// IsSymbolTypeAllowedForControl. If there is no overlap, the result is false.
        /// </summary>
        internal static bool IsOneOrMoreSymbolTypeAllowedForControl(SymbolTypes symbolType, ControlUsingKind usingType, bool isReadOnly)
        {
            foreach (SymbolTypes symbolTypeSingle in Enum.GetValues(typeof(SymbolTypes)))
            {
                if ((symbolType & symbolTypeSingle) != 0 && IsSymbolTypeAllowedForControl(symbolTypeSingle, usingType, isReadOnly))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Decides whether one symbol type may be bound, by host application, using kind and
        /// read-only state. The host comes from the application service, or is None without one. A
        /// value that matches no case label ends at false. Examples: Signal on an operating control
        /// in CANoeRun gives false. SystemVariable on an operating, read-only control in CANoePro
        /// gives false, but on an indicating control gives true. With no service, Signal gives true
        /// and EnvironmentVariable false.
        /// </summary>
        internal static bool IsSymbolTypeAllowedForControl(SymbolTypes symbolType, ControlUsingKind usingType, bool isReadOnly)
        {
            HostApplications appType = HostApplications.None;

            if (ServiceContainer.Instance().ApplicationService != null)
            {
                appType = ServiceContainer.Instance().ApplicationService.HostApplication;
            }

            switch (symbolType)
            {
                case SymbolTypes.Signal:
                case SymbolTypes.ServiceSignal:
                    #region Signal
                    // Signals are allowed in every host except on operating controls in the three
                    // CANalyzer variants and CANoeRun, and except service signals in CANape.
                    switch (appType)
                    {
                        case HostApplications.CANalyzerPro:
                        case HostApplications.CANalyzerExp:
                        case HostApplications.CANalyzerFun:
                        case HostApplications.CANoeRun:
                            if (usingType == ControlUsingKind.Operating) //Controls Classification - Operating
                            {
                                return false;
                            }
                            break;
                        case HostApplications.CANape:
                            if (symbolType == SymbolTypes.ServiceSignal)
                            {
                                return false;
                            }
                            break;
                        default:
                            break;
                    }
                    return true; ;
                    #endregion
                // Environment variables are allowed for any using kind in CANoePro and CANoePex,
                // for non-operating controls in CANoeRun, and in no other host.
                case SymbolTypes.EnvironmentVariable:
                    if (appType == HostApplications.CANoePro || appType == HostApplications.CANoePex)
                    {
                        return true;    // Controls Classification - Operating or Indicating
                    }
                    if (appType == HostApplications.CANoeRun)
                    {
                        if (usingType != ControlUsingKind.Operating) //Controls Classification - Operating 
                        {
                            return true;    // Controls Classification - Indicating or Undefined
                        }
                    }
                    break;
                case SymbolTypes.SystemVariable:
                case SymbolTypes.SystemVariableMember:
                case SymbolTypes.FunctionBusPort:
                case SymbolTypes.FunctionBusMethod:
                    // System variables, their members, and function bus ports and methods share
                    // these rules.
                    switch (appType)
                    {
                        case HostApplications.CANoePro:
                        case HostApplications.CANoePex:
                        case HostApplications.CANalyzerPro:
                        case HostApplications.CANalyzerExp:
                            // In these four hosts an operating control needs a writable variable.
                            // Indicating or undefined controls also accept read-only variables.
                            return usingType == ControlUsingKind.Operating ? !isReadOnly : true; 
                        default:
                            // Every other host refuses, except CANoeRun for controls that are not
                            // operating.
                            if(appType == HostApplications.CANoeRun && usingType != ControlUsingKind.Operating)
                                return true;
                            break;
                    }

                    break;
                // Labels are accepted in CANape and nowhere else.
                case SymbolTypes.Label:
                    if(appType == HostApplications.CANape)
                    {
                        return true;
                    }
                    break;
                // Diagnostic parameters are accepted in any host other than CANape, and only on
                // controls that are not operating.
                case SymbolTypes.DiagnosticParameter:
                    if(appType != HostApplications.CANape && usingType != ControlUsingKind.Operating)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Reads the first SupportedSymbolCategoriesAttribute declared on the type itself, not
        /// inherited, by reflection on every call. defaultCategories selects DefaultCategories
        /// instead of SupportedSymbolCategories. None comes back when the attribute is missing.
        /// </summary>
        private static SymbolCategories SupportedSymbolCategories(Type type, Boolean defaultCategories)
        {
            SymbolCategories supportedSymbolCategories = SymbolCategories.None;

            if (type != null)
            {
                object[] attributes = type.GetCustomAttributes(typeof(SupportedSymbolCategoriesAttribute), false);
                SupportedSymbolCategoriesAttribute supportedSymbolCategoriesAttribute = null;

                if (attributes != null && attributes.Length > 0)
                {
                    supportedSymbolCategoriesAttribute = attributes[0] as SupportedSymbolCategoriesAttribute;
                }

                if (supportedSymbolCategoriesAttribute != null)
                {
                    if (!defaultCategories)
                    {
                        supportedSymbolCategories = supportedSymbolCategoriesAttribute.SupportedSymbolCategories;
                    }
                    else
                    {
                        supportedSymbolCategories = supportedSymbolCategoriesAttribute.DefaultCategories;
                    }
                }
            }

            return supportedSymbolCategories;
        }

        /// <summary>
        /// A null type gives None. Otherwise the result is the attribute's full category set.
        /// </summary>
        static public SymbolCategories SupportedSymbolCategories(Type type)
        {
            SymbolCategories supportedSymbolCategories = SymbolCategories.None;

            if (type != null)
            {
                supportedSymbolCategories = SupportedSymbolCategories(type, false);

            }

            return supportedSymbolCategories;
        }

        /// <summary>
        /// A null type gives None. Otherwise the result is the attribute's default categories.
        /// </summary>
        static public SymbolCategories SupportedDefaultSymbolCategories(Type type)
        {
            SymbolCategories supportedSymbolCategories = SymbolCategories.None;

            if (type != null)
            {
                supportedSymbolCategories = SupportedSymbolCategories(type, true);
            }

            return supportedSymbolCategories;
        }

        /// <summary>
        /// Returns the Value of the first DefaultValueAttribute on the public property
        /// propertyName, looking up attributes with inheritance. It returns null when the property
        /// carries no such attribute.
        /// </summary>
        public static object GetDefaultValue(Type controlType, string propertyName)
        {
            object defValue = null;
            System.Reflection.PropertyInfo pInfo= controlType.GetProperty(propertyName);
            object[] result = pInfo.GetCustomAttributes(typeof(System.ComponentModel.DefaultValueAttribute), true);
            
            if(result != null && result.Length > 0 && result[0] != null)
            {
                System.ComponentModel.DefaultValueAttribute defValueAttribute = result[0] as System.ComponentModel.DefaultValueAttribute;

                if(defValueAttribute != null)
                    defValue = defValueAttribute.Value;
            }

            return defValue;
        }

        /// <summary>
        /// Counts the digits after the decimal point once trailing zeros are dropped, based on a
        /// fixed-point rendering with 16 decimals. For example, 2.5 becomes "2,5000000000000000":
        /// the comma is at index 1 and trailing zeros trim back to index 2, so the result is 2 - 1
        /// = 1. For 3.0 the zeros trim back to the comma itself, giving 0.
        /// </summary>
        static public int GetDecimalPlaces(double number)
        {
            int decimalPlaces = 0;

            System.Globalization.NumberFormatInfo invariantInfo = new System.Globalization.NumberFormatInfo();
            // Setting a comma as the decimal separator lets the IndexOf below find it, whatever
            // the current culture uses.
            invariantInfo.NumberDecimalSeparator = ",";
            invariantInfo.NumberGroupSeparator = ".";
            // With the "F" format and no precision given, NumberDecimalDigits sets the number of
            // digits, here 16.
            invariantInfo.NumberDecimalDigits = 16;
            string position = number.ToString("F", invariantInfo);
            int idxSeparator = position.IndexOf(',');
            if (idxSeparator >= 0)
            {
                int idxMax = position.Length - 1;
                // The loop stops at the comma at the latest, since the comma is not '0'. idxMax
                // therefore never moves past the separator.
                while (position[idxMax] == '0')
                {
                    --idxMax;
                }

                decimalPlaces = idxMax - idxSeparator;
            }
            
            return decimalPlaces;
        }

        /// <summary>
        /// Keeps the first image registered for a name. Later calls with the same name change
        /// nothing.
        /// </summary>
        static public void AddImageOfControl(string controlTypeName, Bitmap image)
        {
            Instance().AddImageOfControlInternal(controlTypeName, image);
        }

        /// <summary>
        /// Returns the cache dictionary itself, not a copy, so changes made by the caller are seen
        /// by later lookups.
        /// </summary>
        static public Dictionary<string, Bitmap> GetToolboxImageDictionary()
        {
            return Instance().GetToolboxImageDictionaryInternal();
        }

        #endregion

        /// <summary>
        /// Determines if the control should be enabled for the given parameters
        /// This is used by the ToolboxWrapper to update control enable state in Design Time (e.g. to be sure that no AXCs are enabled when they are not supported)
        /// </summary>
        /// <param name="control">Control, which enable state will checked</param>
        /// <param name="designTime">Indicates wether or not the check is performed in design time / runtime mode</param>
		/// <returns>true, if control should be disabled, false in other case</returns>
        private bool IsControlRestrictedInternal(Control control, bool designTime)
        {
            // Starts as restricted, so a DiagnosticParameter binding or a missing application
            // service leaves the control disabled.
            bool isRestricted = true;
            SymbolTypes symbolType = SymbolTypes.Unknown;
            ISymbolControl symControl = control as ISymbolControl;
            bool isReadOnly = false;
            if (symControl != null)
            {
                // With several configurations, symbolType ends as that of the last non-null one.
                // isReadOnly keeps the last value that any configuration assigned.
                foreach (SymbolConfiguration symConfig in symControl.SymbolConfigurations.Values)
                {
                    if (symConfig != null)
                    {
                        symbolType = symConfig.SymbolType;
                        // At design time, read-only state comes from the symbol provider and only
                        // for system variables and members. Other types leave isReadOnly
                        // unchanged.
                        if (designTime)
                        {
                            if ((symbolType == SymbolTypes.SystemVariable || symbolType == SymbolTypes.SystemVariableMember) && ServiceContainer.Instance().SymbolProviderService != null)
                            {
                                isReadOnly = ServiceContainer.Instance().SymbolProviderService.IsSystemVariableReadOnly(symConfig);
                            }
                        }
                        else
                        {
                            // At run time the bound symbol's ReadOnly decides. Without a bound
                            // symbol the provider is asked, whatever the symbol type.
                            Symbol symbol = symControl.GetRuntimeSymbol(symConfig);
                            if (symbol != null)
                            {
                                isReadOnly = symbol.ReadOnly;
                            }
                            else if (ServiceContainer.Instance().SymbolProviderService != null)
                            {
                                isReadOnly = ServiceContainer.Instance().SymbolProviderService.IsSystemVariableReadOnly(symConfig);
                            }
                        }
                    }
                }
            }

            // Diagnostic parameters skip every host rule and stay restricted.
            if (symbolType != SymbolTypes.DiagnosticParameter)
            {
                IApplicationService service = ServiceContainer.Instance().ApplicationService;
                if (service != null)
                {
                    if (designTime)
                    {
                        // A read-only binding restricts the control at design time, before the
                        // host is looked at.
                        if (isReadOnly)
                        {
                            isRestricted = true;
                        }
                        else
                        {
                            // At design time, CANoePro and CANape enable everything. CANalyzerPro
                            // and Exp enable system variables and controls without a symbol type
                            // (Unknown). Every other host leaves the control restricted.
                            switch (ServiceContainer.Instance().ApplicationService.HostApplication)
                            {
                                case HostApplications.CANoePro:
                                case HostApplications.CANape:
                                    // everything enabled
                                    isRestricted = false;
                                    break;
                                case HostApplications.CANalyzerPro:
                                case HostApplications.CANalyzerExp:
                                    // enabled if symbol type is system var or unknown
                                    switch (symbolType)
                                    {
                                        case SymbolTypes.SystemVariable:
                                        case SymbolTypes.SystemVariableMember:
                                        case SymbolTypes.Unknown:
                                            isRestricted = false;
                                            break;
                                        default:
                                            isRestricted = true;
                                            break;
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // A read-only binding restricts the control at run time as well.
                        if (isReadOnly)
                        {
                            isRestricted = true;
                        }
                        else
                        {
                            // At run time, the CANoe variants listed and CANape enable the
                            // control. CANalyzerPro and Exp enable it only for a symbol-capable
                            // control bound to a system variable or member. Other hosts keep it
                            // restricted.
                            switch (service.HostApplication)
                            {
                                case HostApplications.CANoePro:
                                case HostApplications.CANoeRun:
                                case HostApplications.CANoePex:
                                case HostApplications.CANape:
                                    // everything enabled
                                    isRestricted = false;
                                    break;
                                case HostApplications.CANalyzerPro:
                                case HostApplications.CANalyzerExp:
                                    // enabled if symbol type is system variable
                                    if ((SupportsSymbols(control)) && ((symbolType == SymbolTypes.SystemVariable) || (symbolType == SymbolTypes.SystemVariableMember)))
                                    {
                                        isRestricted = false;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            return isRestricted;
        }

        /// <summary>
        /// Determines, if the passed control can be enabled or not. Therefore the value of the Enabled property is no indicator for that.
        /// It is possible, that the value of the Enabled property was manipulated by the user but the control must be enabled anyways. (e.g. CAN Monitor 
        /// and Message Sender)
        /// </summary>
        /// <param name="control">Control to check.</param>
        /// <returns>true, if the control can be enabled otherwise false</returns>
        private bool CanControlBeEnabledInternal(Control control)
        {
            // Starts false, so a symbol control must prove it has a bound runtime symbol.
            // Non-symbol controls, controls with no declared symbol types, and tab controls or
            // pages go to the else branch and can always be enabled.
            bool canBeEnabled = false;
            SymbolTypes symbolType = SymbolTypes.Unknown;
            ISymbolControl symControl = control as ISymbolControl;

            if (symControl != null && SupportsSymbols(control) && !(control is TabControl) && !(control is TabPage))
            {
                // Stops at the first configuration with a bound runtime symbol. When canBeEnabled
                // is true, symbolType therefore belongs to that configuration.
                foreach (SymbolConfiguration symConfig in symControl.SymbolConfigurations.Values)
                {
                    if (symConfig != null)
                    {
                        symbolType = symConfig.SymbolType;
                        Symbol symbol = symControl.GetRuntimeSymbol(symConfig);
                        if (symbol != null)
                        {
                            canBeEnabled = true;
                            break; 
                        }
                    }
                    // symbol is not null for at least on symbol in SymbolConfigurationColl
                }

                if (canBeEnabled)
                {
                    IApplicationService service = ServiceContainer.Instance().ApplicationService;
                    // Without an application service, a control with a bound symbol stays
                    // enableable.
                    if (service != null)
                    {
                        // The CANoe variants listed and CANape keep the control enabled.
                        // CANalyzerPro and Exp need a system variable or member. Any other host,
                        // CANalyzerFun included, disables it.
                        switch (service.HostApplication)
                        {
                            case HostApplications.CANoePro:
                            case HostApplications.CANoeRun:
                            case HostApplications.CANoePex:
                            case HostApplications.CANape:
                                // everything enabled
                                break;
                            case HostApplications.CANalyzerPro:
                            case HostApplications.CANalyzerExp:
                                // enabled only if symbol type is system variable
                                switch (symbolType)
                                {
                                    case SymbolTypes.SystemVariable:
                                    case SymbolTypes.SystemVariableMember:
                                        break;
                                    default:
                                        canBeEnabled = false;
                                        break;
                                }
                                break;
                            default:
                                canBeEnabled = false;
                                break;
                        }
                    }
                }
            }
            else
            {
                canBeEnabled = true;
            }


            return canBeEnabled;
        }

        /// <summary>
        /// Determines the symbol types, which the symbolControl supports; returns symboltypes list 
        /// </summary>
        /// <param name="control">Control</param>
        /// <returns>SymbolTypes enumeration</returns>
        private SymbolTypes SupportedSymbolTypes(Control control)
        {
            // Returns Unknown for null or non-symbol controls. Otherwise it reads the cache,
            // filling it from the control's type on the first miss.
            SymbolTypes supportedSymbolTypes = SymbolTypes.Unknown;

            if (control != null)
            {
                ISymbolControl symControl = control as ISymbolControl;
                if (symControl != null)
                {
                    string controlName = Utility.GetControlTypeName(control);
                    if(!mType2SymbolTypes.TryGetValue(controlName, out supportedSymbolTypes))
                    {
                        AddSymbolTypesAttributeToDictionary(controlName, control.GetType());
                        mType2SymbolTypes.TryGetValue(controlName, out supportedSymbolTypes);
                    }
                }
            }

            return supportedSymbolTypes;
        }

        /// <summary>
        /// Cache-only counterpart for a ready-made key. A name not filled yet gives Unknown.
        /// </summary>
        private SymbolTypes SupportedSymbolTypes(string controlTypeName)
        {
            SymbolTypes supportedSymbolTypes = SymbolTypes.Unknown;

            if(mType2SymbolTypes.TryGetValue(controlTypeName, out supportedSymbolTypes))
            {
                return supportedSymbolTypes;
            }

            return SymbolTypes.Unknown;
        }

        /// <summary>
        /// Determines, if the given control is indicator only, operating or undefined
        /// </summary>
        /// <param name="control">control</param>
        /// <returns>Operating, if control is operating only; Indicating, if control is indicating only; Undefined, if control supports both bahaviours</returns>
        private ControlUsingKind UsingTypeInternal(Control control)
        {
            // Null or non-symbol controls give Undefined without touching the cache.
            ControlUsingKind controlUsingKind = ControlUsingKind.Undefined;

            if (control != null)
            {
                ISymbolControl symControl = control as ISymbolControl;
                if (symControl != null)
                {
                    string controlName = Utility.GetControlTypeName(control);
                    if (!mType2ControlUsingKind.TryGetValue(controlName, out controlUsingKind))
                    {
                        AddControlUsingKindAttributeToDictionary(controlName, control.GetType());
                        mType2ControlUsingKind.TryGetValue(controlName, out controlUsingKind);
                    }
                }
            }

            return controlUsingKind;
        }

        private ControlUsingKind UsingTypeInternal(string controlTypeName, Control control = null)
        {
            ControlUsingKind controlUsingKind = ControlUsingKind.Undefined;

            if(mType2ControlUsingKind.TryGetValue(controlTypeName, out controlUsingKind))
            {
                return controlUsingKind;
            }

            return ControlUsingKind.Undefined;
        }

        /// <summary>
        /// Determines the symbol data types, which the controlproperty supports; returns SymbutDataTypes enumeration; returns SymbolDataTypes.Unknon,
        /// if the control does not support default controlproperties or supports symbols but it is not allowed to use custom size (e.g. Labels)
        /// </summary>
        /// <param name="control">Control</param>
        /// <param name="propertyName">Name of Property</param>
        /// <returns>SymbolDataTypes enumeration</returns>
        private SymbolDataTypes SupportedSymbolDataTypes(Control control, string propertyName)
        {
            // Null or non-symbol controls give Unknown.
            SymbolDataTypes supportedSymbolDataTypes = SymbolDataTypes.Unknown;

            if (control != null)
            {
                ISymbolControl symControl = control as ISymbolControl;
                if (symControl != null)
                {
                    Type tType = control.GetType();
                    string controlTypeName = Utility.GetControlTypeName(control);
                    string controlTypeNameWithProperty = Utility.GetControlTypeName(control, propertyName);

                    // The cache check and the read that follows both use the name with the
                    // property added, so each property is reflected once and keeps its own value.
                    if (!mType2SymbolDataType.TryGetValue(controlTypeNameWithProperty, out supportedSymbolDataTypes))
                    {
                        // The plain type name is passed as well, so filling a property key also
                        // updates the aggregated plain entry.
                        AddSymbolDataTypesAttributeToDictionary(controlTypeName, controlTypeNameWithProperty, control, control.GetType(), propertyName);
                        mType2SymbolDataType.TryGetValue(controlTypeNameWithProperty, out supportedSymbolDataTypes);
                    }
                }
            }
            
            return supportedSymbolDataTypes;
        }

        private SymbolDataTypes SupportedSymbolDataTypes(string controlTypeWithPropertyName)
        {
            SymbolDataTypes supportedSymbolDataTypes = SymbolDataTypes.Unknown;

            if(!mType2SymbolDataType.TryGetValue(controlTypeWithPropertyName, out supportedSymbolDataTypes))
            {
                return SymbolDataTypes.Unknown;
            }
            
            return supportedSymbolDataTypes;
        }
       
        #region Panel Attributes

        /// <summary>
        /// On a miss, the attribute of controlType is read and cached under controlTypeName. From
        /// then on the cached flag is returned.
        /// </summary>
        private bool InternalSymbolUsingInternal(string controlTypeName, Type controlType)
        {
            bool internalSymbolUsing = false;
            if (!mType2InternalSymbolUsing.TryGetValue(controlTypeName, out internalSymbolUsing))
            {
                AddInternalSymbolUsingAttributeToDictionary(controlTypeName, controlType);
                mType2InternalSymbolUsing.TryGetValue(controlTypeName, out internalSymbolUsing);
            }

            return internalSymbolUsing;
        }

        private SupportedDefaultProperties SupportedDefaultPropertiesInternal(string controlTypeName, Type controlType)
        {
            SupportedDefaultProperties supportedDefaultProperties = Panels.Common.SupportedDefaultProperties.None;

            // An empty name skips both the cache and reflection and returns None. The inner return
            // covers a lookup that still misses after the fill.
            if (!String.IsNullOrEmpty(controlTypeName) && !mType2DefaultProperties.TryGetValue(controlTypeName, out supportedDefaultProperties))
            {
                AddSupportedDefaultPropertiesAttributeToDictionary(controlTypeName, controlType);

                if (!mType2DefaultProperties.TryGetValue(controlTypeName, out supportedDefaultProperties))
                {
                    return Panels.Common.SupportedDefaultProperties.None;
                }
            }
            return supportedDefaultProperties;
        }

        private bool OnlyMonospaceFontsAllowedInternal(string controlTypeName, Type controlType)
        {
            bool onlyMonospaceFontsAllowed = false;

            // Follows the same pattern as the default properties: an empty name gives false
            // without caching.
            if (!String.IsNullOrEmpty(controlTypeName) && !mType2OnlyMonospaceFontAllowed.TryGetValue(controlTypeName, out onlyMonospaceFontsAllowed))
            {
                AddOnlyMonospaceFontAllowedAttributeToDictionary(controlTypeName, controlType);
                if (!mType2OnlyMonospaceFontAllowed.TryGetValue(controlTypeName, out onlyMonospaceFontsAllowed))
                {
                    return false;
                }
            }
            return onlyMonospaceFontsAllowed;
        }

        private bool IsControlProhibitedInternal(Control control, Boolean designTime)
        {
            IApplicationService service = ServiceContainer.Instance().ApplicationService;
            // Without a control or an application service, nothing is prohibited.
            if ((control == null) || service == null)
                return false;

            bool prohibited = false;
            bool onlyLampsSupported = false;
            
            // The out flag receives the attribute's ConsiderSymbolType. Below, it decides whether
            // signal-bound non-operating controls are exempt.
            HostApplications unsupportedApplications = this.UnsupportedApplicationsInternal(Utility.GetControlTypeName(control), control.GetType(), out onlyLampsSupported);
            HostApplications curApplication = service.HostApplication;
            bool readOnly = false;
            // This call also fills the using-kind cache for symbol controls.
            ControlUsingKind controlUsingKind = UsingTypeInternal(control);


            if (designTime)
            {
                // At design time, the control is prohibited only if the current host's flag is in
                // the unsupported mask. Symbol bindings are not consulted.
                if ((unsupportedApplications & curApplication) != 0)
                    prohibited = true;
                // else it is not supported, check later
            }
            else
            {   // check if none of the defined symbols (channel/asw/system var) is readonly (only symbols have a readonly property)
                SymbolTypes symbolType = SymbolTypes.Unknown;

                ISymbolControl symControl = control as ISymbolControl;
                if (symControl != null)
                {
                    SymbolTypes supportedSymbolTypes = SymbolTypes.Unknown;
                    // Fills the symbol type cache on a miss and reads it again, so the following
                    // test sees the declared mask.
                    if (!mType2SymbolTypes.TryGetValue(Utility.GetControlTypeName(control), out supportedSymbolTypes))
                    {
                        AddSymbolTypesAttributeToDictionary(Utility.GetControlTypeName(control), control.GetType());
                    }
                    if (mType2SymbolTypes.TryGetValue(Utility.GetControlTypeName(control), out supportedSymbolTypes))
                    {
                        // A control with declared symbol types starts as read-only. The loop below
                        // clears this once one bound runtime symbol is writable, so a symbol
                        // control with no bound symbols counts as read-only.
                        if (supportedSymbolTypes != SymbolTypes.Unknown)
                            readOnly = true;
                    }

                    // symbolType ends as the type of the writable configuration that stopped the
                    // loop, or otherwise of the last non-null configuration.
                    foreach (SymbolConfiguration symConfig in symControl.SymbolConfigurations.Values)
                    {
                        if (symConfig != null)
                        {
                            symbolType = symConfig.SymbolType;
                            Symbol symbol = symControl.GetRuntimeSymbol(symConfig);
                            if (symbol != null)
                            {
                                if (!symbol.ReadOnly)
                                {
                                    readOnly = false;
                                    break;
                                }
                            }
                        }
                    }
                }

                //check if control is indicating only, control has to be prohibited
                if ((readOnly) && (controlUsingKind == Panels.Common.ControlUsingKind.Operating))
                {
                    // An operating control with no writable bound symbol is prohibited before any
                    // host rule is consulted.
                    prohibited = true;
                }
                else if (unsupportedApplications != HostApplications.None)
                {
                    // This switch runs whenever the mask is non-empty, whether or not it contains
                    // the current host. The CANoe hosts listed and CANape prohibit nothing here.
                    switch (curApplication)
                    {
                        case HostApplications.CANoePro:
                        case HostApplications.CANoeRun:
                        case HostApplications.CANoePro | HostApplications.CANoeRun:
                        case HostApplications.CANoePex:
                        case HostApplications.CANape:
                            break;
                        case HostApplications.CANalyzerPro:
                        case HostApplications.CANalyzerExp:
                            // In CANalyzerPro and Exp, a symbol-capable control bound to something
                            // other than a system variable or member is prohibited if it is
                            // operating. A non-operating one is prohibited unless
                            // ConsiderSymbolType is set and it is bound to a signal.
                            if ((SupportsSymbols(control)) && 
                                (symbolType != SymbolTypes.SystemVariable) && 
                                (symbolType != SymbolTypes.SystemVariableMember))
                            {
                                if (controlUsingKind == Panels.Common.ControlUsingKind.Operating)
                                    prohibited = true;
                                else
                                { 
                                    // only show internal symbols for fieldbus signal type in exp and pro
                                    // CANape: show all supported symbol types
                                    
                                    // The exception list for indicating controls is only relevant for not supported symbol types.
                                    if ((onlyLampsSupported) && (symbolType == SymbolTypes.Signal))
                                        break;

                                    prohibited = true;            
                                }
                            }
                            break;
                        case HostApplications.CANalyzerFun:
                            // In CANalyzerFun the mask decides first: if it includes this host,
                            // the control is prohibited whatever its bindings.
                            if ((unsupportedApplications & HostApplications.CANalyzerFun) != 0)
                            {
                                prohibited = true;
                            }

                                // if only internal symbol is supported symbol, then it is allowed to be supported in this application
                            else if (SupportsSymbols(control))
                            {
                                // The exception list for indicating controls is only relevant for not supported symbol types.
                                if ((!onlyLampsSupported) || ((onlyLampsSupported) && (symbolType != SymbolTypes.Signal)))
                                {
                                    // Otherwise a symbol-capable control is prohibited unless
                                    // ConsiderSymbolType is set and its symbol type is Signal.
                                    prohibited = true;
                                }
                            }

                            break;
                        default:
                            break;
                    }
                }
            }

            return prohibited;
        }

        /// <summary>
        /// Scans every StructForAutomaticAttachAttribute on the control's type, and the last one
        /// with a non-empty StructName wins. An empty string means no struct.
        /// </summary>
        private string SupportedStructForAutomaticAttach(Control control)
        {
            string supportedStruct = "";

            if (control != null)
            {
                ISymbolControl symControl = control as ISymbolControl;
                if (symControl != null)
                {
                    Type tType = control.GetType();
                    object[] attributes = control.GetType().GetCustomAttributes(typeof(StructForAutomaticAttachAttribute), false);
                    StructForAutomaticAttachAttribute structAttribute = null;
                    if (attributes != null)
                    {
                        for (int attrCount = 0; attrCount < attributes.Length; attrCount++)
                        {
                            structAttribute = attributes[attrCount] as StructForAutomaticAttachAttribute;
                            if (structAttribute != null && structAttribute.StructName != "")
                            {
                                supportedStruct = structAttribute.StructName;
                            }
                        }
                    }
                }
            }
            return supportedStruct;
        }

        private SymbolDataTypes GetSupportedSymbolDataTypesInternal(string controlTypeName)
        {
            SymbolDataTypes supportedSymbolDataTypes = SymbolDataTypes.Unknown;

            if(!String.IsNullOrEmpty(controlTypeName) && !mType2SymbolDataType.TryGetValue(controlTypeName, out supportedSymbolDataTypes))
            {
                supportedSymbolDataTypes = SymbolDataTypes.Unknown;
            }

            return supportedSymbolDataTypes;
        }

        private void AddImageOfControlInternal(string controlTypeName, Bitmap image)
        {
            // The guard keeps Add from throwing on a name that is already registered.
            if(!mType2Image.ContainsKey(controlTypeName))
            {
                mType2Image.Add(controlTypeName, image);
            }
        }

        private Dictionary<string, Bitmap> GetToolboxImageDictionaryInternal()
        {
            return mType2Image;
        }

        #endregion

        #region AttributesToDictionary

        /// <summary>
        /// Fills the attribute caches for a control ahead of the cache-only string lookups. A
        /// MultiSymbolPanelControl is processed once per SymbolConfigurations key, so each property
        /// gets its own data type entry and the plain name gets their union. Any other control uses
        /// the plain name. A multi-symbol control with no keys adds nothing.
        /// </summary>
        public void AddAttributesToDictionary(Control control)
        {
            if (control != null)
            {
                if (control is MultiSymbolPanelControl)
                {
                    foreach (string propertyName in (control as MultiSymbolPanelControl).SymbolConfigurations.Keys)
                    {
                        AddAttributesToDictionary(control, propertyName);
                    }
                }
                else
                {
                    AddAttributesToDictionary(control, "");
                }
            }
        }

        /// <summary>
        /// Non-symbol controls are skipped. The per-type caches ignore the property, so only the
        /// first call for a type name fills them. Further properties change only the data type
        /// cache.
        /// </summary>
        private void AddAttributesToDictionary(Control control, string propertyName)
        {
            if (control != null)
            {
                ISymbolControl symControl = control as ISymbolControl;
                if (symControl != null)
                {
                    Type controlType = control.GetType();
                    string controlTypeName = Utility.GetControlTypeName(control);
                    string controlTypeNameWithProperty = Utility.GetControlTypeName(control, propertyName);

                    AddSymbolDataTypesAttributeToDictionary(controlTypeName, controlTypeNameWithProperty, control, controlType, propertyName);
                    AddSymbolTypesAttributeToDictionary(controlTypeName, controlType);
                    AddControlUsingKindAttributeToDictionary(controlTypeName, controlType);
                    AddSupportedDefaultPropertiesAttributeToDictionary(controlTypeName, controlType);
                    AddInternalSymbolUsingAttributeToDictionary(controlTypeName, controlType);
                    AddOnlyMonospaceFontAllowedAttributeToDictionary(controlTypeName, controlType);
                    AddHostApplicationsAttributeToDictionary(controlTypeName, controlType);
                }
            }
        }

        /// <summary>
        /// Fills the data type entry for the property key once. A plugin control takes the data
        /// types of the instance passed in, so the first plugin instance seen for a key decides the
        /// cached value. Other controls OR every named SupportedSymbolDataTypesAttribute that
        /// matches the property, or all named ones when propertyName is empty. For example,
        /// attributes Value:A and Text:B give A|B for "" and B for "Text". Unnamed attributes are
        /// ignored.
        /// </summary>
        private void AddSymbolDataTypesAttributeToDictionary(string controlTypeName, string controlTypeNameWithProperty, Control control, Type controlType, string propertyName)
        {
            SymbolDataTypes symbolDataTypes = SymbolDataTypes.Unknown;
            	
            if (!mType2SymbolDataType.ContainsKey(controlTypeNameWithProperty))
            {
                #region Plugin gets SymbolDataTypes from Container(User)
                if (control is PluginPanelControl)
                {
                    PluginPanelControl tmp = control as PluginPanelControl;
                    symbolDataTypes = tmp.SupportedDataTypes;
                }
                #endregion
                #region Other controls get SymbolDataTypes directly from the Control
                else
                {
                    object[] attributes = controlType.GetCustomAttributes(typeof(SupportedSymbolDataTypesAttribute), false);
                    SupportedSymbolDataTypesAttribute supportedSymbolDataTypesAttribute = null;

                    if (attributes != null)
                    {
                        for (int attrCount = 0; attrCount < attributes.Length; attrCount++)
                        {
                            supportedSymbolDataTypesAttribute = attributes[attrCount] as SupportedSymbolDataTypesAttribute;
                            if (supportedSymbolDataTypesAttribute != null && supportedSymbolDataTypesAttribute.Name != "")
                            {
                                if (propertyName == "" || propertyName == supportedSymbolDataTypesAttribute.Name)
                                {
                                    //Support for Multisymbol Controls
                                    symbolDataTypes |= supportedSymbolDataTypesAttribute.SupportedSymbolDataTypes;
                                }
                            }
                        }
                    }
                }
                #endregion
                // This Add cannot meet a duplicate key because of the ContainsKey guard above.
                mType2SymbolDataType.Add(controlTypeNameWithProperty, symbolDataTypes);

                // add to dictionary with key name only (without ".propertyname") for easier xml generation and load (preferences)
                if (!string.IsNullOrEmpty(propertyName))
                {
                    if (mType2SymbolDataType.ContainsKey(controlTypeName))
                    {
                        // ORing keeps the flags of properties already recorded under the plain
                        // name.
                        mType2SymbolDataType[controlTypeName] = mType2SymbolDataType[controlTypeName] | symbolDataTypes;
                    }
                    else
                    {
                        mType2SymbolDataType.Add(controlTypeName, symbolDataTypes);
                    }
                }
            }
        }

        private void AddSymbolTypesAttributeToDictionary(string controlTypeName, Type controlType)
        {
            // Empty names are not cached. Only the first SupportedSymbolTypesAttribute counts, and
            // without it Unknown is stored.
            if (!String.IsNullOrEmpty(controlTypeName) && !mType2SymbolTypes.ContainsKey(controlTypeName))
            {
                SymbolTypes supportedSymbolUsings = SymbolTypes.Unknown;
                object[] attributes = controlType.GetCustomAttributes(typeof(SupportedSymbolTypesAttribute), false);
                SupportedSymbolTypesAttribute supportedSymbolTypesAttribute = null;

                if (attributes != null && attributes.Length > 0 && (attributes[0] is SupportedSymbolTypesAttribute))
                {
                    supportedSymbolTypesAttribute = attributes[0] as SupportedSymbolTypesAttribute;
                }

                if (supportedSymbolTypesAttribute != null)
                {
                    supportedSymbolUsings = supportedSymbolTypesAttribute.SupportedSymbolTypes;
                }

                HostApplications appType = HostApplications.None;

                if (ServiceContainer.Instance().ApplicationService != null)
                {
                    appType = ServiceContainer.Instance().ApplicationService.HostApplication;
                }

                // In CANape, the first EnhancedSupportedSymbolTypesForCANapeAttribute adds its
                // types to the mask. In other hosts that attribute is not read.
                if (appType == HostApplications.CANape)
                {
                    object[] attributes1 = controlType.GetCustomAttributes(typeof(EnhancedSupportedSymbolTypesForCANapeAttribute), false);
                    EnhancedSupportedSymbolTypesForCANapeAttribute enhancedSupportedSymbolTypesForCANapeAttribute = null;

                    if (attributes1 != null && attributes1.Length > 0 && (attributes1[0] is EnhancedSupportedSymbolTypesForCANapeAttribute))
                    {
                        enhancedSupportedSymbolTypesForCANapeAttribute = attributes1[0] as EnhancedSupportedSymbolTypesForCANapeAttribute;
                    }
                    if (enhancedSupportedSymbolTypesForCANapeAttribute != null)
                    {
                        supportedSymbolUsings = supportedSymbolUsings | enhancedSupportedSymbolTypesForCANapeAttribute.EnhancedSupportedSymbolTypesForCANape;
                    }
                }

                mType2SymbolTypes.Add(controlTypeName, supportedSymbolUsings);
            }
        }

        private void AddControlUsingKindAttributeToDictionary(string controlTypeName, Type controlType)
        {
            if (!mType2ControlUsingKind.ContainsKey(controlTypeName))
            {
                ControlUsingKind controlUsingKind = ControlUsingKind.Undefined;
                object[] attributes = controlType.GetCustomAttributes(typeof(UsingTypeAttribute), false);
                UsingTypeAttribute usingTypeAttribute = null;

                if (attributes != null && attributes.Length > 0 && (attributes[0] is UsingTypeAttribute))
                {
                    usingTypeAttribute = attributes[0] as UsingTypeAttribute;
                }

                if (usingTypeAttribute != null)
                {
                    controlUsingKind = usingTypeAttribute.UsingType;
                }

                mType2ControlUsingKind.Add(controlTypeName, controlUsingKind);
            }
        }

        private void AddSupportedDefaultPropertiesAttributeToDictionary(string controlTypeName, Type controlType)
        {
            if (!mType2DefaultProperties.ContainsKey(controlTypeName))
            {
                SupportedDefaultProperties supportedDefaultProperty = Panels.Common.SupportedDefaultProperties.None;
                object[] attributes = controlType.GetCustomAttributes(typeof(SupportedDefaultPropertiesAttribute), false);
                SupportedDefaultPropertiesAttribute supportedDefaultPropertiesAttribute = null;

                if (attributes != null && attributes.Length > 0)
                {
                    supportedDefaultPropertiesAttribute = attributes[0] as SupportedDefaultPropertiesAttribute;
                }

                if (supportedDefaultPropertiesAttribute != null)
                {
                    supportedDefaultProperty = supportedDefaultPropertiesAttribute.SupportedDefaultProperties;
                }

                mType2DefaultProperties.Add(controlTypeName, supportedDefaultProperty);
            }
        }

        private void AddInternalSymbolUsingAttributeToDictionary(string controlTypeName, Type controlType)
        {
            if (!mType2InternalSymbolUsing.ContainsKey(controlTypeName))
            {
                bool internalSymbolUsing = false;
                object[] attributes = controlType.GetCustomAttributes(typeof(InternalSymbolUsingAttribute), false);

                if (attributes != null && attributes.Length > 0)
                {
                    // The first InternalSymbolUsingAttribute on the type supplies the flag.
                    internalSymbolUsing = (attributes[0] as InternalSymbolUsingAttribute).InternalSymbolUsing;
                }

                mType2InternalSymbolUsing.Add(controlTypeName, internalSymbolUsing);
            }
        }

        private void AddOnlyMonospaceFontAllowedAttributeToDictionary(string controlTypeName, Type controlType)
        {
            if (!mType2OnlyMonospaceFontAllowed.ContainsKey(controlTypeName))
            {
                bool onlyMonospaceFontsAllowed = false;
                object[] attributes = controlType.GetCustomAttributes(typeof(OnlyMonospaceFontsAllowedAttribute), false);
                OnlyMonospaceFontsAllowedAttribute onlyMonospaceFontsAllowedAttribute = null;

                if (attributes != null && attributes.Length > 0)
                {
                    onlyMonospaceFontsAllowedAttribute = attributes[0] as OnlyMonospaceFontsAllowedAttribute;
                }

                if (onlyMonospaceFontsAllowedAttribute != null)
                {
                    onlyMonospaceFontsAllowed = onlyMonospaceFontsAllowedAttribute.OnlyMonospaceFontsAllowed;
                }

                mType2OnlyMonospaceFontAllowed.Add(controlTypeName, onlyMonospaceFontsAllowed);
            }
        }

        private void AddHostApplicationsAttributeToDictionary(string controlTypeName, Type controlType)
        {
            if (!mType2HostApplications.ContainsKey(controlTypeName))
            {
                bool considerSymbolType = false;
                HostApplications unsupportedApplications = HostApplications.None;
                object[] attributes = controlType.GetCustomAttributes(typeof(UnsupportedApplicationsAttribute), false);
                UnsupportedApplicationsAttribute unsupportedApplicationsAttribute = null;

                if (attributes != null && attributes.Length > 0)
                {
                    unsupportedApplicationsAttribute = attributes[0] as UnsupportedApplicationsAttribute;
                }

                if (unsupportedApplicationsAttribute != null)
                {
                    unsupportedApplications = unsupportedApplicationsAttribute.UnsupportedApplications;
                    considerSymbolType = unsupportedApplicationsAttribute.ConsiderSymbolType;
                }

                // The name is listed only together with its first dictionary entry, so this path
                // adds no duplicates to mConsiderSymbolType.
                if (considerSymbolType)
                {
                    mConsiderSymbolType.Add(controlTypeName);
                }

                mType2HostApplications.Add(controlTypeName, unsupportedApplications);
            }
        }

        #endregion

        /// <summary>
        /// An empty name returns None with considerSymbolType false. Otherwise the mask is read or
        /// filled, and considerSymbolType is looked up in mConsiderSymbolType in both branches.
        /// </summary>
        private HostApplications UnsupportedApplicationsInternal(string controlTypeName, Type controlType, out bool considerSymbolType)
        {
            considerSymbolType = false;
            HostApplications unsupportedApplications = HostApplications.None;

            if (!string.IsNullOrEmpty(controlTypeName))
            {
                if (!mType2HostApplications.TryGetValue(controlTypeName, out unsupportedApplications))
                {
                    AddHostApplicationsAttributeToDictionary(controlTypeName, controlType);
                    if (!mType2HostApplications.TryGetValue(controlTypeName, out unsupportedApplications))
                    {
                        // Reached only if the fill above stored nothing for the name.
                        // considerSymbolType is then left false.
                        return HostApplications.None;
                    }

                    considerSymbolType = mConsiderSymbolType.Contains(controlTypeName);
                }
                else
                {
                    considerSymbolType = mConsiderSymbolType.Contains(controlTypeName);
                }
            }

            return unsupportedApplications;
        }

        #endregion
    }
}

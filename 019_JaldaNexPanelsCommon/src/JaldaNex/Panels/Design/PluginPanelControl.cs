/*
 * Hosts a panel control whose visible content comes from a plugin library loaded at run time.
 * Setting the library path and the control name, directly, through the A-prefixed aliases or
 * during Deserialize, calls AssignControl. AssignControl loads the assembly, creates the matching
 * type, docks its control inside this one and collects the plugin's own properties. Symbol values
 * reach the plugin through the shared ExchangeSymbolValue object, and the plugin sends values back
 * through SendValue. Colors are read and written on the plugin by reflection. The nested designer
 * puts the plugin's properties into the property grid and drops color properties the plugin does
 * not support, while an error label fills the control whenever no plugin control is shown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using JaldaNex.Panels.Common;

namespace JaldaNex.Panels.Design
{
    /// <summary>
    /// These attributes declare which symbol kinds, value data types and default properties the
    /// panel editor may offer for this control.
    /// </summary>
    [Designer(typeof(PluginPanelControl.DesignerPluginPanelControl))]
    [SupportedSymbolTypes(
        SymbolTypes.EnvironmentVariable
        | SymbolTypes.Signal
        | SymbolTypes.SystemVariable
        | SymbolTypes.Label
        | SymbolTypes.DiagnosticParameter
        | SymbolTypes.ServiceSignal
        | SymbolTypes.FunctionBusPort
    )]

    [SupportedSymbolDataTypes(
        SymbolDataTypes.Long
        | SymbolDataTypes.Double
        | SymbolDataTypes.String
        | SymbolDataTypes.ByteArray
        | SymbolDataTypes.LongArray
        | SymbolDataTypes.DoubleArray
        | SymbolDataTypes.LongLong
    )]
    [SupportedDefaultProperties(
        SupportedDefaultProperties.ForeColor
        | SupportedDefaultProperties.BackColor
        | SupportedDefaultProperties.DisplayOnly
        | SupportedDefaultProperties.TabIndex
    )]
    public class PluginPanelControl : SingleSymbolPanelControl, ISendHost
    {
        #region Plugin members
        #region Events
        // Raised if the plugin control has been loaded and its full name was set
        public event EventHandler PluginControlFullNameSet;
        #endregion Events
        /// <summary>
        /// Stays null until AssignControl finds and creates a matching type, so every member that
        /// forwards to the plugin checks it first.
        /// </summary>
        private Vector.PanelControlPlugin.IPluginPanelControl mPluginPanelControl = null;
        /// <summary>
        /// Holds the full path; Deserialize builds it from the application start folder, and
        /// Serialize writes back only the file name.
        /// </summary>
        private string mPluginControlLibNameCompletePath = "";
        /// <summary>
        /// Compared with the simple type name, without namespace, of each type in the loaded
        /// assembly.
        /// </summary>
        private string mPluginControlName = "";
        /// <summary>
        /// One exchange object per host, created in the constructor with this control as owner,
        /// handed to the plugin's Initialize and notified on every received value.
        /// </summary>
        private Common.ExtPanelControl.ExchangeSymbolValue mExchangeSymbolValue;
        /// <summary>
        /// Filled by AssignControl with one entry per property the plugin lists;
        /// SupportedProperties, ZSpecialProperties, Deserialize and the designer all read it.
        /// </summary>
        internal ExtPanelControlProperties mExternalControlProperties = new ExtPanelControlProperties();
        /// <summary>
        /// True while the back color follows the plugin's own default; Serialize writes BackColor
        /// only when this is false.
        /// </summary>
        private bool mIsBackColorAmbient = true;
        /// <summary>
        /// Visible exactly when no external control is shown, as set at the end of AssignControl.
        /// </summary>
        private Label mErrorLabel;
        #endregion Plugin members
        /// <summary>
        /// Initializes a new instance of PluginPanelControl
        /// </summary>
        public PluginPanelControl()
        {
            InitializeComponent();
            // Created here so it already exists when a library or control name is set, because
            // AssignControl passes it to the plugin.
            mExchangeSymbolValue = new Common.ExtPanelControl.ExchangeSymbolValue(this);
        }

        /// <summary>
        /// Initialize the control
        /// </summary>
        private void InitializeComponent()
        {
            this.mErrorLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mErrorLabel
            // 
            this.mErrorLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mErrorLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mErrorLabel.Location = new System.Drawing.Point(0, 0);
            this.mErrorLabel.Name = "label1";
            this.mErrorLabel.Size = new System.Drawing.Size(123, 97);
            this.mErrorLabel.TabIndex = 0;
            this.mErrorLabel.Text = JaldaNex.Panels.Design.Properties.StringResources.ErrLoadPluginControl;
            this.mErrorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PluginPanelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mErrorLabel);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initialize the configuration of the panel control
        /// </summary>
        /// <param name="panel">The panel</param>
        public override void Initialize(IHostPanel panel)
        {
            base.Initialize(panel);
            // If the plugin is already loaded, a display-only control keeps it disabled;
            // OnEnabledChanged later keeps it in step with this control's Enabled.
            if (mPluginPanelControl != null)
            {
                mPluginPanelControl.Enabled = !DisplayOnly;
            }
        }

        public override List<string> SupportedProperties
        {
            get
            {
                // Appends the two library settings and then every collected plugin property name,
                // in the order AssignControl found them.
                List<string> supportedProperties = base.SupportedProperties;
                supportedProperties.Add("PluginControlLibName");
                supportedProperties.Add("PluginControlName");
                foreach (ExtPanelControlProperty property in mExternalControlProperties)
                {
                    supportedProperties.Add(property.Name);
                }
                return supportedProperties;
            }
        }

        public override void OnRxValue(Symbol symbol)
        {
            base.OnRxValue(symbol);

            // Any exception raised while notifying the plugin is caught and dropped, so it never
            // leaves the receive path.
            if (mExchangeSymbolValue != null)
            {
                try
                {
                    mExchangeSymbolValue.OnValueChanged();
                }
                catch (Exception)
                {
                }
            }
        }

        public override void AddRuntimeSymbol(SymbolConfiguration symbolConfiguration, Symbol symbol)
        {
            base.AddRuntimeSymbol(symbolConfiguration, symbol);
            if (symbol != null)
            {
                // Seeds the exchange object with the symbol's current physical value, so the
                // plugin has data before the first receive.
                mExchangeSymbolValue.SymbolValueDatas = symbol.PhysValue;
            }
        }

        public override SymbolExchangeDataTypes WantsSymbolExchangeDataTypes(SymbolConfiguration symbolConfiguration)
        {
            // The answer is the same fixed set for every configuration.
            return SymbolExchangeDataTypes.Long
                    | SymbolExchangeDataTypes.Double
                    | SymbolExchangeDataTypes.String
                    | SymbolExchangeDataTypes.ByteArray
                    | SymbolExchangeDataTypes.LongArray
                    | SymbolExchangeDataTypes.DoubleArray;
        }

        /// <summary>
        /// Exposes the ambient flag directly; setting it changes only the flag, never the plugin's
        /// color.
        /// </summary>
        public bool AIsBackColorAmbient
        {
            get
            {
                return mIsBackColorAmbient;
            }
            set
            {
                mIsBackColorAmbient = value;
            }
        }

        [Category("Appearance "), DefaultValue(typeof(Color), "White")]
        [Editor(typeof(ColorEditorUI), typeof(UITypeEditor))]
        public override System.Drawing.Color ControlBackColor
        {
            get
            {
                // Without a plugin the getter reports White, the declared default; otherwise it
                // reads ControlBackColor on the plugin's concrete type by reflection.
                if (this.mPluginPanelControl == null)
                {
                    return Color.White;
                }
                Type myType = this.mPluginPanelControl.GetType();
                PropertyInfo myPropInfo = myType.GetProperty("ControlBackColor");
                object color = myPropInfo.GetValue(this.mPluginPanelControl, null);
                return (Color)color;

            }
            set
            {
                if (this.mPluginPanelControl == null)
                {
                    return;
                }
                Type myType = this.mPluginPanelControl.GetType();
                PropertyInfo myPropInfo = myType.GetProperty("ControlBackColor");
                Color controlBackColor = (Color)myPropInfo.GetValue(this.mPluginPanelControl, null);
                // Setting the current color again returns before any designer transaction is
                // opened.
                if (controlBackColor == value)
                {
                    return;
                }
                DesignerTransaction trans = this.StartTransaction("Background Color");
                if (value.Name == "0")
                {                                                       // 0 is displayed if no Background Color is set 
                    // Resetting marks the color as ambient again and hands Color.Empty to the
                    // plugin.
                    mIsBackColorAmbient = true;
                    myPropInfo.SetValue(this.mPluginPanelControl, Color.Empty, null);
                }
                else if (mIsBackColorAmbient)
                {
                    // While ambient, the plugin is reset to Color.Empty and the color it then
                    // reports is read back. Only if the requested color differs from that and the
                    // control has a parent does it leave ambient mode and apply the value.
                    // Example: if the plugin reports SystemColors.Control after the reset and the
                    // user picks Control, the flag stays true.
                    myPropInfo.SetValue(this.mPluginPanelControl, Color.Empty, null);
                    controlBackColor = (Color)myPropInfo.GetValue(this.mPluginPanelControl, null);
                    if ((this.Parent != null) && (value != controlBackColor))
                    {
                        mIsBackColorAmbient = false;
                        myPropInfo.SetValue(this.mPluginPanelControl, value, null);
                    }
                }
                else
                {
                    myPropInfo.SetValue(this.mPluginPanelControl, value, null);
                }
                // The transaction is committed on every path past the equality check, including
                // the one where the value was not applied.
                CommitTransaction(trans);

            }
        }

        [Category("Appearance "), DefaultValue(typeof(Color), "ControlText")]
        [Editor(typeof(ColorEditorUI), typeof(UITypeEditor))]
        public override System.Drawing.Color ControlForeColor
        {
            get
            {
                // Without a plugin the getter returns Black. Otherwise both accessors forward
                // ControlForeColor by reflection, with no transaction and no ambient tracking.
                if (this.mPluginPanelControl == null)
                {
                    return Color.Black;
                }
                Type myType = this.mPluginPanelControl.GetType();
                PropertyInfo myPropInfo = myType.GetProperty("ControlForeColor");
                object color = myPropInfo.GetValue(this.mPluginPanelControl, null);
                return (Color)color;
            }
            set
            {
                if (this.mPluginPanelControl == null)
                {
                    return;
                }
                Type myType = this.mPluginPanelControl.GetType();
                PropertyInfo myPropInfo = myType.GetProperty("ControlForeColor");
                myPropInfo.SetValue(this.mPluginPanelControl, value, null);
            }
        }

        /// <summary>
        /// Path and File Name of of the plugin control library. Applied automatically containing the plugin control wrapper.
        /// </summary>
        [Category("Settings ")]
        [DisplayName("Plugin Control Library Name")]
        [ReadOnly(true)]
        [MainProperty]
        public string PluginControlLibName
        {
            get
            {
                return this.mPluginControlLibNameCompletePath;
            }
            set
            {
                // Each setter reloads the plugin. The load happens only once both names are
                // non-empty, so Deserialize, which sets the library first, gets the real load from
                // the second call.
                this.mPluginControlLibNameCompletePath = value;
                AssignControl();
            }
        }

        /// <summary>
        /// Plugin control Name OfExtPanelControl. Applied automatically. Defines displayed plugin control
        /// </summary>
        [Category("Settings ")]
        [DisplayName("Plugin Control Name")]
        [ReadOnly(true)]
        [MainProperty]
        public string PluginControlName
        {
            get
            {
                return this.mPluginControlName;
            }
            set
            {
                this.mPluginControlName = value;
                AssignControl();
            }
        }

        /// <summary>
        /// Path and File Name of of the plugin control library. Applied automatically containing the plugin control wrapper.
        /// </summary>
        [Browsable(false)]
        public string APluginControlLibName
        {
            get
            {
                return PluginControlLibName;
            }
            set
            {
                // The alias routes through the public property, so setting it also triggers
                // AssignControl.
                PluginControlLibName = value;
            }
        }
        /// <summary>
        /// Plugin control Name OfExtPanelControl. Applied automatically. Defines displayed plugin control
        /// </summary>
        [Browsable(false)]
        public string APluginControlName
        {
            get
            {
                return PluginControlName;
            }
            set
            {
                PluginControlName = value;
            }
        }

        /// <summary>
        /// Gets/Sets the special properties
        /// </summary>
        [Browsable(false)]
        public string ZSpecialProperties
        {
            get
            {
                // Returns an empty string without a plugin; otherwise the plugin fills the string
                // through the ref parameter.
                string specialProperties = "";
                if (mPluginPanelControl != null)
                {
                    mPluginPanelControl.SerializeSupportedProperties(ref specialProperties);
                }
                return specialProperties;
            }
            set
            {
                if (mPluginPanelControl != null)
                {
                    // Once the plugin accepts the string, each cached descriptor value is read
                    // back from the plugin, so the grid shows the restored values.
                    if (mPluginPanelControl.DeserializeSupportedProperties(value))
                    {
                        foreach (ExtPanelControlProperty property in mExternalControlProperties)
                        {
                            Type myType = mPluginPanelControl.GetType();
                            PropertyInfo myPropInfo = myType.GetProperty(property.Name);
                            property.Value = myPropInfo.GetValue(mPluginPanelControl, null);
                        }
                    }
                }
            }
        }

        #region Serialize / Deserialize

        /// <summary>
        /// Deserializes the data from the serialization component
        /// </summary>
        /// <param name="serializationComponent">the serialization component</param>
        /// <returns>true if successful</returns>
        public override bool Deserialize(SerializationComponent serializationComponent)
        {
            SerializationProperty sp = null;
            SerializationProperties serProperties = serializationComponent.Properties;
            Color color = Color.Empty;

            // The library and control name are applied before base.Deserialize, so the plugin
            // exists when the remaining entries are read. Only a file name is stored, resolved
            // against the ControlLibraries folder; for example, Foo.dll becomes
            // StartupPath\ControlLibraries\Foo.dll.
            sp = serProperties["PluginControlLibName"];
            if (sp != null)
            {
                string controlLibrary = System.Windows.Forms.Application.StartupPath + "\\ControlLibraries\\";
                controlLibrary += sp.Value;
                PluginControlLibName = controlLibrary;
            }

            sp = serProperties["PluginControlName"];
            if (sp != null)
            {
                PluginControlName = sp.Value;
            }

            // A failure in any step only sets the result to false; reading continues with the next
            // entry.
            bool success = base.Deserialize(serializationComponent);

            // The saved Size is applied after AssignControl has sized the control from the plugin,
            // so the stored size wins.
            sp = serProperties["Size"];
            if (sp != null)
            {
                Size sz;
                if (!SerializationComponent.Deserialize(sp.Value, out sz))
                {
                    success = false;
                }
                else
                {
                    Size = sz;
                }
            }

            if (mPluginPanelControl != null)
            {
                // Colors are read only for plugins that support them. A read back color is applied
                // to the plugin, becomes the default and clears the ambient flag, so the next save
                // writes it again.
                if (mPluginPanelControl.SupportsPropertyBackColor)
                {
                    sp = serProperties["BackColor"];
                    if (sp != null)
                    {
                        if (!SerializationComponent.Deserialize(sp.Value, out color))
                        {
                            success = false;
                        }
                        else
                        {
                            this.mPluginPanelControl.ControlBackColor = color;
                            DefaultControlBackColor = color;
                            mIsBackColorAmbient = false;
                        }
                    }
                }

                if (mPluginPanelControl.SupportsPropertyForeColor)
                {
                    sp = serProperties["ForeColor"];
                    if (sp != null)
                    {
                        if (!SerializationComponent.Deserialize(sp.Value, out color))
                        {
                            success = false;
                        }
                        else
                        {
                            this.mPluginPanelControl.ControlForeColor = color;
                            DefaultControlForeColor = color;
                        }
                    }
                }

                if (mPluginPanelControl != null)
                {
                    sp = serProperties["SpecialProperties"];
                    if (sp != null)
                    {
                        // Uses the same refresh of the cached descriptor values as the
                        // ZSpecialProperties setter.
                        if (!mPluginPanelControl.DeserializeSupportedProperties(sp.Value))
                        {
                            success = false;
                        }
                        else
                        {
                            foreach (ExtPanelControlProperty property in mExternalControlProperties)
                            {
                                Type myType = mPluginPanelControl.GetType();
                                PropertyInfo myPropInfo = myType.GetProperty(property.Name);
                                property.Value = myPropInfo.GetValue(mPluginPanelControl, null);
                            }
                        }
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Serialisiert die Daten in die Datei
        /// </summary>
        /// <param name="serializationComponent">the serialization component</param>
        /// <returns>true if successful</returns>
        public override bool Serialize(SerializationComponent serializationComponent)
        {
            bool success = true;
            // Fuege unsere eigenen Properties ein
            SerializationProperties serProperties = serializationComponent.Properties;

            string strValue = null;

            // Plugin Control library name
            RemoveSerializationProperty("PluginControlLibName");
            // Each key is removed before it is conditionally added again, so repeated saves leave
            // a single entry and an emptied value leaves none. Only the file name of the library
            // is written.
            if (PluginControlLibName != "")
            {
                string controlLibrary = Path.GetFileName(PluginControlLibName);
                serProperties.Add(new SerializationProperty("PluginControlLibName", controlLibrary));
            }

            // Plugin Control name
            RemoveSerializationProperty("PluginControlName");
            if (PluginControlName != "")
            {
                serProperties.Add(new SerializationProperty("PluginControlName", PluginControlName));
            }

            if (mPluginPanelControl != null)
            {
                // Background Color
                if (mPluginPanelControl.SupportsPropertyBackColor)
                {
                    RemoveSerializationProperty("BackColor");
                    // BackColor is written only when the user chose it and it differs from
                    // SystemColors.Control; an ambient color or a Control color leaves no entry.
                    if (!mIsBackColorAmbient && mPluginPanelControl.ControlBackColor != System.Drawing.SystemColors.Control)
                    {
                        if (!SerializationComponent.Serialize(mPluginPanelControl.ControlBackColor, out strValue))
                        {
                            success = false;
                        }
                        else
                        {
                            serProperties.Add(new SerializationProperty("BackColor", strValue));
                        }
                    }
                }

                // Foreground Color
                if (mPluginPanelControl.SupportsPropertyForeColor)
                {
                    RemoveSerializationProperty("ForeColor");
                    // ForeColor is written only when it differs from SystemColors.ControlText,
                    // which Deserialize then leaves as the plugin's own default.
                    if (mPluginPanelControl.ControlForeColor != System.Drawing.SystemColors.ControlText)
                    {
                        if (!SerializationComponent.Serialize(mPluginPanelControl.ControlForeColor, out strValue))
                        {
                            success = false;
                        }
                        else
                        {
                            serProperties.Add(new SerializationProperty("ForeColor", strValue));
                        }
                    }
                }

                if (mPluginPanelControl != null)
                {
                    RemoveSerializationProperty("SpecialProperties");
                    // The plugin's own properties go into one string under SpecialProperties,
                    // which Deserialize and ZSpecialProperties read back.
                    if (!mPluginPanelControl.SerializeSupportedProperties(ref strValue))
                    {
                        success = false;
                    }
                    else
                    {
                        serProperties.Add(new SerializationProperty("SpecialProperties", strValue));
                    }
                }
            }

            // The base entries are written after this control's own entries, and a base failure
            // only sets the result to false.
            if (!base.Serialize(serializationComponent))
            {
                success = false;
            }
            return success;
        }

        #endregion Serialize / Deserialize

        #region ISendHost Members

        /// <summary>
        /// Trigger for plugin to send the value
        /// </summary>
        public void SendValue()
        {
            // The plugin calls this through ISendHost to push its current value out through
            // TxValue.
            TxValue();
        }

        #endregion

        #region Private Methods

        public SymbolDataTypes SupportedDataTypes
        {
            get
            {
                SymbolDataTypes dataTypes = SymbolDataTypes.Unknown;
                // Plugins that do not implement IProvidesSupportedDataTypes default to Long and
                // Double.
                Vector.PanelControlPlugin.IProvidesSupportedDataTypes pluginSupportedDataTypes = mPluginPanelControl as Vector.PanelControlPlugin.IProvidesSupportedDataTypes;
                if (pluginSupportedDataTypes != null)
                {
                    Vector.PanelControlPlugin.ExchangeSymbolDataType dataTypesPlugin = pluginSupportedDataTypes.SupportedDataTypes;
                    // Each plugin flag is tested separately and OR-ed into the host flags,
                    // starting from Unknown. Example: plugin Double|String gives host
                    // Double|String, and plugin bits with no host counterpart are ignored.
                    if ((dataTypesPlugin & Vector.PanelControlPlugin.ExchangeSymbolDataType.Long) == Vector.PanelControlPlugin.ExchangeSymbolDataType.Long)
                    {
                        dataTypes |= SymbolDataTypes.Long;
                    }
                    if ((dataTypesPlugin & Vector.PanelControlPlugin.ExchangeSymbolDataType.LongLong) == Vector.PanelControlPlugin.ExchangeSymbolDataType.LongLong)
                    {
                        dataTypes |= SymbolDataTypes.LongLong;
                    }
                    if ((dataTypesPlugin & Vector.PanelControlPlugin.ExchangeSymbolDataType.Double) == Vector.PanelControlPlugin.ExchangeSymbolDataType.Double)
                    {
                        dataTypes |= SymbolDataTypes.Double;
                    }
                    if ((dataTypesPlugin & Vector.PanelControlPlugin.ExchangeSymbolDataType.String) == Vector.PanelControlPlugin.ExchangeSymbolDataType.String)
                    {
                        dataTypes |= SymbolDataTypes.String;
                    }
                    if ((dataTypesPlugin & Vector.PanelControlPlugin.ExchangeSymbolDataType.ByteArray) == Vector.PanelControlPlugin.ExchangeSymbolDataType.ByteArray)
                    {
                        dataTypes |= SymbolDataTypes.ByteArray;
                    }
                    if ((dataTypesPlugin & Vector.PanelControlPlugin.ExchangeSymbolDataType.LongArray) == Vector.PanelControlPlugin.ExchangeSymbolDataType.LongArray)
                    {
                        dataTypes |= SymbolDataTypes.LongArray;
                    }
                    if ((dataTypesPlugin & Vector.PanelControlPlugin.ExchangeSymbolDataType.DoubleArray) == Vector.PanelControlPlugin.ExchangeSymbolDataType.DoubleArray)
                    {
                        dataTypes |= SymbolDataTypes.DoubleArray;
                    }
                }
                else
                {
                    dataTypes = SymbolDataTypes.Long | SymbolDataTypes.Double;
                }
                return dataTypes;
            }
        }

        /// <summary>
        /// Assign plugin control dll to external control
        /// </summary>
        private void AssignControl()
        {
            // Cleared first, so that any failed load ends with the error label visible.
            ExternalPanelControl = null;

            // Loading is attempted only when both names are non-empty and the file exists;
            // otherwise only the label visibility is updated.
            if ((this.mPluginControlLibNameCompletePath != "") && (this.mPluginControlName != "") && System.IO.File.Exists(this.PluginControlLibName))
            {
                // The control is detached from its parent while its content is replaced and
                // reattached at the end of the block.
                Control parentCtrl = this.Parent;
                this.Parent = null;
                Assembly pluginAssembly = null;

                // Load exceptions are swallowed, which leaves pluginAssembly null and skips the
                // search.
                try
                {
                    // Load assembly 
                    pluginAssembly = Assembly.LoadFrom(this.PluginControlLibName);
                }
                catch (Exception)
                {
                }

                if (pluginAssembly != null)
                {
                    // look for a type that implements IPluginPanelControl 
                    Type pluginType = null;
                    try
                    {
                        // Takes the first type that implements an interface named
                        // IPluginPanelControl and has the configured simple name; an exception
                        // from GetTypes ends the search with no type.
                        Type[] types = pluginAssembly.GetTypes();
                        foreach (Type type in types)
                        {
                            if (type.GetInterface("IPluginPanelControl") != null)
                            {
                                if (type.Name == this.PluginControlName)
                                {
                                    pluginType = type;
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }

                    if (null != pluginType)
                    {
                        // found it, now create one
                        object plugin = Activator.CreateInstance(pluginType);
                        // GetInterface matched only by name, so this checks against the real
                        // interface type before casting.
                        if (plugin is Vector.PanelControlPlugin.IPluginPanelControl)
                        {
                            // found it, assign Plugin Control to external control
                            mPluginPanelControl = plugin as Vector.PanelControlPlugin.IPluginPanelControl;
                            // The external control is fetched before the plugin's Initialize
                            // receives the shared exchange object.
                            ExternalPanelControl = mPluginPanelControl.ExternalControl;
                            mPluginPanelControl.Initialize(mExchangeSymbolValue);
                            if (ExternalPanelControl != null)
                            {
                                this.Controls.Add(ExternalPanelControl);
                                // The size comes from the plugin's control, with 50 as fallback
                                // for zero or negative values; Deserialize later overrides it with
                                // the saved Size.
                                this.Width = ExternalPanelControl.Width > 0 ? ExternalPanelControl.Width : 50;
                                this.Height = ExternalPanelControl.Height > 0 ? ExternalPanelControl.Height : 50;
                                this.ExternalPanelControl.Dock = DockStyle.Fill;

                                // For each name the plugin lists, reads the current value and any
                                // DisplayName and Category attributes by reflection; a missing
                                // attribute leaves an empty string.
                                foreach (string property in mPluginPanelControl.SupportedProperties)
                                {
                                    Type myType = mPluginPanelControl.GetType();
                                    PropertyInfo myPropInfo = myType.GetProperty(property);
                                    object value = myPropInfo.GetValue(mPluginPanelControl, null);
                                    string displayName = "";
                                    string category = "";
                                    object[] attributeDisplayName = myPropInfo.GetCustomAttributes(typeof(DisplayNameAttribute), true);
                                    object[] attributeCategory = myPropInfo.GetCustomAttributes(typeof(CategoryAttribute), true);
                                    if (attributeDisplayName.Length > 0)
                                    {
                                        displayName = (attributeDisplayName[0] as DisplayNameAttribute).DisplayName;
                                    }
                                    if (attributeCategory.Length > 0)
                                    {
                                        category = (attributeCategory[0] as CategoryAttribute).Category;
                                    }
                                    ExtPanelControlProperty extProperty = new ExtPanelControlProperty(mPluginPanelControl, property, value, false, true, displayName, category);
                                    mExternalControlProperties.Add(extProperty);
                                }
                            }
                            // Raised after a successful creation, even when the plugin supplies no
                            // external control.
                            if (PluginControlFullNameSet != null)
                            {
                                PluginControlFullNameSet(this, new EventArgs());
                            }
                        }
                    }
                }
                this.Parent = parentCtrl;
            }
            // Runs whether or not a load was attempted.
            mErrorLabel.Visible = (ExternalPanelControl == null);
        }
        #endregion Private Methods

        #region Public Methods

        /// <summary>
        /// Returns the PluginControl owned by the PanelControl
        /// </summary>
        public Vector.PanelControlPlugin.IPluginPanelControl PanelControlPlugin
        {
            get
            {
                return mPluginPanelControl;
            }
        }

        private Control ExternalPanelControl
        {
            get;
            set;
        }

        /// <summary>
        /// Keeps the plugin's Enabled in step with this control after the base handling.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            if (mPluginPanelControl != null)
            {
                mPluginPanelControl.Enabled = Enabled;
            }
        }
        #endregion Public Methods

        #region Designer

        internal class DesignerPluginPanelControl : SingleSymbolPanelControlDesigner
        {

            public DesignerPluginPanelControl()
            {
            }

            protected override void PreFilterProperties(IDictionary properties)
            {

                // Before base filtering, each collected plugin property is stored under its name
                // and wrapped in ExtPropertyDescriptor, replacing any entry with the same name.
                if (this.Control != null)
                {
                    PluginPanelControl panel = this.Control as PluginPanelControl;
                    if (panel != null)
                    {
                        if (panel.PanelControlPlugin != null)
                        {
                            for (int index = 0; index < panel.mExternalControlProperties.Count; index++)
                            {
                                ExtPanelControlProperty extProp = panel.mExternalControlProperties[index];
                                properties[extProp.Name] = new ExtPropertyDescriptor(ref extProp, null);
                            }
                        }
                    }
                }
                base.PreFilterProperties(properties);
            }

            protected override void PostFilterProperties(IDictionary properties)
            {
                base.PostFilterProperties(properties);
                PluginPanelControl panel = this.Control as PluginPanelControl;
                if (panel != null)
                {
                    if (panel.PanelControlPlugin != null)
                    {
                        // Collects the ControlBackColor and ControlForeColor entries the plugin
                        // does not support, paired with their dictionary keys. Changes are applied
                        // afterwards, since the dictionary cannot be modified while it is
                        // enumerated.
                        List<Runtime.HideProperty> removeDescriptor = new List<Runtime.HideProperty>(properties.Count);
                        Runtime.HideProperty prop;
                        IEnumerator enumerator = (properties.Keys).GetEnumerator();
                        // The key enumerator is advanced once per value, so each descriptor is
                        // paired with the key at the same position.
                        enumerator.MoveNext();
                        foreach (PropertyDescriptor descriptor in properties.Values)
                        {
                            // Handle Default Properties
                            if ((!panel.PanelControlPlugin.SupportsPropertyBackColor && descriptor.Name == "ControlBackColor")
                                    || (!panel.PanelControlPlugin.SupportsPropertyForeColor && descriptor.Name == "ControlForeColor"))
                            {
                                prop.key = enumerator.Current;
                                prop.propDesc = descriptor;
                                removeDescriptor.Add(prop);
                            }
                            enumerator.MoveNext();
                        }
                        PropertyDescriptor removeDescr;
                        foreach (Runtime.HideProperty hideProp in removeDescriptor)
                        {
                            // Entries with these names are wrapped with Browsable(false) and
                            // EditorBrowsable(Never) instead of being removed; all others are
                            // removed from the dictionary.
                            if ((hideProp.propDesc.Name == "Name")
                                || (hideProp.propDesc.Name == "Location")
                                || (hideProp.propDesc.Name == "MaximumSize")
                                || (hideProp.propDesc.Name == "MinimumSize")
                                || (hideProp.propDesc.Name == "DrawGrid")
                                || (hideProp.propDesc.Name == "GridSize")
                                || (hideProp.propDesc.Name == "SnapToGrid")
                                )
                            {
                                // Encapsulate the old property and hide it
                                removeDescr = hideProp.propDesc;
                                removeDescr = TypeDescriptor.CreateProperty(removeDescr.ComponentType, removeDescr, new BrowsableAttribute(false), new EditorBrowsableAttribute(EditorBrowsableState.Never));
                                properties[hideProp.key] = removeDescr;
                            }
                            else
                            {
                                // Remove the old property completely
                                properties.Remove(hideProp.key);
                            }
                        }
                    }
                }
            }
        }
        #endregion Designer
    }

}

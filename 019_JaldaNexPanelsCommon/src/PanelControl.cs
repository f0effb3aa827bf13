/*
 * Base for the controls on a panel. The panel attaches a control with Initialize, which stores the
 * host that is later used to show or hide the value-not-set indicator, and detaches it with
 * Deinitialize. Changes to the name and to the display-only flag are announced through
 * PropertyChanged. Deserialize keeps the component it read. Serialize removes from that kept copy
 * every property it writes itself and then appends whatever is left, so properties this class does
 * not know survive a load and a save. The symbol interface members are inert defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Base of the controls placed on a panel: the panel it lives on, its name and view model,
    /// the display-only flag, its colours, and the (de)serialization of its common properties.
    /// The symbol members do nothing here; the symbol-bound subclasses override them.
    /// </summary>
    public class PanelControl : UserControl, IPanelControl, ISymbolControl, ISerializableControl, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Set by Initialize or by the Panel setter and cleared by Deinitialize. The indicator
        /// methods do nothing while it is null.
        /// </summary>
        protected IHostPanel mPanel;
        /// <summary>
        /// The component last given to Deserialize. The properties still left in it are the ones
        /// carried over into the next Serialize.
        /// </summary>
        private SerializationComponent mSerializationComponent;
        private bool mDisplayOnly;

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Initialization

        /// <summary>
        /// Called by the panel when it initializes its controls.
        /// </summary>
        public virtual void Initialize(IHostPanel panel)
        {
            mPanel = panel;
        }

        /// <summary>
        /// Called by the panel when it deinitializes its controls.
        /// </summary>
        public virtual void Deinitialize(IPanel panel)
        {
            mPanel = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The panel the control is initialized on; null before Initialize.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IHostPanel Panel
        {
            get { return mPanel; }
            set { mPanel = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ControlName
        {
            get { return Name; }
            set
            {
                // Only a real change renames the control and raises PropertyChanged, so assigning
                // the same name notifies nobody.
                if (Name != value)
                {
                    Name = value;
                    NotifyPropertyChanged("ControlName");
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ControlViewModel ControlViewModel { get; set; }

        /// <summary>
        /// The designer core of the control's designer, while one is attached.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PanelControlDesignerCore DesignerCore { get; set; }

        /// <summary>
        /// A display-only control shows values and sends none.
        /// </summary>
        [Category("Settings "), DefaultValue(false)]
        public virtual bool DisplayOnly
        {
            get { return mDisplayOnly; }
            set
            {
                // PropertyChanged is raised only on an actual change. Deserialize goes through
                // this setter too, so loading a true flag into a control that is not display-only
                // notifies listeners.
                if (mDisplayOnly != value)
                {
                    mDisplayOnly = value;
                    NotifyPropertyChanged("DisplayOnly");
                }
            }
        }

        [Category("Appearance ")]
        public virtual Color ControlBackColor
        {
            // Maps straight onto BackColor but gives the designer its own entry. Serialize
            // compares it with DefaultControlBackColor.
            get { return BackColor; }
            set { BackColor = value; }
        }

        [Category("Appearance ")]
        public virtual Color ControlForeColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        /// <summary>
        /// The back colour Serialize leaves out.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color DefaultControlBackColor { get; set; } = SystemColors.Control;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color DefaultControlForeColor { get; set; } = SystemColors.ControlText;

        /// <summary>
        /// Whether the panel shows its value-not-set indicator beside the control.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ValueNotSetProviderShown { get; set; }

        /// <summary>
        /// The designer properties the control shows.
        /// </summary>
        [Browsable(false)]
        public virtual List<string> SupportedProperties
        {
            get
            {
                // A new list is built on every read, so a caller can change the returned list
                // without affecting later reads. The property is virtual, so a subclass can return
                // a different set.
                return new List<string> { "ControlName", "Location", "Size", "ControlBackColor", "ControlForeColor", "Font", "DisplayOnly", "TabIndex" };
            }
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Writes the colours, font and display-only flag where they differ from the defaults,
        /// and the properties read before that this class does not know.
        /// </summary>
        public virtual bool Serialize(SerializationComponent serializationComponent)
        {
            // success starts as true and is ANDed with each step. One failing property makes the
            // result false, while the properties after it are still written.
            bool success = true;
            string valueAsString;
            SerializationProperties props = serializationComponent.Properties;

            // The property is dropped from the kept component before it is written, so the final
            // copy loop cannot add a stale second BackColor. The same pattern repeats for every
            // property below.
            RemoveSerializationProperty("BackColor");
            if (ControlBackColor != DefaultControlBackColor)
            {
                // The && short-circuits, so nothing is added when the colour cannot be turned into
                // a string.
                success &= SerializationComponent.Serialize(ControlBackColor, out valueAsString) && props.Add(new SerializationProperty("BackColor", valueAsString));
            }
            RemoveSerializationProperty("ForeColor");
            if (ControlForeColor != DefaultControlForeColor)
            {
                success &= SerializationComponent.Serialize(ControlForeColor, out valueAsString) && props.Add(new SerializationProperty("ForeColor", valueAsString));
            }
            RemoveSerializationProperty("Font");
            // The font is compared with the static Control.DefaultFont, so a font equal to it is
            // not written.
            if (!Font.Equals(DefaultFont))
            {
                success &= SerializationComponent.Serialize(Font, out valueAsString) && props.Add(new SerializationProperty("Font", valueAsString));
            }
            RemoveSerializationProperty("DisplayOnly");
            // Only a true flag is written. When the entry is missing, Deserialize leaves the flag
            // at its initial false.
            if (DisplayOnly)
            {
                success &= SerializationComponent.Serialize(DisplayOnly, out valueAsString) && props.Add(new SerializationProperty("DisplayOnly", valueAsString));
            }
            // When Serialize writes into the same component it read, the leftover properties are
            // already in it, and copying them would duplicate them. Otherwise every property not
            // removed above is appended unchanged. For example, a loaded component holding
            // BackColor and one unknown property has only the unknown one left here, and that one
            // is appended.
            if (mSerializationComponent != null && mSerializationComponent != serializationComponent)
            {
                foreach (SerializationProperty serializationProperty in mSerializationComponent.Properties)
                {
                    props.Add(serializationProperty);
                }
            }
            return success;
        }

        /// <summary>
        /// Reads the properties Serialize writes; the component is kept so that properties of
        /// newer versions are written back.
        /// </summary>
        public virtual bool Deserialize(SerializationComponent serializationComponent)
        {
            bool success = true;
            // The component is stored before anything is read, so that Serialize can later remove
            // the known properties from it and write back the rest.
            mSerializationComponent = serializationComponent;
            SerializationProperties props = serializationComponent.Properties;

            // A missing property leaves the current value as it is. A value that fails to parse
            // marks the result false, but reading continues with the next property.
            SerializationProperty prop = props["BackColor"];
            Color color;
            if (prop != null)
            {
                if (SerializationComponent.Deserialize(prop.Value, out color))
                {
                    ControlBackColor = color;
                }
                else
                {
                    success = false;
                }
            }
            prop = props["ForeColor"];
            if (prop != null)
            {
                if (SerializationComponent.Deserialize(prop.Value, out color))
                {
                    ControlForeColor = color;
                }
                else
                {
                    success = false;
                }
            }
            prop = props["Font"];
            if (prop != null)
            {
                Font font;
                if (SerializationComponent.Deserialize(prop.Value, out font))
                {
                    // Assigning Font goes through Control.Font, so child controls that have no
                    // font of their own follow it.
                    Font = font;
                }
                else
                {
                    success = false;
                }
            }
            prop = props["DisplayOnly"];
            if (prop != null)
            {
                bool displayOnly;
                if (SerializationComponent.Deserialize(prop.Value, out displayOnly))
                {
                    DisplayOnly = displayOnly;
                }
                else
                {
                    success = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Removes a property from the ones read by Deserialize, so Serialize does not write it
        /// twice.
        /// </summary>
        protected void RemoveSerializationProperty(string name)
        {
            // Before Deserialize has run there is no kept component, so there is nothing to
            // remove.
            if (mSerializationComponent != null)
            {
                mSerializationComponent.Properties.Remove(name);
            }
        }

        #endregion

        #region Designer transactions and indicators

        internal DesignerTransaction StartTransaction(string transactionName)
        {
            // Both transaction helpers pass the control's Site and DesignMode to Transaction,
            // which decides how a transaction is handled.
            return Transaction.StartTransaction(this, Site, DesignMode, transactionName);
        }

        internal void CommitTransaction(DesignerTransaction transaction)
        {
            Transaction.CommitTransaction(this, Site, DesignMode, transaction);
        }

        /// <summary>
        /// Shows the panel's value-not-set indicator beside the control.
        /// </summary>
        public void AddValueNotSetIndicatorProvider()
        {
            // Does nothing until the control has been initialized on a panel. The same holds for
            // removing the indicator.
            if (mPanel != null)
            {
                mPanel.AddControlValueNotSetIndicatorProvider(this);
            }
        }

        public void RemoveValueNotSetIndicatorProvider()
        {
            if (mPanel != null)
            {
                mPanel.RemoveControlValueNotSetIndicatorProvider(this);
            }
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a listener removed between the null check
            // and the call cannot cause a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region ISymbolControl

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Dictionary<string, SymbolConfiguration> SymbolConfigurations
        {
            // Each read returns a fresh empty dictionary, and the setter keeps nothing. Only a
            // subclass that overrides this member holds symbol configurations.
            get { return new Dictionary<string, SymbolConfiguration>(); }
            set { }
        }

        public virtual SymbolConfiguration GetSymbolConfiguration(string symbolPropertyName)
        {
            return null;
        }

        public virtual Symbol GetRuntimeSymbol(SymbolConfiguration symbolConfiguration)
        {
            return null;
        }

        public virtual void OnRxValue(Symbol symbol)
        {
        }

        public virtual SymbolValueTypes GetSymbolValueType(SymbolConfiguration symbolConfiguration)
        {
            // Physical values are the value type used unless a subclass overrides this choice.
            return SymbolValueTypes.Phys;
        }

        public virtual void SymbolChanged(string symbolPropertyName, SymbolConfiguration symbolConfiguration, DefaultDatabaseSettings defaultDatabaseSettings, bool initialize)
        {
        }

        public virtual SymbolExchangeDataTypes WantsSymbolExchangeDataTypes(SymbolConfiguration symbolConfiguration)
        {
            return SymbolExchangeDataTypes.Unknown;
        }

        public virtual void BeginUpdate()
        {
        }

        public virtual void EndUpdate()
        {
        }

        public virtual void AddRuntimeSymbol(SymbolConfiguration symbolConfiguration, Symbol symbol)
        {
        }

        public virtual void RemoveRuntimeSymbol(SymbolConfiguration symbolConfiguration)
        {
        }

        public virtual void GetControlTooltip(ref SymbolTypes symbolType, ref string tooltip)
        {
        }

        [Browsable(false)]
        public Control SymbolControl
        {
            // The control itself is the WinForms control handed to the symbol code.
            get { return this; }
        }

        public virtual void InitializeSymbolConfigurations()
        {
        }

        public virtual GeneralError CheckSymbolDataTypes()
        {
            return null;
        }

        public virtual GeneralError CheckRuntimeSymbol(SymbolConfiguration symbolConfiguration)
        {
            return null;
        }

        public virtual bool NeedsUnit(string propertyName)
        {
            return false;
        }

        public virtual void RegisterMouseEnterForToolTip()
        {
        }

        public virtual void UnregisterMouseEnterForToolTip()
        {
        }

        #endregion
    }
}

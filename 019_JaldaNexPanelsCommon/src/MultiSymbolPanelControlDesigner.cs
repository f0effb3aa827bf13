/*
 * Designer for a multi-symbol panel control that adds a pair of property grid entries for each
 * symbol data type the control supports: a symbol display and a symbol type filter. Initialize
 * registers the pairs through a dynamic custom type descriptor. Two dictionaries tie the control's
 * property display names to those entries. Symbol assignment, detaching and filter edits run
 * inside designer transactions. Detaching sets a flag on the control, and the next property
 * filtering pass resets each filter from its configuration and then clears the flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
  public class MultiSymbolPanelControlDesigner : PanelControlDesigner
  {
    /// <summary>
    /// Maps a supported data type's display name to the key of its display entry, e.g. "Value" to
    /// "DesignerSymbolDisplay1".
    /// </summary>
    Dictionary<String, String> mProperty2SymbolDisplayName = new Dictionary<String, String>();
    /// <summary>
    /// Both "DesignerSymbolDisplayN" and "DesignerSymbolFilterN" map to the same SymbolDisplay, so
    /// either key reaches one shared object.
    /// </summary>
    Dictionary<String, SymbolDisplay> mProperty2SymbolDisplay = new Dictionary<String, SymbolDisplay>();
    #region Initialize/Dispose
    /// <summary>
    /// Null when the designed control is not a MultiSymbolPanelControl; most members then do
    /// nothing.
    /// </summary>
    private MultiSymbolPanelControl mMultiSymbolControl;
    public override void Initialize(IComponent component)
    {
      base.Initialize(component);

      mMultiSymbolControl = Control as MultiSymbolPanelControl;
      string controlType = Utility.GetControlTypeName(Control, "");
      // Controls that use an internal symbol get no per-symbol properties, so both dictionaries
      // stay empty.
      if (Utility.InternalSymbolUsing(controlType, Control.GetType()))
      {
        return;
      }

      if (mMultiSymbolControl != null)
      {
        IList<Utility.SupportedSymbolDataType> s = Utility.GetSupportedSymbolDataTypes(mMultiSymbolControl);
        if (s != null)
        {
          int index = 0;
          foreach (Utility.SupportedSymbolDataType i in s)
          {
            // Indexes start at 1. For example, two supported types "Value" and "Text" produce
            // DesignerSymbolDisplay1/DesignerSymbolFilter1 and
            // DesignerSymbolDisplay2/DesignerSymbolFilter2.
            ++index;
            AddSymbolConfiguration(i.Name, index);
          }
        }
      }
    }
    #endregion

    #region Custom Type
    /// <summary>
    /// Created lazily on the first CreateSymbolConfigurationProperties call, so it stays null if no
    /// symbol properties were added.
    /// </summary>
    private DynamicCustomTypeDescriptor mDynamicCustomTypeDescriptor;

    #endregion

    #region (Private) Methods

    /// <summary>
    /// The display names registered by AddSymbolConfiguration, in dictionary key order.
    /// </summary>
    internal ICollection<String> PropertyNames
    {
      get
      {
        return mProperty2SymbolDisplayName.Keys;
      }
    }

    /// <summary>
    /// Acts only for a registered display name and only when the configuration is a different
    /// object from the one stored, compared by reference. Reassigning the same instance does
    /// nothing and opens no transaction.
    /// </summary>
    public void AssignProperty2SymbolConfiguration(String propDisplayName, SymbolConfiguration symbolConfiguration, 
      bool callSymbolChanged = false, bool initialize = false)
    {
      string filterProperty;
      if (mMultiSymbolControl != null && mProperty2SymbolDisplayName.TryGetValue(propDisplayName, out filterProperty))
      {
        bool isNewInstance = (!ReferenceEquals(mMultiSymbolControl.SymbolConfigurations[propDisplayName], symbolConfiguration));
        if (isNewInstance)
        {
          DesignerTransaction dt = StartTransaction("AssignProperty");
          mMultiSymbolControl.SymbolConfigurations[propDisplayName] = symbolConfiguration;
          if (symbolConfiguration != null)
          {
            // Records which property the configuration belongs to; OnResetSymbol and
            // OnDetachSymbols pass it back to the control's SymbolChanged.
            symbolConfiguration.PropertyName = propDisplayName;
          }


          SymbolDisplay sd = null;
          bool found = mProperty2SymbolDisplay.TryGetValue(filterProperty, out sd);
          // A null configuration leaves the display's filter at its current type.
          if (symbolConfiguration != null)
          {
            if (found)
            {
              sd.Filter.SelectedFilter = symbolConfiguration.SymbolType;
            }
          }
          // sd is only non-null when the display key was found, so the notification is skipped for
          // missing entries.
          if (callSymbolChanged && sd != null)
          {
            sd.SymbolChanged(symbolConfiguration, initialize, propDisplayName);
          }
          CommitTransaction(dt);
        }
      }
    }

    /// <summary>
    /// Raised when a filter property's value changes in the grid. The descriptor's name is the
    /// "DesignerSymbolFilterN" key, and the new type is copied into that display's filter.
    /// </summary>
    private void OnFilterPropertyChanged(object sender, EventArgs e)
    {
      if (sender is CustomPropertyDescriptor)
      {
        CustomPropertyDescriptor cpd = (CustomPropertyDescriptor)sender;
        if (cpd != null)
        {
          SymbolDisplay sd = null;
          if (mProperty2SymbolDisplay.TryGetValue(cpd.Name, out sd))
          {
            sd.Filter.SelectedFilter = (SymbolTypes)cpd.GetValue(this);
          }
        }
      }
    }
    private void OnPathArrayPropertyChanged(object sender, EventArgs e)
    {
      if (sender is CustomPropertyDescriptor)
      {
        CustomPropertyDescriptor cpd = (CustomPropertyDescriptor)sender;
        if (cpd != null)
        {
          SymbolDisplay sd = null;
          if (mProperty2SymbolDisplay.TryGetValue(cpd.Name, out sd))
          {
            sd.PathArray = (string)cpd.GetValue(this);
          }
        }
      }
    }

    /// <summary>
    /// Creates the grid entry for the symbol display, which is shown through SymbolDisplay's
    /// converter and editor. It then creates the filter entry, seeded from the display's current
    /// filter. Both entries share the display name and the "Symbol " category.
    /// </summary>
    private void CreateSymbolConfigurationProperties(string propDisplayName, int index, SymbolDisplay symbolDisplay)
    {
      //
      // Add properties for SymbolConfiguration
      //
      if (mDynamicCustomTypeDescriptor == null)
      {
        mDynamicCustomTypeDescriptor = ProviderInstaller.Install(this);
      }
      // Use the special SymbolConverter class for a nice UI in the PropertyGrid.
      string propName = "DesignerSymbolDisplay" + index.ToString();
      CustomPropertyDescriptor property = mDynamicCustomTypeDescriptor.CreateProperty(
        propName,
        typeof(SymbolDisplay),
        symbolDisplay,
        -1,
        new Attribute[] { new BrowsableAttribute(true), 
                                          new DisplayNameAttribute(propDisplayName), 
                                          new System.ComponentModel.TypeConverterAttribute(typeof(SymbolDisplay.SymbolConverter)),
                                          new EditorAttribute(typeof(SymbolDisplay.SymbolEditor), typeof(System.Drawing.Design.UITypeEditor)),
                                          new DescriptionAttribute("Description: "+propDisplayName),
                                          new CategoryAttribute("Symbol "),
                                          new MainPropertyAttribute()}
        );
      // Dictionary.Add throws if this key already exists, so each index may be registered only
      // once.
      mProperty2SymbolDisplay.Add(propName, symbolDisplay);

      propName = "DesignerSymbolFilter" + index.ToString();
      property = mDynamicCustomTypeDescriptor.CreateProperty(
        propName,
        typeof(SymbolTypes),
        symbolDisplay.SymbolFilter.SelectedFilter,
        -1,
        new Attribute[] { new BrowsableAttribute(true), 
                                          new DisplayNameAttribute(propDisplayName+" Filter"), 
                                          new System.ComponentModel.TypeConverterAttribute(typeof(SymbolDisplay.SymbolFilterDisplay.SymbolFilterConverter)),
                                          new DefaultValueAttribute(SymbolTypes.Signal),
                                          new DescriptionAttribute("Description: "+propDisplayName), 
                                          new CategoryAttribute("Symbol "), 
                                          new MainPropertyAttribute()}
        );
      // Only the filter entry gets a change handler, so editing it in the grid updates the
      // display's filter.
      property.AddValueChanged(this, OnFilterPropertyChanged);
      mProperty2SymbolDisplay.Add(propName, symbolDisplay);
    }
    /// <summary>
    /// The display name must be unique: a repeated name makes Dictionary.Add throw before any
    /// properties are created.
    /// </summary>
    private void AddSymbolConfiguration(string propDisplayName, int index)
    {
      if (mMultiSymbolControl != null)
      {
        string filterProperty = "DesignerSymbolDisplay" + index.ToString();
        IDesignerHost designerHost = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
        SymbolDisplay sd = new SymbolDisplay(mMultiSymbolControl, designerHost, index, propDisplayName);
        mProperty2SymbolDisplayName.Add(propDisplayName, filterProperty);
        CreateSymbolConfigurationProperties(propDisplayName, index, sd);
      }
    }
    /// <summary>
    /// Needs the descriptor to exist, which means at least one symbol configuration was added. The
    /// value is written through the descriptor only when GetValue returns a different object.
    /// </summary>
    public void SetProperty(String propertyName, Object value)
    {
      CustomPropertyDescriptor cpd = mDynamicCustomTypeDescriptor.GetProperty(propertyName);
      if (cpd.GetValue(this) != value)
      {
        cpd.SetValue(this, value);
      }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Display keys return the SymbolDisplay, and filter keys return its selected SymbolTypes
    /// value. Any other name, or an unregistered index, returns null.
    /// </summary>
    public Object GetValueOfProperty(string propertyName)
    {
      Object result = null;
      if (propertyName.StartsWith("DesignerSymbolDisplay"))
      {
        SymbolDisplay sd = null;
        if (mProperty2SymbolDisplay.TryGetValue(propertyName, out sd))
        {
          result = sd;
        }
      }
      else
        if (propertyName.StartsWith("DesignerSymbolFilter"))
        {
          SymbolDisplay sd = null;
          if (mProperty2SymbolDisplay.TryGetValue(propertyName, out sd))
          {
            if (sd != null && sd.SymbolFilter != null)
            {
              result = sd.SymbolFilter.SelectedFilter;
            }
          }
        }
      return result;
    }
    /// <summary>
    /// Values of the wrong type and unregistered keys are ignored.
    /// </summary>
    public void SetValueOfProperty(string propertyName, Object value)
    {
      if (propertyName.StartsWith("DesignerSymbolDisplay"))
      {
        if (value is SymbolDisplay)
        {
          if (mProperty2SymbolDisplay.ContainsKey(propertyName))
          {
            DesignerTransaction dt = StartTransaction("propertyName");
            mProperty2SymbolDisplay[propertyName] = (SymbolDisplay)value;
            // Keeps the paired filter key pointing at the same object, e.g.
            // "DesignerSymbolDisplay2" also updates "DesignerSymbolFilter2".
            mProperty2SymbolDisplay[propertyName.Replace("Display", "Filter")] = (SymbolDisplay)value;
            CommitTransaction(dt);
          }
        }
      }
      else
        if (propertyName.StartsWith("DesignerSymbolFilter"))
        {
          // The lookup goes through the display key, e.g. "DesignerSymbolFilter3" becomes
          // "DesignerSymbolDisplay3"; both keys hold the same object.
          propertyName = propertyName.Replace("Filter", "Display");
          SymbolDisplay sd = null;
          if (value is SymbolTypes)
          {
            if (mProperty2SymbolDisplay.TryGetValue(propertyName, out sd))
            {
              if (sd != null && sd.SymbolFilter != null)
              {
                DesignerTransaction dt = StartTransaction("propertyName");
                sd.SymbolFilter.SelectedFilter = (SymbolTypes)value;
                CommitTransaction(dt);
              }
            }
          }
        }
    }

    protected override void PreFilterProperties(IDictionary properties)
    {
      base.PreFilterProperties(properties);

      // restore the Symbol filter value from Template/Factory

      if (mMultiSymbolControl.ResetSymbolFilter)
      {
        // Only filter keys are visited, so each shared SymbolDisplay is reset once rather than
        // twice.
        foreach (KeyValuePair<string, SymbolDisplay> pair in mProperty2SymbolDisplay)
        {
          if (pair.Key.StartsWith("DesignerSymbolFilter"))
          {
            pair.Value.ResetFilterToConfig();
          }
        }
        // Clearing the flag makes the reset happen once per detach rather than on every filtering
        // pass.
        mMultiSymbolControl.ResetSymbolFilter = false;
      }
    }

    protected override void PostFilterProperties(IDictionary properties)
    {
      base.PostFilterProperties(properties);

      //
      // Remove unwanted properties
      //
      if (Control != null)
      {
        MultiSymbolPanelControl msc = Control as MultiSymbolPanelControl;
        if (msc != null)
        {
          // The prefixes are passed with false so the per-index designer entries are hidden from
          // the grid.
          SetBrowsableAttribute("DesignerSymbolDisplay", false, properties);
          SetBrowsableAttribute("DesignerSymbolFilter", false, properties);
        }
      }
    }
    #endregion

    #region Designer transaction

    /// <summary>
    /// Wraps the shared Transaction helper with this designer's host; every Start should be paired
    /// with a Commit or Cancel.
    /// </summary>
    internal DesignerTransaction StartTransaction(string transactionName)
    {
      DesignerTransaction dt = Transaction.StartTransaction(this, mDesignerHost, true, transactionName);
      return dt;
    }

    internal void CommitTransaction(DesignerTransaction dt)
    {
      Transaction.CommitTransaction(this, mDesignerHost, true, dt);
    }
    internal void CancelTransaction(DesignerTransaction dt)
    {
      Transaction.CancelTransaction(true, dt);
    }

    #endregion

    public override void OnResetSymbol(object sender, EventArgs e)
    {
      if (mMultiSymbolControl != null)
      {
        List<SymbolConfiguration> symbolConfigurationsOld = new List<SymbolConfiguration>();
        // Non-null configurations are copied first, so the loop below does not enumerate the
        // control's collection while SymbolChanged updates it.
        foreach (SymbolConfiguration s in mMultiSymbolControl.SymbolConfigurations.Values)
        {
          if (s != null)
          {
            symbolConfigurationsOld.Add(s);
          }
        }
        foreach (SymbolConfiguration s in symbolConfigurationsOld)
        {
          DefaultDatabaseSettings default_db_setting = null;
          // Without a symbol provider service the symbol is re-applied with null default database
          // settings.
          if (ServiceContainer.Instance().SymbolProviderService != null)
          {
            default_db_setting = ServiceContainer.Instance().SymbolProviderService.GetDefaultDatabaseSettings(s);
          }
          mMultiSymbolControl.SymbolChanged(s.PropertyName, s, default_db_setting, true);
        }
      }

    }

    public override void OnDetachSymbols(object sender, EventArgs e)
    {
      if (mMultiSymbolControl != null)
      {
        DesignerTransaction dt = StartTransaction("Detach Symbols");
        // Walks the values from last to first by position, passing null so each symbol is detached
        // from its recorded property.
        for (int index = mMultiSymbolControl.SymbolConfigurations.Values.Count - 1; index >= 0; index--)
        {
          SymbolConfiguration s = mMultiSymbolControl.SymbolConfigurations.Values.ElementAt<SymbolConfiguration>(index);
          if (s != null)
          {
            mMultiSymbolControl.SymbolChanged(s.PropertyName, null, null, true);
          }
        }
        // Signals PreFilterProperties to reset every filter from its configuration on the next
        // grid refresh.
        mMultiSymbolControl.ResetSymbolFilter = true;
        CommitTransaction(dt);
        // The grid is refreshed so the detached state and the reset filters show at once.
        PropertyGrid propertyGrid = this.GetService(typeof(PropertyGrid)) as PropertyGrid;
        if (propertyGrid != null)
        {
          propertyGrid.Refresh();
        }
      }
    }
    public override void OnDetachSelectedSymbols(object sender, EventArgs e)
    {
      // The dialog starts with an empty list. Its changes are committed only on OK; any other
      // result cancels the whole transaction.
      using (MultiSymbolSelectionDialog multiSymbolSelectionDialog = new MultiSymbolSelectionDialog(new List<SymbolConfiguration>(), this, mMultiSymbolControl, false, true))
      {
        DesignerTransaction dt = StartTransaction("Detach selected symbols");
        if (multiSymbolSelectionDialog.ShowDialog() == DialogResult.OK)
        {
          CommitTransaction(dt);
        }
        else
        {
          CancelTransaction(dt);
        }
      }
    }
    public override void SymbolProviderService_SymbolSelectionChanged(System.Collections.Generic.IList<SymbolConfiguration> args)
    {
      // Equality means only Shift alone counts: Shift+Ctrl gives false.
      bool shiftKeyPressed = Control.ModifierKeys == Keys.Shift;
      SymbolChanged(args, shiftKeyPressed);

      PropertyGrid propertyGrid = this.GetService(typeof(PropertyGrid)) as PropertyGrid;
      if (propertyGrid != null)
      {
        propertyGrid.Refresh();
      }
    }


    public override void SymbolChanged(IList<SymbolConfiguration> args, bool shiftKeyPressed)
    {
      // The dialog's result is not examined here.
      using (MultiSymbolSelectionDialog multiSymbolSelectionDialog = new MultiSymbolSelectionDialog(args, this, mMultiSymbolControl, shiftKeyPressed, false))
      {
        multiSymbolSelectionDialog.ShowDialog();
      }
    }
  }
}

/*
 * Design-time helper that a control designer hands its work to: it reshapes the property grid for
 * a panel control, builds the control's context-menu verbs, and handles dragging symbol
 * configurations onto the control. Initialize must run first to bind the control, the designer
 * host and the selection service. The callbacks object from the constructor receives symbol
 * changes, detach and refresh verbs and, for containers, new tool creation. PreFilterProperties
 * and PostFilterProperties rewrite the grid's dictionary, with the hide list worked out once and
 * reapplied on each call. A drag runs OnDragEnter, which extracts and checks configurations into
 * shared fields, then OnDragOver, and ends in OnDragLeave or OnDragDrop; the drop links the
 * symbols to the control or, for a container, creates new child controls through the toolbox.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.ComponentModel.Design.Serialization;

using System.Reflection;

using Vector.CommonControl.Ui.Windows.Forms.Design;
using JaldaNex.Panels.Design.Properties;
using System.Security.Permissions;

namespace JaldaNex.Panels.Common
{
  ///<summary>Contains the data about which attributes the designer should apply to the object it is designing.</summary>
  public class PanelControlDesignerCore : IDisposable
  {
    /// <summary>
    /// The designed control, set by Initialize and cleared by Dispose; most members reach it
    /// through 'as' casts, so a control lacking an interface just skips that feature.
    /// </summary>
    Control mControl = null;
    /// <summary>
    /// When true, drops the control cannot take itself still get the Copy effect and can become new
    /// child controls in OnDragDrop_OnParentControl.
    /// </summary>
    bool mIsContainer = false;

    /// <summary>
    /// Filled by OnSelectionChanged during a container drop, so all controls created by that drop
    /// can be selected together afterwards.
    /// </summary>
    protected ArrayList mDragControlList = new ArrayList();

    /// <summary>
    /// Set in OnDragEnter; ends true only when every dragged configuration is supported and exactly
    /// one was dragged.
    /// </summary>
    bool mDragSingleConfigurationValid = false;
    /// <summary>
    /// Set in OnDragEnter; ends true only when every configuration is supported and the control is
    /// a MultiSymbolPanelControl.
    /// </summary>
    bool mDragMultiConfigurationValid = false;
    /// <summary>
    /// Makes OnDragOver work out the effect only on its first call; cleared by OnDragLeave and by
    /// both drop paths.
    /// </summary>
    bool mIsDragOver = false;
    /// <summary>
    /// Configurations extracted in OnDragEnter and read by OnDragOver and the drop methods; null
    /// when nothing was extracted or after a leave.
    /// </summary>
    IList<SymbolConfiguration> mDragConfigurations = null;

    /// <summary>
    /// Both fields come from the same constructor argument, and either stays null if that object
    /// does not implement its interface; null here turns off symbol linking, null below turns off
    /// the container drop.
    /// </summary>
    IPanelControlDesignerCallbacks mPanelControlDesignerCallbacks = null;
    IPanelParentControlDesignerCallbacks mPanelParentControlDesignerCallbacks = null;

    IDesignerHost mDesignerHost = null;
    /// <summary>
    /// Taken from the host in Initialize; stays null without a host, and every use checks for that.
    /// </summary>
    ISelectionService mSelectionService = null;

    /// <summary>
    /// Null until the first PostFilterProperties call; after that it holds the dictionary keys to
    /// hide, and the hide list and read-only decision are not recomputed.
    /// </summary>
    List<string> mHidePropertyDescriptors = null;

    /// <summary>
    /// Decides whether DesignerDisplayOnly is shown read-only; set on the first
    /// PostFilterProperties pass and again by SetReadOnly.
    /// </summary>
    bool mSetReadOnly = false;
    /// <summary>
    /// Descriptor and key found on the first PostFilterProperties pass and reused on later passes
    /// to swap in a read-only copy.
    /// </summary>
    PropertyDescriptor mPropertyDesignerDisplayOnly = null;
    string mKeyDesignerDisplayOnly = "";

    /// <summary>
    /// When found, the DisplayOnly entry is replaced on every PostFilterProperties call with a
    /// hidden, read-only copy.
    /// </summary>
    PropertyDescriptor mPropertyDisplayOnly = null;
    string mKeyDisplayOnly = "";

    ///<summary>Initializes a new instance of the PanelControlDesignerCore class that uses the provided callback interface.</summary>
    public PanelControlDesignerCore(Object callbacks)
    {
      // The 'as' casts leave a field null instead of throwing when the object lacks that
      // interface.
      mPanelControlDesignerCallbacks = callbacks as IPanelControlDesignerCallbacks;
      mPanelParentControlDesignerCallbacks = callbacks as IPanelParentControlDesignerCallbacks;
    }

    ///<summary>Clean up</summary>
    public void Dispose()
    {
      mControl = null;

      if (null != mDragControlList)
      {
        mDragControlList.Clear();
        mDragControlList = null;
      }
    }

    ///<summary> Initialize the helper </summary>
    ///<param name="control">Designer owner</param>
    ///<param name="designerHost">The current designer host implementation</param>
    ///<param name="isContainer">IsContainer</param>
    public void Initialize(Control control, IDesignerHost designerHost, bool isContainer)
    {
      mControl = control;
      PanelControl panelControl = mControl as PanelControl;
      if (null != panelControl)
      {
        // Registers this core on the control, so a PanelControl can reach its designer helper.
        panelControl.DesignerCore = this;
      }
      mIsContainer = isContainer;
      mDesignerHost = designerHost;

      if (null != mDesignerHost)
      {
        // May stay null if the host does not offer a selection service.
        mSelectionService = (ISelectionService)mDesignerHost.GetService(typeof(ISelectionService));
      }
    }

    #region IPanelControl

    ///<summary> Param Name Property </summary>
    public string DesignerControlName
    {
      get
      {
        IPanelControl panelControl = mControl as IPanelControl;
        // Gives an empty string, and the setter does nothing, when the control is not an
        // IPanelControl.
        return null != panelControl ? panelControl.ControlName : "";
      }
      set
      {
        IPanelControl panelControl = mControl as IPanelControl;
        if (null != panelControl) panelControl.ControlName = value;
      }
    }

    ///<summary> Display Only Property </summary>
    public bool DesignerDisplayOnly
    {
      get
      {
        // Reports true when the control does not implement ISupportsDefaultProperties; the setter
        // then ignores the value.
        bool ret = true;

        ISupportsDefaultProperties sdp = mControl as ISupportsDefaultProperties;
        if (null != sdp)
        {
          ret = sdp.DisplayOnly;
        }

        return ret;
      }
      set
      {
        ISupportsDefaultProperties sdp = mControl as ISupportsDefaultProperties;
        if (null != sdp)
        {
          sdp.DisplayOnly = value;
        }
      }
    }

    #endregion

    #region PrefilterProperties
    /// <summary>
    /// Filter the properties, insert properties 
    /// </summary>
    /// <param name="properties"></param>
    /// <param name="designer"></param>
    public void PreFilterProperties(IDictionary properties, Object designer)
    {
      {
        // Descriptors are looked up on the designer object passed in, not on the control, so the
        // grid edits that object's property under this key.
        PropertyDescriptor desc = TypeDescriptor.GetProperties(designer).Find("DesignerControlName", false);
        if (null != desc)
        {          
          // Removed first because IDictionary.Add throws when the key already exists.
          properties.Remove("DesignerControlName");
          properties.Add("DesignerControlName", desc);
        }        

        desc = TypeDescriptor.GetProperties(designer).Find("DesignerDisplayOnly", false);
        if (null != desc)
        {
          properties.Remove("DesignerDisplayOnly");
          properties.Add("DesignerDisplayOnly", TypeDescriptor.GetProperties(designer).Find("DesignerDisplayOnly", false));
        }

        IPanelControl panelControl = mControl as IPanelControl;
        List<string> addPopertieList = null;
        if (null != panelControl)
        {
          addPopertieList = panelControl.SupportedProperties;
          if (null != addPopertieList)
          {
            foreach (string key in addPopertieList)
            {
              // An entry the dictionary already holds is kept; only missing names are filled from
              // the designer's properties, and names the designer lacks are skipped.
              if (properties.Contains(key)) continue;

              PropertyDescriptorCollection popertyDescriptors = TypeDescriptor.GetProperties(designer);
              if (null != popertyDescriptors)
              {
                PropertyDescriptor propertyDescriptor = popertyDescriptors.Find(key, false);
                if (null != propertyDescriptor)
                  properties.Add(key, propertyDescriptor);
              }
            }
          }
        }
      }
    }
    #endregion

    #region PostFilterProperties
    /// <summary>
    /// Filter the properties, insert properties
    /// </summary>
    /// <param name="properties"></param>
    public void PostFilterProperties(IDictionary properties)
    {
      ICollection keys = properties.Keys;
      ICollection values = properties.Values;

      // The whole computation below runs once per instance; later calls only reapply its results.
      if (null == mHidePropertyDescriptors)
      {
        {
          mHidePropertyDescriptors = new List<string>(properties.Keys.Count);
        }

        IPanelControl panelControl = mControl as IPanelControl;

        List<string> addPopertieList = null;
        if (null != panelControl)
        {
          addPopertieList = panelControl.SupportedProperties;
          if (null == addPopertieList)
          {
            addPopertieList = new List<string>(50);
          }
        }
        else
        {
          addPopertieList = new List<string>(50);
        }

        // These names stay visible for every control, whatever it reports as supported.
        addPopertieList.Add("Size");
        addPopertieList.Add("Location");
        addPopertieList.Add("DesignerControlName");
        addPopertieList.Add("Height");
        addPopertieList.Add("Width");
        addPopertieList.Add("Panel");

        // Each flag the control supports allows the matching designer-side property name, e.g. the
        // Font flag allows "ControlFont".
        SupportedDefaultProperties supportedDefaultProperties = Utility.SupportedDefaultProperties(mControl);

        bool showDisplayOnly = false;
        if (0 != (supportedDefaultProperties & SupportedDefaultProperties.Font))
        {
          addPopertieList.Add("ControlFont");
        }
        if (0 != (supportedDefaultProperties & SupportedDefaultProperties.ForeColor))
        {
          addPopertieList.Add("ControlForeColor");
        }
        if (0 != (supportedDefaultProperties & SupportedDefaultProperties.BackColor))
        {
          addPopertieList.Add("ControlBackColor");
        }
        if (0 != (supportedDefaultProperties & SupportedDefaultProperties.BorderStyle))
        {
          addPopertieList.Add("ControlBorderStyle");
        }
        if (0 != (supportedDefaultProperties & SupportedDefaultProperties.DisplayOnly))
        {
          addPopertieList.Add("DesignerDisplayOnly");
          addPopertieList.Add("DisplayOnly");
          showDisplayOnly = true;
        }
        if (0 != (supportedDefaultProperties & SupportedDefaultProperties.TabIndex))
        {
          addPopertieList.Add("ControlTabIndex"); // Follow the editor attributes, do not add 'TabIndex'
        }
        addPopertieList.Add("IsVisibleByLoad");


        // Matching uses the descriptor's Name rather than the dictionary key, and any value that
        // is not a PropertyDescriptor is ignored.
        foreach (string key in properties.Keys)
        {
          PropertyDescriptor pd = properties[key] as PropertyDescriptor;
          if (null != pd)
          {
            if (addPopertieList.Contains(pd.Name) == false)
            {
              mHidePropertyDescriptors.Add(key);
            }

            if (pd.Name == "DesignerDisplayOnly")
            {
              mKeyDesignerDisplayOnly = key;
              mPropertyDesignerDisplayOnly = pd;
            }
            else if (pd.Name == "DisplayOnly")
            {
              mKeyDisplayOnly = key;
              mPropertyDisplayOnly = pd;
            }
          }
        }
          
        // The read-only decision is made only when the control supports DisplayOnly; otherwise
        // mSetReadOnly keeps its value.
        if (showDisplayOnly)
        {        
          bool globalDisplayOnly = Utility.IsControlRestricted(mControl, true);
          bool blockedDisplayOnly = Utility.IsControlProhibited(mControl, true);
          bool blockEdit = Utility.IsControlRestricted(mControl, false);
        
          PanelControl panelControl2 = mControl as PanelControl;
          // && binds tighter than ||: a control prohibited for display-only or restricted for
          // editing is always read-only, while one only restricted globally is read-only just when
          // it is a PanelControl whose DisplayOnly is already true. Every case also needs the
          // DesignerDisplayOnly descriptor found above.
          mSetReadOnly = (null != mPropertyDesignerDisplayOnly &&
                          (blockedDisplayOnly || blockEdit || 
                           globalDisplayOnly && null != panelControl2 && panelControl2.DisplayOnly));          
        }
      }

      // Runs on every call with the cached keys; entries already hidden are left alone, and keys
      // missing from this dictionary give null and are skipped.
      foreach (string key in mHidePropertyDescriptors)
      {
        PropertyDescriptor pd = properties[key] as PropertyDescriptor;
        if (null != pd && pd.IsBrowsable)
        {
          SetBrowsableFalse(properties, key, pd);
        }
      }

      // Only the first key starting with "Name_" is handled; the loop breaks right after changing
      // the dictionary, so it never goes on over a changed collection.
      foreach (string key in properties.Keys)
      {
        if (key.StartsWith("Name_") == true)
        {
          PropertyDescriptor pd = properties[key] as PropertyDescriptor;
          if (null != pd && pd.IsBrowsable)
          {
            SetBrowsableFalse(properties, key, pd);
          }
          break;
        }
      }

      // Uses the key and descriptor saved on the first pass, so a later SetReadOnly call takes
      // effect on the next filtering.
      if (mSetReadOnly)
      {
        properties.Remove(mKeyDesignerDisplayOnly);

        properties[mKeyDesignerDisplayOnly] = TypeDescriptor.CreateProperty(mPropertyDesignerDisplayOnly.ComponentType, mPropertyDesignerDisplayOnly
          , new ReadOnlyAttribute(true)
          , new EditorBrowsableAttribute(EditorBrowsableState.Never)
          );
      }

      // DisplayOnly itself is always hidden and read-only once found, leaving DesignerDisplayOnly
      // as the only visible form.
      if (null != mPropertyDisplayOnly)
      {
        properties.Remove(mKeyDisplayOnly);

        properties[mKeyDisplayOnly] = TypeDescriptor.CreateProperty(mPropertyDisplayOnly.ComponentType, mPropertyDisplayOnly
          , new ReadOnlyAttribute(true)
          , new BrowsableAttribute(false)
          , new EditorBrowsableAttribute(EditorBrowsableState.Never)
          );
      }

      // "Panel" is on the allowed list and so survives the hide loop, but is hidden here; the
      // break stops enumeration right after the dictionary changes.
      foreach (PropertyDescriptor pd in properties.Values)
      {
        if (pd.Name == "Panel")
        {
          SetBrowsableFalse(properties, "Panel", pd);
          break;
        }
      }
    }
    #endregion

    /// <summary>
    /// Swaps the entry for a copy marked non-browsable; a descriptor with a null ComponentType is
    /// left as it is.
    /// </summary>
    private void SetBrowsableFalse(IDictionary properties, string propertyName, PropertyDescriptor pd)
    {
      if (null != pd.ComponentType)
      {
        properties.Remove(propertyName);
        properties[propertyName] = TypeDescriptor.CreateProperty(pd.ComponentType, pd
          , new BrowsableAttribute(false)
          , new EditorBrowsableAttribute(EditorBrowsableState.Never)
          );
      }
    }

    #region Set read only
    /// <summary>
    /// Redoes the read-only test from PostFilterProperties so a caller can refresh it; it stays
    /// false until a filtering pass has found the DesignerDisplayOnly descriptor.
    /// </summary>
    public void SetReadOnly()
    {
      bool globalDisplayOnly = Utility.IsControlRestricted(mControl, true);
      bool blockedDisplayOnly = Utility.IsControlProhibited(mControl, true);
      bool blockEdit = Utility.IsControlRestricted(mControl, false);

      PanelControl panelControl = mControl as PanelControl;
      mSetReadOnly = (null != mPropertyDesignerDisplayOnly &&
                      (blockedDisplayOnly || blockEdit ||
                       globalDisplayOnly && null != panelControl && panelControl.DisplayOnly));
    }
    #endregion

    #region SupportsSymbolConfiguration
    /// <summary>
    /// Does the control support the Symbol configuration.
    /// </summary>
    /// <param name="control">The control.</param>
    /// <param name="symbolconfiguration">The symbol configuration.</param>
    /// <param name="displayErrorMsg">Do the function display an error message</param>
    /// <param name="propertyName">param name</param>
    /// <returns></returns>
    internal static bool SupportsSymbolConfiguration(Control control, SymbolConfiguration symbolconfiguration, bool displayErrorMsg, string propertyName)
    {
      // Any exception during the checks ends in false with no message.
      bool bSupports = false;
      try
      {
        string msg = "";        
        if (null != control)
        {           
          // A system variable member is checked with the same rules as a whole system variable.
          SymbolTypes symboltype = symbolconfiguration.SymbolType;
          if (symboltype == SymbolTypes.SystemVariableMember)
          {
            symboltype = SymbolTypes.SystemVariable;
          }

          // The provider's read-only answer feeds into SupportsSymbolType; without a provider
          // service it stays false.
          bool sytemvariableReadOnly = false;
          if (null != ServiceContainer.Instance().SymbolProviderService)
            sytemvariableReadOnly = ServiceContainer.Instance().SymbolProviderService.IsSystemVariableReadOnly(symbolconfiguration);

          if (Utility.SupportsSymbolType(control, symboltype, sytemvariableReadOnly))
          {
            // Symbol types not listed here pass the type check but still return false, with no
            // message.
            switch (symboltype)
            {
              case SymbolTypes.Signal:
              case SymbolTypes.ServiceSignal:
              case SymbolTypes.SystemVariable:
              case SymbolTypes.EnvironmentVariable:
              case SymbolTypes.FunctionBusPort:
              case SymbolTypes.DiagnosticParameter:
              {
                // Value symbols are accepted when the control supports either their data type for
                // the given property or them as a struct.
                if (Utility.SupportsSymbolDataType(control, symbolconfiguration.SymbolDataType, propertyName) ||
                    Utility.SupportsStruct(control, symbolconfiguration))
                {
                  bSupports = true;
                }
                else
                {
                  if (displayErrorMsg)
                  {
                    msg = JaldaNex.Panels.Design.Properties.StringResources.DataTypeIsNotSupported + "\n" + JaldaNex.Panels.Design.Properties.StringResources.DataTypeIsNotSupported2;
                    System.Windows.Forms.MessageBox.Show(msg, "Contoso Panel Designer", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                  }
                }
                break;
              }
              case SymbolTypes.Label:
              {
                bSupports = true;
                break;
              }
              case SymbolTypes.FunctionBusMethod:
              {
                // A function bus method is accepted only when its data type is not the enum's
                // default (zero) value.
                if (default(SymbolDataTypes) != symbolconfiguration.SymbolDataType)
                {
                  bSupports = true;
                }
                else
                {
                  if (displayErrorMsg)
                  {
                    msg = JaldaNex.Panels.Design.Properties.StringResources.DataTypeIsNotSupported + "\n" + JaldaNex.Panels.Design.Properties.StringResources.DataTypeIsNotSupported2;
                    System.Windows.Forms.MessageBox.Show(msg, "Contoso Panel Designer", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                  }
                }
                break;
              }
            }
          }
          else
          {
            // Messages appear only when displayErrorMsg is true; OnDragEnter passes false, so
            // drags never show a box.
            if (displayErrorMsg)
            {
              msg = JaldaNex.Panels.Design.Properties.StringResources.SymbolTypeIsNotSupported + "\n" + JaldaNex.Panels.Design.Properties.StringResources.SymbolTypeIsNotSupported2;
              System.Windows.Forms.MessageBox.Show(msg, "Contoso Panel Designer", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
          }
        }
      }
      catch (Exception)
      {      
      }
      return bSupports;
    }
    #endregion

    #region DesignerVerb
    public DesignerVerbCollection Verbs
    {
      get
      {
        // A new collection is built on each get, and it stays empty without callbacks, without a
        // control, or when the control takes no symbols.
        DesignerVerbCollection verbs = new DesignerVerbCollection();

        if (null != mPanelControlDesignerCallbacks && null != mControl && Utility.SupportsSymbols(mControl))
        {
          ISymbolProviderService symbolService = ServiceContainer.Instance().SymbolProviderService;

          // Function bus and diagnostic verbs also need the provider to report the symbol type as
          // available; the signal, variable and label verbs check only the control.
          if (symbolService.IsSymbolTypeAvailable(SymbolTypes.FunctionBusPort) && Utility.SupportsSymbolType(mControl, SymbolTypes.FunctionBusPort, false))
          {
            DesignerVerb verb = new DesignerVerb(JaldaNex.Panels.Design.Properties.StringResources.VerbFunctionBusValue, OnLinkWithFunctionBusValue);
            verbs.Add(verb);
          }
          if (symbolService.IsSymbolTypeAvailable(SymbolTypes.FunctionBusMethod) && Utility.SupportsSymbolType(mControl, SymbolTypes.FunctionBusMethod, false))
          {
            DesignerVerb verb = new DesignerVerb(JaldaNex.Panels.Design.Properties.StringResources.VerbFunctionBusMethodValue, OnLinkWithFunctionBusMethodValue);
            verbs.Add(verb);
          }
          if (Utility.SupportsSymbolType(mControl, SymbolTypes.Signal, false) ||
              Utility.SupportsSymbolType(mControl, SymbolTypes.ServiceSignal, false))
          {
            DesignerVerb verb = new DesignerVerb(JaldaNex.Panels.Design.Properties.StringResources.VerbAddSignal, OnLinkWithSignal);
            verbs.Add(verb);
          }
          if (Utility.SupportsSymbolType(mControl, SymbolTypes.EnvironmentVariable, false) ||
              Utility.SupportsSymbolType(mControl, SymbolTypes.SystemVariable, false))
          {
            DesignerVerb verb = new DesignerVerb(JaldaNex.Panels.Design.Properties.StringResources.VerbAddVariable, OnLinkWithVariable);
            verbs.Add(verb);
          }
          if (Utility.SupportsSymbolType(mControl, SymbolTypes.Label, false))
          {
            DesignerVerb verb = new DesignerVerb(JaldaNex.Panels.Design.Properties.StringResources.VerbAddLabel, OnLinkWithLabel);
            verbs.Add(verb);
          }
          if (symbolService.IsSymbolTypeAvailable(SymbolTypes.DiagnosticParameter) && Utility.SupportsSymbolType(mControl, SymbolTypes.DiagnosticParameter, false))
          {
            DesignerVerb verb = new DesignerVerb(JaldaNex.Panels.Design.Properties.StringResources.VerbDiagnosticParameter, OnLinkWithDiagParam);
            verbs.Add(verb);
          }
          // Detach and refresh verbs are offered only for symbol controls; a
          // MultiSymbolPanelControl gets detach-all and detach-selected, and any other symbol
          // control gets one detach verb.
          if (null != mControl as ISymbolControl)
          {
            DesignerVerb verb = null;

            if (mControl is MultiSymbolPanelControl)
            {
              verb = new DesignerVerb(JaldaNex.Panels.Design.Properties.StringResources.VerbDetachSymbols, mPanelControlDesignerCallbacks.OnDetachSymbols);
              verbs.Add(verb);
              verb = new DesignerVerb(JaldaNex.Panels.Design.Properties.StringResources.VerbDetachSelectedSymbols, mPanelControlDesignerCallbacks.OnDetachSelectedSymbols);
              verbs.Add(verb);

            }
            else
            {
              verb = new DesignerVerb(JaldaNex.Panels.Design.Properties.StringResources.VerbDetachSymbol, mPanelControlDesignerCallbacks.OnDetachSymbols);
              verbs.Add(verb);
            }

            verb = new DesignerVerb(JaldaNex.Panels.Design.Properties.StringResources.VerbRefresh, mPanelControlDesignerCallbacks.OnResetSymbol);
            verbs.Add(verb);
          }          
        }

        return verbs;
      }
    }
    #endregion

    #region Set symbol via double click ("Param. Link" or "Link Menu")
    private void OnLinkWithSignal(object sender, EventArgs e)
    {
      // Each link handler passes the control's type name and a flag mask of the symbol types the
      // dialog should offer.
      OpenSymbolExplorerDialog(Utility.GetControlTypeName(mControl, ""), SymbolTypes.Signal | SymbolTypes.ServiceSignal);
    }

    private void OnLinkWithVariable(object sender, EventArgs e)
    {
      OpenSymbolExplorerDialog(Utility.GetControlTypeName(mControl, ""), SymbolTypes.EnvironmentVariable | SymbolTypes.SystemVariable);
    }

    private void OnLinkWithLabel(object sender, EventArgs e)
    {
      OpenSymbolExplorerDialog(Utility.GetControlTypeName(mControl, ""), SymbolTypes.Label);
    }

    private void OnLinkWithDiagParam(object sender, EventArgs e)
    {
      OpenSymbolExplorerDialog(Utility.GetControlTypeName(mControl, ""), SymbolTypes.DiagnosticParameter);
    }

    private void OnLinkWithFunctionBusValue(object sender, EventArgs e)
    {
      OpenSymbolExplorerDialog(Utility.GetControlTypeName(mControl, ""), SymbolTypes.FunctionBusPort);
    }

    private void OnLinkWithFunctionBusMethodValue(object sender, EventArgs e)
    {
      OpenSymbolExplorerDialog(Utility.GetControlTypeName(mControl, ""), SymbolTypes.FunctionBusMethod);
    }

    private void OpenSymbolExplorerDialog(string controlTypeName, SymbolTypes filter)
    {
      // Without the symbol callbacks no dialog opens, because nothing could receive the selection.
      if (null == mPanelControlDesignerCallbacks)
      {
        return;
      }

      // The selection handler is attached only while the dialog is shown; the finally block
      // detaches it even if the dialog throws, and a new delegate with the same target and method
      // removes the old one.
      ServiceContainer.Instance().SymbolProviderService.SymbolSelectionChanged += new SymbolSelectionChangedHandler(mPanelControlDesignerCallbacks.SymbolProviderService_SymbolSelectionChanged);
      try
      {
        SymbolConfiguration symbolConfiguration = null;
        // Reads true when the control implements ISymbolControl, so its current "Symbol"
        // configuration is passed in to preselect it.
        if (mControl as ISymbolControl is ISymbolControl)
        {
          ISymbolControl symbolControl = mControl as ISymbolControl;
          symbolConfiguration = symbolControl.GetSymbolConfiguration("Symbol");
        }
        ServiceContainer.Instance().SymbolProviderService.ShowDialog(controlTypeName, controlTypeName, filter, symbolConfiguration);
      }
      finally
      {
        ServiceContainer.Instance().SymbolProviderService.SymbolSelectionChanged -= new SymbolSelectionChangedHandler(mPanelControlDesignerCallbacks.SymbolProviderService_SymbolSelectionChanged);
      }
    }

    #endregion

    /// <summary>
    /// Attached only during a container drop; it records each new primary selection, which is null
    /// when that selection is not a Control.
    /// </summary>
    private void OnSelectionChanged(object sender, EventArgs e)
    {
      if (null != mSelectionService)
      {
        mDragControlList.Add(mSelectionService.PrimarySelection as Control);
      }
    }

    #region OnDragEnter

    internal bool OnDragEnter(DragEventArgs de)
    {
      System.Windows.Forms.IDataObject data = de.Data;
      bool bHandeled = true;
      ISymbolProviderService symbolService = ServiceContainer.Instance().SymbolProviderService;
      
      // Every drag starts from a clean state so results from an earlier drag cannot carry over.
      mDragSingleConfigurationValid = false;
      mDragMultiConfigurationValid = false;
      mDragConfigurations = null;
      // Stays None unless a branch below sets Copy.
      de.Effect = DragDropEffects.None;

      if (null != data && null != symbolService && null != mControl)
      {
        try
        {
          mDragConfigurations = symbolService.ExtractDragDropSymbols(data, mControl as ISymbolControl);
          if (null != mDragConfigurations && 0 < mDragConfigurations.Count)
          {
            mDragSingleConfigurationValid = true;
            mDragMultiConfigurationValid = true;

            // The effect is reassigned for each configuration, while the valid flags, once cleared
            // by an unsupported entry, stay cleared for the rest of the loop.
            foreach (SymbolConfiguration symbolConfiguration in mDragConfigurations)
            {
              if (null != symbolConfiguration)
              {
                bool bSupported = false;

                // When the control takes no symbols, or InternalSymbolUsing reports true for its
                // type, the configuration is never linked to the control itself.
                if (Utility.SupportsSymbols(mControl) && ! Utility.InternalSymbolUsing(Utility.GetControlTypeName(mControl, ""), mControl.GetType ()))
                {
                  bSupported = SupportsSymbolConfiguration(mControl, symbolConfiguration, false, "");                  
                  if (bSupported)
                  {
                    de.Effect = DragDropEffects.Copy;
                  }
                  else
                  {
                    mDragSingleConfigurationValid = false;
                    mDragMultiConfigurationValid = false;

                    if (mIsContainer)
                    {
                      de.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                      de.Effect = DragDropEffects.None;
                    }
                  }
                }
                else
                {
                  mDragSingleConfigurationValid = false;
                  mDragMultiConfigurationValid = false;
                  if (mIsContainer)
                  {
                    // The container accepts anything except a DoubleArray configuration with Index
                    // -1, and selects itself so the drop is aimed at it.
                    if (symbolConfiguration.SymbolDataType != SymbolDataTypes.DoubleArray || symbolConfiguration.Index != -1)
                    {
                      de.Effect = DragDropEffects.Copy;
                      if ((null != mDesignerHost) &&
                          (null != mSelectionService))
                      {
                        ArrayList objectArrayList = new ArrayList(1);
                        //Change selection to Control
                        objectArrayList.Add(mControl);
                        mSelectionService.SetSelectedComponents(objectArrayList, SelectionTypes.Replace);
                      }
                    }
                  }
                }
              }
              else
              {
                // A null entry marks the drag unhandled, but the loop goes on with the remaining
                // entries.
                bHandeled = false;
              }
            }
          }
          else
          {
            bHandeled = false;
          }
        }
        catch
        {
          // Any exception marks the drag unhandled; the flags keep whatever state they had
          // reached.
          bHandeled = false;
        }
      }
      else
      {
        bHandeled = false;
      }

      //only a single symbol can be dropped as a single configuration
      if (mDragSingleConfigurationValid && mDragConfigurations.Count > 1)
      {
        // Example: two supported configurations on a MultiSymbolPanelControl leave single false
        // and multi true, so the drop links both at once.
        mDragSingleConfigurationValid = false;
      }

      //only MultiSymbolPanelControl can accept more than one symbol at once (user is not allowed to add more symbols via drag and drop)
      if(!(mControl is MultiSymbolPanelControl))
      {
        mDragMultiConfigurationValid = false;
      }
      // True means the data could be read and held no null entries; it can be true while Effect is
      // None.
      return bHandeled;
    }
    #endregion

    #region OnDragOver
    public bool OnDragOver(DragEventArgs de)
    {
      // Only the first DragOver after an enter sets the effect; later calls leave it unchanged
      // until a leave or a drop clears the flag.
      if (!mIsDragOver)
      {
        mIsDragOver = true;
        if (null != mDragConfigurations)
        {          
          if (Utility.SupportsSymbols(mControl))
          {
            if (mDragSingleConfigurationValid || mDragMultiConfigurationValid)
            {
              de.Effect = DragDropEffects.Copy;
            }
            else if (mIsContainer)
            {
              de.Effect = DragDropEffects.Copy;
            }
            else
            {
              de.Effect = DragDropEffects.None;
            }
          }
          else
          {
            // Controls that take no symbols always show Copy once configurations were extracted.
            de.Effect = DragDropEffects.Copy;
          }
        }
      }

      // Always false, whatever effect was set.
      return false;
    }
    #endregion

    #region OnDragLeave
    public bool OnDragLeave()
    {
      // Clears all drag state so a later DragOver or drop cannot act on stale configurations.
      mDragSingleConfigurationValid = false;
      mDragMultiConfigurationValid = false;
      mDragConfigurations = null;
      mIsDragOver = false;
      return false;
    }
    #endregion

    #region OnDragDrop
    public bool OnDragDrop(DragEventArgs de)
    {
      // Linking to the control itself is tried first; only a container falls back to creating
      // child controls.
      bool bHandeled = OnDragDrop_OnControl(de);

      //Add symbols to the parent
      if (false == bHandeled             &&
          true == mIsContainer)
      {
        bHandeled = OnDragDrop_OnParentControl(de);        
      }

      return bHandeled;
    }

    private bool OnDragDrop_OnControl(DragEventArgs de)
    {
      // Returns before mIsDragOver is cleared when there are no symbol callbacks, which also lets
      // a container use the parent path.
      if (null == mPanelControlDesignerCallbacks)
      {
        return false;
      }
      bool handled = false;
      mIsDragOver = false;

      // 1. normal drag and drop
      if (!handled && null != mDragConfigurations)
      {
        // Reads as (one configuration and single valid) or (any count and multi valid); e.g. three
        // configurations on a non-multi control fail both, since multi was cleared in OnDragEnter.
        if (mDragConfigurations.Count == 1 && mDragSingleConfigurationValid ||
            mDragConfigurations.Count > 0 && mDragMultiConfigurationValid)
        {
          // Start an outer serialization transaction to support undo/redo of combined actions
          DesignerTransaction myDT = StartTransaction("Drop");

          // Bit value 4 of KeyState is the Shift key, so dropping with Shift held passes true as
          // destroyExisting to SymbolChanged.
          bool destroyExisting = (de.KeyState & 4) == 4;

          mPanelControlDesignerCallbacks.SymbolChanged(mDragConfigurations, destroyExisting);
          if ((null != mDesignerHost) &&
              (null != mSelectionService))
          {
            ArrayList objectArrayList = new ArrayList(1);
            //Change selection to Control
            objectArrayList.Add(mControl);
            // Selects the target control after the symbols are set, inside the same transaction.
            mSelectionService.SetSelectedComponents(objectArrayList, SelectionTypes.Replace);
          }

          // Commit the outer serialization transaction
          CommitTransaction(myDT);

          handled = true;
        }
      }
      return handled;
    }

    private bool OnDragDrop_OnParentControl(DragEventArgs de)
    {
      bool handled = false;
      IList<ToolboxItem> mToolboxItemCollection = null;      
      mIsDragOver = false;
      mToolboxItemCollection = null;

      // 2. drag and drop over a container
      if (null != mDragConfigurations && 0 < mDragConfigurations.Count && false == mDragSingleConfigurationValid &&
          true == mIsContainer)
      {
        // Start an outer serialization transaction to support undo/redo of combined actions
        DesignerTransaction myDT = StartTransaction("Drop");

        ToolboxItem toolboxItem = null;
        IToolboxService toolboxService = mDesignerHost.GetService(typeof(IToolboxService)) as IToolboxService;

        if (null != toolboxService && null != mDesignerHost)
        {
          mToolboxItemCollection = new List<ToolboxItem>();

          // A message configuration is expanded into its signal configurations, each becoming its
          // own toolbox item; configurations that give no item are skipped.
          foreach (SymbolConfiguration symbolConfiguration in mDragConfigurations)
          {
            if (!(symbolConfiguration is MessageConfiguration))
            {
              toolboxItem = toolboxService.DeserializeToolboxItem(symbolConfiguration, mDesignerHost);
              if (null != toolboxItem)
              {
                mDesignerHost.Activate();

                try
                {
                  mToolboxItemCollection.Add(toolboxItem);
                }
                catch
                {
                }
              }
            }
            else
            {
              ISymbolProviderService symbolService = ServiceContainer.Instance().SymbolProviderService;
              if (null != symbolService)
              {
                List<SymbolConfiguration> signalsList = symbolService.ExtractSignalConfigurations(symbolConfiguration as MessageConfiguration);
                foreach (SymbolConfiguration symbol in signalsList)
                {
                  toolboxItem = toolboxService.DeserializeToolboxItem(symbol, mDesignerHost);

                  if (null != toolboxItem)
                  {
                    mDesignerHost.Activate();

                    try
                    {
                      mToolboxItemCollection.Add(toolboxItem);
                    }
                    catch
                    {
                    }
                  }
                }
              }
            }
          }
        }

        // The transaction closes once the items are collected, before any tool is created below.
        CommitTransaction(myDT);
      }

      if (true == handled)
      {
        return true;
      }
      else
      {
        // Needs the item list, which is null when no toolbox service was found or the condition
        // above failed, plus the parent callbacks; an empty list still counts as handled.
        if (null != mToolboxItemCollection && null != mPanelParentControlDesignerCallbacks)
        {
          try
          {
            // Interface between VS and Designer
            IToolboxUser toolboxUserImplementation = null;
            if (null != mDesignerHost)
            {
              // The root component's designer, when it is an IToolboxUser, places the remaining
              // items.
              toolboxUserImplementation = mDesignerHost.GetDesigner(mDesignerHost.RootComponent) as IToolboxUser;
            }

            if (null != mSelectionService)
            {
              // The list is cleared and the handler attached before tools are created, so each
              // created control's selection is recorded.
              mDragControlList.Clear();
              mSelectionService.SelectionChanged += new EventHandler(OnSelectionChanged);
            }

            if (0 < mToolboxItemCollection.Count)
            {
              // Only the first item is created at the drop point through the parent callbacks; the
              // rest go to ToolPicked with no position.
              mPanelParentControlDesignerCallbacks.CreateTool(mToolboxItemCollection[0], new System.Drawing.Point(de.X, de.Y));
            }

            if (null != toolboxUserImplementation)
            {
              bool first = false;

              foreach (ToolboxItem item in mToolboxItemCollection)
              {
                //the first item was dropped already in above lines, so it is skipped in this loop
                if (true == first)
                {
                  toolboxUserImplementation.ToolPicked(item);
                }
                else
                {
                  first = true;
                }
              }
            }

            if (null != mSelectionService)
            {
              // Selects every control recorded during creation and detaches the handler, ending
              // the recording.
              mSelectionService.SetSelectedComponents(mDragControlList.ToArray(), SelectionTypes.Replace);
              mSelectionService.SelectionChanged -= new EventHandler(OnSelectionChanged);
            }
          }
          catch
          {
          }
          // Reported as handled even if creating tools threw, since the catch above swallows the
          // error.
          handled = true;
        }

        return handled;
      }
    }

    internal DesignerTransaction StartTransaction(string transactionName)
    {
      // These wrappers hand this core and the host to the Transaction helper; the drop paths pair
      // StartTransaction with CommitTransaction around their changes.
      return Transaction.StartTransaction(this, mDesignerHost, true, transactionName);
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
  }
}

/*
 * Wraps one IMappingRelationModel as a bindable row. Active, MappingType, Assignment, Factor and
 * Offset are forwarded to the model, and change notifications are raised for them, including
 * changes that start in the model. Choosing a symbol through a popup edit value sets SourceSsi or
 * DestSsi. That writes the item into the model, then recomputes the read-only flags, type image
 * index and tooltips for that side. The first symbol chosen on a row whose mapping type is eNone
 * decides whether the row becomes a symbol or a namespace mapping, and activates it.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using JaldaNex.MappingDialog.DataModel;
using JaldaNex.MappingDialog.Helpers;
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.Properties;
using JaldaNex.SymbolSelection.DataModel;
using JaldaNex.ValueObjects;
using ZenraRo.Runtime;
using ZenraRo.SystemVariables;
using Vector.PopupList.Data;
using Vector.PopupList.Editors;
using Vector.SymbolSelection.Controls;
using Vector.WinFormsMvvm;

namespace JaldaNex.MappingDialog.ViewModel
{
  public class MappingRelationViewModel : ViewModelBase
  {
    #region private members

    /// <summary>
    /// True while the row holds no mapping yet. It is set when the model's mapping type is eNone at
    /// construction and cleared by the first symbol chosen in UpdateSymbolInModel.
    /// </summary>
    private bool mIsNewLine;
    /// <summary>
    /// Stays 0 (the value of Constants.SysVarTypeIndex) until UpdateSourceTypeIndexAndToolTip runs
    /// for a symbol or namespace mapping.
    /// </summary>
    private int mSourceTypeIndex;
    private int mDestTypeIndex;
    /// <summary>
    /// Fixed operator texts shown between the columns of the row; only the equal and addition texts
    /// have public setters.
    /// </summary>
    private string mEqualColumn = " = ";
    private string mAdditionColumn = " + ";
    private string mMultiplicationColumn = " X ";
    /// <summary>
    /// Derived from the source value object alone, in UpdateAssignementReadOnlyProperty.
    /// </summary>
    private bool mAssignmentIsReadOnly;
    /// <summary>
    /// Derived from both value objects, in UpdateReadOnlyPropertiesInModel; it keeps its last value
    /// while either side is missing.
    /// </summary>
    private bool mOffsetFactorAreReadOnly;
    private string mSourceTypeToolTip;
    private string mDestTypeToolTip;
    private string mSourceSsiToolTip;
    private string mDestSsiToolTip;
    
    #endregion

    #region constructors

    /// <summary>
    /// With a null model nothing is computed and no model event is subscribed. For a symbol mapping
    /// each side is refreshed only if its configured value object exists. A namespace mapping
    /// refreshes both sides unconditionally. Any other type (eNone) marks the row as new. The
    /// refresh calls go through the property setters, so notifications are already raised during
    /// construction.
    /// </summary>
    public MappingRelationViewModel(IMappingRelationModel model)
    {
      Model = model;

      if (Model != null)
      {
        if (MappingType == MappingTypes.eSymbolMapping)
        {
          if (Model.SourceConfigValueObject != null)
            UpdateSourceViewModelForSsi();

          if (Model.DestConfigValueObject != null)
            UpdateDestViewModelForSsi();
        }
        else if (MappingType == MappingTypes.eNamespaceMapping)
        {
          UpdateSourceViewModelForSsi();
          UpdateDestViewModelForSsi();
        }
        else // => new line
        {
          IsNewLine = true;
        }

        // Lets changes made directly on the model reach bindings through model_PropertyChanged.
        model.PropertyChanged += model_PropertyChanged;
      }
    }

    #endregion

    #region public properties

    public IMappingRelationModel Model { get; private set; }

    public bool IsNewLine
    {
      get
      {
        return mIsNewLine;
      }
      set
      {
        if (mIsNewLine == value)
          return;

        mIsNewLine = value;
        NotifyPropertyChanged(() => IsNewLine);
      }
    } 

    /// <summary>
    /// A new row always reads as inactive, whatever the model holds, and writes are ignored until
    /// IsNewLine is cleared.
    /// </summary>
    public bool Active
    {
      get
      {
        return !IsNewLine && Model.Active;
      }
      set
      {
        if (IsNewLine || Model.Active == value)
          return;

        Model.Active = value;
        NotifyPropertyChanged(() => Active);
      }
    }

    public MappingTypes MappingType
    {
      get
      {
        return Model.MappingType;
      }
      set
      {
        if (Model.MappingType == value)
          return;

        Model.MappingType = value;
        NotifyPropertyChanged(() => MappingType);
      }
    }

	/// <summary>
	/// Display value for the source editor. Namespace items show their own Name. Other items show
	/// the base name of the model's configured value object. If an item is selected but no
	/// configured value object exists, an empty edit value is returned, the same as when nothing is
	/// selected.
	/// </summary>
	public PopupListEditValue SourcePopupListEditValue
	{
		get
		{
            if (SourceSsi != null)
            {
                PopupListItem item = SymbolListItem.Create(SourceSsi);

                if (SourceSsi.ItemType == SymbolItemType.Namespace)
                {
                    return new PopupListEditValue(SourceSsi.Name, item);
                }
                else
                {
                    if ((Model != null) &&
                        (Model.SourceConfigValueObject != null))
                    {
                        string symbolicName =
                            Model.SourceConfigValueObject.GetNameForDisplay(IConfiguredValueObject.NameDisplay.eBaseName);

                        return new PopupListEditValue(symbolicName, item);
                    }
                }
            }

            return new PopupListEditValue();
		}
		set
		{
            // A null value or null Item clears the source. A value whose Item is not a
            // SymbolListItem, or carries no SymbolSelectionItem, leaves the source unchanged; the
            // notification below is still raised so the editor re-reads the current display.
            if ((value != null) &&
                (value.Item != null))
            {
                SymbolListItem item = value.Item as SymbolListItem;
                if ((item != null) &&
                    (item.SymbolSelectionItem != null))
                {
                    SourceSsi = item.SymbolSelectionItem;
                }
            }
            else
            {
                SourceSsi = null;
            }
        
            NotifyPropertyChanged(() => SourcePopupListEditValue);
        }
    }

    /// <summary>
    /// The setter order matters. The item is stored first. UpdateSourceSsiInModel then derives the
    /// configured value object or namespace from it. Only after that can
    /// UpdateSourceViewModelForSsi read those derived values to compute flags, icon and tooltips.
    /// </summary>
    internal SymbolSelectionItem SourceSsi
    {
        get
        {
            return Model.SourceSsi;
        }
        set
        {
            if (Model.SourceSsi == value)
                return;

            Model.SourceSsi = value;
            UpdateSourceSsiInModel();
            NotifyPropertyChanged(() => SourceSsi);
            UpdateSourceViewModelForSsi();
        }
    }

	/// <summary>
	/// Mirror of SourcePopupListEditValue for the destination side, using DestSsi and
	/// DestConfigValueObject.
	/// </summary>
	public PopupListEditValue DestPopupListEditValue
	{
		get
		{
            if (DestSsi != null)
            {
                PopupListItem item = SymbolListItem.Create(DestSsi);

                if (DestSsi.ItemType == SymbolItemType.Namespace)
                {
                    return new PopupListEditValue(DestSsi.Name, item);
                }
                else
                {
                    if ((Model != null) &&
                        (Model.DestConfigValueObject != null))
                    {
                        string symbolicName =
                            Model.DestConfigValueObject.GetNameForDisplay(IConfiguredValueObject.NameDisplay.eBaseName);

                        return new PopupListEditValue(symbolicName, item);
                    }
                }
            }

            return new PopupListEditValue();
        }
		set
		{
            if ((value != null) &&
                (value.Item != null))
            {
                SymbolListItem item = value.Item as SymbolListItem;
                if ((item != null) &&
                    (item.SymbolSelectionItem != null))
                {
                    DestSsi = item.SymbolSelectionItem;
                }
            }
            else
            {
                DestSsi = null;
            }

            NotifyPropertyChanged(() => DestPopupListEditValue);
        }
    }

    /// <summary>
    /// Mirror of SourceSsi; the same store, derive, notify, refresh order applies to the
    /// destination.
    /// </summary>
    internal SymbolSelectionItem DestSsi
    {
        get
        {
            return Model.DestSsi;
        }
        set
        {
            if (Model.DestSsi == value)
                return;

            Model.DestSsi = value;
            UpdateDestSsiInModel();
            NotifyPropertyChanged(() => DestSsi);
            UpdateDestViewModelForSsi();
        }
    }

    public AssignmentType Assignment
    {
      get
      {
        return Model.Assignment;
      }
      set
      {
        if (Model.Assignment == value)
          return;

        Model.Assignment = value;
        NotifyPropertyChanged(() => Assignment);
      }
    }

    /// <summary>
    /// Compared with exact double equality, so any differing value is written and notified.
    /// </summary>
    public double Factor
    {
      get
      {
        return Model.Factor;
      }
      set
      {
        if (Model.Factor == value)
          return;

        Model.Factor = value;
        NotifyPropertyChanged(() => Factor);
      }
    }

    public double Offset
    {
      get
      {
        return Model.Offset;
      }
      set
      {
        if (Model.Offset == value)
          return;

        Model.Offset = value;
        NotifyPropertyChanged(() => Offset);
      }
    }

    /// <summary>
    /// Unlike DestTypeIndex, this notifies on every set, even when the value is unchanged.
    /// </summary>
    public int SourceTypeIndex
    {
      get
      {
        return mSourceTypeIndex;
      }
      set
      {
        mSourceTypeIndex = value;
        NotifyPropertyChanged(() => SourceTypeIndex);
      }
    }

    public int DestTypeIndex
    {
      get
      {
        return mDestTypeIndex;
      }
      set
      {
        if (mDestTypeIndex == value)
          return;

        mDestTypeIndex = value;
        NotifyPropertyChanged(() => DestTypeIndex);
      }
    }

    public string EqualColumn
    {
      get
      {
        return mEqualColumn;
      }
      set
      {
        if (mEqualColumn == value)
          return;

        mEqualColumn = value;
        NotifyPropertyChanged(() => EqualColumn);
      }
    }

    public string AdditionColumn
    {
      get
      {
        return mAdditionColumn;
      }
      set
      {
        if (mAdditionColumn == value)
          return;

        mAdditionColumn = value;
        NotifyPropertyChanged(() => AdditionColumn);
      }
    }

    public string MultiplicationColumn
    {
      get
      {
        return mMultiplicationColumn;
      }
      private set
      {
        if (mMultiplicationColumn == value)
          return;

        mMultiplicationColumn = value;
        NotifyPropertyChanged(() => MultiplicationColumn);
      }
    }

    /// <summary>
    /// True only when the source value object is of type eSignalMessage; changes of the destination
    /// never alter it.
    /// </summary>
    public bool AssignmentIsReadOnly
    {
      get
      {
        return mAssignmentIsReadOnly;
      }
      private set
      {
        if (mAssignmentIsReadOnly == value)
          return;

        mAssignmentIsReadOnly = value;
        NotifyPropertyChanged(() => AssignmentIsReadOnly);
      }
    }

    /// <summary>
    /// True when either side's value type is string or byte[]. For example, a double source mapped
    /// to a string destination gives true.
    /// </summary>
    public bool OffsetFactorAreReadOnly
    {
      get
      {
        return mOffsetFactorAreReadOnly;
      }
      private set
      {
        if (mOffsetFactorAreReadOnly == value)
          return;

        mOffsetFactorAreReadOnly = value;
        NotifyPropertyChanged(() => OffsetFactorAreReadOnly);
      }
    }

    /// <summary>
    /// Set by UpdateSourceTypeIndexAndToolTip from the image index; it is empty for indexes without
    /// a tooltip text.
    /// </summary>
    public string SourceTypeToolTip
    {
      get
      {
        return mSourceTypeToolTip;
      }
      set
      {
        mSourceTypeToolTip = value;
        NotifyPropertyChanged(() => SourceTypeToolTip);
      }
    }

    public string DestTypeToolTip
    {
      get
      {
        return mDestTypeToolTip;
      }
      set
      {
        mDestTypeToolTip = value;
        NotifyPropertyChanged(() => DestTypeToolTip);
      }
    }

    /// <summary>
    /// For symbol mappings the text comes from MappingHelper; for namespace mappings it is built by
    /// UpdateNamespaceToolTip.
    /// </summary>
    public string SourceSsiToolTip
    {
      get
      {
        return mSourceSsiToolTip;
      }
      set
      {
        mSourceSsiToolTip = value;
        NotifyPropertyChanged(() => SourceSsiToolTip);
      }
    }

    public string DestSsiToolTip
    {
      get
      {
        return mDestSsiToolTip;
      }
      set
      {
        mDestSsiToolTip = value;
        NotifyPropertyChanged(() => DestSsiToolTip);
      }
    }

    /// <summary>
    /// Same fixed resource text for every row.
    /// </summary>
    public string MappingToolTip
    {
      get
      {
        return Resources.ToolTip_Assignment;
      }
    }
    #endregion

    #region model handling

    /// <summary>
    /// Only these five model properties are relayed. Names are compared with the strings
    /// NameOfHelper derives from the lambdas, so a model event for any other property raises
    /// nothing here.
    /// </summary>
    private void model_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == NameOfHelper.GetNameOf(() => Model.MappingType))
        NotifyPropertyChanged(() => MappingType);
      else if (e.PropertyName == NameOfHelper.GetNameOf(() => Model.Active))
        NotifyPropertyChanged(() => Active);
      else if (e.PropertyName == NameOfHelper.GetNameOf(() => Model.Assignment))
        NotifyPropertyChanged(() => Assignment);
      else if (e.PropertyName == NameOfHelper.GetNameOf(() => Model.Factor))
        NotifyPropertyChanged(() => Factor);
      else if (e.PropertyName == NameOfHelper.GetNameOf(() => Model.Offset))
        NotifyPropertyChanged(() => Offset);
    }

    /// <summary>
    /// The read-only flags are updated before the icon and tooltips; both steps read the model's
    /// configured value objects.
    /// </summary>
    private void UpdateSourceViewModelForSsi()
    {
      UpdateSourceReadOnlyPropertiesInModel();
      UpdateSourceTypeIndexAndToolTip();
    }

    private void UpdateDestViewModelForSsi()
    {
      UpdateDestReadOnlyPropertiesInModel();
      UpdateDestTypeIndexAndToolTip();
    }

    /// <summary>
    /// For eNone nothing changes, so a new row keeps its earlier index and tooltips.
    /// </summary>
    private void UpdateSourceTypeIndexAndToolTip()
    {
      switch (Model.MappingType)
      {
      case MappingTypes.eSymbolMapping:
        SourceTypeIndex = GetImageIndex(Model.SourceConfigValueObject);
        SourceTypeToolTip = GetToolTipForImageIndex(SourceTypeIndex);
        // Built by MappingHelper from the configured value object.
        SourceSsiToolTip = MappingHelper.GetInstance().GetSymbolTooltip(Model.SourceConfigValueObject);
        break;
      case MappingTypes.eNamespaceMapping:
        // Namespace rows get the fixed namespace index 10 regardless of which namespace is chosen.
        SourceTypeIndex = GetNamespaceImageIndex();
        SourceTypeToolTip = GetToolTipForImageIndex(SourceTypeIndex);
        // Rewrites both the source and destination tooltips, not only the source one.
        UpdateNamespaceToolTip();
        break;
      default:
        break;
      }
    }

    private void UpdateDestTypeIndexAndToolTip()
    {
      switch (Model.MappingType)
      {
      case MappingTypes.eSymbolMapping:
        DestTypeIndex = GetImageIndex(Model.DestConfigValueObject);
        DestTypeToolTip = GetToolTipForImageIndex(mDestTypeIndex);
        DestSsiToolTip = MappingHelper.GetInstance().GetSymbolTooltip(Model.DestConfigValueObject);
        break;
      case MappingTypes.eNamespaceMapping:
        DestTypeIndex = GetNamespaceImageIndex();
        DestTypeToolTip = GetToolTipForImageIndex(DestTypeIndex);
        UpdateNamespaceToolTip();
        break;
      default:
        break;
      }
    }

    /// <summary>
    /// Both tooltips include the count of ExpandedSymbolMappingList. For a source namespace "A"
    /// with 3 expanded symbols, the text is "A", the namespace type text and the formatted count,
    /// separated by CR LF. An empty or null namespace gives an empty tooltip for that side.
    /// </summary>
    private void UpdateNamespaceToolTip()
    {
      string expandedSymbols = string.Format(Resources.Mapped_Namespace_Symbols, Model.ExpandedSymbolMappingList.Count);

      if (!string.IsNullOrEmpty(Model.SourceNamespace))
      {
        SourceSsiToolTip = string.Format("{0}\r\n{1}\r\n{2}", Model.SourceNamespace, Resources.ToolTip_Type_Namespace, expandedSymbols);
      }
      else
      {
        SourceSsiToolTip = string.Empty;
      }

      if (!string.IsNullOrEmpty(Model.DestNamespace))
      {
        DestSsiToolTip = string.Format("{0}\r\n{1}\r\n{2}", Model.DestNamespace, Resources.ToolTip_Type_Namespace, expandedSymbols);
      }
      else
      {
        DestSsiToolTip = string.Empty;
      }
    }

    /// <summary>
    /// Passes both possible writers; UpdateSymbolInModel calls only the one that matches the
    /// model's mapping type.
    /// </summary>
    private void UpdateSourceSsiInModel()
    {
      Action<SymbolSelectionItem> nspaceSetter = ssi =>
      {
        // A null item stores an empty string rather than null.
        Model.SourceNamespace = (ssi != null ? ssi.Name : string.Empty);
      };

      Action<SymbolSelectionItem> cvoSetter = ssi =>
      {
        Model.SourceConfigValueObject = MappingHelper.GetInstance().GetConfiguredValueObject(ssi);
      };

      UpdateSymbolInModel(SourceSsi, cvoSetter, nspaceSetter);
    }

    private void UpdateDestSsiInModel()
    {
      Action<SymbolSelectionItem> nspaceSetter = ssi =>
      {
        Model.DestNamespace = (ssi != null ? ssi.Name : string.Empty);
      };

      Action<SymbolSelectionItem> cvoSetter = ssi =>
      {
        Model.DestConfigValueObject = MappingHelper.GetInstance().GetConfiguredValueObject(ssi);
      };

      UpdateSymbolInModel(DestSsi, cvoSetter, nspaceSetter);
    }

    /// <summary>
    /// Trace for a new row where a signal is picked as the source. MappingType eNone becomes
    /// eSymbolMapping. The configured value object is then set from the item, IsNewLine turns
    /// false, and Active becomes true. Once the type is set it is not re-derived, so later items go
    /// through the setter chosen by that type.
    /// </summary>
    private void UpdateSymbolInModel(SymbolSelectionItem ssi, 
      Action<SymbolSelectionItem> cvoSetter,
      Action<SymbolSelectionItem> nspaceSetter)
    {
      if (Model.MappingType == MappingTypes.eNone)
      {
        Model.MappingType = (ssi.ItemType == SymbolItemType.Namespace) ? 
          MappingTypes.eNamespaceMapping : MappingTypes.eSymbolMapping;
      }

      if ((Model != null) && (Model.MappingType == MappingTypes.eSymbolMapping))
      {
        cvoSetter(ssi);
      }
      else
      {
        nspaceSetter(ssi);
      }     

      // IsNewLine must be cleared before Active is set, because the Active setter ignores writes
      // while the row is new.
      if (IsNewLine)
      {
        IsNewLine = false;
        Active = true;
      }
    }

    /// <summary>
    /// Recomputed from the source only. Every value object type other than eSignalMessage resets
    /// the flag to false.
    /// </summary>
    private void UpdateAssignementReadOnlyProperty(IValueObject valueObject)
    {
      bool isAssignementReadOnly = false;

      switch (valueObject.ObjectType)
      {
      case ValueObjectType.eSignalMessage:
        isAssignementReadOnly = true;
        break;
      default:
        break;
      }

      AssignmentIsReadOnly = isAssignementReadOnly;
    }

    /// <summary>
    /// The assignment flag needs only the source. The factor/offset flags are updated only when a
    /// destination exists as well.
    /// </summary>
    private void UpdateSourceReadOnlyPropertiesInModel()
    {
      if (Model.SourceConfigValueObject != null)
      {
        IValueObject sourceValueObject = Model.SourceConfigValueObject.GetValueObject();

        UpdateAssignementReadOnlyProperty(sourceValueObject);

        if (Model.DestConfigValueObject != null)
        {
          IValueObject destValueObject = Model.DestConfigValueObject.GetValueObject();

          UpdateReadOnlyPropertiesInModel(sourceValueObject, destValueObject);
        }
      }
    }

    /// <summary>
    /// The destination side cannot affect the assignment flag, so only the factor/offset flags are
    /// updated, and only when both sides exist.
    /// </summary>
    private void UpdateDestReadOnlyPropertiesInModel()
    {
      if ((Model.SourceConfigValueObject != null) &&
          (Model.DestConfigValueObject != null))
      {
        IValueObject sourceValueObject = Model.SourceConfigValueObject.GetValueObject();
        IValueObject destValueObject = Model.DestConfigValueObject.GetValueObject();

        UpdateReadOnlyPropertiesInModel(sourceValueObject, destValueObject);
      }
    }

    /// <summary>
    /// If either value object is null, OffsetFactorAreReadOnly keeps its previous value.
    /// </summary>
    private void UpdateReadOnlyPropertiesInModel(IValueObject sourceValueObject, IValueObject destValueObject)
    {
      if ((sourceValueObject != null) &&
          (destValueObject != null))
      {
       bool areFactorOfsetReadOnly = false;

        if ((sourceValueObject.ValueType == typeof(string)) ||
            (sourceValueObject.ValueType == typeof(byte[])) ||
            (destValueObject.ValueType == typeof(string)) ||
            (destValueObject.ValueType == typeof(byte[])))
        {
          areFactorOfsetReadOnly = true;
        }
      
        OffsetFactorAreReadOnly = areFactorOfsetReadOnly;
      }
    }

    #endregion

    #region image index helper

    private int GetNamespaceImageIndex()
    {
      return Constants.NamesapceTypeIndex;
    }

    /// <summary>
    /// Type checks run in order and the first matching interface wins; an object matching none of
    /// them, or null, yields InvalidTypeIndex (-1). A system variable or member with
    /// CustomIconIndex other than -1 is placed after MappingHelper.FirstCustomSysVarTypeIndex. For
    /// example, a custom index of 2 gives that first index plus 2.
    /// </summary>
    private int GetImageIndex(IConfiguredValueObject obj)
    {
      int imageIndex = Constants.InvalidTypeIndex;

      if (obj == null)
      {
        imageIndex = Constants.InvalidTypeIndex;
      }
      else
      {
        if (obj is IConfiguredSysVar)
        {
          ISystemVariable sysVar = (obj as IConfiguredSysVar).SysVar;
          

          if ((sysVar != null) && (sysVar.CustomIconIndex != -1))
          {
            imageIndex = MappingHelper.FirstCustomSysVarTypeIndex + sysVar.CustomIconIndex;
          }
          else
          {
            imageIndex = Constants.SysVarTypeIndex;
          }
        }
        else if (obj is IConfiguredEnvVar)
        {
          imageIndex = Constants.EnvVarTypeIndex;
        }
        else if (obj is IConfiguredDBSignal)
        {
          // Starts at the generic signal index and is refined by bus type when symbolic data
          // exists. Bus types not listed below, or missing symbolic data, keep the generic signal
          // index 2.
          imageIndex = Constants.DbSignalTypeIndex;
          
          SymbolSelectionItem ssi = obj.GetSymbolicData();
          if (ssi != null)
          {
              if(ssi.BusType == BusType.CAN)
                  imageIndex = Constants.CANTypeIndex;
              else if(ssi.BusType == BusType.FlexRay)
                  imageIndex = Constants.FleyRayTypeIndex;
              else if(ssi.BusType == BusType.LIN)
                  imageIndex = Constants.LINTypeIndex;
              else if(ssi.BusType == BusType.AFDX)
                  imageIndex = Constants.AfdxTypeIndex;
              else if(ssi.BusType == BusType.A429)
                  imageIndex = Constants.A429TypeIndex;
              else if(ssi.BusType == BusType.ETHERNET)
                  imageIndex = Constants.EthernetTypeIndex;
          }
        }
        else if (obj is IConfiguredCATParameter)
        {
          // CAT parameters share the CAN icon index.
          imageIndex = Constants.CANTypeIndex;
        }
        else if (obj is IConfiguredSysVarMember)
        {
          IMember member = (obj as IConfiguredSysVarMember).SysVarMember;
          

          if ((member != null) && (member.CustomIconIndex != -1))
          {
            imageIndex = MappingHelper.FirstCustomSysVarTypeIndex + member.CustomIconIndex;
          }
          else
          {
            imageIndex = Constants.SysVarMemberTypeIndex;
          }
        }
        else if (obj is IConfiguredSomeIpServiceParameter)
        {
          imageIndex = Constants.EthernetTypeIndex;
        }
        else if (obj is IConfiguredFBPort)
        {
          imageIndex = Constants.CommunicationObjectTypeIndex;
        }
      }

      return imageIndex;
    }

    /// <summary>
    /// Custom system variable indexes and InvalidTypeIndex fall to the default case and yield an
    /// empty tooltip.
    /// </summary>
    private string GetToolTipForImageIndex(int imageIndex)
    {
      switch (imageIndex)
      {
        case Constants.SysVarTypeIndex:
          return Resources.ToolTip_Type_SystemVariable;

        case Constants.EnvVarTypeIndex:
          return Resources.ToolTip_Type_EnvironmentVariable;

        case Constants.DbSignalTypeIndex:
          return Resources.ToolTip_Type_Signal;

        case Constants.CANTypeIndex:
          return Resources.ToolTip_Type_SignalCAN;

        case Constants.FleyRayTypeIndex:
          return Resources.ToolTip_Type_SignalFlexRay;

        case Constants.LINTypeIndex:
          return Resources.ToolTip_Type_SignalLIN;

        case Constants.SysVarMemberTypeIndex:
          return Resources.ToolTip_Type_SystemVariableMember;

        case Constants.AfdxTypeIndex:
          return Resources.ToolTip_Type_SignalAfdx;

        case Constants.A429TypeIndex:
          return Resources.ToolTip_Type_SignalA429;

        case Constants.EthernetTypeIndex:
          return Resources.ToolTip_Type_SignalEthernet;

        case Constants.NamesapceTypeIndex:
          return Resources.ToolTip_Type_Namespace;

        case Constants.CommunicationObjectTypeIndex:
          return Resources.ToolTip_Type_CO;

        default:
          return string.Empty;
      }
    }

    #endregion
  }
}

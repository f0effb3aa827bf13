/*
 * Models one mapping between a source and a destination, either a single symbol or a whole
 * namespace, and raises change notifications for binding. Setting SourceSsi or DestSsi chooses the
 * mapping type. A namespace header item stores the namespace path. Any other item fetches a
 * configured value object, and that object's raw value type becomes the side's data type. For
 * namespace mappings the setters rebuild a list of temporary child relations, one for each pair of
 * same-named symbols with equal raw type and array length, and those children read Active,
 * Assignment, Factor and Offset from the parent.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using JaldaNex.BasicTypes;
using JaldaNex.DataExchange;
using JaldaNex.MappingDialog.Helpers;
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.Validation;
using JaldaNex.ValueObjects;
using Vector.WinFormsMvvm;

namespace JaldaNex.MappingDialog.DataModel
{
  public class MappingRelationModel : ModelBase, IMappingRelationModel
  {
    /// <summary>
    /// Created on the first read of Validator and bound to this instance.
    /// </summary>
    private MappingRelationValidator mValidator;
    private bool mHasDataTypeWarning;
    private bool mHasSeparateTransmissionFlagWarning;
    private bool mSymbolValidationRequired;
    /// <summary>
    /// Holds the temporary child relations of a namespace mapping; this model disposes and clears
    /// them before each rebuild and in Dispose.
    /// </summary>
    private IList<IMappingRelationModel> mExpandedSymbolMappingList = new List<IMappingRelationModel>();
    /// <summary>
    /// Set only on expanded children; together with IsTemporary it makes Active, Assignment, Factor
    /// and Offset read from this parent.
    /// </summary>
    private IMappingRelationModel mParentNamespace;
    private bool mIsTemporary;
    private SymbolSelectionItem mSourceSsi;
    private SymbolSelectionItem mDestSsi;
    private ILogicalGroupModel mLogicalGroup;
    private MappingTypes mMappingType;
    private string mSourceNamespace;
    private string mDestNamespace;
    private bool mActive;
    private IConfiguredValueObject mSourceConfiguredValueObject;
    private Type mSourceDataType;
    private Type mDestDataType;
    private IConfiguredValueObject mDestConfiguredValueObject;
    private AssignmentType mAssignment;
    /// <summary>
    /// Factor starts at 1.0 and Offset at 0, so an unconfigured relation applies no scaling.
    /// </summary>
    private double mFactor = 1.0;
    private double mOffset;
    private bool mAssignmentIsReadOnly;
    private bool mOffsetFactorAreReadOnly;
    private int mSourceTypeIndex;
    private int mDestTypeIndex = -1;
    private bool mCanUseFactorOffset;

    /// <summary>
    /// Leaves Active false and both namespaces null.
    /// </summary>
    public MappingRelationModel()
    {
    }

    public MappingRelationModel(SymbolSelectionItem sourceSsi, SymbolSelectionItem destSsi)
    {
      // Factor 1.0 and Offset 0.0 equal the field defaults, so they raise no notification; Active
      // raises one and also sets SymbolValidationRequired.
      this.Active = true;
      this.Factor = 1.0;
      this.Offset = 0.0;
      this.Assignment = AssignmentType.OnChange;
      this.SourceSsi = sourceSsi;
      this.DestSsi = destSsi;
    }

    public MappingRelationModel(IMappingRelationModel source)
    {
      if (source == null)
        throw new ArgumentNullException(NameOfHelper.GetNameOf((Expression<Func<object>>) (() => (object) source)));
      this.Active = source.Active;
      this.Factor = source.Factor;
      this.Offset = source.Offset;
      this.Assignment = source.Assignment;
      // Configured value objects are not copied from the source; the Ssi setters below fetch new
      // ones, so each copy owns and disposes its own.
      this.MappingType = source.MappingType;
      this.LogicalGroup = source.LogicalGroup;
      this.SourceSsi = source.SourceSsi;
      this.DestSsi = source.DestSsi;
    }

    /// <summary>
    /// True only when both sides hold a configured value object, which happens for symbol items and
    /// not for namespace headers.
    /// </summary>
    public bool IsSymbolMappingInitialized
    {
      get
      {
        if (this.mSourceConfiguredValueObject != null)
          return this.mDestConfiguredValueObject != null;
        return false;
      }
    }

    /// <summary>
    /// Compares with string.Empty, so "A" and "B" gives true while "A" and "" gives false.
    /// </summary>
    public bool IsMappingRelationInitialized
    {
      get
      {
        string sourceNamespace = this.SourceNamespace;
        if (sourceNamespace != string.Empty)
          return this.DestNamespace != string.Empty;
        return false;
      }
    }

    internal bool HasValidationWarning
    {
      get
      {
        if (!this.mHasDataTypeWarning)
          return this.mHasSeparateTransmissionFlagWarning;
        return true;
      }
    }

    public bool HasDataTypeWarning
    {
      get
      {
        return this.mHasDataTypeWarning;
      }
      set
      {
        this.mHasDataTypeWarning = value;
      }
    }

    public bool HasSeparateTransmissionFlagWarning
    {
      get
      {
        return this.mHasSeparateTransmissionFlagWarning;
      }
      set
      {
        this.mHasSeparateTransmissionFlagWarning = value;
      }
    }

    /// <summary>
    /// The setter notifies on every assignment, even of the same value, so each change of a side, a
    /// namespace or Active signals a revalidation.
    /// </summary>
    public bool SymbolValidationRequired
    {
      get
      {
        return this.mSymbolValidationRequired;
      }
      set
      {
        this.mSymbolValidationRequired = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.SymbolValidationRequired));
      }
    }

    public IList<IMappingRelationModel> ExpandedSymbolMappingList
    {
      get
      {
        return this.mExpandedSymbolMappingList;
      }
    }

    /// <summary>
    /// Only namespace mappings expand; for symbol mappings the list is left as it is.
    /// </summary>
    private void SetExpandedSymbolMappingRelationList(MappingTypes mappingType)
    {
      if (mappingType != MappingTypes.eNamespaceMapping)
        return;
      this.DisposeExpandedSymbolMappingList();
      List<SymbolSelectionItem> sourceSymbols = MappingHelper.GetInstance().GetNamespaceSymbolsByPath(this.SourceNamespace, false);
      List<SymbolSelectionItem> destSymbols = MappingHelper.GetInstance().GetNamespaceSymbolsByPath(this.DestNamespace, true);
      foreach (SymbolSelectionItem sourceSymbol in sourceSymbols)
      {
        // Skips the namespace path plus two more characters. For SourceNamespace "Ns" (length 2)
        // the first four characters are dropped, and the relative names that remain are compared
        // across both sides.
        string sourceName = sourceSymbol.Name.Substring(this.SourceNamespace.Length + 2);
        foreach (SymbolSelectionItem destSymbol in destSymbols)
        {
          string destName = destSymbol.Name.Substring(this.DestNamespace.Length + 2);
          // string.Equals is ordinal and case-sensitive, so only exact relative names pair up.
          if (sourceName.Equals(destName))
          {
            IConfiguredValueObject sourceValueObject = MappingHelper.GetInstance().GetConfiguredValueObject(sourceSymbol);
            IConfiguredValueObject destValueObject = MappingHelper.GetInstance().GetConfiguredValueObject(destSymbol);
            bool flag = false;
            if (!flag && MappingHelper.GetInstance().GetRawDataType(sourceValueObject) == MappingHelper.GetInstance().GetRawDataType(destValueObject))
            {
              // Pairs with equal raw type but different array length are dropped, and their value
              // objects are released before the loop moves on.
              if (MappingHelper.GetInstance().GetArrayLength(sourceValueObject) != MappingHelper.GetInstance().GetArrayLength(destValueObject))
              {
                sourceValueObject?.Dispose();
                destValueObject?.Dispose();
                continue;
              }
              // The child receives symbol items, not value objects; its Ssi setters fetch their
              // own configured value objects, so the ones fetched here are disposed below.
              IMappingRelationModel mappingRelationModel = new MappingRelationModel(sourceValueObject.GetSymbolicData(), destValueObject.GetSymbolicData())
              {
                ParentNamespace = this,
                IsTemporary = true
              };
              this.ExpandedSymbolMappingList.Add(mappingRelationModel);
            }
            sourceValueObject?.Dispose();
            destValueObject?.Dispose();
            if (flag)
              break;
          }
        }
      }
    }

    private void DisposeExpandedSymbolMappingList()
    {
      // The foreach cast requires every entry to be a MappingRelationModel; null entries are
      // skipped.
      foreach (MappingRelationModel mappingRelationModel in (IEnumerable<IMappingRelationModel>) this.ExpandedSymbolMappingList)
      {
        if (mappingRelationModel != null)
          mappingRelationModel.Dispose();
      }
      this.ExpandedSymbolMappingList.Clear();
    }

    public IMappingRelationModel ParentNamespace
    {
      get
      {
        return this.mParentNamespace;
      }
      set
      {
        this.mParentNamespace = value;
      }
    }

    public bool IsTemporary
    {
      get
      {
        return this.mIsTemporary;
      }
      set
      {
        if (this.mIsTemporary == value)
          return;
        this.mIsTemporary = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.IsTemporary));
      }
    }

    public SymbolSelectionItem SourceSsi
    {
      get
      {
        return this.mSourceSsi;
      }
      set
      {
        // Compares references, so assigning the same item again does nothing.
        if (this.mSourceSsi == value)
          return;
        this.mSourceSsi = value;
        if (this.mSourceSsi != null)
        {
          if (this.mSourceSsi.ItemType == SymbolItemType.cSipNamespaceHeader)
          {
            // Goes through the SourceNamespace setter, which replaces mSourceSsi with a new header
            // item, so SourceSsi afterwards returns that item and not the one passed in. The
            // expansion run there still sees the previous MappingType, so the call below repeats
            // it once the type is eNamespaceMapping.
            this.SourceNamespace = this.mSourceSsi.FullName;
            this.MappingType = MappingTypes.eNamespaceMapping;
          }
          else
          {
            // When SourceConfigValueObject's setter assigns SourceSsi, the new value object is
            // already stored, so this check ends the nested call before a second value object is
            // fetched; the early return also skips the notification and the validation flag below.
            if (this.SourceConfigValueObject != null && this.mSourceSsi.Equals((object) this.SourceConfigValueObject.GetSymbolicData()))
              return;
            // This setter disposes the previous value object and re-enters SourceSsi through
            // GetSymbolicData, and that nested call stops at the check above.
            this.SourceConfigValueObject = MappingHelper.GetInstance().GetConfiguredValueObject(this.mSourceSsi);
            this.MappingType = MappingTypes.eSymbolMapping;
          }
        }
        // Also runs when the item is set to null, and then uses the current mapping type.
        this.SetExpandedSymbolMappingRelationList(this.MappingType);
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.SourceSsi));
        this.SymbolValidationRequired = true;
      }
    }

    public SymbolSelectionItem DestSsi
    {
      get
      {
        return this.mDestSsi;
      }
      set
      {
        if (this.mDestSsi == value)
          return;
        this.mDestSsi = value;
        if (this.mDestSsi != null)
        {
          if (this.mDestSsi.ItemType == SymbolItemType.cSipNamespaceHeader)
          {
            // Unlike the source side, this writes the field directly, so DestNamespace raises no
            // notification here and mDestSsi keeps the item passed in.
            this.mDestNamespace = this.mDestSsi.FullName;
            this.MappingType = MappingTypes.eNamespaceMapping;
          }
          else
          {
            // The same re-entry check as on the source side, reached when DestConfigValueObject
            // assigns DestSsi.
            if (this.DestConfigValueObject != null && this.mDestSsi.Equals((object) this.DestConfigValueObject.GetSymbolicData()))
              return;
            this.DestConfigValueObject = MappingHelper.GetInstance().GetConfiguredValueObject(this.mDestSsi);
            this.MappingType = MappingTypes.eSymbolMapping;
          }
        }
        this.SetExpandedSymbolMappingRelationList(this.MappingType);
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.DestSsi));
        this.SymbolValidationRequired = true;
      }
    }

    public ILogicalGroupModel LogicalGroup
    {
      get
      {
        return this.mLogicalGroup;
      }
      set
      {
        if (this.mLogicalGroup == value)
          return;
        this.mLogicalGroup = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.LogicalGroup));
      }
    }

    public MappingTypes MappingType
    {
      get
      {
        return this.mMappingType;
      }
      set
      {
        if (this.mMappingType == value)
          return;
        this.mMappingType = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.MappingType));
      }
    }

    public string SourceNamespace
    {
      get
      {
        return this.mSourceNamespace;
      }
      set
      {
        if (this.mSourceNamespace == value)
          return;
        this.mSourceNamespace = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.SourceNamespace));
        // Written straight into the field, bypassing SourceSsi, so no configured value object is
        // looked up for a namespace.
        this.mSourceSsi = new SymbolSelectionItem()
        {
          ItemType = SymbolItemType.cSipNamespaceHeader,
          Name = this.SourceNamespace,
          FullName = this.SourceNamespace
        };
        // Has no effect unless MappingType is already eNamespaceMapping.
        this.SetExpandedSymbolMappingRelationList(this.MappingType);
        this.SymbolValidationRequired = true;
      }
    }

    public string DestNamespace
    {
      get
      {
        return this.mDestNamespace;
      }
      set
      {
        if (this.mDestNamespace == value)
          return;
        this.mDestNamespace = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.DestNamespace));
        this.mDestSsi = new SymbolSelectionItem()
        {
          ItemType = SymbolItemType.cSipNamespaceHeader,
          Name = this.DestNamespace,
          FullName = this.DestNamespace
        };
        this.SetExpandedSymbolMappingRelationList(this.MappingType);
        this.SymbolValidationRequired = true;
      }
    }

    public bool Active
    {
      get
      {
        // Expanded children follow their parent. The setter still writes the child's own field,
        // which is read only when IsTemporary is false or ParentNamespace is null.
        if (this.mIsTemporary && this.mParentNamespace != null)
          return this.mParentNamespace.Active;
        return this.mActive;
      }
      set
      {
        // Compares with the stored field, not with the inherited value the getter returns.
        if (this.mActive == value)
          return;
        this.mActive = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.Active));
        this.SymbolValidationRequired = true;
      }
    }

    public IConfiguredValueObject SourceConfigValueObject
    {
      get
      {
        return this.mSourceConfiguredValueObject;
      }
      set
      {
        if (this.mSourceConfiguredValueObject == value)
          return;
        // The replaced value object is disposed because this model owns it. Setting null disposes
        // the current one but keeps mSourceDataType.
        this.mSourceConfiguredValueObject?.Dispose();
        this.mSourceConfiguredValueObject = value;
        if (this.mSourceConfiguredValueObject != null)
        {
          // Assigned after the field, so the SourceSsi check sees the new value object and returns
          // early.
          this.SourceSsi = this.mSourceConfiguredValueObject.GetSymbolicData();
          IValueObject valueObject = this.mSourceConfiguredValueObject.GetValueObject();
          if (valueObject != null)
          {
            ValueObjectType objectType = valueObject.ObjectType;
            this.mSourceDataType = valueObject.RawValueType;
            // An array value forces the OnChange assignment.
            if (objectType == ValueObjectType.cVOTArray)
              this.Assignment = AssignmentType.OnChange;
          }
        }
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.SourceConfigValueObject));
      }
    }

    public Type SourceDataType
    {
      get
      {
        return this.mSourceDataType;
      }
    }

    public Type DestDataType
    {
      get
      {
        return this.mDestDataType;
      }
    }

    public IConfiguredValueObject DestConfigValueObject
    {
      get
      {
        return this.mDestConfiguredValueObject;
      }
      set
      {
        if (this.mDestConfiguredValueObject == value)
          return;
        this.mDestConfiguredValueObject?.Dispose();
        this.mDestConfiguredValueObject = value;
        if (this.mDestConfiguredValueObject != null)
        {
          this.DestSsi = this.mDestConfiguredValueObject.GetSymbolicData();
          IValueObject valueObject = this.mDestConfiguredValueObject.GetValueObject();
          if (valueObject != null)
          {
            ValueObjectType objectType = valueObject.ObjectType;
            this.mDestDataType = valueObject.RawValueType;
            if (objectType == ValueObjectType.cVOTArray)
              this.Assignment = AssignmentType.OnChange;
          }
        }
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.DestConfigValueObject));
      }
    }

    public AssignmentType Assignment
    {
      get
      {
        if (this.mIsTemporary && this.mParentNamespace != null)
          return this.mParentNamespace.Assignment;
        return this.mAssignment;
      }
      set
      {
        if (this.mAssignment == value)
          return;
        this.mAssignment = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.Assignment));
      }
    }

    public double Factor
    {
      get
      {
        // A temporary child with a parent returns the parent's value; a parent Factor of 2.0 with
        // a child field of 1.0 reads as 2.0.
        if (this.mIsTemporary && this.mParentNamespace != null)
          return this.mParentNamespace.Factor;
        return this.mFactor;
      }
      set
      {
        if (this.mFactor == value)
          return;
        this.mFactor = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.Factor));
      }
    }

    public double Offset
    {
      get
      {
        if (this.mIsTemporary && this.mParentNamespace != null)
          return this.mParentNamespace.Offset;
        return this.mOffset;
      }
      set
      {
        if (this.mOffset == value)
          return;
        this.mOffset = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.Offset));
      }
    }

    public bool AssignmentIsReadOnly
    {
      get
      {
        return this.mAssignmentIsReadOnly;
      }
      private set
      {
        if (this.mAssignmentIsReadOnly == value)
          return;
        this.mAssignmentIsReadOnly = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.AssignmentIsReadOnly));
      }
    }

    public bool OffsetFactorAreReadOnly
    {
      get
      {
        return this.mOffsetFactorAreReadOnly;
      }
      private set
      {
        if (this.mOffsetFactorAreReadOnly == value)
          return;
        this.mOffsetFactorAreReadOnly = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.OffsetFactorAreReadOnly));
      }
    }

    public int SourceTypeIndex
    {
      get
      {
        return this.mSourceTypeIndex;
      }
      // Notifies on every assignment, while DestTypeIndex notifies only on a change.
      set
      {
        this.mSourceTypeIndex = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.SourceTypeIndex));
      }
    }

    public int DestTypeIndex
    {
      get
      {
        return this.mDestTypeIndex;
      }
      set
      {
        if (this.mDestTypeIndex == value)
          return;
        this.mDestTypeIndex = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.DestTypeIndex));
      }
    }

    public bool CanUseFactorOffset
    {
      get
      {
        // The getter can only switch the cached flag on: a scalar-to-scalar or array-to-array
        // symbol mapping, or an initialized namespace mapping. It writes the field without
        // notification, and in any other case it returns the value stored last, including one set
        // through the setter.
        if (this.IsSymbolMappingInitialized && this.MappingType == MappingTypes.eSymbolMapping)
        {
          if (Validator.IsScalarDataType(this.mSourceDataType) && Validator.IsScalarDataType(this.mDestDataType))
            this.mCanUseFactorOffset = true;
          else if (Validator.IsArrayDataType(this.mSourceDataType) && Validator.IsArrayDataType(this.mDestDataType))
            this.mCanUseFactorOffset = true;
        }
        else if (this.IsMappingRelationInitialized && this.MappingType == MappingTypes.eNamespaceMapping)
          this.mCanUseFactorOffset = true;
        return this.mCanUseFactorOffset;
      }
      set
      {
        if (this.mCanUseFactorOffset == value)
          return;
        this.mCanUseFactorOffset = value;
        this.NotifyPropertyChanged((Expression<Func<object>>) (() => this.CanUseFactorOffset));
      }
    }

    /// <summary>
    /// Fields are nulled after disposal, so a second call finds nothing left to release; the
    /// expanded children are disposed too.
    /// </summary>
    public void Dispose()
    {
      this.mSourceConfiguredValueObject?.Dispose();
      this.mSourceConfiguredValueObject = null;
      this.mDestConfiguredValueObject?.Dispose();
      this.mDestConfiguredValueObject = null;
      this.DisposeExpandedSymbolMappingList();
    }

    public MappingRelationValidator Validator
    {
      get
      {
        if (this.mValidator == null)
          this.mValidator = new MappingRelationValidator(this);
        return this.mValidator;
      }
    }
  }
}

/*
 * Keeps a configuration's start values as one flat, bindable list of row presenters, and moves
 * them to and from the serialized configuration. On save, GetObjectData rebuilds two staging lists
 * from the rows (values tagged with their group ID, and the groups) and writes them, leaving out
 * what the target configuration version cannot hold. On load, the constructor fills the same
 * staging lists, and OnDeserialization turns them back into group, value and new-line rows before
 * emptying them. Query methods pick values by command, group name and active state so they can be
 * set or reset. Validate checks each value row and then the whole model, and raises Validated.
 * Init must run before anything that reads the controller or the model validator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
using JaldaNex.CDBAccess;
using JaldaNex.Serialization;
using JaldaNex.StartValues.Presenter;
using JaldaNex.StartValuesService;
using JaldaNex.SystemVariables;
using ZenraRo;
using Vector.PopupList.Data;
using Vector.ValidationFramework;


namespace JaldaNex.StartValues.Model
{
  /// <summary>
  /// Rows in mStartValues are ordered as a group row, then that group's value rows, then one
  /// new-line row for the group. GetStartValuesOfGroup and the deserialization methods rely on this
  /// order.
  /// </summary>
  [Serializable]
  [Versionable(1, 0, 1)]
  public class StartValuesModel : ISerializable, IDeserializationCallback, IDisposable
  {
    /// <summary>
    /// Set only by Init and never by the constructors, so any member that reads mController fails
    /// until Init has run.
    /// </summary>
    private StartValuesController mController;
    private ModelValidator mModelValidator;

    private bool mIsValid = false;
    private bool mIsInitializing = false;

    public StartValuesModel() { }

    /// <summary>
    /// Field initializers still run here, so both staging lists start out empty and stay empty when
    /// a version check fails. The configuration version is taken from context.Context, and it must
    /// be a SerializationVersion.
    /// </summary>
    public StartValuesModel(SerializationInfo info, StreamingContext context)
    {
      SerializationVersion serializationVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));
      if (serializationVersion.IsGreaterOrEqualTo(1, 0, 0))
      {
        mSetValuesOnMeasurementStart = info.GetBoolean("SetValuesOnMeasurementStart");
        mPersistentStartValues = (List<StartValue>)info.GetValue("StartValues", typeof(List<StartValue>));
      }
      if (serializationVersion.IsGreaterOrEqualTo(1, 0, 1))
      {
        // Groups are read only when both the stream is at least 1.0.1 and the configuration is at
        // least 4.7.1, which is the same 4.7.1 condition under which GetObjectData writes them.
        var version = (SerializationVersion)context.Context;
        var isVersionGreaterThan4 = version.IsGreaterOrEqualTo(4, 7, 1);
        if (isVersionGreaterThan4)
        {
          mPersistentStartValueGroups = (List<StartValueGroup>)info.GetValue("StartValuesGroups", typeof(List<StartValueGroup>));
          // A stream holding no values and exactly one group has its group list cleared.
          // DeserializeStartValues then takes the no-groups path and builds the default unnamed
          // group, instead of showing the stored one.
          if ((mPersistentStartValues.Count==0)&&(mPersistentStartValueGroups.Count== 1))
          {
            mPersistentStartValueGroups.Clear();
          }
        }
      }
    }

    /// <summary>
    /// Must be called before any member that uses mController or mModelValidator, such as
    /// SetValuesOnMeasurementStart, SetModified or Validate.
    /// </summary>
    public void Init(bool onDeserialization, StartValuesController controller)
    {
      mController = controller;
      mModelValidator = new ModelValidator(this);
      mGUIValidator.Grid.ShowErrorIconInActiveEditor = false; // (because of SignalPresenter symbol selection)
    }

    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("SetValuesOnMeasurementStart", mSetValuesOnMeasurementStart);

      // Refreshes the staging lists from the current rows, so what gets written always matches the
      // visible list rather than what was loaded.
      PreparePersistentStartValues();

      // Older configuration versions don't persist system variable start values.
      var version = (SerializationVersion)context.Context;
      var isVersionGreaterThan4 = version.IsGreaterOrEqualTo(4, 5, 0);
      var isVersionGreaterThan47 = version.IsGreaterOrEqualTo(4, 7, 1);
      List<StartValue> persistentStartValuesWithoutEnvAndSysVar = new List<StartValue>();
      for (int index = 0; index < mPersistentStartValues.Count; index++)
      {
        // A value is kept when the target version is at least 4.5.0, or when its configured object
        // is not an IConfiguredSysVarMember. For example, saving for 4.4 drops every
        // system-variable member value but keeps signal values.
        if ((isVersionGreaterThan4) || (!(mPersistentStartValues[index].ConfiguredValueObject is IConfiguredSysVarMember)))
        {
          persistentStartValuesWithoutEnvAndSysVar.Add(mPersistentStartValues[index]);
        }
      }
      info.AddValue("StartValues", persistentStartValuesWithoutEnvAndSysVar);
      // Groups are written only for 4.7.1 or later. Older targets get the values alone, and
      // loading those falls back to one default group.
      if (isVersionGreaterThan47)
      {
        info.AddValue("StartValuesGroups", mPersistentStartValueGroups, typeof(List<StartValueGroup>));
      }
    }

    public void OnDeserialization(object sender)
    {
      // Holding mIsInitializing true stops Validate from running while the rows are being rebuilt.
      mIsInitializing = true;

      mStartValues.Clear();

      DeserializeStartValues(mPersistentStartValues, mPersistentStartValueGroups);

      // The staging lists only carry data between serialization and the rows. Clearing them keeps
      // the next save from mixing in stale entries, although PreparePersistentStartValues clears
      // them anyway.
      mPersistentStartValues.Clear();
      mPersistentStartValueGroups.Clear();

      this.mIsInitializing = false;
    }

    /// <summary>
    /// Resets validation results, disposes the validator and every row's start value, and then
    /// empties both the rows and the staging list.
    /// </summary>
    public void Dispose()
    {
      mGUIValidator.General.Reset(true, true);
      mGUIValidator.Dispose();
      mPersistentStartValues.Clear( );
      foreach ( var line in mStartValues )
      {
        if (line.StartValue != null)
        {
          line.StartValue.Dispose();
        }
      }
      mStartValues.Clear();
    }

    internal BindingList<StartValuePresenter> StartValues { get { return mStartValues; } }

    internal bool SetValuesOnMeasurementStart
    {
      get { return mSetValuesOnMeasurementStart; }
      set
      {
        mSetValuesOnMeasurementStart = value;
        // Each change marks the configuration as modified through the controller, even when the
        // value is unchanged.
        mController.SetModified();
      }
    }

    internal BusTypes SignalBusFilterType
    {
      get
      {
        // Outside CANoe no bus is selectable, so SignalBusTypes returns an empty list.
        return (mController.IsCANoe ? BusTypes.Can | BusTypes.Flexray | BusTypes.Lin | BusTypes.Ethernet | BusTypes.MostLight | BusTypes.MostLight150 : BusTypes.None);
      }
    }

    internal SymbolTypes SelectableSymbolTypes
    {
      get
      {
        return (mController.IsCANoe ? SymbolTypes.Signal | SymbolTypes.EnvironmentVariable | SymbolTypes.SystemVariable : SymbolTypes.SystemVariable);
      }
    }

    internal List<BusType> SignalBusTypes
    {
      // Turns each flag set in SignalBusFilterType into a BusType, always in the order CAN,
      // FlexRay, LIN, MostLight, MostLight150, Ethernet.
      get
      {
        var busTypes = new List<BusType>();
        if ((SignalBusFilterType & BusTypes.Can) == BusTypes.Can)
        {
          busTypes.Add(BusType.bsCAN);
        }
        if ((SignalBusFilterType & BusTypes.Flexray) == BusTypes.Flexray)
        {
          busTypes.Add(BusType.bsFlexRay);
        }
        if ((SignalBusFilterType & BusTypes.Lin) == BusTypes.Lin)
        {
          busTypes.Add(BusType.bsLIN);
        }
        if ((SignalBusFilterType & BusTypes.MostLight) == BusTypes.MostLight)
        {
          busTypes.Add(BusType.bsMostLight);
        }
        if ((SignalBusFilterType & BusTypes.MostLight150) == BusTypes.MostLight150)
        {
          busTypes.Add(BusType.bsMostLight150);
        }
        if ((SignalBusFilterType & BusTypes.Ethernet) == BusTypes.Ethernet)
        {
          busTypes.Add(BusType.bsEthernet);
        }
        return busTypes;
      }
    }

    internal SignalDataTypes SignalDataType
    {
      get
      {
        return ( mController.IsCANoe ? SignalDataTypes.Int_Float_Logical_String_Table : SignalDataTypes.None);
      }
    }

    internal EnvVarDataTypes EnvVarDataType
    {
      get
      {
        return ( mController.IsCANoe ? EnvVarDataTypes.Array_Float_Int_String : EnvVarDataTypes.None);
      }
    }

    /// <summary>
    /// The environment-variable and system-variable settings below are fixed and do not depend on
    /// the controller.
    /// </summary>
    internal EnvVarAccessTypes EnvVarAccessType
    {
      get
      {
        return EnvVarAccessTypes.ReadAndWrite;
      }
    }

    internal SysVarDataTypes SysVarDataType
    {
      get
      {
        return SysVarDataTypes.All;
      }
    }

    internal bool SysVarMayBeReadonly
    {
      get
      {
        return false;
      }
    }

    internal SysVarAnlyzLocalModes SysVarAnlyzLocalMode
    {
      get
      {
        return SysVarAnlyzLocalModes.Local_Analysis_AllowedSimulationNotRunning;
      }
    }

    internal SysVarAccessTypes SysVarAccessType
    {
      get
      {
        return SysVarAccessTypes.ReadAndWrite;
      }
    }

    internal bool ShowSymbolsWithoutTxNode
    {
      get
      {
        return false;
      }
    }
    internal bool IsCOMMode { get; set; }
    internal string ErrorMessages { get; set; }

    /// <summary>
    /// Unlisted commands fall through the switch and return an empty list. So does Analyz when
    /// SetValuesOnMeasurementStart is false.
    /// </summary>
    internal List<IStartValue> GetStartValueList(Command command, string groupName, bool onlyActiveStartValues)
    {
      var startValueList = new List<IStartValue>();
      switch (command)
      {
        case Command.Analyz:
          // Get all/active values based on flag "Set values on measurement start"
          if (mSetValuesOnMeasurementStart)
          {
            startValueList.AddRange(GetStartValues(groupName, onlyActiveStartValues));
          }
          break;
        case Command.All:
          // Get all/active values regardless of flag "Set values on measurement start"
          startValueList.AddRange(GetStartValues(groupName, onlyActiveStartValues));
          break;
        case Command.Selected:
          // Get all/active values of selected lines
          startValueList.AddRange(mController.GetSelectedStartValues(groupName,onlyActiveStartValues));
          break;
      }
      return startValueList;
    }

    /// <summary>
    /// Rows without a start value, without a configured object, or marked invalid by the last
    /// Validate are skipped. The parent group's Active state counts only when groupName is empty.
    /// With groupName "G1", an active value in an inactive G1 is still returned when
    /// onlyActiveStartValues is true.
    /// </summary>
    internal List<IStartValue> GetStartValues(string groupName,bool onlyActiveStartValues)
    {
      var startValueList = new List<IStartValue>();
      String groupNameOfStartValue;
      bool effectiveValues;

      foreach (var line in mStartValues)
      {
        if ( (line.StartValue != null) && (line.StartValue.ConfiguredValueObject != null) && (line.StartValue.IsValid))
        {
          groupNameOfStartValue = line.Parent.Name.Text;
          effectiveValues = line.Active;
          // if no group is defined search active start values additionaly in all groups
          if  (string.IsNullOrEmpty(groupName))
          {
            effectiveValues &= line.Parent.Active;
          }

          // With onlyActiveStartValues true, only effective values are returned; with false, all
          // values are returned. For example, an active value in an inactive group, with no group
          // name, is returned only when the flag is false.
          if (onlyActiveStartValues && (effectiveValues != false))
          {
            // An empty groupName matches every group. Otherwise the parent group's Name.Text must
            // equal it exactly.
            if ( ((string.IsNullOrEmpty(groupName)) || (!string.IsNullOrEmpty(groupName) && groupNameOfStartValue == groupName)) ) 
            {
              startValueList.Add(line.StartValue);
            }
          }
          else if (!onlyActiveStartValues)
          {
            if ( ((string.IsNullOrEmpty(groupName)) || (!string.IsNullOrEmpty(groupName) && groupNameOfStartValue == groupName)) )
            {
              startValueList.Add(line.StartValue);
            }
          }
        }
      }
      return startValueList;
    }


    /// <summary>
    /// ResetStartValuesToInitialDatabaseValues and ResetStartValuesToCurrentValues both use this to
    /// get their targets. The three reset commands filter GetStartValues by the type of the
    /// configured object.
    /// </summary>
    internal List<IStartValue> GetSelectedStartValues(Command cmdType, String groupName, bool onlyActiveStartValues)
    {
      // Stays null for any command other than All, Selected or the start values of one kind.
      List<IStartValue> selectedStartValueList = null;

      switch ( cmdType)
      {
        // All/Active start values regardless of start value selection
        case Command.All:
          selectedStartValueList = GetStartValues(groupName,onlyActiveStartValues);
          break;
        // All/Active start values of selected start value lines
        case Command.Selected:
          selectedStartValueList = mController.GetSelectedStartValues(groupName,onlyActiveStartValues);
          break;
        // All/Active start values of one kind regardless of start value selection
        case Command.ResetStartValuesSignals:
          selectedStartValueList = GetStartValues(groupName, onlyActiveStartValues).FindAll(sv => sv.ConfiguredValueObject is IConfiguredDBSignal);
          break;
        case Command.ResetStartValuesSysVars:
          // System variables and their members both count as system-variable values here.
          selectedStartValueList = GetStartValues(groupName, onlyActiveStartValues).FindAll(sv => sv.ConfiguredValueObject is IConfiguredSysVar || sv.ConfiguredValueObject is IConfiguredSysVarMember);
          break;
        case Command.ResetStartValuesEnvVars:
          selectedStartValueList = GetStartValues(groupName, onlyActiveStartValues).FindAll(sv => sv.ConfiguredValueObject is IConfiguredEnvVar);
          break;
      }
      
      return selectedStartValueList;
    }

    /// <summary>
    /// Compares ParentID with the group's ID and stops at the first non-matching row after a match.
    /// It returns an empty list when the group has no rows.
    /// </summary>
    internal List<StartValuePresenter> GetStartValuesOfGroup(StartValuePresenter group)
    {
      List<StartValuePresenter> result = new List<StartValuePresenter>();

      bool firstMatchingFound = false;
      foreach (var viewedStartvalue in mStartValues)
      {
        if (viewedStartvalue.ParentID == group.ID)
        {
          result.Add(viewedStartvalue);
          firstMatchingFound = true;
        }
        else if (firstMatchingFound)
        {
          // Start values of one group are stored one after another.
          // So as soon there was a matching start value with the desired parent and a start value with a different parent, 
          // we are sure to have found all start values with the desired parent.
          break;
        }
      }

      return result;
    }

    /// <summary>
    /// The foreach casts each IStartValue to StartValue. SetModified runs only when at least one
    /// value was selected.
    /// </summary>
    internal void ResetStartValuesToInitialDatabaseValues(Command cmdType, string groupName, bool onlyActiveStartValues)
    {
      List<IStartValue> selectedValues = GetSelectedStartValues(cmdType, groupName, onlyActiveStartValues);

      if (selectedValues.Count > 0)
      {
        foreach ( StartValue startValue in selectedValues)
        {
           startValue.InitMembers(true);
        }
        SetModified();
      }
    }

    internal void ResetStartValuesToCurrentValues(Command cmdType, string groupName, bool onlyActiveStartValues)
    {
      List<IStartValue> selectedValues = GetSelectedStartValues(cmdType, groupName, onlyActiveStartValues);

      if ( selectedValues.Count > 0)
      {
        foreach (StartValue startValue in selectedValues)
        {
          startValue.UseCurrentRuntimeValue();
        }
        SetModified();
      }
    }

    /// <summary>
    /// GroupID is copied from the row's ParentID so that GetStartValuesDictionary can later sort
    /// the values back under their group. Group rows add their StartValueGroup in list order, and
    /// new-line rows add nothing.
    /// </summary>
    private void PreparePersistentStartValues()
    {
      mPersistentStartValues.Clear();
      mPersistentStartValueGroups.Clear();
      foreach (var startValue in mStartValues)
      {
        if(startValue.StartValue != null && !startValue.IsGroup && !startValue.IsNewLine)
        {
          startValue.StartValue.GroupID = startValue.ParentID;
          mPersistentStartValues.Add(startValue.StartValue);
        } 
        if(startValue.IsGroup)
        {
          mPersistentStartValueGroups.Add(startValue.StartValueGroup);
        }
      }
    }

    /// <summary>
    /// When every value has GroupID -2, the whole list goes under key 0. Otherwise values are
    /// bucketed by GroupID and keep their list order inside each bucket, so IDs 3, 5, 3 give {3:
    /// [a, c], 5: [b]}.
    /// </summary>
    private Dictionary<int, List<StartValue>> GetStartValuesDictionary(List<StartValue> startValuesList)
    {
      var startValuesDict = new Dictionary<int, List<StartValue>>();
      if (AreGroupsAvailableForAllStartValues(startValuesList))
      {
        int groupId = 0; // must fit with the key read in DeserializeStartValuesWithoutGroups
        startValuesDict.Add(groupId, startValuesList);
      }
      else
      {
        foreach (StartValue startValue in startValuesList)
        {
          var groupID = startValue.GroupID;
          if (startValuesDict.ContainsKey(groupID))
          {
            startValuesDict[groupID].Add(startValue);
          }
          else
          {
            var newList = new List<StartValue>();
            newList.Add(startValue);
            startValuesDict.Add(groupID, newList);
          }
        }
      }
      return startValuesDict;
    }

    /// <summary>
    /// Returns true for an empty list as well, because zero matches equals a count of zero, so an
    /// empty list also lands under key 0.
    /// </summary>
    private bool AreGroupsAvailableForAllStartValues(List<StartValue> startValuesList)
    {
      bool isAllAvailable = false;
      int itemsFound = 0;
      foreach (var attribute in startValuesList)
      {
        if (attribute.GroupID == -2)
        {
          itemsFound = itemsFound + 1;
        }
      }
      if (itemsFound == startValuesList.Count)
      {
        isAllAvailable = true;
      }
      return isAllAvailable;
    }

    private void DeserializeStartValues(List<StartValue> startValuesList, List<StartValueGroup> startValueGroups)
    {
      Dictionary<int, List<StartValue>> startValuesDict = GetStartValuesDictionary(startValuesList);
      // Called before any presenter is built, in the same way as CreateDefaultGroup.
      StartValuePresenter.Reset();
      // display old configurations with a default group
      if (startValueGroups.Count == 0)
      {
        DeserializeStartValuesWithoutGroups(startValuesDict);
      }
      else
      {
        DeserializeStartValuesWithGroups(startValuesDict, startValueGroups);
      }
    }


    /// <summary>
    /// Puts all values under one active group row with an empty comment and name, followed by its
    /// new-line row. Reading key 0 here depends on GetStartValuesDictionary having used that key.
    /// </summary>
    private void DeserializeStartValuesWithoutGroups(Dictionary<int, List<StartValue>> startValuesDict)
    {
      StartValuePresenter specialGroupNodePresenter = StartValuePresenter.CreateGroupPresenter(mController, "", "", true);
      mStartValues.Add(specialGroupNodePresenter);

      List<StartValue> startValues = startValuesDict[0];

      foreach (var startValue in startValues)
      {
        var presenter = StartValuePresenter.CreateDeserializedPresenter(mController, specialGroupNodePresenter, startValue, startValue.Active);
        mStartValues.Add(presenter);
      }
      mStartValues.Add(StartValuePresenter.CreateNewLinePresenter(mController, specialGroupNodePresenter));
    }

    /// <summary>
    /// Groups come out in stored order, each followed by its values from the dictionary and a
    /// new-line row. A group with no values still gets its row and a new-line row.
    /// </summary>
    private void DeserializeStartValuesWithGroups(Dictionary<int, List<StartValue>> startValuesDict, List<StartValueGroup> startValueGroups)
    {
      List<int> groupIdsLinesInserted = new List<int>();

      foreach (var group in startValueGroups)
      {
        StartValuePresenter groupPresenter = StartValuePresenter.CreateGroupPresenter(mController, group.Comment, group.Name, group.Active);
        mStartValues.Add(groupPresenter);

        // more than one group with the same configuration should not be displayed more than once
        if (groupIdsLinesInserted.Contains(group.ID))
        {
          mStartValues.Add(StartValuePresenter.CreateNewLinePresenter(mController, groupPresenter));
          continue;
        }

        if (startValuesDict.ContainsKey(group.ID))
        {
          List<StartValue> startValues = startValuesDict[group.ID];
          foreach (var startValue in startValues)
          {
            var presenter = StartValuePresenter.CreateDeserializedPresenter(mController, groupPresenter, startValue, startValue.Active);
            mStartValues.Add(presenter);
          }
        }
        mStartValues.Add(StartValuePresenter.CreateNewLinePresenter(mController, groupPresenter));

        groupIdsLinesInserted.Add(group.ID);
      }
    }

    /// <summary>
    /// Builds the same single default group and new-line row as a load without groups, for a model
    /// that was not deserialized.
    /// </summary>
    internal void CreateDefaultGroup()
    {
      StartValuePresenter.Reset();
      StartValuePresenter specialGroupNodePresenter = StartValuePresenter.CreateGroupPresenter(mController, "", "", true);
      mStartValues.Add(specialGroupNodePresenter);
      mStartValues.Add(StartValuePresenter.CreateNewLinePresenter(mController, specialGroupNodePresenter));
    }

    internal void SetModified()
    {
      this.SetModified(true, true);
    }
    /// <summary>
    /// Sets mModified so that the next Validate does work. Only setConfigurationDirtyFlag affects
    /// what happens here, by also marking the configuration modified through the controller.
    /// </summary>
    internal void SetModified(bool performValidation, bool setConfigurationDirtyFlag)
    {
      mModified = true;
      if (setConfigurationDirtyFlag)
      {
        mController.SetModified();
      }
    }

    internal bool IsModified
    {
      get { return mModified; }
    }

    /// <summary>
    /// Clears all collected results and asks listeners to refresh, without re-checking any row.
    /// </summary>
    internal void ResetValidation()
    {
      mGUIValidator.General.Reset(true, true);
      Fire_Validated(dataRefreshRequired: true);
    }

    /// <summary>
    /// Every item has its start value disposed, even one that is not in the list. The count
    /// includes only items actually removed, and SetModified runs only when that count is above
    /// zero.
    /// </summary>
    internal void Delete(IEnumerable<StartValuePresenter> itemsToDelete)
    {
      int itemsDeleted = 0;
      foreach(StartValuePresenter listItem in itemsToDelete)
      {
        if(listItem.StartValue != null)
        {
          listItem.StartValue.Dispose();
        }
        if (mStartValues.Remove(listItem))
        {
          itemsDeleted += 1;
        }
      }

      if(itemsDeleted > 0)
      {
        this.SetModified();
      }
    }

    /// <summary>
    /// Group and new-line rows are counted too, so any non-empty list marks the model modified.
    /// </summary>
    internal void DeleteAll()
    {
      int itemsDeleted = 0;

        foreach (StartValuePresenter listItem in mStartValues)
        {
          if (listItem.StartValue != null)
          {
            listItem.StartValue.Dispose();
          }
          itemsDeleted += 1;
        }
        mStartValues.Clear();

      if (itemsDeleted > 0)
      {
        this.SetModified();
      }
    }

    internal class ValidatedEventArgs
    {
      /// <summary>
      /// True when listeners should reload the displayed data rather than only redraw error marks.
      /// </summary>
      public readonly bool DataRefreshRequired;
      public ValidatedEventArgs(bool dataRefreshRequired)
      {
        DataRefreshRequired = dataRefreshRequired;
      }
    }

    internal delegate void ValidatedEventHandler(object sender, ValidatedEventArgs e);
    internal event ValidatedEventHandler Validated;

    private void Fire_Validated(bool dataRefreshRequired)
    {
      if (Validated != null)
      {
        Validated(this, new ValidatedEventArgs(dataRefreshRequired));
      }
    }

    internal GUIValidator GUIValidator { get { return mGUIValidator; } }
    internal bool IsValid { get { return mIsValid; } }
    internal bool IsInitializing { get { return mIsInitializing; } set { mIsInitializing = value; } }

    /// <summary>
    /// Any pass that runs clears mModified, so further calls do nothing until SetModified is called
    /// again.
    /// </summary>
    internal void Validate()
    {
      // During deserialization and when the model doesn't support updating, perform no validation
      if (!mIsInitializing && mModified && mController.UpdateAllowed)
      {
        // A refresh is required when the model was invalid before, when any row validator asks for
        // one, or when the model ends up invalid. For example, a model that was valid, with all
        // rows valid and no row asking, fires Validated with false.
        bool wasValid = mIsValid;

        mGUIValidator.General.Reset(true,true);
        mGUIValidator.TreeList.ResetMapping();
        mIsValid = true;
        bool refreshRequired = !wasValid;

        // Validate each start value item
        foreach (StartValuePresenter viewableItem in mStartValues)
        {
          // Group and new-line rows are never validated. IsValid is written back to each start
          // value, and GetStartValues uses it to filter.
          if (viewableItem.StartValue != null && !viewableItem.IsGroup && !viewableItem.IsNewLine)
          {
            bool dataRefreshRequired = false;
            var valid = viewableItem.Validator.Validate(mGUIValidator.ResultCollector, out dataRefreshRequired);
            viewableItem.StartValue.IsValid = valid;
            mIsValid &= valid;
            refreshRequired |= dataRefreshRequired;
          }
        }

        // Checks made on the whole model run after the per-row checks and report into the same
        // result collector.
        mIsValid &= mModelValidator.Validate(mGUIValidator.ResultCollector);
        refreshRequired |= (!mIsValid);

        mModified = false;
        
        Fire_Validated(refreshRequired);
      }
    }
    /// <summary>
    /// Starts as true, so the first Validate after Init actually runs.
    /// </summary>
    private bool mModified = true;

    // only internal for unit testing access
    internal static readonly Int32 Handle_Type = 0;
    /// <summary>
    /// The handles are the consecutive integers 0 through 7, one for each name.
    /// </summary>
    internal static readonly Int32 Handle_ConfiguredValueObject = 1;
    internal static readonly Int32 Handle_PhysicalValue = 2;
    internal static readonly Int32 Handle_RawValue = 3;
    internal static readonly Int32 Handle_Symbol = 4;
    internal static readonly Int32 Handle_Unit = 5;
    internal static readonly Int32 Handle_Active = 6;
    internal static readonly Int32 Handle_Comment = 7;

    /// <summary>
    /// Starts as true, so the Analyz command returns values until the user turns this setting off.
    /// </summary>
    private bool mSetValuesOnMeasurementStart = true;
    /// <summary>
    /// Both staging lists are filled only while saving or loading, and are emptied again by
    /// OnDeserialization.
    /// </summary>
    private List<StartValue> mPersistentStartValues = new List<StartValue>();
    private List<StartValueGroup> mPersistentStartValueGroups = new List<StartValueGroup>();

    private BindingList<StartValuePresenter> mStartValues = new BindingList<StartValuePresenter>();
    /// <summary>
    /// Created at construction, so Init can set its grid option before anything else uses it.
    /// </summary>
    private GUIValidator mGUIValidator = new GUIValidator();
  }
}

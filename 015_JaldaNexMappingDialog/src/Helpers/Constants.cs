namespace JaldaNex.MappingDialog.Helpers
{
  /// <summary>
  /// Provides constant values.
  /// </summary>
  internal static class Constants
  {
    // CAN.exe commandname of MappingDialog
    public const string MappingDialogCommandName = @"Configuration.MappingDialog";

    /// <summary>
    /// The name of the source popup property.
    /// </summary>
    public const string SourcePopupListEditValue = "SourcePopupListEditValue";

    /// <summary>
    /// The name of the destination popup property.
    /// </summary>
    public const string DestPopupListEditValue = "DestPopupListEditValue";

    /// <summary>
    /// The name of the destination column as specified in Mapping.xml.
    /// </summary>
    public const string DestinationColumnName = "mColDestName";

    /// <summary>
    /// The name of the source column as specified in Mapping.xml.
    /// </summary>
    public const string SourceColumnName = "mColSourceName";

    /// <summary>
    /// The index of an invalid type.
    /// </summary>
    public const int InvalidTypeIndex = -1;

    /// <summary>
    /// The index of a system variable type (independent of custom types).
    /// </summary>
    public const int SysVarTypeIndex = 0;

    /// <summary>
    /// The index of an environment variable type.
    /// </summary>
    public const int EnvVarTypeIndex = 1;

    /// <summary>
    /// The index of a database signal type.
    /// </summary>
    public const int DbSignalTypeIndex = 2;

    /// <summary>
    /// The index of a CAN db signal type.
    /// </summary>
    public const int CANTypeIndex = 3;

    /// <summary>
    /// The index of a FlexRay signal type.
    /// </summary>
    public const int FleyRayTypeIndex = 4;

    /// <summary>
    /// The index of a LIN signal type.
    /// </summary>
    public const int LINTypeIndex = 5;

    /// <summary>
    /// The index of a system variable member type (independent of custom types).
    /// </summary>
    public const int SysVarMemberTypeIndex = 6;

    /// <summary>
    /// The index of an Afdx signal type.
    /// </summary>
    public const int AfdxTypeIndex = 7;

    /// <summary>
    /// The index of an A429 signal type.
    /// </summary>
    public const int A429TypeIndex = 8;

    /// <summary>
    /// The index of an ethernet signal type.
    /// </summary>
    public const int EthernetTypeIndex = 9;

    /// <summary>
    /// The index of a namespace type.
    /// </summary>
    public const int NamesapceTypeIndex = 10;

    /// <summary>
    /// The index of a communication object type.
    /// </summary>
    public const int CommunicationObjectTypeIndex = 11;

    public const int WidthReduction = 4;

    public const int WidthReductionSymbSelButton = 23;

    public const int WidthReductionErrorIcon = 20;

    /// <summary>
    /// Upper bound on entries in a search list.
    /// </summary>
    public const int MaxSearchListLength = 10;

    /// <summary>
    /// The name of the import menu item.
    /// </summary>
    public const string FileDropMenuItemImport = "mImport";

    /// <summary>
    /// The name of the append menu item.
    /// </summary>
    public const string FileDropMenuItemAppend = "mAppend";

    /// <summary>
    /// The name of the cancel menu item.
    /// </summary>
    public const string FileDropMenuItemCancel = "mCancel";

    /// <summary>
    /// The name of the separator menu item.
    /// </summary>
    public const string FileDropMenuSeparator = "mSeparator";

    /// <summary>
    /// The name of the context menu.
    /// </summary>
    public const string FileDropMenuName = "mFileDropContextMenu";




    #region Xml version info
    /// <summary>
    /// File extension written and expected for mapping export files, without a leading dot.
    /// </summary>
    public const string DefaultMappingFileExtension = "vmap";

    /// <summary>
    /// Version written to exported mapping files.
    /// </summary>
    public const double ActualMappingFileVersion = 4.0;
    #endregion


    #region Import/Export
    /// <summary>
    /// Element and attribute names for mapping file import and export. Renaming any of them breaks
    /// reading files written with the old names.
    /// </summary>
    public const string Mapping = "Mapping";
    public const string Version = "Version";

    public const string RuntimeGroup = "RuntimeGroup";
    public const string LogicalGroup = "LogicalGroup";

    public const string Active = "Active";
    public const string Name = "Name";

    public const string DirectionVar1ToVar2 = "DirectionVar1ToVar2";
    public const string Offset = "Offset";
    public const string Factor = "Factor";
    public const string Assignment = "Assignment";

    public const string MappingRelation = "MappingRelation";
    public const string ValueObject1 = "ValueObject1";
    public const string ValueObject2 = "ValueObject2";

    public const string ItemType = "ItemType";
    public const string BusType = "BusType";
    public const string DatabaseName = "DatabaseName";
    public const string Description = "Description";
    public const string EnvVarName = "EnvVarName";
    public const string FullName = "FullName";
    public const string ID = "ID";
    public const string MessageName = "MessageName";
    public const string NeedsMessage = "NeedsMessage";
    public const string NetworkName = "NetworkName";
    public const string NodeName = "NodeName";
    public const string SignalName = "SignalName";
    public const string VariableType = "VariableType";
    public const string FBVEType = "FBVEType";

    public const string NamespaceMappingRelation = "NamespaceMappingRelation";

    public const string SourceNamespace = "SourceNamespace";
    public const string DestinationNamespace = "DestinationNamespace";

    /// <summary>
    /// Item-type identifiers stored in mapping files. They must match the values the importer
    /// expects.
    /// </summary>
    public const string SymSysVariable = "symSysVariable";
    public const string SymEnvVariable = "symEnvVariable";
    public const string SymSignal = "symSignal";
    public const string SymServiceParameter = "symServiceParameter";
    public const string SymFunctionBusFunctionalEndPoint = "symFunctionBusFunctionalEndPoint";
    public const string SymFunctionBusPort = "symFunctionBusPort";
    #endregion
    #region can.ini and can.cfg

    // Entries to set constant warnings
    public const string WarnIfSymbolSeveralTimesAsMappingTarget = "WarnIfSymbolSeveralTimesAsMappingTarget";
    public const string WarnIfSymbolDataTypeMismatchFound = "WarnIfSymbolDataTypeMismatchFound";
    public const string WarnIfTransmissionFlagFound = "WarnIfTransmissionFlagFound";

    // Entry to disable activation of real time mappings
    public const string ActivateRealTimeMappingGroups = "ActivateRealTimeMappingGroups";

    // several
    public const string IniFileName = "can.ini";
    public const string IniFileSystemSection = "System";
    #endregion    
  }
}

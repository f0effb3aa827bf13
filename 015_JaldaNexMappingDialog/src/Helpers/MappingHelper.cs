/*
 * Wraps the host application object given to CreateInstance and gives the mapping dialog one
 * shared access point to it: symbol lookup, configured value objects, tooltips, the symbol MRU
 * list, help, error output and can.ini options. The constructor classifies the host by casting it
 * to ZenraRo.IApplication. That result feeds InitSymbolAccessSettings, which builds a
 * SymbolAccessSettings; its constructor translates each Vector.SymbolAccess flag set into the
 * matching Vector.SymbolSelection.Controls set. Some state is static and outlives any single
 * instance: the singleton reference, the relation view image list that every constructor rebuilds,
 * and the runtime and logical group counters. CreateInstance must run before GetInstance is relied
 * on, and that includes the calls inside GetNamespaceSymbolsByPath.
 */
using Vector.SymbolAccess;
using JaldaNex.MappingDialog.DataModel;
using JaldaNex.MappingDialog.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Vector.PopupList.Data;
using ISymbolMRUList = Vector.SymbolSelection.Controls.ISymbolMRUList;

namespace JaldaNex.MappingDialog.Helpers
{
    /// <summary>
    /// Most instance members ask the host through mApplication on every call, so their results
    /// follow the host's current state. The CANoe flags and the symbol settings are fixed when the
    /// object is built.
    /// </summary>
    public class MappingHelper
    {
        /// <summary>
        /// Chooses which help ID ShowHelp passes to the host; Main is 0 and FormulaDialog takes the
        /// next value, 1.
        /// </summary>
        public enum HelpContext
        {
            Main = 0,
            FormulaDialog
        };

 
        /// <summary>
        /// Supplies IsFunctionBusAvailable to InitSymbolAccessSettings and the control returned by
        /// ParentControl.
        /// </summary>
        IMappingDialog mDialog;
        IApplication mApplication = null;
        /// <summary>
        /// True when the host passes the ZenraRo.IApplication cast; it decides whether environment
        /// variables are offered in both symbol type sets and in the environment variable data
        /// types.
        /// </summary>
        bool mIsCANoe = false;
        /// <summary>
        /// Read from IsCANoePex only when mIsCANoe is true; otherwise it stays false.
        /// </summary>
        bool mIsCANoePEX = false;
        SymbolAccessSettings mSymbolAccessSettings = null;
        /// <summary>
        /// Static, so every instance shares one image list, which each constructor replaces through
        /// SetMappingRelationViewImageList.
        /// </summary>
        static ImageList mTypeImageList = null;

        /// <summary>
        /// Set by CreateInstance and cleared by DeleteInstance; GetInstance returns null before the
        /// first CreateInstance and after DeleteInstance.
        /// </summary>
        static MappingHelper mInstance = null;
        
        #region Instance handling

        public static void CreateInstance(IMappingDialog dlg, IApplication app)
        {
           // A second call replaces the stored instance, and the earlier one is simply dropped.
           mInstance = new MappingHelper(dlg, app);
        }

        public static MappingHelper GetInstance()
        {
            return mInstance;
        }

        public static void DeleteInstance()
        {
            mInstance = null;
        }

        public MappingHelper(IMappingDialog dlg, IApplication app)
        {
            // The fields are assigned before the three setup calls because those calls depend on
            // them: InitSymbolAccessSettings reads mDialog and mIsCANoe, and GetCanIniSettings
            // reads mApplication.CANoeSettingsFolder.
            mDialog = dlg;
            mApplication = app;
            // CANalyzer isn't able to cast but only CANoe
            if (mApplication is ZenraRo.IApplication)
            {
                mIsCANoe = true;
                ZenraRo.IApplication canoeApp = (ZenraRo.IApplication)mApplication;
                mIsCANoePEX = canoeApp.IsCANoePex;
            }
            else
                mIsCANoe = false;
            
            // Static and rebuilt on every construction, so the shared image list is replaced each
            // time a MappingHelper is created.
            SetMappingRelationViewImageList();
            InitSymbolAccessSettings();
            GetCanIniSettings();
        }
        #endregion

        #region can.ini settings handling

        void GetCanIniSettings()
        {
            // A default of 1 turns the three warnings on when can.ini has no such key, and a
            // default of 0 leaves real-time groups off. The public setters can still change these
            // values afterwards.
            WarnIfDuplicateDestination = GetCanIniSetting("System", "WarnIfSymbolSeveralTimesAsMappingTarget", 1);
            WarnIfDataTypeMismatch = GetCanIniSetting("System", "WarnIfSymbolDataTypeMismatchFound", 1);
            WarnIfSeparateTransmissionFlag = GetCanIniSetting("System", "WarnIfTransmissionFlagFound", 1);
            ActivateRtGroupsAsDefault = GetCanIniSetting("System", "ActivateRealTimeMappingGroups", 0);
        }
        public bool WarnIfDuplicateDestination { get; set; }
        public bool WarnIfDataTypeMismatch { get; set; }
        public bool WarnIfSeparateTransmissionFlag { get; set; }
        public bool ActivateRtGroupsAsDefault { get; set; }

        /// <summary>
        /// Reads an integer from can.ini in the host's settings folder and maps it to a bool. Only
        /// the value 1 gives true, so 0, 2 or -1 all give false. For example, when the key is
        /// missing and defaultValue is 1, the API returns 1 and the result is true.
        /// </summary>
        private bool GetCanIniSetting(string section, string key, int defaultValue)
        {
            bool bResult = false;
            string path = mApplication.CANoeSettingsFolder;
            path += "\\can.ini";
            bResult = (GetPrivateProfileInt(section, key, defaultValue, path) == 1 ? true : false);

            return bResult;
        }

        /// <summary>
        /// Win32 API that returns the integer stored under section and key in the given INI file,
        /// or def when the key is absent.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetPrivateProfileInt(string section, string key, int def, string filePath);

        #endregion

        #region SymbolAccessMethods

        /// <summary>
        /// Builds the filter sets passed to SymbolAccessSettings. The symbol types are built twice
        /// by the same rules, once as Vector.SymbolAccess values and once as
        /// Vector.SymbolSelection.Controls values, so a change to one set needs the same change in
        /// the other.
        /// </summary>
        void InitSymbolAccessSettings()
        {
            SignalDataTypes allowedSignalDataTypes = SignalDataTypes.eSTUPID_INT | SignalDataTypes.eSTUPID_UINT | SignalDataTypes.eSTUPID_INT64 | SignalDataTypes.eSTUPID_UINT64 | SignalDataTypes.eSTUPID_DOUBLE;
            // Without mIsCANoe no environment variable data type is allowed, which matches leaving
            // environment variables out of both symbol type sets below.
            EnvVarDataTypes allowedEnvVarDataTypes = mIsCANoe ? (EnvVarDataTypes.eENVVAR_INT | EnvVarDataTypes.eENVVAR_UINT | EnvVarDataTypes.eENVVAR_FLOAT | EnvVarDataTypes.eENVVAR_STRING) : EnvVarDataTypes.eNONE;
            SysVarDataTypes allowedSysVarDataTypes = SysVarDataTypes.eSV_INT | SysVarDataTypes.eSV_UINT | SysVarDataTypes.eSV_DOUBLE | SysVarDataTypes.eSV_INT64 | SysVarDataTypes.eSV_UINT64 | SysVarDataTypes.eSV_STRING | SysVarDataTypes.eSV_TABLE;
            BusTypes allowedSignalBusFilterTypes = BusTypes.eBUSTYPE_CAN | BusTypes.eBUSTYPE_LIN | BusTypes.eBUSTYPE_FLEXRAY | BusTypes.eBUSTYPE_ETHERNET | BusTypes.eBUSTYPE_AFDX | BusTypes.eBUSTYPE_A429;
            // These three function bus types come out of ConvertSettings as FBVE_UINT8, FBVE_UINT
            // and FBVE_UINT32 on the selection side.
            FunctionBusVEDataTypes fbDataTypes = FunctionBusVEDataTypes.FBVE_UINT8 | FunctionBusVEDataTypes.FBVE_UINT | FunctionBusVEDataTypes.FBVE_UINT32;
            bool showSymbolsWithoutTxNode = true;
            SysVarAnlyzLocalModes anlyzMode = SysVarAnlyzLocalModes.eSTATISTIC_W | SysVarAnlyzLocalModes.eSTATISTIC_R;

            // allowed vector.symbolaccess symboltypes must be or`ed
            SymbolTypes allowedVSymbolTypes = SymbolTypes.eSCALING_FACTORS | SymbolTypes.eSIGNAL | SymbolTypes.eSYS_VAR;
            // Function bus labels are offered only when the dialog reports function bus support;
            // the same check is repeated for the selection-side set below.
            if (mDialog.IsFunctionBusAvailable)
                allowedVSymbolTypes |= SymbolTypes.eVAR_FUNCTION_BUS_SIGNAL_LABEL;
            if (mIsCANoe)
                allowedVSymbolTypes |= SymbolTypes.eENV_VAR;

            // allowed vector symbolselection symboltypes must be or`ed
            Vector.SymbolSelection.Controls.SymbolTypes allowedSymbolTypes = Vector.SymbolSelection.Controls.SymbolTypes.eSCALING_FACTORS
                                                | Vector.SymbolSelection.Controls.SymbolTypes.eSIGNAL
                                                | Vector.SymbolSelection.Controls.SymbolTypes.eSYSTEM_VARIABLE;
            if (mDialog.IsFunctionBusAvailable)
                allowedSymbolTypes |= Vector.SymbolSelection.Controls.SymbolTypes.eVAR_FUNCTION_BUS_SIGNAL_LABEL;
            if (mIsCANoe)
                allowedSymbolTypes |= Vector.SymbolSelection.Controls.SymbolTypes.eENVIRONMENT_VARIABLE;


            // Passes the Vector.SymbolAccess sets together with the already built selection-side
            // symbol types; the constructor derives the other selection-side sets from the former.
            mSymbolAccessSettings = new SymbolAccessSettings(
                allowedSignalDataTypes,
                allowedEnvVarDataTypes,
                allowedSysVarDataTypes,
                fbDataTypes,
                anlyzMode,
                allowedSignalBusFilterTypes,
                allowedVSymbolTypes,
                allowedSymbolTypes, 
                showSymbolsWithoutTxNode); 
        }

        /// <summary>
        /// returns setup for symbol access
        /// </summary>
        public SymbolAccessSettings SymbolAccessSettings
        {
            get { return mSymbolAccessSettings; }
        }

        public Control ParentControl
        {
            // Read from the dialog on every access rather than cached.
            get { return mDialog.DialogControl; }
        }

        public bool IsMeasurementRunning 
        {
            // Asks the host on each read, so two reads can differ while a measurement starts or
            // stops.
            get { return mApplication.IsMeasurementRunning; }
        }

        public bool IsCANoe
        {
            get { return mIsCANoe; }
        }

        public bool IsCANoePEX
        {
            get { return mIsCANoePEX; }
        }

        public IApplication Application 
        {
            get { return mApplication; }
        }
        #endregion

        #region Helper methods
       
        /// <summary>
        /// Helper to show help in modal dialogs
        /// </summary>
        /// <param name="context"></param>
        public void ShowHelp(HelpContext context)
        {
            // The IDs are passed unchanged to the host's ShowHelp; a context value outside the two
            // cases shows nothing.
            const int MAIN_MAPPING_HLP_ID = 211;
            const int FORMULA_DIALOG_HLP_ID = 228;

            switch (context)
            {
                case HelpContext.Main:
                    mApplication.ShowHelp(MAIN_MAPPING_HLP_ID);
                    break;
                case HelpContext.FormulaDialog:
                    mApplication.ShowHelp(FORMULA_DIALOG_HLP_ID);
                    break;
            }
        }

        /// <summary>
        /// returns the VectorValueObject 
        /// </summary>
        /// <param name="symbolicData"></param>
        /// <returns></returns>
        public IConfiguredValueObject GetConfiguredValueObject(SymbolSelectionItem symbolicData)
        {
            // Creates a new configured object on every call. The result is null when symbolicData
            // is null, when the factory returns null, or when it returns an event that is not a
            // value object; in that last case the event is disposed first. Because the host
            // complains about undisposed factory objects, whoever receives a non-null result is
            // responsible for disposing it.
            if (symbolicData != null)
            {
                // Gen mapping GUI has no functionalblocks ports or fe so we can ignore them
                IConfiguredEvent configuredEvent = mApplication.ConfiguredEventFactory.Create(symbolicData);

                // the configuredsignal isn't used because we want to create everytime a value object but not only once
                if (configuredEvent is IConfiguredValueObject)
                {
                    return (IConfiguredValueObject)configuredEvent;
                }
                //CANalyzer / CANoe will throw an error if we forget to dispose a (value-) object created with IApplication.ConfiguredEventFactory.Create()
                if (configuredEvent != null)
                {
                    configuredEvent.Dispose();
                    configuredEvent = null;
                }
            }
            return null;
        }

        public IConfiguration GetConfiguration()
        {
            return mApplication.Configuration;
        }

        /// <summary>
        /// Returns the tooltip as requested
        /// </summary>
        /// <param name="cvo"></param>
        /// <returns></returns>
        public string GetSymbolTooltip(IConfiguredValueObject cvo)
        {
            // A missing provider gives an empty string instead of null.
            ISymbolTooltipProvider tooltipProvider = mApplication.GetSymbolTooltipProvider();
            if (tooltipProvider == null)
                return String.Empty;
            return tooltipProvider.GetTooltip(cvo);
        }

        /// <summary>
        /// returns the SymbolMRUList
        /// </summary>
        /// <returns></returns>
        public ISymbolMRUList GetSymbolMRUList()
        {
            return mApplication.GetSymbolMRUList();
        }

        public void AddToSymbolMRUList(SymbolSelectionItem item)
        {
            // Does nothing when the host has no MRU list or when item is null.
            ISymbolMRUList mruList = GetSymbolMRUList();
            if (mruList != null && item != null)
                mruList.AddItem(item);
        }
       
        /// <summary>
        /// returns the symbolselectiondialog
        /// </summary>
        /// <returns></returns>
        public Vector.SymbolSelection.Controls.SymbolSelectionDialog GetSymbolSelectionDialog()
        {
            object dlg = mApplication.GetSymbolSelectionDialog();
            // The as cast yields null when the host returns no dialog or an object of another
            // type.
            return dlg as Vector.SymbolSelection.Controls.SymbolSelectionDialog;
        }

        internal ISymbolAccess GetSymbolAccess()
        {
            return mApplication.SymbolAccess;
        }

        /// <summary>
        /// Compares exact types, so a derived or unlisted type falls through to Type.ToString. For
        /// example, typeof(short) gives "System.Int16" and typeof(float[]) gives "System.Single[]".
        /// dataType must not be null, because the first Equals call dereferences it.
        /// </summary>
        internal string GetDataTypeDescription(Type dataType)
        {
            string typeName = string.Empty;
            if (dataType.Equals(typeof(int)))
            {
                typeName = "Integer (32 Bit signed)";
            }
            else if (dataType.Equals(typeof(uint)))
            {
                typeName = "Integer (32 Bit unsigned)";
            }
            else if (dataType.Equals(typeof(long)))
            {
                typeName = "Integer (64 Bit signed)";
            }
            else if (dataType.Equals(typeof(ulong)))
            {
                typeName = "Integer (64 Bit unsigned)";
            }
            else if (dataType.Equals(typeof(double)))
            {
                typeName = "Double";
            }
            else if (dataType.Equals(typeof(byte[])))
            {
                typeName = "Data (Byte Array)";
            }
            else if (dataType.Equals(typeof(double[])))
            {
                typeName = "Double Array";
            }
            else if (dataType.Equals(typeof(int[])))
            {
                typeName = "Integer Array (32 Bit signed)";
            }
            else if (dataType.Equals(typeof(string)))
            {
                typeName = "String";
            }
            else
            {
                typeName = dataType.ToString();
            }
            return typeName;
        }
        /// <summary>
        /// Collects, as SymbolSelectionItems, the system variables that the symbol access returns
        /// for the namespace whose full name equals namespacePath. isDestNamespace chooses write
        /// access for a destination and read access for a source. Every access goes through the
        /// static instance rather than this, so CreateInstance must already have run. A path that
        /// matches no namespace returns an empty list.
        /// </summary>
        internal List<SymbolSelectionItem> GetNamespaceSymbolsByPath(string namespacePath, bool isDestNamespace)
        {
            List<SymbolSelectionItem> symbols = new List<SymbolSelectionItem>();
            ISysVarNamespaceFilter namespaceFilter = MappingHelper.GetInstance().GetSymbolAccess().CreateSysVarNamespaceFilter();
            namespaceFilter.Namespace = namespacePath;
            IList<ISysVarNamespaceItem> namespaces = MappingHelper.GetInstance().GetSymbolAccess().GetAllSysVarNamespaceSymbols(namespaceFilter, null);
            foreach (ISysVarNamespaceItem nspace in namespaces)
            {
                // Only a namespace whose full name equals namespacePath exactly is searched for
                // variables.
                if (nspace.FullyQualifiedName == namespacePath)
                {
                    ISysVarFilter filter = MappingHelper.GetInstance().GetSymbolAccess().CreateSysVarFilter();
                    filter.AccessType = isDestNamespace ? VSysVarAccessType.eSYS_VAR_WRITE : VSysVarAccessType.eSYS_VAR_READ;
                    filter.AnlyzLocalMode = VSysVarAnlyzLocalMode.eSTATIC_W;
                    // eSTATIC_W and eSV_NONE are set here together with the access type, so the
                    // access type and the Index test below are the filters this method chooses
                    // itself.
                    filter.DataType = VSysVarDataType.eSV_NONE; // allows nearly all datatypes!
                    IList<ISysVarItem> nspacesysvariables = MappingHelper.GetInstance().GetSymbolAccess().GetAllSysVarSymbols(filter, nspace);
                    // Keeps only the items whose Index is -1; the trailing comment describes this
                    // as the member filter.
                    List<ISysVarItem> namespaceAccessableSysVars =
                        (from item in nspacesysvariables where item.Index == -1 select item).ToList<ISysVarItem>();                    // filter members
                    foreach (ISysVarItem sysVarItem in namespaceAccessableSysVars)
                    {
                        // Each item is translated before it is disposed, and the list keeps the
                        // translated SymbolSelectionItem, not the item itself.
                        SymbolSelectionItem symbol = MappingHelper.GetInstance().GetSymbolAccess().Translate(sysVarItem);
                        symbols.Add(symbol);
                        sysVarItem.Dispose(); // garbage collection to late because method ends before garbage collection gets active
                    }
                }
            }
            // Every namespace returned by the query is disposed, whether it matched or not, and
            // the list is then emptied so that no disposed item stays reachable through it.
            foreach (ISysVarNamespaceItem nspace in namespaces)
            {
                nspace.Dispose();
            }
            namespaces.Clear();
            return symbols;
        }

        /// <summary>
        /// Returns the ValueType of a system variable or system variable member. The result is null
        /// for other kinds, when GetValueObject returns null, or when reading ValueType throws.
        /// configValueObject must not be null.
        /// </summary>
        internal Type GetRawDataType(IConfiguredValueObject configValueObject)
        {
            Type type = null;
            JaldaNex.ValueObjects.IValueObject valueObject = configValueObject.GetValueObject();
            if (valueObject != null)
            {
                if (configValueObject is IConfiguredSysVar || configValueObject is IConfiguredSysVarMember)
                {
                    try
                    {
                        type = valueObject.ValueType;
                    }
                    catch (Exception)
                    {
                        // the value type is not always available in this context
                    }
                }
            }
            return type;
        }

        /// <summary>
        /// Returns the number of elements of an array value object (a system variable's current array, else the
        /// initial value's); 0 for a scalar, an unknown object or null.
        /// </summary>
        internal int GetArrayLength(IConfiguredValueObject configValueObject)
        {
            if (configValueObject == null)
            {
                return 0;
            }
            // The current value of the live system variable takes priority: a sysvar whose value
            // is a 4-element int[] gives 4, even if its initial value has a different length.
            IConfiguredSysVar configuredSysVar = configValueObject as IConfiguredSysVar;
            if (configuredSysVar != null && configuredSysVar.SysVar != null && configuredSysVar.SysVar.Value is Array)
            {
                return ((Array)configuredSysVar.SysVar.Value).Length;
            }
            // Otherwise the initial value is used, and only when GetInitialValue reports success
            // and the value is an array.
            JaldaNex.ValueObjects.IValueObject valueObject = configValueObject.GetValueObject();
            object initialValue;
            if (valueObject != null && valueObject.GetInitialValue(out initialValue) && initialValue is Array)
            {
                return ((Array)initialValue).Length;
            }
            return 0;
        }
        #endregion

        #region Messsage write window

        internal void AddErrorMessage(string message)
        {
            // Sends message to the host's write window as an error at medium verbosity, with an
            // empty string as the last argument.
            mApplication.WriteWindow.Write(
                IWriteWindow.EDisplayVerboseLevel.eSHOW_MEDIUM,
                IWriteWindow.ESink.eSINK_THIS_WINDOW,
                IWriteWindow.ESeverity.eSEVERITY_ERROR,
                message,
                "");
        }
        #endregion

        #region ImageList
        /// <summary>
        /// Image list containing Icons that represent the type of object in Relationview
        /// EnvVar, SignalCAN, SignalLIN, SignalFr, SystemVariable, SystemVariableMember
        /// </summary>
        /// 
        public static ImageList MappingRelationViewImageList
        {
            get
            {
                return mTypeImageList;
            }
        }

        /// <summary>
        /// Image index at which the custom system variable icons start; with the twelve bitmaps
        /// added below it is 12.
        /// </summary>
        public static int FirstCustomSysVarTypeIndex { get; set; }

        /// <summary>
        /// Rebuilds the shared image list: twelve fixed bitmaps at indices 0 to 11, followed by
        /// every custom icon from ZenraRo.SystemVariables.StaticGlobalParameters. Icons are looked
        /// up by index, so a new bitmap must go at the end of its block; inserting one earlier
        /// shifts every later index. FirstCustomSysVarTypeIndex follows the bitmap count, so the
        /// custom icons can still be found through it after a bitmap is appended.
        /// </summary>
        static void SetMappingRelationViewImageList()
        {
            List<Bitmap> imageList = new List<Bitmap>(); 
            imageList.Add(Properties.Resources.SystemVariable);
            imageList.Add(Properties.Resources.EnvironmentVariable);
            imageList.Add(Properties.Resources.Signal);
            imageList.Add(Properties.Resources.SignalCAN);
            imageList.Add(Properties.Resources.SignalFR);
            imageList.Add(Properties.Resources.SignalLIN);
            imageList.Add(Properties.Resources.SystemVariableMember);
            imageList.Add(Properties.Resources.signalAFDX);
            imageList.Add(Properties.Resources.signalA429);
            imageList.Add(Properties.Resources.signalEthernet);
            // NOTE: only entries added to the end are allowed because of index access to these elements
            imageList.Add(Properties.Resources.NameSpaceSysVariable);
            imageList.Add(Properties.Resources.CO);
            FirstCustomSysVarTypeIndex = imageList.Count;
            mTypeImageList = new ImageList();
            // The colour depth is set before any image is added, so every image goes into a 32-bit
            // list.
            mTypeImageList.ColorDepth = ColorDepth.Depth32Bit;
            foreach (Bitmap bitmap in imageList)
            {
                mTypeImageList.Images.Add(bitmap);
            }

            // NOTE: only entries added to the end are allowed because of index access to these elements
            foreach (Icon icon in ZenraRo.SystemVariables.StaticGlobalParameters.GetCustomIcons())
            {
                mTypeImageList.Images.Add(icon);
            }
        }

        /// <summary>
        /// Static counters shared by all instances and not reset by CreateInstance; both start at 1
        /// until InitializeGroupIndices sets them.
        /// </summary>
        static int mRtGroupIndex = 1;
        static int mLogGroupIndex = 1;
        public static void InitializeGroupIndices(int rtGroupIndex, int logGroupIndex)
        {
            mRtGroupIndex = rtGroupIndex;
            mLogGroupIndex = logGroupIndex;
        }

        public static int GetNextRtGroupIndex()
        {
            // Returns the current value and then increments it; after InitializeGroupIndices(3,
            // 1), successive calls return 3, 4, then 5.
            return mRtGroupIndex++;
        }

        public static int GetNextLogicalGroupIndex()
        {
            // Same post-increment rule as GetNextRtGroupIndex, applied to its own counter.
            return mLogGroupIndex++;
        }
        #endregion
    }

    /// <summary>
    /// helper class which collects the vector. types so there are no issues in translation
    /// </summary>
    public class SymbolAccessSettings
    {
        /// <summary>
        /// Properties named AllowedV… hold Vector.SymbolAccess values exactly as passed in, and so
        /// does AllowedSignalBusFilterTypes. The remaining enum properties hold
        /// Vector.SymbolSelection.Controls values. AllowedSymbolTypes comes straight from the
        /// caller, while the others are derived by ConvertSettings. The private setters fix every
        /// value once construction ends.
        /// </summary>
        public SymbolTypes AllowedVSymbolTypes { get; private set; }
        public SignalDataTypes AllowedVSignalDataTypes { get; private set; }
        public EnvVarDataTypes AllowedVEnvVarDataTypes { get; private set; }
        public SysVarDataTypes AllowedVSysVarDataTypes { get; private set; }
        public SysVarAnlyzLocalModes AllowedVSysVarAnlyzLocalMode { get; private set; }
        public FunctionBusVEDataTypes AllowedVFbVeDataTypes { get; private set; }
        public BusTypes AllowedSignalBusFilterTypes { get; private set; }
        public Vector.SymbolSelection.Controls.SymbolTypes AllowedSymbolTypes { get; private set; }
        public Vector.SymbolSelection.Controls.SignalDataTypes AllowedSignalDataTypes { get; private set; }
        public Vector.SymbolSelection.Controls.EnvVarDataTypes AllowedEnvVarDataTypes { get; private set; }
        public Vector.SymbolSelection.Controls.SysVarDataTypes AllowedSysVarDataTypes { get; private set; }
        public Vector.SymbolSelection.Controls.FunctionBusVEDataTypes AllowedFbVeDataTypes { get; private set; }
        public Vector.SymbolSelection.Controls.SysVarAnlyzLocalModes AllowedSysVarAnlyzLocalModes { get; private set; }
        public Vector.SymbolSelection.Controls.BusTypes AllowedSignalBusTypes { get; private set; }
        public bool ShowSymbolsWithoutTxNode { get; private set; }
        /// <summary>
        /// Filled by ConvertSettings from AllowedSignalBusFilterTypes in the order CAN, LIN,
        /// FlexRay, Ethernet, AFDX, A429; with the settings from MappingHelper it holds all six.
        /// </summary>
        public readonly List<Vector.SymbolAccess.BusType> SignalBusTypes = new List<Vector.SymbolAccess.BusType>();

        public SymbolAccessSettings(SignalDataTypes allowedSignalDataTypes, 
            EnvVarDataTypes allowedEnvVarDataTypes, 
            SysVarDataTypes allowedSysVarDataTypes, 
            FunctionBusVEDataTypes allowedFbVedataTypes, 
            SysVarAnlyzLocalModes sysVarAnlyzMode,
            BusTypes allowedSignalBusFilterTypes,
            SymbolTypes allowedVSymbolTypes,
            Vector.SymbolSelection.Controls.SymbolTypes allowedSymbolTypes,
            bool showSymbolsWithoutTxNode)
        {
            AllowedVSignalDataTypes = allowedSignalDataTypes;
            AllowedVEnvVarDataTypes = allowedEnvVarDataTypes;
            AllowedVSysVarDataTypes = allowedSysVarDataTypes;
            AllowedVFbVeDataTypes = allowedFbVedataTypes;
            AllowedVSysVarAnlyzLocalMode = sysVarAnlyzMode;
            AllowedSignalBusFilterTypes = allowedSignalBusFilterTypes;
            AllowedVSymbolTypes = allowedVSymbolTypes;
            AllowedSymbolTypes = allowedSymbolTypes;
            ShowSymbolsWithoutTxNode = showSymbolsWithoutTxNode;
            // Must run after the assignments above, because it reads the AllowedV properties and
            // AllowedSignalBusFilterTypes.
            ConvertSettings();
        }

        /// <summary>
        /// converts From vector.symbolaccess enumeration to vector.symbolselection enumeration
        /// </summary>
        void ConvertSettings()
        {
            // Each selection-side set starts at its none value and gains one flag for each
            // matching source flag. Because the two enum families are distinct types, values are
            // mapped flag by flag rather than cast, and a source flag with no case here is
            // dropped. For example, the function bus input UINT8 | UINT | UINT32 from
            // MappingHelper becomes FBVE_UINT | FBVE_UINT8 | FBVE_UINT32, and an environment
            // variable input of eNONE stays eNONE.
            AllowedSignalDataTypes = Vector.SymbolSelection.Controls.SignalDataTypes.eNONE;
            if ((AllowedVSignalDataTypes & SignalDataTypes.eSTUPID_INT) == SignalDataTypes.eSTUPID_INT)
            {
                AllowedSignalDataTypes |= Vector.SymbolSelection.Controls.SignalDataTypes.eSTUPID_INT;
            }
            if ((AllowedVSignalDataTypes & SignalDataTypes.eSTUPID_UINT) == SignalDataTypes.eSTUPID_UINT)
            {
                AllowedSignalDataTypes |= Vector.SymbolSelection.Controls.SignalDataTypes.eSTUPID_UINT;
            }
            if ((AllowedVSignalDataTypes & SignalDataTypes.eSTUPID_DOUBLE) == SignalDataTypes.eSTUPID_DOUBLE)
            {
                AllowedSignalDataTypes |= Vector.SymbolSelection.Controls.SignalDataTypes.eSTUPID_DOUBLE;
            }
            if ((AllowedVSignalDataTypes & SignalDataTypes.eSTUPID_INT64) == SignalDataTypes.eSTUPID_INT64)
            {
                AllowedSignalDataTypes |= Vector.SymbolSelection.Controls.SignalDataTypes.eSTUPID_INT64;
            }
            if ((AllowedVSignalDataTypes & SignalDataTypes.eSTUPID_UINT64) == SignalDataTypes.eSTUPID_UINT64)
            {
                AllowedSignalDataTypes |= Vector.SymbolSelection.Controls.SignalDataTypes.eSTUPID_UINT64;
            }

            AllowedEnvVarDataTypes = Vector.SymbolSelection.Controls.EnvVarDataTypes.eNONE;
            if ((AllowedVEnvVarDataTypes & EnvVarDataTypes.eENVVAR_INT) == EnvVarDataTypes.eENVVAR_INT)
            {
                AllowedEnvVarDataTypes |= Vector.SymbolSelection.Controls.EnvVarDataTypes.eENVVAR_INT;
            }
            if ((AllowedVEnvVarDataTypes & EnvVarDataTypes.eENVVAR_UINT) == EnvVarDataTypes.eENVVAR_UINT)
            {
                AllowedEnvVarDataTypes |= Vector.SymbolSelection.Controls.EnvVarDataTypes.eENVVAR_UINT;
            }
            if ((AllowedVEnvVarDataTypes & EnvVarDataTypes.eENVVAR_FLOAT) == EnvVarDataTypes.eENVVAR_FLOAT)
            {
                AllowedEnvVarDataTypes |= Vector.SymbolSelection.Controls.EnvVarDataTypes.eENVVAR_FLOAT;
            }
            if ((AllowedVEnvVarDataTypes & EnvVarDataTypes.eENVVAR_STRING) == EnvVarDataTypes.eENVVAR_STRING)
            {
                AllowedEnvVarDataTypes |= Vector.SymbolSelection.Controls.EnvVarDataTypes.eENVVAR_STRING;
            }

            AllowedSysVarDataTypes = Vector.SymbolSelection.Controls.SysVarDataTypes.eNONE;
            if ((AllowedVSysVarDataTypes & SysVarDataTypes.eSV_INT) == SysVarDataTypes.eSV_INT)
            {
                AllowedSysVarDataTypes |= Vector.SymbolSelection.Controls.SysVarDataTypes.eSV_INT;
            }
            if ((AllowedVSysVarDataTypes & SysVarDataTypes.eSV_UINT) == SysVarDataTypes.eSV_UINT)
            {
                AllowedSysVarDataTypes |= Vector.SymbolSelection.Controls.SysVarDataTypes.eSV_UINT;
            }
            if ((AllowedVSysVarDataTypes & SysVarDataTypes.eSV_DOUBLE) == SysVarDataTypes.eSV_DOUBLE)
            {
                AllowedSysVarDataTypes |= Vector.SymbolSelection.Controls.SysVarDataTypes.eSV_DOUBLE;
            }
            if ((AllowedVSysVarDataTypes & SysVarDataTypes.eSV_STRING) == SysVarDataTypes.eSV_STRING)
            {
                AllowedSysVarDataTypes |= Vector.SymbolSelection.Controls.SysVarDataTypes.eSV_STRING;
            }
            if ((AllowedVSysVarDataTypes & SysVarDataTypes.eSV_TABLE) == SysVarDataTypes.eSV_TABLE)
            {
                AllowedSysVarDataTypes |= Vector.SymbolSelection.Controls.SysVarDataTypes.eSV_TABLE;
            }
            if ((AllowedVSysVarDataTypes & SysVarDataTypes.eSV_INT64) == SysVarDataTypes.eSV_INT64)
            {
                AllowedSysVarDataTypes |= Vector.SymbolSelection.Controls.SysVarDataTypes.eSV_INT64;
            }
            if ((AllowedVSysVarDataTypes & SysVarDataTypes.eSV_UINT64) == SysVarDataTypes.eSV_UINT64)
            {
                AllowedSysVarDataTypes |= Vector.SymbolSelection.Controls.SysVarDataTypes.eSV_UINT64;
            }

            AllowedFbVeDataTypes = Vector.SymbolSelection.Controls.FunctionBusVEDataTypes.eNONE;
            if ((AllowedVFbVeDataTypes & FunctionBusVEDataTypes.FBVE_INT) == FunctionBusVEDataTypes.FBVE_INT)
            {
                AllowedFbVeDataTypes |= Vector.SymbolSelection.Controls.FunctionBusVEDataTypes.FBVE_INT;
            }
            if ((AllowedVFbVeDataTypes & FunctionBusVEDataTypes.FBVE_INT64) == FunctionBusVEDataTypes.FBVE_INT64)
            {
                AllowedFbVeDataTypes |= Vector.SymbolSelection.Controls.FunctionBusVEDataTypes.FBVE_INT64;
            }
            if ((AllowedVFbVeDataTypes & FunctionBusVEDataTypes.FBVE_UINT) == FunctionBusVEDataTypes.FBVE_UINT)
            {
                AllowedFbVeDataTypes |= Vector.SymbolSelection.Controls.FunctionBusVEDataTypes.FBVE_UINT;
            }
            if ((AllowedVFbVeDataTypes & FunctionBusVEDataTypes.FBVE_UINT64) == FunctionBusVEDataTypes.FBVE_UINT64)
            {
                AllowedFbVeDataTypes |= Vector.SymbolSelection.Controls.FunctionBusVEDataTypes.FBVE_UINT64;
            }
            if ((AllowedVFbVeDataTypes & FunctionBusVEDataTypes.FBVE_UINT8) == FunctionBusVEDataTypes.FBVE_UINT8)
            {
                AllowedFbVeDataTypes |= Vector.SymbolSelection.Controls.FunctionBusVEDataTypes.FBVE_UINT8;
            }
            if ((AllowedVFbVeDataTypes & FunctionBusVEDataTypes.FBVE_UINT16) == FunctionBusVEDataTypes.FBVE_UINT16)
            {
                AllowedFbVeDataTypes |= Vector.SymbolSelection.Controls.FunctionBusVEDataTypes.FBVE_UINT16;
            }
            if ((AllowedVFbVeDataTypes & FunctionBusVEDataTypes.FBVE_UINT32) == FunctionBusVEDataTypes.FBVE_UINT32)
            {
                AllowedFbVeDataTypes |= Vector.SymbolSelection.Controls.FunctionBusVEDataTypes.FBVE_UINT32;
            }
            if ((AllowedVFbVeDataTypes & FunctionBusVEDataTypes.FBVE_UINT8_ARRAY) == FunctionBusVEDataTypes.FBVE_UINT8_ARRAY)
            {
                AllowedFbVeDataTypes |= Vector.SymbolSelection.Controls.FunctionBusVEDataTypes.FBVE_UINT8_ARRAY;
            }
            if ((AllowedVFbVeDataTypes & FunctionBusVEDataTypes.FBVE_DOUBLE) == FunctionBusVEDataTypes.FBVE_DOUBLE)
            {
                AllowedFbVeDataTypes |= Vector.SymbolSelection.Controls.FunctionBusVEDataTypes.FBVE_DOUBLE;
            }
            if ((AllowedVFbVeDataTypes & FunctionBusVEDataTypes.FBVE_BOOL) == FunctionBusVEDataTypes.FBVE_BOOL)
            {
                AllowedFbVeDataTypes |= Vector.SymbolSelection.Controls.FunctionBusVEDataTypes.FBVE_BOOL;
            }

            // For the eSTATISTIC_W | eSTATISTIC_R input from MappingHelper, this sets at least the
            // R and W flags.
            AllowedSysVarAnlyzLocalModes = Vector.SymbolSelection.Controls.SysVarAnlyzLocalModes.eSTATISTIC_NONE;
            if ((AllowedVSysVarAnlyzLocalMode & SysVarAnlyzLocalModes.eSTATISTIC_R) == SysVarAnlyzLocalModes.eSTATISTIC_R)
            {
                AllowedSysVarAnlyzLocalModes |= Vector.SymbolSelection.Controls.SysVarAnlyzLocalModes.eSTATISTIC_R;
            }
            if ((AllowedVSysVarAnlyzLocalMode & SysVarAnlyzLocalModes.eSTATISTIC_RW) == SysVarAnlyzLocalModes.eSTATISTIC_RW)
            {
                AllowedSysVarAnlyzLocalModes |= Vector.SymbolSelection.Controls.SysVarAnlyzLocalModes.eSTATISTIC_RW;
            }
            if ((AllowedVSysVarAnlyzLocalMode & SysVarAnlyzLocalModes.eSTATISTIC_W) == SysVarAnlyzLocalModes.eSTATISTIC_W)
            {
                AllowedSysVarAnlyzLocalModes |= Vector.SymbolSelection.Controls.SysVarAnlyzLocalModes.eSTATISTIC_W;
            }

            AllowedSignalBusTypes = Vector.SymbolSelection.Controls.BusTypes.eNONE;
            if ((AllowedSignalBusFilterTypes & BusTypes.eBUSTYPE_CAN) == BusTypes.eBUSTYPE_CAN)
            {
                AllowedSignalBusTypes |= Vector.SymbolSelection.Controls.BusTypes.eBUSTYPE_CAN;
            }
            if ((AllowedSignalBusFilterTypes & BusTypes.eBUSTYPE_LIN) == BusTypes.eBUSTYPE_LIN)
            {
                AllowedSignalBusTypes |= Vector.SymbolSelection.Controls.BusTypes.eBUSTYPE_LIN;
            }
            if ((AllowedSignalBusFilterTypes & BusTypes.eBUSTYPE_FLEXRAY) == BusTypes.eBUSTYPE_FLEXRAY)
            {
                AllowedSignalBusTypes |= Vector.SymbolSelection.Controls.BusTypes.eBUSTYPE_FLEXRAY;
            }
            if ((AllowedSignalBusFilterTypes & BusTypes.eBUSTYPE_ETHERNET) == BusTypes.eBUSTYPE_ETHERNET)
            {
                AllowedSignalBusTypes |= Vector.SymbolSelection.Controls.BusTypes.eBUSTYPE_ETHERNET;
            }
            if ((AllowedSignalBusFilterTypes & BusTypes.eBUSTYPE_AFDX) == BusTypes.eBUSTYPE_AFDX)
            {
                AllowedSignalBusTypes |= Vector.SymbolSelection.Controls.BusTypes.eBUSTYPE_AFDX;
            }
            if ((AllowedSignalBusFilterTypes & BusTypes.eBUSTYPE_A429) == BusTypes.eBUSTYPE_A429)
            {
                AllowedSignalBusTypes |= Vector.SymbolSelection.Controls.BusTypes.eBUSTYPE_A429;
            }

            // A second pass over the same bus flags fills SignalBusTypes with BusType values, in
            // the same order as the checks above.
            if ((AllowedSignalBusFilterTypes & BusTypes.eBUSTYPE_CAN) == BusTypes.eBUSTYPE_CAN)
            {
                SignalBusTypes.Add(Vector.SymbolAccess.BusType.kCAN);
            }
            if ((AllowedSignalBusFilterTypes & BusTypes.eBUSTYPE_LIN) == BusTypes.eBUSTYPE_LIN)
            {
                SignalBusTypes.Add(Vector.SymbolAccess.BusType.kLIN);
            }
            if ((AllowedSignalBusFilterTypes & BusTypes.eBUSTYPE_FLEXRAY) == BusTypes.eBUSTYPE_FLEXRAY)
            {
                SignalBusTypes.Add(Vector.SymbolAccess.BusType.kFlexRay);
            }
            if ((AllowedSignalBusFilterTypes & BusTypes.eBUSTYPE_ETHERNET) == BusTypes.eBUSTYPE_ETHERNET)
            {
                SignalBusTypes.Add(Vector.SymbolAccess.BusType.kEthernet);
            }
            if ((AllowedSignalBusFilterTypes & BusTypes.eBUSTYPE_AFDX) == BusTypes.eBUSTYPE_AFDX)
            {
                SignalBusTypes.Add(Vector.SymbolAccess.BusType.kAFDX);
            }
            if ((AllowedSignalBusFilterTypes & BusTypes.eBUSTYPE_A429) == BusTypes.eBUSTYPE_A429)
            {
                SignalBusTypes.Add(Vector.SymbolAccess.BusType.kA429);
            }



        }
    }
}

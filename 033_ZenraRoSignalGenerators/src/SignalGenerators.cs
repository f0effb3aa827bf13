/*
 * Holds the model of signal generators and the data passed around them: snapshot and
 * event-argument types for added, removed, activated and state-changed generators, a Channel with
 * its display text, a File with path helpers, shared GeneratorItem instances with localized names,
 * and SignalGenerator with its cloneable list. DataExchangeServer turns selected generator rows
 * into symbolic selection items and starts a drag. DataExchangeClient turns incoming symbolic
 * items into SymbolIDs and collects them afresh each time data processing starts. The server's
 * static drag flag links the two, so the client ignores items that arrive while this code's own
 * drag runs. Cloning runs from the list down to each generator's symbol and File, while the list's
 * copy constructor and SignalGenerator.Update keep some references shared.
 */
using System;
using System.Collections.Generic;
using System.Text;

using JaldaNex;
using JaldaNex.SignalGenerators;
using JaldaNex.DataExchange;

namespace ZenraRo.SignalGenerators
{
    #region GeneratorInfo

    /// <summary>
    /// Read-only snapshot of one generator as carried by AddedEventArgs; it is filled once by the
    /// internal constructor, so only code in this assembly can create it, and it exposes getters
    /// only.
    /// </summary>
    public class NewGeneratorInfo
    {
        internal NewGeneratorInfo(int uniqueID, GeneratorStatus state, Model.SymbolID symbol, bool active)
        {
            mUniqueID = uniqueID;
            mState = state;
            mSymbol = symbol;
            mActive = active;
        }

        public int UniqueID
        {
            get { return mUniqueID; }
        }
        private int mUniqueID;

        public GeneratorStatus State
        {
            get { return mState; }
        }
        private GeneratorStatus mState;

        public Model.SymbolID Symbol
        {
            get { return mSymbol; }
        }
        private Model.SymbolID mSymbol;

        public bool Activated
        {
            get { return mActive; }
        }
        private bool mActive;
    }

    /// <summary>
    /// The list passed in is stored as given and exposed as IList without being copied, so later
    /// changes the creator makes to that list are visible to event handlers.
    /// </summary>
    public class AddedEventArgs : System.EventArgs
    {
        internal AddedEventArgs(List<NewGeneratorInfo> newGenerators)
        {
            mNewGenerators = newGenerators;
        }

        public IList<NewGeneratorInfo> NewGenerators
        {
            get { return mNewGenerators; }
        }
        private List<NewGeneratorInfo> mNewGenerators;
    }

    /// <summary>
    /// Reports removal by unique ID alone, matching SignalGenerator.SignalGeneratorID; as with
    /// AddedEventArgs, the list is held by reference.
    /// </summary>
    public class RemovedEventArgs : System.EventArgs
    {
        internal RemovedEventArgs(List<int> removedGenerators)
        {
            mRemovedGeneratorIDs = removedGenerators;
        }

        public IList<int> RemovedGenerators
        {
            get { return mRemovedGeneratorIDs; }
        }
        private List<int> mRemovedGeneratorIDs;
    }

    /// <summary>
    /// One Activated flag applies to every ID in the list, so generators switched on and others
    /// switched off need two separate event argument objects.
    /// </summary>
    public class ActivationEventArgs : System.EventArgs
    {
        internal ActivationEventArgs(List<int> changedGenerators, bool activated)
        {
            mChangedGeneratorIDs = changedGenerators;
            mActivated = activated;
        }

        public bool Activated
        {
            get { return mActivated; }
        }
        private bool mActivated;

        public IList<int> ChangedGeneratorsIDs
        {
            get { return mChangedGeneratorIDs; }
        }
        private List<int> mChangedGeneratorIDs;
    }

    /// <summary>
    /// Unlike NewGeneratorInfo, its constructor is public, and it carries no symbol: only the ID,
    /// the state and the activation flag of a changed generator.
    /// </summary>
    public class StateInfo
    {
        public StateInfo(bool active, int uniqueID, GeneratorStatus state)
        {
            mActive = active;
            mUniqueID = uniqueID;
            mState = state;
        }

        public int UniqueID
        {
            get { return mUniqueID; }
        }
        private int mUniqueID;

        public GeneratorStatus State
        {
            get { return mState; }
        }
        private GeneratorStatus mState;

        public bool Activated
        {
            get { return mActive; }
        }
        private bool mActive;
    }

    /// <summary>
    /// Groups several StateInfo entries so that many state changes can be reported in one event;
    /// the list is kept by reference, not copied.
    /// </summary>
    public class StateEventArgs : System.EventArgs
    {
        internal StateEventArgs(List<StateInfo> changedGenerators)
        {
            mChangedGenerators = changedGenerators;
        }

        public IList<StateInfo> ChangedGenerators
        {
            get { return mChangedGenerators; }
        }
        private List<StateInfo> mChangedGenerators;
    }
    #endregion
}

namespace ZenraRo.SignalGenerators.Model
{
    #region Channel

    /// <summary>
    /// Helper class to hold a bus type and the number of a channel.
    /// </summary>
    public class Channel
    {
        /// <summary>
        /// The channel type that is pulished in CANoe by the channel selector
        /// </summary>
        public ChannelType Type
        {
            get { return mType; }
            set { mType = value; }
        }
        private ChannelType mType;

        /// <summary>
        /// The channel number that is published in CANoe by the channel selector
        /// </summary>
        public int Number
        {
            get { return mNumber; }
            set { mNumber = value; }
        }
        private int mNumber;

        /// <summary>
        /// The name of the network the channel is a part of. May be empty, if and only if the channel could not be detected.
        /// </summary>
        public string Network
        {
            get { return mNetwork; }
            set { mNetwork = value; }
        }
        private string mNetwork;

        /// <summary>
        /// Arguments come number first, then type, which is not the order of the properties above.
        /// </summary>
        public Channel(int number, ChannelType type, string network)
        {
            mType = type;
            mNumber = number;
            mNetwork = network;
        }

        /// <summary>
        /// Returns a string representation of the channel.
        /// </summary>
        /// <returns>Returns the channel's string representation as it represented in the channel selector - e.g CAN 1.
        /// The network the channel is a part of is not represented in the string. If the channel is not configured,
        /// an empty string is returned.
        /// </returns>
        public override string ToString()
        {
            StringBuilder channelStringBuilder = new StringBuilder();

            if (mType == ChannelType.ctUndefined)
                return channelStringBuilder.ToString();

            // For ctCAN with number 2, the result is the localized CAN text, a space and "2". A
            // type outside these three cases falls through the switch and yields only a space and
            // the number.
            switch (mType)
            {
                case ChannelType.ctCAN: channelStringBuilder.Append(ZenraRo.SignalGenerators.Properties.Resources.BusTypeCAN); break;
                case ChannelType.ctLIN: channelStringBuilder.Append(ZenraRo.SignalGenerators.Properties.Resources.BusTypeLIN); break;
                case ChannelType.ctFlexRay: channelStringBuilder.Append(ZenraRo.SignalGenerators.Properties.Resources.BusTypeFlexRay); break;
            }
            channelStringBuilder.Append(" ");
            channelStringBuilder.Append(mNumber.ToString());

            return channelStringBuilder.ToString();
        }
    }
    #endregion

    #region DataExchange

    /// <summary>
    /// Static, so the drag flag is one value shared by the whole process; DataExchangeClient reads
    /// it to drop items that arrive during this class's own drag.
    /// </summary>
    internal static class DataExchangeServer
    {
        internal static bool DragInProgress
        {
            get { return mDragInProgress; }
        }
        private static bool mDragInProgress = false;

        /// <summary>
        /// Converts each row to a SymbolSelectionItem according to its symbol type, fills only the
        /// fields that type uses, and hands the whole list to DragAndDrop in one call. Null or
        /// empty input returns before anything is created. Rows of any other symbol type are
        /// skipped, so the drag can still start with an empty list.
        /// </summary>
        internal static void DragData(IList<SignalGeneratorData.GeneratorRow> selectedRows)
        {
            if ((selectedRows == null) || (selectedRows.Count == 0))
                return;

            IExchangeDataList symbolicValues = DataExchangeFactory.CreateExchangeDataList();

            foreach (SignalGeneratorData.GeneratorRow row in selectedRows)
            {
                SymbolSelectionItem symbolicItem = new SymbolSelectionItem();
                symbolicItem.ID = -1;

                // CAN signals carry their full path: signal, message, node, database and network
                // names, which ProcessSymbolicInfo reads back in the same roles.
                if (row.SymbolType == (int)JaldaNex.SignalGenerators.SymbolType.CAN)
                {
                    symbolicItem.ItemType = SymbolItemType.sitSignal;
                    symbolicItem.SignalName = row.SymbolName;
                    symbolicItem.MessageName = row.Message;
                    symbolicItem.NodeName = row.Node;
                    symbolicItem.DatabaseName = row.Database;
                    symbolicItem.NetworkName = row.Network;
                }
                else if (row.SymbolType == (int)JaldaNex.SignalGenerators.SymbolType.ENV)
                {
                    // Environment variables need only their name and database; the other name
                    // fields stay unset.
                    symbolicItem.ItemType = SymbolItemType.sitEnvVar;
                    symbolicItem.EnvVarName = row.SymbolName;
                    symbolicItem.DatabaseName = row.Database;
                }
                else if (row.SymbolType == (int)JaldaNex.SignalGenerators.SymbolType.CCP ||
                         row.SymbolType == (int)JaldaNex.SignalGenerators.SymbolType.XCP)
                {
                    // CCP and XCP rows both leave as sitXCP items with bus type XCP, so a receiver
                    // of the item cannot tell them apart.
                    symbolicItem.ItemType = SymbolItemType.sitXCP;
                    symbolicItem.DatabaseName = row.SymbolName;		// only XCP syb will be preselected
                    symbolicItem.BusType = JaldaNex.BusType.bt_XCP;
                }
                else if (row.SymbolType == (int)JaldaNex.SignalGenerators.SymbolType.FBVE)
                {
                    // The FBVE subtype is read from the generator's own SymbolID, not from the
                    // row. Property, Symbol and BuildIn count as non-method items; every other
                    // value, unknown ones included, is treated as a method.
                    var symType = (SymbolFBVEType)(int)((SymbolID)row.SignalGenerator.SymbolID).SubType;

                    switch (symType)
                    {
                        case SymbolFBVEType.FBVEType_Property:
                        case SymbolFBVEType.FBVEType_Symbol:
                        case SymbolFBVEType.FBVEType_BuildIn:
                            symbolicItem.ItemType = SymbolItemType.sitFBVE_NonMethod;
                            break;
                        default:
                            symbolicItem.ItemType = SymbolItemType.sitFBVE_Method;
                            break;
                    }

                    symbolicItem.FBVEType = symType;
                    // As in the XCP case, the symbol name travels in DatabaseName;
                    // DataExchangeClient reads it back from there as the node path.
                    symbolicItem.DatabaseName = row.SymbolName;
                    symbolicItem.BusType = JaldaNex.BusType.bt_XCP;
                }
                else
                {
                    continue;
                }

                symbolicValues.AddSymbolicData(symbolicItem, null);
            }

            // The flag is raised only around DragDataList, so any ProcessSymbolicInfo call made
            // while the drag runs returns without adding a symbol. The list is disposed once the
            // call returns.
            mDragInProgress = true;
            DragAndDrop.DragDataList(symbolicValues);
            mDragInProgress = false;
            ((IDisposable)symbolicValues).Dispose();
        }
    }

    /// <summary>
    /// Receives dropped data item by item. DataProcessingStarting empties DropedSymbols,
    /// ProcessSymbolicInfo appends one SymbolID per recognized item, and DropedSymbols is read
    /// afterwards. The control-data and signal-info callbacks do nothing.
    /// </summary>
    internal class DataExchangeClient : IDataExchangeClient
    {
        internal IList<SymbolID> DropedSymbols
        {
            get { return mDropedSymbols; }
        }
        private List<SymbolID> mDropedSymbols = new List<SymbolID>();

        public void DataProcessingEnded()
        {
        }

        public void DataProcessingStarting()
        {
            // Clearing here means the list holds only the most recent drop; reading it before a
            // new drop starts still returns the previous drop's symbols.
            mDropedSymbols.Clear();
        }

        public void ProcessControlData(object controlData)
        {
        }

        public void ProcessSignalInfo(ISignalInfo signalInfo, object controlData, nint dataValues)
        {
        }

        public void ProcessSymbolicInfo(SymbolSelectionItem symbolicData, object controlData, ISignalInfo signalInfo, nint dataValues)
        {
            // Null items and items that arrive while DataExchangeServer's own drag is in progress
            // are ignored.
            if ((symbolicData == null) || (DataExchangeServer.DragInProgress))
                return;

            SymbolID symbol = null;

            switch (symbolicData.ItemType)
            {
                case SymbolItemType.sitSignal:
                    string networkName = symbolicData.NetworkName;
                    // When the item has no network name, one is looked up from the database name,
                    // so a CAN symbol dropped without its network can still be tied to one.
                    if (String.IsNullOrEmpty(networkName))
                        networkName = CANoeServiceAdapter.ResolveNetworkName(symbolicData.DatabaseName);

                    symbol = new SymbolID(
                        SymbolType.CAN,
                        symbolicData.SignalName,
                        symbolicData.DatabaseName,
                        symbolicData.NodeName,
                        symbolicData.MessageName,
                        networkName,
                        -1);

                    break;
                // Environment variables become ENV symbols with empty node, message and network
                // parts.
                case SymbolItemType.sitEnvVar:
                    symbol = new SymbolID(
                        SymbolType.ENV,
                        symbolicData.EnvVarName,
                        symbolicData.DatabaseName,
                        "", "", "", -1);
                    break;
                case SymbolItemType.sitArrayframe:
                    string cfgName = symbolicData.DatabaseName;
                    // The last "::" is taken as the end of a database prefix, and the search for
                    // '.' or '[' starts there, so dots in the database name do not count. Example:
                    // "Db.x::Var" has "::" at 4, no '.' or '[' follows it, so the result is XCP;
                    // "Db.x::Var[3]" finds '[' and becomes FBVE, as does "Var.a" with no "::".
                    int dbsepIdx = cfgName.LastIndexOf("::");

                    int tmpidx;
                    if (dbsepIdx == -1)
                        tmpidx = cfgName.IndexOfAny(new char[] { '.', '[' }); // no database, serach for "." or "["
                    else
                        tmpidx = cfgName.IndexOfAny(new char[] { '.', '[' }, dbsepIdx); // ignore database name which could
                                                                                        // be VDF or DBC ("."), search for "." or "["
                    bool isArElement = (tmpidx != -1);

                    symbol = new SymbolID(
                        isArElement ? SymbolType.FBVE : SymbolType.XCP,
                        cfgName, "", "", "", "", -1);
                    break;
                // Both FBVE kinds become FBVE symbols keyed by the node path taken from
                // DatabaseName. The FBVE subtype goes into the last argument as a long, where the
                // other cases pass -1, mirroring how DragData reads it back through SubType.
                case SymbolItemType.sitFBVE_Method:
                case SymbolItemType.sitFBVE_NonMethod:
                    string nodePath = symbolicData.DatabaseName;

                    symbol = new SymbolID(
                        SymbolType.FBVE,
                        nodePath, "", "", "", "",
                        (long)symbolicData.FBVEType);
                    break;
            }

            // An unrecognized item type leaves symbol null, so nothing is added for it.
            if (symbol != null)
                mDropedSymbols.Add(symbol);
        }
    }
    #endregion

    #region File
    /// <summary>
    /// Splits a file location into its directory and its file name. LastSelectedChannel is carried
    /// along but is not set by any constructor.
    /// </summary>
    public class File : ICloneable
    {
        public File()
        {
        }

        internal File(string name, string path)
        {
            mName = name;
            mPath = path;
        }

        /// <summary>
        /// If GetDirectoryName yields null or empty, as it does for a bare root such as "C:\", the
        /// root from GetPathRoot is stored as the path instead.
        /// </summary>
        public File(string completePath)
            : this(System.IO.Path.GetFileName(completePath), System.IO.Path.GetDirectoryName(completePath))
        {
            if (String.IsNullOrEmpty(mPath))
                mPath = System.IO.Path.GetPathRoot(completePath);
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }
        private string mName = "";

        public string Path
        {
            get { return mPath; }
            set { mPath = value; }
        }
        private string mPath = "";

        public Channel LastSelectedChannel
        {
            get { return mLastSelectedChannel; }
            set { mLastSelectedChannel = value; }
        }
        private Channel mLastSelectedChannel;

        #region ICloneable Members

        public object Clone()
        {
            // Copies only name and path, so the clone starts with no LastSelectedChannel.
            return new File(Name, Path);
        }

        public override string ToString()
        {
            // Both parts are required: if either is empty, the result is empty. Otherwise the
            // directory and the name are joined by a backslash, e.g. "C:\logs" and "a.asc" give
            // "C:\logs\a.asc".
            if ((mPath.Length == 0) || (mName.Length == 0))
            {
                return "";
            }

            return mPath.ToString() + "\\" + mName.ToString();
        }

        #endregion

        /// <summary>
        /// Counts a path as valid when it is non-empty and has at least one character after its
        /// last period. The file system is not checked. For example "x\log.asc" passes, while "log"
        /// and "log." fail.
        /// </summary>
        internal static bool IsPathValid(string completePath)
        {
            bool valid = false;
            if (!String.IsNullOrEmpty(completePath))
            {
                int sepIdx = -1;
                string ext = "";

                int tmpidx = completePath.LastIndexOf(".");
                sepIdx = tmpidx;
                if ((tmpidx >= 0) && (sepIdx < completePath.Length))
                {
                    string tmpext = completePath.Substring(sepIdx + 1);
                    ext = tmpext;
                    if ((null != tmpext) && (ext.Length > 0))
                        valid = true;
                }
            }

            return valid;
        }
    }
    #endregion

    #region GeneratorType

    /// <summary>
    /// Pairs a GeneratorType with its localized display text, chosen once in the constructor;
    /// ToString returns that text. A type without its own resource, such as Internal, shows the
    /// undefined text.
    /// </summary>
    public class GeneratorItem
    {
        internal GeneratorItem(GeneratorType type)
        {
            mGeneratorType = type;
            switch (mGeneratorType)
            {
                case GeneratorType.LogFile: mGeneratorName = ZenraRo.SignalGenerators.Properties.Resources.GeneratorTextLogFile; break;
                case GeneratorType.Ramp: mGeneratorName = ZenraRo.SignalGenerators.Properties.Resources.GeneratorTextRamp; break;
                case GeneratorType.Random: mGeneratorName = ZenraRo.SignalGenerators.Properties.Resources.GeneratorTextRandom; break;
                case GeneratorType.Range: mGeneratorName = ZenraRo.SignalGenerators.Properties.Resources.GeneratorTextRange; break;
                case GeneratorType.Sine: mGeneratorName = ZenraRo.SignalGenerators.Properties.Resources.GeneratorTextSine; break;
                case GeneratorType.Toggle: mGeneratorName = ZenraRo.SignalGenerators.Properties.Resources.GeneratorTextToggle; break;
                case GeneratorType.UserDefined: mGeneratorName = ZenraRo.SignalGenerators.Properties.Resources.GeneratorTextUserDefined; break;
                case GeneratorType.Replay: mGeneratorName = ZenraRo.SignalGenerators.Properties.Resources.GeneratorTextReplay; break;
                default: mGeneratorName = ZenraRo.SignalGenerators.Properties.Resources.GeneratorTextUndefined; break;
            }
        }
        private string mGeneratorName;

        public GeneratorType GeneratorType
        {
            get { return mGeneratorType; }
        }
        private GeneratorType mGeneratorType;

        public override string ToString()
        {
            return mGeneratorName;
        }
    }

    /// <summary>
    /// Keeps one shared GeneratorItem per type, so items handed out by the getters below can be
    /// compared by reference.
    /// </summary>
    internal static class GeneratorTypes
    {
        internal static GeneratorItem[] SelectableGeneratorItems
        {
            get
            {
                // Built on first access from the shared items and reused afterwards; this
                // selectable set leaves out Replay.
                if (msSelectableGeneratorTypes == null)
                {
                    msSelectableGeneratorTypes = new GeneratorItem[] { LogfileItem,
                                                                        RampItem, 
                                                                        RandomItem, 
                                                                        RangeItem, 
                                                                        SineItem, 
                                                                        ToggleItem, 
                                                                        UserDefinedItem,
                                                                       };
                }

                return msSelectableGeneratorTypes;
            }
        }
        private static GeneratorItem[] msSelectableGeneratorTypes = null;

        internal static GeneratorItem[] AllGeneratorItems
        {
            get
            {
                // Same seven items as the selectable set, with the Replay item added as the eighth
                // entry. Replay has no getter of its own, so this array is the only place here
                // that exposes it.
                if (msAllGeneratorTypes == null)
                {
                    msAllGeneratorTypes = new GeneratorItem[] { LogfileItem,
                                                                RampItem, 
                                                                RandomItem, 
                                                                RangeItem, 
                                                                SineItem, 
                                                                ToggleItem, 
                                                                UserDefinedItem,
                                                                msReplay,
                                                               };
                }
                return msAllGeneratorTypes;
            }
        }
        private static GeneratorItem[] msAllGeneratorTypes = null;

        internal static GeneratorItem LogfileItem
        {
            get { return msLogfile; }
        }
        private static GeneratorItem msLogfile = new GeneratorItem(GeneratorType.LogFile);

        internal static GeneratorItem RampItem
        {
            get { return msRamp; }
        }
        private static GeneratorItem msRamp = new GeneratorItem(GeneratorType.Ramp);

        internal static GeneratorItem RandomItem
        {
            get { return msRandom; }
        }
        private static GeneratorItem msRandom = new GeneratorItem(GeneratorType.Random);

        internal static GeneratorItem RangeItem
        {
            get { return msRange; }
        }
        private static GeneratorItem msRange = new GeneratorItem(GeneratorType.Range);

        internal static GeneratorItem SineItem
        {
            get { return msSine; }
        }
        private static GeneratorItem msSine = new GeneratorItem(GeneratorType.Sine);

        internal static GeneratorItem ToggleItem
        {
            get { return msToggle; }
        }
        private static GeneratorItem msToggle = new GeneratorItem(GeneratorType.Toggle);

        internal static GeneratorItem UserDefinedItem
        {
            get { return msUserDefined; }
        }
        private static GeneratorItem msUserDefined = new GeneratorItem(GeneratorType.UserDefined);

        private static GeneratorItem msReplay = new GeneratorItem(GeneratorType.Replay);

        /// <summary>
        /// Returns the shared item for the seven selectable types. For any other type, Replay
        /// included, a new Internal item is created on each call, so its reference never equals one
        /// of the shared items.
        /// </summary>
        internal static GeneratorItem GetGeneratorItem(GeneratorType type)
        {
            switch (type)
            {
                case GeneratorType.LogFile: return LogfileItem;
                case GeneratorType.Ramp: return RampItem;
                case GeneratorType.Random: return RandomItem;
                case GeneratorType.Range: return RangeItem;
                case GeneratorType.Sine: return SineItem;
                case GeneratorType.Toggle: return ToggleItem;
                case GeneratorType.UserDefined: return UserDefinedItem;
            }

            return new GeneratorItem(GeneratorType.Internal);
        }
    }

    #endregion

    #region SignalGenerator
    /// <summary>
    /// One generator bound to a symbol: its type, timing and start flags, its state, and an
    /// optional File. Cloning copies the symbol and the File, and Update copies settings between
    /// instances that have the same ID.
    /// </summary>
    public class SignalGenerator : ICloneable, ISignalGenerator
    {
        /// <summary>
        /// Defaults for a log-file generator: ID 0, cycle time 0, not repetitive, automatic start
        /// on, found, stopped, no replay, active, not sampling.
        /// </summary>
        internal SignalGenerator(Model.SymbolID sym, File file)
            : this(0, sym, GeneratorType.LogFile, 0, false, true, true, GeneratorStatus.gsStop, file, false, true, false)
        {
        }

        /// <summary>
        /// Sets the unique ID to 0 until SignalGeneratorID is assigned.
        /// </summary>
        public SignalGenerator(Model.SymbolID sym, GeneratorType type, long cycleTime, bool repetitive, bool automatic, bool found, GeneratorStatus state, File file, bool replay, bool active, bool sampling)
            : this(0, sym, type, cycleTime, repetitive, automatic, found, state, file, replay, active, sampling)
        { }

        public SignalGenerator(int ID, Model.SymbolID sym, GeneratorType type, long cycleTime, bool repetitive, bool automatic, bool found, GeneratorStatus state, File file, bool replay, bool active, bool sampling)
        {
            mSignalGeneratorID = ID;
            mSymbol = sym;
            mType = type;
            mCycleTime = cycleTime;
            mRepetitive = repetitive;
            mAutomaticStart = automatic;
            mFile = file;
            mFound = found;
            mState = state;
            mReplay = replay;
            mActive = active;
            mSampling = sampling;
        }

        #region public properties

        public int SignalGeneratorID
        {
            get { return mSignalGeneratorID; }
            set { mSignalGeneratorID = value; }
        }
        private int mSignalGeneratorID;

        public GeneratorStatus State
        {
            get { return mState; }
            set { mState = value; }
        }
        private GeneratorStatus mState;

        public GeneratorType Type
        {
            get { return mType; }
            set { mType = value; }
        }
        private GeneratorType mType;

        public Model.SymbolID Symbol
        {
            get { return mSymbol; }
            set { mSymbol = value; }
        }
        private Model.SymbolID mSymbol;

        /// <summary>
        /// Exposes the same symbol object as Symbol through the ISymbolID interface, and has no
        /// setter.
        /// </summary>
        public JaldaNex.SignalGenerators.ISymbolID SymbolID
        {
            get { return mSymbol; }
        }

        public bool Repetitive
        {
            get { return mRepetitive; }
            set { mRepetitive = value; }
        }
        private bool mRepetitive;

        public bool AutomaticStart
        {
            get { return mAutomaticStart; }
            set { mAutomaticStart = value; }
        }
        private bool mAutomaticStart;

        public File File
        {
            get { return mFile; }
            set { mFile = value; }
        }
        private File mFile;

        /// <summary>
        /// Reading gives null when there is no File, and otherwise File.ToString, which is empty
        /// when either part is empty.
        /// </summary>
        public string LogFilePath
        {
            get
            {
                if (mFile != null)
                    return mFile.ToString();

                return null;
            }
            set
            {
                // With no File yet, a new one is built from the full path. An existing File is
                // changed in place, which keeps its LastSelectedChannel. The root fallback matches
                // File(string).
                if (mFile == null)
                {
                    mFile = new File(value);
                }
                else
                {
                    mFile.Path = System.IO.Path.GetDirectoryName(value);
                    if (String.IsNullOrEmpty(mFile.Path))
                        mFile.Path = System.IO.Path.GetPathRoot(value);
                    mFile.Name = System.IO.Path.GetFileName(value);
                }
            }
        }

        public long CycleTime
        {
            get { return mCycleTime; }
            set { mCycleTime = value; }
        }
        private long mCycleTime;

        public bool Found
        {
            get { return mFound; }
            set { mFound = value; }
        }
        private bool mFound;

        public bool Replay
        {
            get { return mReplay; }
            set { mReplay = value; }
        }
        private bool mReplay = false;

        /// <summary>
        /// Gets or sets whether a generator is in use.
        /// </summary>
        public bool Active
        {
            get { return mActive; }
            set { mActive = value; }
        }
        private bool mActive;

        /// <summary>
        /// Gets or sets whether the generator underlying node font should be sampled or non sampled in GUI.
        /// </summary>
        public bool Sampling
        {
            get { return mSampling; }
            set { mSampling = value; }
        }
        private bool mSampling;
        #endregion

        /// <summary>
        /// Deep copy: the symbol and the File are cloned, so editing the copy leaves the original
        /// untouched. The cloned File loses LastSelectedChannel, as File.Clone does.
        /// </summary>
        public object Clone()
        {
            File fileClone = null;
            if (mFile != null)
                fileClone = mFile.Clone() as File;

            SignalGenerator copy = new SignalGenerator(
                mSignalGeneratorID,
                mSymbol.Clone() as Model.SymbolID,
                mType, mCycleTime,
                mRepetitive, mAutomaticStart,
                mFound, mState, fileClone,
                mReplay, mActive, mSampling);

            return copy;
        }

        #region ISignalGenerator Members

        public ISignalGenerator DeepCopy()
        {
            return Clone() as ISignalGenerator;
        }

        #endregion

        /// <summary>
        /// Shows the generator by its symbol's text.
        /// </summary>
        public override string ToString()
        {
            return Symbol.ToString();
        }

        /// <summary>
        /// Copies settings from another instance of the same generator; when the IDs differ, it
        /// does nothing. Symbol is taken over by reference, so both instances then share one symbol
        /// object, while File is cloned.
        /// </summary>
        internal void Update(SignalGenerator updatedGen)
        {
            if (SignalGeneratorID != updatedGen.SignalGeneratorID)
                return;

            Symbol = updatedGen.Symbol;
            AutomaticStart = updatedGen.AutomaticStart;
            CycleTime = updatedGen.CycleTime;
            File = (updatedGen.File != null) ? updatedGen.File.Clone() as File : null;
            Found = updatedGen.Found;
            Repetitive = updatedGen.Repetitive;
            State = updatedGen.State;
            Type = updatedGen.Type;
            Replay = updatedGen.Replay;
            Active = updatedGen.Active;
        }
    }
    #endregion

    #region SignalGeneratorList

    /// <summary>
    /// List of generators with deep cloning and lookups by symbol and by unique ID.
    /// </summary>
    public class SignalGeneratorList : List<SignalGenerator>, ICloneable
    {
        public SignalGeneratorList()
            : base()
        {
        }

        public SignalGeneratorList(int capacity) : base(capacity)
        {
        }

        /// <summary>
        /// Copies only the references, so both lists share the same SignalGenerator objects; use
        /// Clone for independent copies.
        /// </summary>
        public SignalGeneratorList(SignalGeneratorList generatorList) : base(generatorList)
        {
        }

        #region ICloneable Members

        /// <summary>
        /// Deep copy: each generator is cloned, so the returned list shares no generator, symbol or
        /// File with this one.
        /// </summary>
        public object Clone()
        {
            SignalGeneratorList clone = new SignalGeneratorList(Count);

            foreach (SignalGenerator generator in this)
            {
                clone.Add(generator.Clone() as SignalGenerator);
            }

            return clone;
        }

        #endregion


        /// <summary>
        /// Compares with symbol.Equals against each generator's symbol; when onlyActive is set,
        /// inactive generators are skipped. A null symbol gives false.
        /// </summary>
        internal bool ContainsSymbol(Model.SymbolID symbol, bool onlyActive)
        {
            bool contains = false;
            if (symbol != null)
            {
                foreach (SignalGenerator generator in this)
                {
                    if (onlyActive && !generator.Active)
                        continue;

                    if (symbol.Equals(generator.Symbol))
                    {
                        contains = true;
                        break;
                    }
                }
            }
            return contains;
        }

        /// <summary>
        /// Returns the first generator whose ID matches, or null if there is none; any later
        /// duplicates are not reached.
        /// </summary>
        internal SignalGenerator GetGeneratorByUniqueID(int uniqueID)
        {
            SignalGenerator found = null;
            foreach (SignalGenerator generator in this)
            {
                if (generator.SignalGeneratorID == uniqueID)
                {
                    found = generator;
                    break;
                }
            }

            return found;
        }
    }
    #endregion

}

/*
 * Monitored signal bound to a configured SOME/IP service parameter, the qualifier. It subscribes
 * to the qualifier's ValueObjectChanged event, and on each change it rebuilds the value
 * description, display name, active state, colors and legend. Both creation paths reach the same
 * subscription and refresh: Create calls SetDefaults, and deserialization goes through
 * InitializeAfterDeserialization. Static helpers split a symbol-selection name into package and
 * service interface, find that interface on an Ethernet cluster, and walk a dotted parameter path
 * through complex types to the data type it ends in.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;
using Vector.CAN;
using JaldaNex.StateMonitor.Interfaces;
using Vector.COMdbLib;
using Vector.CommonUtils;
using JaldaNex.StateMonitor.Rendering;
using JaldaNex.StateMonitor.Utils;
using JaldaNex.BasicTypes.Adapter.ProjectObjects;
using JaldaNex.Serialization;
using Vector.SymbolSelection;
using ZenraRo.SystemVariables;
using JaldaNex.StateMonitor.Resources;

namespace JaldaNex.StateMonitor.Signals
{
    using Common = JaldaNex.StateMonitor.Utils.Common; // JaldaNex.Common (a host namespace) would hide the class
    [Versionable(1, 0, 1)]
    [Serializable]
    internal partial class ServiceSignal : MonitoredSignal, ISerializable
    {
        /// <summary>
        /// SetDefaults subscribes to the qualifier and runs the first refresh, so the returned
        /// signal already has its name and active state.
        /// </summary>
        internal static IMonitoredSignal Create(IConfiguredSomeIpServiceParameter parms, IStateMonitor sm, IDataType dbDataType)
        {
            ServiceSignal newObj = new ServiceSignal();
            newObj.SetDefaults(parms, sm, dbDataType);
            return newObj;
        }




        public override IConfiguredEvent ConfiguredValueObject
        {
            get { return mQualifier; }
        }

        /// <summary>
        /// Separates the package path from the interface name in a symbol-selection MessageName;
        /// only its last occurrence counts.
        /// </summary>
        protected const string mDelimiter = "::";

        private Image mActiveImage;
        private Image mInactiveImage;

        public override Image Symbol
        {
            get
            {
                // mActive is decided in OnConfiguredValueObjectChanged from the qualifier's
                // database connection.
                return mActive ? mActiveImage : mInactiveImage;
            }
        }

        protected IConfiguredSomeIpServiceParameter mQualifier;
        /// <summary>
        /// Guards the unsubscribe in Dispose, so a repeated call skips it; base.Dispose still runs
        /// on every call.
        /// </summary>
        private bool _disposed = false;


        protected ServiceSignalValueDescription mValTable;
        public override IValueDescription ValueDescription
        {
            get { return mValTable; }
        }

        private ValueDisplayModePresenter mValueDisplayMode;

        public override ValueDisplayModePresenter DisplayMode
        {
            get { return mValueDisplayMode; }
        }

        public override ObjectConfigurationPresenterBase GetConfigurationObject()
        {
            return new SignalConfigurationPresenter(this);
        }

        /// <summary>
        /// Constructor for creating this signal internally.
        /// </summary>
        internal ServiceSignal()
        {
            mActiveImage = Images.signalEthernet;
            mInactiveImage = Images.signalEthernetNoDatabase;
            mValueDisplayMode = new ValueDisplayModePresenter();
            mValTable = new ServiceSignalValueDescription(this);
        }


        /// <summary>
        /// Init all fields after deserialization.
        /// </summary>
        /// <param name="sm">The StateMonitor that is owner of this signal.</param>
        public override void InitializeAfterDeserialization(IStateMonitor sm, RenderingFactory factory, GraphicsLayoutManager layoutManager)
        {
            base.InitializeAfterDeserialization(sm, factory, layoutManager);
            if (mValueDisplayMode == null)
                mValueDisplayMode = new ValueDisplayModePresenter();
            // The value description is not restored by the deserialization constructor, so it
            // is rebuilt here before the first refresh uses it; the display mode is created only
            // if missing.
            mValTable = new ServiceSignalValueDescription(this);
            // sm must be a StateMonitor instance, or smObj is null and the trigger
            // re-initialization below throws.
            StateMonitor smObj = sm as StateMonitor;
            mSimpleTrigger.InitAfterReload(this, smObj.Component.TriggerManager);

            mQualifier.ValueObjectChanged += new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(mQualifier_ValueObjectChanged);

            // Passing null takes the non-FullMatch branch, so the active state and colors are
            // computed as well as the name.
            OnConfiguredValueObjectChanged(null);
        }
        
        /// <summary>
        /// The constructor has already created mValTable, which the refresh at the end of this
        /// method needs.
        /// </summary>
        protected void SetDefaults(IConfiguredSomeIpServiceParameter parms, IStateMonitor sm, IDataType dbDataType)
        {
            mStateMonitor = sm;

            mQualifier = parms;
            mQualifier.ValueObjectChanged += new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(mQualifier_ValueObjectChanged);

            OnConfiguredValueObjectChanged(null);
        }

        private void mQualifier_ValueObjectChanged(object sender, IConfiguredValueObject.ValueObjectChangedEventArgs e)
        {
            OnConfiguredValueObjectChanged(e);
        }



        /// <summary>
        /// Updates the value description from the qualifier and its data type declaration, then
        /// always rebuilds the short display name. The active state and the blue color set are
        /// recomputed only when the change is not a FullMatch. For example, a FullMatch event
        /// leaves mActive and the colors as they were. A null argument, or any other result, sets
        /// mActive from whether CheckDBConnection returned something other than NoConnection.
        /// </summary>
        private void OnConfiguredValueObjectChanged(IConfiguredValueObject.ValueObjectChangedEventArgs e)
        {
            IConfiguredValueObject.DBChangeResult databaseAvailable = mQualifier.CheckDBConnection();

            mValTable.Update(mQualifier, mQualifier.DataTypeDeclaration);

            if ((e != null) && (e.ChangeResult == IConfiguredValueObject.DBChangeResult.FullMatch))
            {
                mDisplayName = Common.CreateShortName(mQualifier);
            }
            else
            {
                mDisplayName = Common.CreateShortName(mQualifier);

                if (databaseAvailable != IConfiguredValueObject.DBChangeResult.NoConnection)
                {
                    mActive = true;
                    // Colors are reset to the blue set only when a connection exists; an inactive
                    // signal keeps its current colors.
                    mColorTable.InitializeColorDefinitions(ColorSetType.Blue);
                }
                else
                {
                    mActive = false;
                }
            }

            // The legend presenter may not exist yet, for example during the first refresh, so it
            // is updated only when it is present.
            if (mLegendPresenter != null)
            {
                mLegendPresenter.Update();
            }
        }


        public override string ToolTipText
        {
            get
            {
                return Common.CreateToolTipText(mQualifier);
            }
        }
        public override string GetDynamicDisplayText(System.Drawing.Graphics g, Font f, int maxWdth)
        {
            // Computed on each call, so the shortened name fits the current graphics, font and
            // maximum width.
            return mQualifier.GetShortenedNameForDisplay(IConfiguredValueObject.NameDisplay.ShortName, g, f, maxWdth);
        }

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    if (mQualifier != null)
                        mQualifier.ValueObjectChanged -= new EventHandler<IConfiguredValueObject.ValueObjectChangedEventArgs>(mQualifier_ValueObjectChanged);
                }

                _disposed = true;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Constructor for deserialization.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        protected ServiceSignal(SerializationInfo info, StreamingContext context)
        {
            // Images and a default display mode are set before reading, so they exist even if
            // reading fails.
            mActiveImage = Images.signalEthernet;
            mInactiveImage = Images.signalEthernetNoDatabase;
            mValueDisplayMode = new ValueDisplayModePresenter();

            try
            {
                mColorTable = (ColorConfiguration)info.GetValue("mColorTable", typeof(ColorConfiguration));
                mQualifier = (IConfiguredSomeIpServiceParameter)info.GetValue("mQualifier", typeof(IConfiguredValueObject));
                mSimpleTrigger = (JaldaNex.StateMonitor.Trigger.SimpleTrigger)info.GetValue("mSimpleTrigger", typeof(JaldaNex.StateMonitor.Trigger.SimpleTrigger));

                SerializationVersion serializationVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

                // Streams older than 1.0.1 keep the default display mode created above.
                if (serializationVersion.IsGreaterOrEqualTo(1, 0, 1))
                {
                    mValueDisplayMode = new ValueDisplayModePresenter((int)info.GetValue("mValueDisplayMode", typeof(int)));
                }
            }
            catch (Exception exp)
            {
                // A read failure shows the exception text, and construction continues with the
                // fields not yet read left unset.
                System.Windows.Forms.MessageBox.Show(exp.ToString());
            }
        }
        #region ISerializable Members

        /// <summary>
        /// Serialization method.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // mRendererType is written but not read back by the deserialization constructor, which
            // reads the display mode only when the stored version allows it.
            info.AddValue("mRendererType", mRendererType);
            info.AddValue("mColorTable", mColorTable);
            info.AddValue("mQualifier", mQualifier);
            info.AddValue("mSimpleTrigger", mSimpleTrigger);
            info.AddValue("mValueDisplayMode", mValueDisplayMode.ToInt());
        }

        #endregion
        /// <summary>
        /// Searches nodes, then their application endpoints, then their provided service instances,
        /// and returns the first interface that matches both name and package; it returns null if
        /// there is no bus or no match. An empty package string matches only an interface without a
        /// package. Any other string must equal the package's FullPath. Once a name matches an
        /// interface without a package, package must not be null, because Equals is called on it.
        /// </summary>
        internal static IEthernetServiceInterface GetServiceInterface(IEthernetCluster ethernetBus, string serviceInterface, string package)
        {
            if (ethernetBus == null)
            {
                return null;
            }
            else
            {
                foreach (IEthernetNode node in ethernetBus.EthernetNodes)
                {
                    foreach (IApplicationEndPoint applicationEndPoint in node.ApplicationEndPoints)
                    {
                        foreach (IEthernetProvidedServiceInstance serviceInstance in applicationEndPoint.ProvidedServiceInstances)
                        {
                            if (serviceInstance.ServiceInterface.Name.Equals(serviceInterface))
                            {
                                // a provided service instance with the correct service interface name to our service entry was found
                                IEthernetServiceInterface si = serviceInstance.ServiceInterface;
                                if (( si.EthernetPackage == null && package.Equals("") ||
                                    (si.EthernetPackage != null && si.EthernetPackage.FullPath.Equals(package))))
                                {
                                    // further, the packages match too
                                    return si;
                                }
                            }
                        }
                    }
                }
            }
            // no such service interface was found
            return null;
        }

        /// <summary>
        /// If an event with this name exists, the first path segment names one of its input
        /// parameters, and the rest of the path is walked from that parameter; this replaces any
        /// field with the same name. Otherwise the whole path is walked from the field's type. For
        /// example, for an event, "p.x" resolves parameter "p" and then member "x". The result is
        /// null when the field, event, parameter or any member cannot be resolved, or when a
        /// non-complex type still has path left. isNullDataType is true only in the array case
        /// below.
        /// </summary>
        internal static IDataType GetServiceSignalDataType(IEthernetServiceInterface si, string fieldOrEventName, string parameterAndPath, out bool isNullDataType)
        {
            string currentParameterAndPath = parameterAndPath;
            IDataTypeDeclaration fieldDataType = si.Fields.GetFieldByName(fieldOrEventName);
            IEthernetEvent eventDataType = si.Events.GetEventByName(fieldOrEventName);
            isNullDataType = false;
            if (eventDataType != null)
            {
                string identifier;
                string arrayIndexExpression;
                splitIdentifierAndArrayAndSuffix( parameterAndPath, out identifier, out arrayIndexExpression, out currentParameterAndPath);
                fieldDataType = eventDataType.InputParameters.GetServiceParameterByName(identifier);
            }
            if (fieldDataType != null)
            {
                // first resolve the data type
                IDataType currentDataType = FollowAliases(fieldDataType.DataType);
                // Each segment is looked up by its name before any '['. Empty segments, as in
                // "a..b", are skipped, and the loop ends when no path is left.
                while (!currentParameterAndPath.Equals(""))
                {
                    string identifier, arrayIndexExpression;
                    splitIdentifierAndArrayAndSuffix( currentParameterAndPath, out identifier, out arrayIndexExpression, out currentParameterAndPath);
                    if (identifier == "")
                        continue;
                    else if (!(currentDataType is IComplexDataType))
                        return null;
                    else
                    {
                        IComplexDataType complex = (IComplexDataType)currentDataType;
                        // find the member with the complex types member name
                        IComplexDataTypeMember member = complex.Members.GetComplexDataTypeMemberByName( identifier);
                        if (member == null)
                            return null; // could not find such a member
                        if (complex.ComplexDataTypeClass == ComplexDataTypeClassType.ARRAY)
                        {
                            // GetIndex may overwrite this starting value of 1. A valid result of 0
                            // on the last segment yields null with isNullDataType set, while the
                            // same index earlier in the path lets the walk continue.
                            uint evaluatedConstantValue = 1;
                            DataTypeAPIResultValue<int> indexExpressionEvaluationResult = member.GetIndex(ref evaluatedConstantValue);
                            if (indexExpressionEvaluationResult.PropertyOK && evaluatedConstantValue == 0 && currentParameterAndPath == "")
                            {
                                // an array access as the last section with a null constant
                                // is treated as NOT FOUND, the difference is told via isNullDataType.
                                isNullDataType = true;
                                return null;
                            }
                        }
                        // then get the member's data type
                        if (member.DataType == null)
                            return null; // could not resolve the member's data type
                        // Aliases are resolved at every step, so the complex-type check and the
                        // returned type always see the underlying type.
                        currentDataType = FollowAliases(member.DataType);
                    }
                }
                return currentDataType;
            }
            else
            {
                return null; // could not find such a field or event.
            }
        }
        /// <summary>
        /// The data type an alias stands for, following chains of aliases; other types are
        /// returned as they are.
        /// </summary>
        private static IDataType FollowAliases(IDataType dataType)
        {
            // Follows TargetDataType until the type is no longer an alias; for example, alias A to
            // alias B to a struct yields the struct.
            IDataType current = dataType;
            while (current is IAliasDataType)
            {
                current = ((IAliasDataType)current).TargetDataType;
            }
            return current;
        }

        /// <summary>
        /// Returns the text after the last "::", or the whole name if there is none. For example,
        /// "Pkg::Sub::Iface" yields "Iface".
        /// </summary>
        internal static string ServiceInterface(SymbolSelectionItem item)
        {
            int index = item.MessageName.LastIndexOf(mDelimiter);
            if (index == -1)
            {
                return item.MessageName;
            }
            else
            {
                return item.MessageName.Substring(index + mDelimiter.Length);
            }
        }

        /// <summary>
        /// Returns the text before the last "::". For example, "Pkg::Sub::Iface" yields "Pkg::Sub",
        /// and a name without "::" yields an empty string, which GetServiceInterface treats as no
        /// package.
        /// </summary>
        internal static string PackageName(SymbolSelectionItem item)
        {
            int index = item.MessageName.LastIndexOf(mDelimiter);
            if (index == -1)
            {
                return string.Empty;
            }
            else
            {
                return item.MessageName.Substring(0, index);
            }
        }

        /// <summary>
        /// Splits at the first '.' and then splits the head at its first '['. For example,
        /// "arr[2].x.y" gives identifier "arr", arraySuffix "[2]" and suffixPath "x.y". Without a
        /// '.', suffixPath is empty.
        /// </summary>
        private static void splitIdentifierAndArrayAndSuffix(string inputPath, out string identifier, out string arraySuffix, out string suffixPath)
        {
            int index = inputPath.IndexOf('.');
            identifier = (index == -1) ? inputPath : inputPath.Substring(0, index);
            suffixPath = (index == -1) ? string.Empty : inputPath.Substring(index + 1);
            index = identifier.IndexOf('[');
            arraySuffix = (index == -1) ? string.Empty : identifier.Substring(index);
            identifier = (index == -1) ? identifier : identifier.Substring(0, index);
        }
    }
}

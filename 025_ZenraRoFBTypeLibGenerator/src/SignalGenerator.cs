/*
 * Generates source code for a function-bus model's signals through a template engine. AddSignal
 * wraps each ISignal in a SignalAccessor, adds its name to the shared GeneratorContext, and files
 * its data type accessor by type id in one of two maps, one for service-oriented signals and one
 * for the rest. Initialize must run before AddSignal, SignalDataTypes or Generate, because it
 * creates the list and maps they use. Generate writes the shared "SignalInternals" output once,
 * then calls Prepare on each signal and writes the "SignalClasses" template for it into a temp
 * file. It returns that file's path, or null when no signal was added.
 */
using System.Collections.Generic;
using System.IO;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Utils;
using Vector.TemplateBasedGenerator;

namespace ZenraRo.FBTypeLibGenerator
{
	class SignalGenerator : GeneratorHelper, ISubGenerator
	{

		/// <summary>
		/// Supplies the names, type references and terminology for one signal to the
		/// "SignalClasses" template; nested accessors cover its ports and its source and target
		/// FEPs.
		/// </summary>
		internal class SignalAccessor : COAccessorBase
		{
			public SignalAccessor(ISignal signal, GeneratorContext context, string parentName, string valueEntityPath, string memberPath, ServiceGenerator.InterfaceAccessor interfaceAccessor)
				: base(signal, context)
			{
				mSignal = signal;
				ParentName = parentName;
				mValueEntityPath = valueEntityPath;
				mMemberPath = memberPath;
				Interface = interfaceAccessor;
				// Runs in the constructor so the term properties are set before any reference
				// property that uses SourceTerm or TargetTerm is read.
				InitTerminology();
			}

			public void Prepare()
			{
				// Needs DataType to be assigned first, otherwise mDataType is null; Generate calls
				// this just before the signal's template is instantiated.
				mDataType.Configure(mValueEntityPath, mMemberPath, ProxyName, ProxyNamespace);
			}

			private ISignal mSignal;

			public ISignal Signal
			{
				get
				{
					return mSignal;
				}
			}

			private string mValueEntityPath;
			private string mMemberPath;
			private DataTypeGenerator.DataTypeAccessor mDataType;

			public DataTypeGenerator.DataTypeAccessor DataType
			{
				get
				{
					return mDataType;
				}
				set
				{
					mDataType = value;
					// Each assigned data type accessor gets the value-entity identifiers in
					// sVEContextIdentifiers; assigning null throws here.
					mDataType.AddContextIdentifiers(sVEContextIdentifiers);
				}
			}


			public string VEInterfaceName
			{
				get
				{
					// For Name "Speed" this gives "ISpeed_ValueEntity".
					return "I" + Name + "_ValueEntity";
				}
			}

			public string VEInterfaceType
			{
				get
				{
					// Namespace is joined with no separator, so it is expected to end in a dot or
					// be empty; signals with a parent go under the interface's "_Types.Internal_."
					// scope instead of their own namespace.
					if (HasParent)
						return "global::" + Interface.Namespace + Interface.Name + "_Types.Internal_." + VEInterfaceName;
					else
						return "global::" + Namespace + "Internal_." + VEInterfaceName;
				}
			}

			private string GetPortInterfaceReference(string direction)
			{
				// With Namespace "A." and Name "Speed", the service-oriented Tx reference is
				// "global::A.IProvidedSignal_Speed".
				return "global::" + Namespace + "I" + direction + Name;
			}

			public string InterfaceReferenceTx
			{
				get
				{
					return GetPortInterfaceReference(IsServiceOriented ? "ProvidedSignal_" : "TxSignal_");
				}
			}

			public string InterfaceReferenceRx
			{
				get
				{
					return GetPortInterfaceReference(IsServiceOriented ? "ConsumedSignal_" : "RxSignal_");
				}
			}
			
			private string GetFEPInterfaceReference(string direction)
			{
				return "global::" + Namespace + "I" + Name + direction;
			}

			public string InterfaceReferenceSender
			{
				get
				{
					// With SourceTerm "Sender" and Name "Speed", this gives
					// "global::A.ISpeed_Sender".
					return GetFEPInterfaceReference('_' + SourceTerm);
				}
			}

			public string InterfaceReferenceReceiver
			{
				get
				{
					return GetFEPInterfaceReference('_' + TargetTerm);
				}
			}

			public string BaseClassReference
			{
				get
				{
					// A null ParentName adds nothing, giving
					// "global::NetworkDB.A.Internal_.Speed"; ParentName "Svc" gives
					// "...Internal_.Svc_Speed".
					return "global::NetworkDB." + Namespace + "Internal_." + (ParentName != null ? ParentName + '_' : "") + Name;
				}
			}

			public string ParentName
			{
				get;
				private set;
			}

			public bool IsEvent
			{
				get
				{
					return HasParent;
				}
			}

			public override bool HasModelVE
			{
				get
				{
					return IsEvent;
				}
			}

			public ServiceGenerator.InterfaceAccessor Interface
			{
				get;
				private set;
			}

			public string ProxyName
			{
				get
				{
					// Event proxies carry the parent prefix, in the same form as
					// BaseClassReference, so two events with the same name under different parents
					// get different names.
					if (IsEvent)
					{
						return ParentName + '_' + Name;
					}
					return Name;
				}
			}

			public string ProxyNamespace
			{
				get
				{
					if (IsNetworkObject)
					{
						return "NetworkDB." + Namespace;
					}
					return Namespace;
				}
			}


			private void InitTerminology()
			{
				// All five terms depend only on the model signal's IsServiceOriented flag and are
				// fixed once construction ends.
				SourceTerm = mSignal.IsServiceOriented ? "Provider" : "Sender";
				TargetTerm = mSignal.IsServiceOriented ? "Consumer" : "Receiver";

				SourcePortTerm = mSignal.IsServiceOriented ? "Provided" : "Tx";
				TargetPortTerm = mSignal.IsServiceOriented ? "Consumed" : "Rx";

				SideSelectionTerm = mSignal.IsServiceOriented ? "ServiceSide" : "TransmissionSide";
			}

			public string SourceTerm
			{
				get;
				private set;
			}

			public string TargetTerm
			{
				get;
				private set;
			}

			public string SourcePortTerm
			{
				get;
				private set;
			}

			public string TargetPortTerm
			{
				get;
				private set;
			}

			public string SideSelectionTerm
			{
				get;
				private set;
			}


			protected override COAccessorBase.PortAccessor CreatePortAccessor(IPort port)
			{
				return new SignalPortAccessor(this, port);
			}

			public static readonly string[] sVEContextIdentifiers =
			{
				"sInstance",
				"Instance",
				"ValueChanged", "ValueUpdated",
				"Value", "ImplValue", "PhysValue", "RawValue", "SymbValue",
				"VEAccessor", "GetRuntimeValueAccessor", "ResetValueState"
			};

			internal class SignalPortAccessor : PortAccessor
			{
				public SignalPortAccessor(SignalAccessor signalAccessor, IPort port)
					: base(signalAccessor, port, SignalAccessor.SignalPortAccessor.GetPortType(signalAccessor.Interface != null))
				{
					AddContextIdentifiers(sSignalPortContextIdentifiers);
					AddContextIdentifiers(sIValueEntityIdentifiers);

					// Both values are copied at construction; ParentName is only set in the
					// SignalAccessor constructor, so the copy stays in sync.
					mParentName = signalAccessor.ParentName;
					mIsServiceOriented = signalAccessor.IsServiceOriented;
				}

				public const string PORT_TYPE_SIGNAL = "sigport";
				public const string PORT_TYPE_EVENT = "evtport";

				public static string GetPortType(bool isEvent)
				{
					if (isEvent)
					{
						return PORT_TYPE_EVENT;
					}
					return PORT_TYPE_SIGNAL;
				}

				public override bool RawTxValues
				{
					get
					{
						// Ports that are not source ports always count as raw; source ports use
						// their source FEP's effective Tx representation, and the cast throws if
						// that FEP is not an ISignalFEP.
						if (!IsSourcePort)
						{
							return true;
						}
						var txValueRepresentation = ((ISignalFEP)Port.SourceFEP).EffectiveTxValueRepresentation();
						return txValueRepresentation == ValueRepresentation.Raw;
					}
				}

				public string BaseClassReference
				{
					get
					{
						// A port of an event uses Namespace with the parent prefix and a
						// _ReadWrite or _ReadOnly suffix; other ports use NamespaceReference with
						// a prefix picked from orientation and IsReadWrite.
						if (mParentName != null)
							return ParentAccessor.Namespace + "Internal_." + mParentName + '_' + ParentAccessor.Name + "Impl_" + Name + (IsReadWrite ? "_ReadWrite" : "_ReadOnly");

						string baseName = null;

						if (mIsServiceOriented)
						{
							baseName = IsReadWrite ? "ProvidedSignal_" : "ConsumedSignal_";
						}
						else
						{
							baseName = IsReadWrite ? "TxSignal_" : "RxSignal_";
						}

						return ParentAccessor.NamespaceReference + "Internal_." + baseName + ParentAccessor.Name + "Impl_" + Name;
					}
				}

				private static readonly string[] sSignalPortContextIdentifiers =
				{

				"senderSide",
				"receiverSide",
				"all",

				"GetPort",

				"VEAccessor",
				   "ValueChanged", "ValueUpdated",
				   "GetRuntimeValueAccessor",

				   "Instance", "sInstance"
				};
				private string mParentName;
				private bool mIsServiceOriented;
			}

			#region SourceFEPs

			/// <summary>
			/// Builds the map lazily on first use, keyed by FEP name; two FEPs with the same name
			/// make Add throw.
			/// </summary>
			private void InitSourceFEPs()
			{
				if (mSourceFEPs == null)
				{
					mSourceFEPs = new Dictionary<string, SourceFEPAccessor>();

					foreach (var fep in mSignal.SourceFEPs)
					{
						SourceFEPAccessor accessor = new SourceFEPAccessor(this, (ISignalFEP)fep);
						mSourceFEPs.Add(fep.Name, accessor);
					}
				}
			}

			private Dictionary<string, SourceFEPAccessor> mSourceFEPs;

			public IEnumerable<SourceFEPAccessor> SourceFEPs
			{
				get
				{
					InitSourceFEPs();
					return mSourceFEPs.Values;
				}
			}

			internal SourceFEPAccessor GetSourceFEPAccessor(string fepModelName)
			{
				InitSourceFEPs();
				// An unknown name throws KeyNotFoundException instead of returning null.
				return mSourceFEPs[fepModelName];
			}

			internal class SourceFEPAccessor : AccessorHelper
			{
				public SourceFEPAccessor(SignalAccessor signalAccessor, ISignalFEP sourceFEP)
					: base("Provider_" + sourceFEP.Name, signalAccessor.mSignal.Namespace, signalAccessor.Context, null, null)
				{
					FEP = sourceFEP;
					ValueEntityPath = sourceFEP.Path;

					mParent = signalAccessor;
				}

				public ISignalFEP FEP
				{
					get;
					private set;
				}

				public string EscapedModelName
				{
					get
					{
						// Conflicts are resolved before escaping, so the escaped result reflects
						// the renamed identifier.
						string name = ResolveNameConflict(FEP.Name);
						return EscapeIdentifier(name);
					}
				}

				public const string PORT_TYPE = "evtfep";

				public string PortType
				{
					get
					{
						return PORT_TYPE;
					}
				}

				public string ValueEntityPath
				{
					get;
					private set;
				}

				public string ValueEntityPathString
				{
					get
					{
						// Gives the path as a quoted literal for generated code: path p.q becomes
						// "p.q" with the quotes included.
						return '"' + ValueEntityPath + '"';
					}
				}

				public bool RawTxValues
				{
					get
					{
						return FEP.EffectiveTxValueRepresentation() == ValueRepresentation.Raw;
					}
				}

				public string BaseClassReference
				{
					get
					{
						// Always ends in _ReadWrite; a null ParentName adds nothing here, leaving
						// "Internal_._" before the signal name.
						return mParent.Namespace + "Internal_." + mParent.ParentName + '_' + mParent.Name + "Impl_" + Name + "_ReadWrite";
					}
				}

				private SignalAccessor mParent;
			}
			#endregion

			#region TargetFEPs

			private void InitTargetFEPs()
			{
				if (mTargetFEPs == null)
				{
					mTargetFEPs = new Dictionary<string, TargetFEPAccessor>();

					foreach (var fep in mSignal.TargetFEPs)
					{
						TargetFEPAccessor accessor = new TargetFEPAccessor(this, (ISignalFEP)fep);
						mTargetFEPs.Add(fep.Name, accessor);
					}
				}
			}

			private Dictionary<string, TargetFEPAccessor> mTargetFEPs;

			public IEnumerable<TargetFEPAccessor> TargetFEPs
			{
				get
				{
					InitTargetFEPs();
					return mTargetFEPs.Values;
				}
			}

			internal TargetFEPAccessor GetTargetFEPAccessor(string fepModelName)
			{
				InitTargetFEPs();
				return mTargetFEPs[fepModelName];
			}

			internal class TargetFEPAccessor : AccessorHelper
			{
				public TargetFEPAccessor(SignalAccessor signalAccessor, ISignalFEP targetFEP)
					: base("Consumer_" + targetFEP.Name, signalAccessor.mSignal.Namespace, signalAccessor.Context, null, null)
				{
					FEP = targetFEP;
				}

				public ISignalFEP FEP
				{
					get;
					private set;
				}

				public string EscapedModelName
				{
					get
					{
						string name = ResolveNameConflict(FEP.Name);
						return EscapeIdentifier(name);
					}
				}

				/// <summary>
				/// Same port type string as the source FEP accessor, so the port type does not say
				/// which side an FEP is on.
				/// </summary>
				public const string PORT_TYPE = "evtfep";

				public string PortType
				{
					get
					{
						return PORT_TYPE;
					}
				}
			}

			#endregion TargetFEPs
		}

		private List<SignalAccessor> mSignals;

		private GeneratorContext mContext;

		public void AddSignal(ISignal signal)
		{
			// Top-level signals get no parent and no interface, so their ports are always of type
			// "sigport".
			SignalAccessor accessor = CreateSignalAccessor(signal, null, null);
			if (accessor != null)
			{
				mSignals.Add(accessor);
				mContext.AddName(accessor.Name);
				CollectSignalDataType(accessor);
			}
		}

		#region DataType collection

		private Dictionary<ulong, DataTypeGenerator.DataTypeAccessor> mSignalDataTypes;
		private Dictionary<ulong, DataTypeGenerator.DataTypeAccessor> mServiceSignalDataTypes;

		public SignalAccessor CreateSignalAccessor(ISignal signal, string parentName, ServiceGenerator.InterfaceAccessor interfaceAccessor)
		{
			// Port path "X" on a plain signal gives path "sigport#X", and member path "#tx#" for a
			// source port or "#rx#" otherwise; both are null when the signal has no port.
			IPort port = GetAnyPort(signal);
			string path = port != null ? SignalAccessor.SignalPortAccessor.GetPortType(interfaceAccessor != null) + "#" + port.Path : null;
			string memberPath = port != null ? (port.IsSourcePort ? "#tx#" : "#rx#") : null;

			// Stays true only when every source FEP's effective Tx representation is Raw; a signal
			// with no source FEPs counts as raw.
			bool rawTxValues = true;
			foreach (var fep in signal.SourceFEPs)
			{
				ISignalFEP sigFep = (ISignalFEP)fep;
				var txValueRepresentation = sigFep.EffectiveTxValueRepresentation();
				if (txValueRepresentation != ValueRepresentation.Raw)
				{
					rawTxValues = false;
				}
			}

			SignalAccessor accessor = new SignalAccessor(signal, mContext, parentName, path, memberPath, interfaceAccessor);
			// The DataType setter also registers the value-entity identifiers on the returned
			// accessor.
			accessor.DataType = mContext.DataTypeGenerator.CollectDataTypes(mContext, signal.DataType, path, memberPath, rawTxValues);
			return accessor;
		}

		private void CollectSignalDataType(SignalAccessor signal)
		{
			// Keyed by the underlying data type id, so signals sharing a type keep a single entry
			// and the last added signal's accessor wins.
			ulong id = signal.DataType.SemanticDataType.DataType.Id;

			if (signal.IsServiceOriented)
			{
				mServiceSignalDataTypes[id] = signal.DataType;
			}
			else
			{
				mSignalDataTypes[id] = signal.DataType;
			}
		}

		public IEnumerable<DataTypeGenerator.DataTypeAccessor> SignalDataTypes
		{
			get
			{
				return mSignalDataTypes.Values;
			}
		}

		public IEnumerable<DataTypeGenerator.DataTypeAccessor> ServiceSignalDataTypes
		{
			get
			{
				return mServiceSignalDataTypes.Values;
			}
		}
		#endregion

		#region CodeGen

		public void Initialize(GeneratorContext context)
		{
			// Replaces all collected state, so calling it again discards signals and data types
			// gathered earlier.
			mContext = context;
			mSignals = new List<SignalAccessor>();
			mSignalDataTypes = new Dictionary<ulong, DataTypeGenerator.DataTypeAccessor>();
			mServiceSignalDataTypes = new Dictionary<ulong, DataTypeGenerator.DataTypeAccessor>();
		}

		public int Effort
		{
			get
			{
				// Matches Generate, which reports one progress step per signal.
				return mSignals.Count;
			}
		}

		public string Generate(IProgressPublisher progressPublisher)
		{
			if (mSignals.Count == 0)
			{
				return null;
			}

			progressPublisher.PublishProgress(0, StringResources.ProgressStatusSignals);

			// The temp name is built from "sig" and the context id.
			string tempFileName = GetTempFile("sig", mContext.ContextID);

			using (StreamWriter streamWriter = new StreamWriter(tempFileName))
			{
				var codeGenerator = TemplateEngine.CreateFromResource("ZenraRo.FBTypeLibGenerator.Templates.Signals.txt");
				// The internals are written once, ahead of every per-signal class.
				streamWriter.Write(codeGenerator.InstantiateTemplate("SignalInternals"));

				foreach (SignalAccessor accessor in mSignals)
				{
					accessor.Prepare();
					streamWriter.Write(codeGenerator.InstantiateTemplate("SignalClasses", accessor));
					// Sent after each signal's text has been written to the file.
					progressPublisher.PublishProgress(1, null);
				}
			}

			return tempFileName;
		}
		#endregion
	}
}

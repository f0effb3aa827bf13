/*
 * Collects wrappers around function-bus PDUs and renders them through a text template into one
 * temporary source file. Initialize sets the shared context and empties the list; AddPDU then
 * builds one PDUAccessor per PDU through CreatePDUAccessor and registers its name with the
 * context. Generate writes one shared "PDUInternals" section, then calls Prepare on each accessor
 * and renders the "PDUClasses" template for it. Each PDUAccessor builds its source and target FEP
 * wrappers on demand and composes the type-reference strings the template uses.
 */
using System.Collections.Generic;

using System.IO;
using Vector.TemplateBasedGenerator;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Utils;

namespace ZenraRo.FBTypeLibGenerator
{
	internal class PDUGenerator : GeneratorHelper, ISubGenerator
	{
		#region internal class PDUAccessor

		/// <summary>
		/// Wraps a PDU of the function bus model and provides initialized values
		/// for use in code templates.
		/// </summary>
		internal class PDUAccessor : COAccessorBase
		{
			public string ParentName { get; private set; }

			/// <summary>
			/// Passed to the data type accessor through AddContextIdentifiers each time the
			/// DataType property is assigned.
			/// </summary>
			private static readonly string[] sPDUContextIdentifiers = new string[]
			{
				"sInstance",
				"Instance",
				"ValueChanged",
				"ValueUpdated",
				"Value",

				"PDUAccessor",
				"GetRuntimeValueAccessor",
				"ResetValueState",
			};

			private IPDU mPDU;
			private string mValueEntityPath;
			private string mMemberPath;
			private DataTypeGenerator.DataTypeAccessor mDataType;
			private Dictionary<string, SourceFEPAccessor> mSourceFEPs;
			private Dictionary<string, TargetFEPAccessor> mTargetFEPs;

			/// <summary>
			/// mDataType is not set here, so the DataType property must be assigned before Prepare
			/// is called; CreatePDUAccessor does this straight after construction.
			/// </summary>
			public PDUAccessor(IPDU pdu, GeneratorContext context, string parentName, string valueEntityPath, string memberPath, ServiceGenerator.InterfaceAccessor interfaceAccessor)
				: base(pdu, context)
			{
				mPDU = pdu;
				ParentName = parentName;

				mValueEntityPath = valueEntityPath;
				mMemberPath = memberPath;
				Interface = interfaceAccessor;
			}

			/// <summary>
			/// Hands the stored value entity and member paths to the data type accessor; Generate
			/// calls this just before it renders each PDU.
			/// </summary>
			public void Prepare()
			{
				mDataType.Configure(mValueEntityPath, mMemberPath, null, null );
			}

			public IPDU PDU
			{
				get { return mPDU; }
			}

			public DataTypeGenerator.DataTypeAccessor DataType
			{
				get { return mDataType; }
				set 
				{ 
					mDataType = value;
					mDataType.AddContextIdentifiers(sPDUContextIdentifiers);
				}
			}

			/// <summary>
			/// Namespace is joined with no separator added, so any dot must already be in it; with
			/// Namespace "N.", direction "RxPDU_" and Name "P", a PDU without a parent gives
			/// "global::N.IRxPDU_P", and one with a parent gives "global::" + interface namespace +
			/// interface name + "_Types.Internal_.IRxPDU_P".
			/// </summary>
			public string GetPortInterfaceReference(string direction)
			{
				if (HasParent)
				{
					return "global::" + Interface.Namespace + Interface.Name + "_Types.Internal_.I" + direction + Name;
				}
				return "global::" + Namespace + "I" + direction + Name;
			}

			public string InterfaceReferenceRx { get { return GetPortInterfaceReference("RxPDU_"); } }

			public string InterfaceReferenceTx { get { return GetPortInterfaceReference("TxPDU_"); } }

			/// <summary>
			/// The direction comes after the name, so Namespace "N.", Name "P" and "_Sender" give
			/// "global::N.IP_Sender".
			/// </summary>
			public string GetFEPInterfaceReference(string direction)
			{
				return "global::" + Namespace + "I" + Name + direction;
			}

			public string InterfaceReferenceSender { get { return GetFEPInterfaceReference("_Sender"); } }

			public string InterfaceReferenceReceiver { get { return GetFEPInterfaceReference("_Receiver"); } }

			/// <summary>
			/// The parent prefix appears only when ParentName is non-null: ParentName "S",
			/// Namespace "N." and Name "P" give "global::NetworkDB.N.Internal_.S_TxPDU_P", and with
			/// no parent the result is "global::NetworkDB.N.Internal_.TxPDU_P".
			/// </summary>
			public string BaseClassReferenceTx
			{
				get
				{
					return "global::NetworkDB." + Namespace + "Internal_." + (ParentName != null ? ParentName + "_" : "") + "TxPDU_" + Name;
				}
			}

			public string BaseClassReferenceRx
			{
				get
				{
					return "global::NetworkDB." + Namespace + "Internal_." + (ParentName != null ? ParentName + "_" : "") + "RxPDU_" + Name;
				}
			}

			public bool IsServicePDU
			{
				get { return HasParent; }
			}

			public ServiceGenerator.InterfaceAccessor Interface { get; private set; }

			/// <summary>
			/// True only when the PDU's effective signal transmit value representation is Raw.
			/// </summary>
			public bool RawTxSignals
			{
				get
				{
					return mPDU.EffectiveSignalTxValueRepresentation() == ValueRepresentation.Raw;
				}
			}

			protected override PortAccessor CreatePortAccessor(IPort port)
			{
				return new PDUPortAccessor(this, port);
			}

			/// <summary>
			/// Builds the dictionary once, keyed by FEP name. A repeated name makes Dictionary.Add
			/// throw, and an FEP that is not an IPDUFEP fails the cast.
			/// </summary>
			private void InitSourceFEPs()
			{
				if (mSourceFEPs == null)
				{
					mSourceFEPs = new Dictionary<string, SourceFEPAccessor>();
					foreach (IFunctionalEndPoint fep in mPDU.SourceFEPs)
					{
						var fepAccessor = new SourceFEPAccessor(this, (IPDUFEP)fep);
						mSourceFEPs.Add(fep.Name, fepAccessor);
					}
				}
			}

			public IEnumerable<SourceFEPAccessor> SourceFEPs
			{
				get
				{
					InitSourceFEPs();
					return mSourceFEPs.Values;
				}
			}

			/// <summary>
			/// The indexer throws KeyNotFoundException if the PDU has no source FEP with this name.
			/// </summary>
			internal SourceFEPAccessor GetSourceFEPAccessor(string fepModelName)
			{
				InitSourceFEPs();
				return mSourceFEPs[fepModelName];
			}

			private void InitTargetFEPs()
			{
				if (mTargetFEPs == null)
				{
					mTargetFEPs = new Dictionary<string, TargetFEPAccessor>();
					foreach (IFunctionalEndPoint fep in mPDU.TargetFEPs)
					{
						var fepAccessor = new TargetFEPAccessor(this, (IPDUFEP)fep);
						mTargetFEPs.Add(fep.Name, fepAccessor);
					}
				}
			}

			public IEnumerable<TargetFEPAccessor> TargetFEPs
			{
				get
				{
					InitTargetFEPs();
					return mTargetFEPs.Values;
				}
			}

			/// <summary>
			/// Like GetSourceFEPAccessor, this throws for an unknown name.
			/// </summary>
			internal TargetFEPAccessor GetTargetFEPAccessor(string fepModelName)
			{
				InitTargetFEPs();
				return mTargetFEPs[fepModelName];
			}

			/// <summary>
			/// Added, together with the shared value-entity identifiers, to every port accessor
			/// that this PDU creates.
			/// </summary>
			private readonly static string[] sPDUPortContextIdentifiers = new string[]
			{
				"senderSide", 
				"receiverSide", 
				"all",
				"GetPort",

				"PDUAccessor",

				"ValueChanged",
				"ValueUpdated",
				"GetRuntimeValueAccessor",

				"Instance",
				"sInstance",
			};

			internal class PDUPortAccessor : PortAccessor
			{
				public const string PORT_TYPE = "pduport";

				private string mParentName;
				private string mBaseClassReference;
				
				public PDUPortAccessor(PDUAccessor pduAccessor, IPort port)
					: base(pduAccessor, port, PORT_TYPE)
				{
					AddContextIdentifiers(sPDUPortContextIdentifiers);
					AddContextIdentifiers(AccessorHelper.sIValueEntityIdentifiers);

					mParentName = pduAccessor.ParentName;
				}

				/// <summary>
				/// Ports that are not source ports always report true; a source port reports true
				/// only if its source FEP's effective transmit representation is Raw.
				/// </summary>
				public override bool RawTxValues
				{
					get
					{
						return !IsSourcePort || ((IPDUFEP)Port.SourceFEP).EffectiveSignalTxValueRepresentation() == ValueRepresentation.Raw;
					}
				}

				/// <summary>
				/// Built on first access and then cached. With ParentName "S", a source port named
				/// "p" on PDU "P" gives namespace + "Internal_.S_TxPDU_P_p", and a target port
				/// gives "RxPDU_" in place of "TxPDU_".
				/// </summary>
				public string BaseClassReference
				{
					get
					{
						if (mBaseClassReference == null)
						{
							var prefix = mParentName != null ? (mParentName + "_") : "";

							mBaseClassReference = ParentAccessor.Namespace + "Internal_." + prefix + (IsSourcePort ? "TxPDU_" : "RxPDU_") + ParentAccessor.Name + "_" + Name;
						}
						return mBaseClassReference;
					}
				}
			}

			
			
			internal class SourceFEPAccessor : AccessorHelper
			{
				public IPDUFEP FEP { get; private set; }
				/// <summary>
				/// Resolves any name conflict first and then escapes the result, so the template
				/// receives a usable identifier.
				/// </summary>
				public string EscapedModelName { get { var resolved = ResolveNameConflict(FEP.Name); return AccessorHelper.EscapeIdentifier(resolved); } }

				private const string PORT_TYPE = "pdufep";

				public string PortType { get { return PORT_TYPE; } }

				public string ValueEntityPath { get; private set; }
				/// <summary>
				/// Wraps the path in double quotes so the template can emit it as a string literal,
				/// for example a/b becomes "a/b" with the quotes included.
				/// </summary>
				public string ValueEntityPathString { get { return "\"" + ValueEntityPath + "\""; } }																								
				private PDUAccessor mParent;

				private string mBaseClassReference = null;

				/// <summary>
				/// The base accessor is named "Provider_" plus the FEP name and lives in the PDU's
				/// namespace.
				/// </summary>
				public SourceFEPAccessor(PDUAccessor pduAccessor, IPDUFEP sourceFEP)
                    : base("Provider_" + sourceFEP.Name, pduAccessor.mPDU.Namespace, pduAccessor.Context, null, null)
				{
					FEP = sourceFEP;
					ValueEntityPath = sourceFEP.Path;
					
					mParent = pduAccessor;
				}

				public string BaseClassReference
				{
					get
					{
						if (mBaseClassReference == null)
						{
							// As for the port reference, the parent prefix is added only when
							// ParentName is set, so with no parent the name starts with "TxPDU_".
							mBaseClassReference = mParent.Namespace + "Internal_." + (mParent.ParentName != null ? mParent.ParentName + "_" : "") + "TxPDU_" + mParent.Name + "_" + Name;
						}

						return mBaseClassReference;
					}
				}
			}
			
			internal class TargetFEPAccessor : AccessorHelper
			{
				public IPDUFEP FEP { get; private set; }
				public string EscapedModelName { get { var resolved = ResolveNameConflict(FEP.Name); return AccessorHelper.EscapeIdentifier(resolved); } }

				private const string PORT_TYPE = "pdufep";

				public string PortType { get { return PORT_TYPE; } }

				public TargetFEPAccessor(PDUAccessor pduAccessor, IPDUFEP sourceFEP)
                    : base("Provider_" + sourceFEP.Name, pduAccessor.mPDU.Namespace, pduAccessor.Context, null, null)
				{
					FEP = sourceFEP;
				}
			}
		}
		#endregion

		/// <summary>
		/// Collection of all generated PDUAccessor objects.
		/// </summary>
		private List<PDUAccessor> mPDUs;

		private GeneratorContext mContext;

		/// <summary>
		/// Top-level PDUs get no parent name and no interface accessor, so their references use the
		/// plain namespace forms.
		/// </summary>
		public void AddPDU(IPDU pdu)
		{
			PDUAccessor pduAccessor = CreatePDUAccessor(pdu, null, null);
			if (pduAccessor != null)
			{
				mPDUs.Add(pduAccessor);
				mContext.AddName(pduAccessor.Name);
			}
		}
		

		/// <summary>
		/// Paths come from any one port of the PDU: a source port with path X gives "pduport#X" and
		/// "#tx#", a target port gives "#rx#", and a PDU with no port gives null for both.
		/// </summary>
		public PDUAccessor CreatePDUAccessor(IPDU pdu, string parentName, ServiceGenerator.InterfaceAccessor interfaceAccessor)
		{
			IPort anyPort = GetAnyPort(pdu);
			string valueEntityPath = anyPort != null ? "pduport#" + anyPort.Path : null;
			string memberPath = anyPort != null ? (anyPort.IsSourcePort ? "#tx#" : "#rx#") : null;

			PDUAccessor accessor = new PDUAccessor(pdu, mContext, parentName, valueEntityPath, memberPath, interfaceAccessor);
			accessor.DataType = mContext.DataTypeGenerator.CollectDataTypes(mContext, pdu.DataType, valueEntityPath, memberPath, false);

			return accessor;
		}

		
		#region ISubGenerator Member
		
		public void Initialize(GeneratorContext context)
		{
			mContext = context;
			mPDUs = new List<PDUAccessor>();
		}

		/// <summary>
		/// Matches the number of per-PDU progress steps that Generate publishes.
		/// </summary>
		public int Effort
		{
			get { return mPDUs.Count; }
		}


		/// <summary>
		/// Returns null when no PDU was added, and otherwise the path of the written temporary
		/// file.
		/// </summary>
		public string Generate(IProgressPublisher progressPublisher)
		{
			if (mPDUs.Count == 0)
			{
				return null;
			}
			progressPublisher.PublishProgress(0, StringResources.ProgressStatusPDUs);

			// The temporary file name is derived from "pdu" and the context ID.
			string outFile = GetTempFile("pdu", mContext.ContextID);

			using (StreamWriter writer = new StreamWriter(outFile))
			{
				TemplateEngine templateEngine = TemplateEngine.CreateFromResource("ZenraRo.FBTypeLibGenerator.Templates.PDUs.txt");

				writer.Write(templateEngine.InstantiateTemplate("PDUInternals"));

				foreach (var pdu in mPDUs)
				{
					pdu.Prepare();
					writer.Write(templateEngine.InstantiateTemplate("PDUClasses", pdu));
					progressPublisher.PublishProgress(1, null);
				}
			}
			return outFile;
		}

		#endregion
	}
}

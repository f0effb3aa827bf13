/*
 * Collects the data types and textual encoding tables reached from semantic types, then writes
 * them through a template engine to a temporary file whose path it returns. CollectDataTypes walks
 * arrays, structs, unions and PDUs recursively. It stores one DataTypeAccessor per composite data
 * type Id and one EncodingsAccessor per encoding-table Id. Initialize must run first, because it
 * creates the dictionaries that Effort, CollectDataTypes and Generate use. Generate writes the
 * shared internals block, then one enum per encoding table, then one block per stored data type,
 * publishing one progress step per item. The nested accessors expose names, encodings, bit fields,
 * array elements and fields to the templates, building and caching them on first use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ZenraRo.FunctionBus;
using Vector.TemplateBasedGenerator;

namespace ZenraRo.FBTypeLibGenerator
{
	class DataTypeGenerator : GeneratorHelper, ISubGenerator
	{
		/// <summary>
		/// Keyed by IDataType.Id and filled only with array, struct, union and PDU types; leaf
		/// types are never stored here.
		/// </summary>
		private Dictionary<ulong, DataTypeAccessor> mDataTypes;
		/// <summary>
		/// Keyed by ITextualEncodings.Id, so a table shared by several types yields a single enum
		/// in the output.
		/// </summary>
		private Dictionary<ulong, EncodingsAccessor> mEncodings;
		private GeneratorContext mContext;

		#region ISubGenerator implementation
		/// <summary>
		/// Replaces both collections with new empty ones, so calling it again discards everything
		/// collected before.
		/// </summary>
		public void Initialize(GeneratorContext context)
		{
			mDataTypes = new Dictionary<ulong, DataTypeAccessor>();
			mEncodings = new Dictionary<ulong, EncodingsAccessor>();
			mContext = context;
		}

		/// <summary>
		/// Equals the number of PublishProgress(1, ...) calls Generate makes: one per encoding enum
		/// plus one per data type block.
		/// </summary>
		public int Effort
		{
			get
			{
				return mDataTypes.Count + mEncodings.Count;
			}
		}

		public string Generate(IProgressPublisher progressPublisher)
		{
			progressPublisher.PublishProgress(0, StringResources.ProgressStatusDataTypes);

			// The temporary file name is built from "dt" and the context id; that path is the
			// value Generate returns.
			string generatedFile = GetTempFile("dt", mContext.ContextID);
			// The using block closes the writer before the path is returned, so all text is in the
			// file when the caller reads it.
			using (StreamWriter sw = new StreamWriter(generatedFile))
			{
				TemplateEngine te = TemplateEngine.CreateFromResource(
						"ZenraRo.FBTypeLibGenerator.Templates.DataTypes.txt");
				// The internals block is written exactly once, ahead of every enum and type block;
				// each loop below then follows Dictionary enumeration order.
				sw.Write(te.InstantiateTemplate("DataTypeInternals"));

				foreach (EncodingsAccessor encoding in mEncodings.Values)
				{
					sw.Write(te.InstantiateTemplate("EncodingEnum", encoding));
					progressPublisher.PublishProgress(1, null);
				}

				foreach (DataTypeAccessor type in mDataTypes.Values)
				{
					sw.Write(te.InstantiateTemplate("DataType", type));
					progressPublisher.PublishProgress(1, null);
				}
			}
			return generatedFile;
		}
		#endregion

		#region Private helper functions
		/// <summary>
		/// Returns the stored accessor for this data type Id, creating and storing one on first
		/// sight. On a repeat visit only PreferRawValue changes; the value entity path and member
		/// path from the first registration are kept. For example, a struct reached first at member
		/// path "a.b" and later at "c" still reports "a.b".
		/// </summary>
		private DataTypeAccessor AddDataType(ISemanticDataType sdt,
											 GeneratorContext context,
											 string valueEntityPath,
											 string memberPath,
											 bool useRawValue)
		{
			DataTypeAccessor ret = null;
			if (!mDataTypes.TryGetValue(sdt.DataType.Id, out ret))
			{
				ret = new DataTypeAccessor(
						sdt, context, 
						valueEntityPath, memberPath, useRawValue);
				mDataTypes.Add(sdt.DataType.Id, ret);
			}
			else
			{
				// The last caller wins, so the flag reflects the most recent visit rather than the
				// first.
				ret.PreferRawValue = useRawValue;
			}
			return ret;
		}

		/// <summary>
		/// Registers the impl-to-phys and raw-to-phys textual tables of a numeric type, each at
		/// most once per Id. Nothing is added when NumericProperties or a table is null, and if
		/// both tables share one Id only the first creates an accessor.
		/// </summary>
		private void AddEncodings(ISemanticDataType sdt, GeneratorContext context)
		{
			if (sdt.NumericProperties != null)
			{
				if (sdt.NumericProperties.ImplToPhysEncodings != null &&
					sdt.NumericProperties.ImplToPhysEncodings.TextualEncodings != null)
				{
					ITextualEncodings encodings = sdt.NumericProperties.ImplToPhysEncodings.TextualEncodings;
					if (!mEncodings.ContainsKey(encodings.Id))
						mEncodings.Add(encodings.Id, new EncodingsAccessor(encodings, context));
				}

				if (sdt.NumericProperties.RawToPhysEncodings != null &&
						sdt.NumericProperties.RawToPhysEncodings.TextualEncodings != null)
				{
					ITextualEncodings encodings = sdt.NumericProperties.RawToPhysEncodings.TextualEncodings;
					if (!mEncodings.ContainsKey(encodings.Id))
						mEncodings.Add(encodings.Id, new EncodingsAccessor(encodings, context));
				}
			}
		}

		/// <summary>
		/// Walks a type tree depth first and extends the paths for each child. Array elements get
		/// memberPath + "[0]", and struct or union fields get memberPath + "." + field name. PDU
		/// fields extend valueEntityPath instead. Example: memberPath "x" on an array of structs
		/// with field "y" visits the element at "x[0]" and the field at "x[0].y". Children are
		/// walked on every call, including repeat visits, so a repeat also refreshes their
		/// PreferRawValue.
		/// </summary>
		internal DataTypeAccessor CollectDataTypes(GeneratorContext context, 
												   ISemanticDataType semanticType,
												   string valueEntityPath, 
												   string memberPath,
												   bool useRawValue)
		{
			DataTypeAccessor ret = null;
			IDataType dataType = semanticType.DataType;

			switch(dataType.TypeTag)
			{
				case DataTypeType.Class_ArrayDataType:
					ret = AddDataType(
							semanticType, context, 
							valueEntityPath, memberPath, useRawValue);
					// AddDataType always returns an accessor, so the element is walked on every
					// visit.
					if (ret != null)
					{
						CollectDataTypes(context, (dataType as IArrayDataType).BaseType,
							valueEntityPath, memberPath + "[0]", useRawValue);
					}
					break;

				case DataTypeType.Class_StructDataType:
				case DataTypeType.Class_UnionDataType:
					ret = AddDataType(
							semanticType, context,
							valueEntityPath, memberPath, useRawValue);
					if (ret != null)
					{
						ICompositeDataType compositeType = (dataType as ICompositeDataType);
						foreach (IDataTypeField field in compositeType.Fields)
						{
							CollectDataTypes(context, field.DataType,
								valueEntityPath, memberPath + "." + field.Name, useRawValue);
						}
					}
					break;
				case DataTypeType.Class_PduDataType:
					ret = AddDataType(
							semanticType, context, 
							valueEntityPath, memberPath, useRawValue);
					if (ret != null)
					{
						ICompositeDataType compositeType = (dataType as ICompositeDataType);
						foreach (IDataTypeField field in compositeType.Fields)
						{
							// For a PDU the field name joins the value entity path and the member
							// path is unchanged: valueEntityPath "P" with field "sig" gives
							// "P.sig".
							CollectDataTypes(context, field.DataType,
								valueEntityPath + "." + field.Name, memberPath, useRawValue);
						}
					}
					break;

				default:
					// Leaf types only contribute their encoding tables; the returned accessor is
					// not stored, so no DataType block is written for them.
					AddEncodings(semanticType, context);
					ret = new DataTypeAccessor(
							semanticType, context,
							valueEntityPath, memberPath, useRawValue);
					break;
			}

			return ret;
		}
		#endregion

		#region Private classes
		/// <summary>
		/// Presents one textual encoding table as an enum, taking its name and namespace from the
		/// table and holding one entry accessor per encoding in the table's order.
		/// </summary>
		internal class EncodingsAccessor : AccessorHelper
		{
			internal class TextualEncodingAccessor : AccessorHelper
			{
				private ITextualEncoding mEncoding;

				/// <summary>
				/// Each entry is named after its textual value and carries no namespace of its own.
				/// </summary>
				public TextualEncodingAccessor(ITextualEncoding encoding, GeneratorContext context)
					: base(encoding.TextualValue, null, context)
				{
					mEncoding = encoding;
				}

				/// <summary>
				/// The value the encoding stands for (its lower bound), which the enum member gets.
				/// </summary>
				public Variant Value
				{
					get { return mEncoding.LowerBound; }
				}
			}

			private List<TextualEncodingAccessor> mEncodings;

			public EncodingsAccessor(ITextualEncodings encodings, GeneratorContext context)
				: base(encodings.Name, encodings.Namespace, context)
			{
				mEncodings = new List<TextualEncodingAccessor>();
				foreach (ITextualEncoding encoding in encodings.Encodings)
				{
					mEncodings.Add(new TextualEncodingAccessor(encoding, context));
				}
			}

			/// <summary>
			/// Namespace and EscapedName are joined with no separator added here, so any dot
			/// between them has to come from Namespace itself.
			/// </summary>
			public string EnumTypeName
			{
				get
				{
					return "global::" + Namespace + EscapedName;
				}
			}

			/// <summary>
			/// The enum's underlying type: ulong where a value exceeds long.MaxValue (no value is negative then),
			/// long otherwise.
			/// </summary>
			public string UnderlyingType
			{
				// Example: an entry holding the UInt64 value 9223372036854775808 selects "ulong",
				// while a UInt64 entry of 5 alone still yields "long".
				get { return mEncodings.Exists(e => e.Value.ValueType == VariantType.UInt64 && e.Value.UInt64Value > long.MaxValue) ? "ulong" : "long"; }
			}

			public string EnumTypeNameNullable
			{
				get
				{
					return EnumTypeName + "?";
				}
			}

			public IEnumerable<TextualEncodingAccessor> Encodings
			{
				get
				{
					return mEncodings;
				}
			}
		}

		/// <summary>
		/// Template view of one semantic data type, covering its implementation, raw and physical
		/// data types. Derived names and child accessors are built on first request and cached on
		/// the instance.
		/// </summary>
		internal class DataTypeAccessor : AccessorHelper
		{
			private ISemanticDataType mSemanticType;
			private string mMemberPath;
			private string mInterfaceName;
			private string mInterfaceReference;
			private string mValueEntityName;
			private string mValueEntityReference;
			private string mContextParamName;
			private string mContextParamReference;
			private string mImplName;
			private string mEscapedImplName;
			private string mImplReference;
			private string mEscapedImplReference;
			private EncodingsAccessor mImplTextualEncoding;
			private EncodingsAccessor mRawTextualEncoding;

			/// <summary>
			/// The proxy name and namespace stay null for collected types; element and field
			/// accessors pass names such as "Parent_Field" so that nested proxies get distinct
			/// names.
			/// </summary>
			public DataTypeAccessor(ISemanticDataType sdt, GeneratorContext context,
									string valueEntityPath, string memberPath, bool useRawValue,
									string proxyName = null, string proxyNamespace = null)
				: base(sdt.DataType.Name, sdt.DataType.Namespace, context, proxyName, proxyNamespace)
			{
				mSemanticType = sdt;
				ValueEntityPath = valueEntityPath;
				mMemberPath = memberPath;
				PreferRawValue = useRawValue;
			}

			/// <summary>
			/// Points this accessor at new paths and a new proxy, and drops the cached element and
			/// field accessors. Those children copy ValueEntityPath and MemberPath when they are
			/// built, so without the reset they would keep the old paths.
			/// </summary>
			public void Configure(string valueEntityPath, string memberPath,
								  string proxyName, string proxyNamespace)
			{
				Configure(proxyName, proxyNamespace);
				ValueEntityPath = valueEntityPath;
				mMemberPath = memberPath;
				mElementDataType = null;
				mFields = null;
			}

			public ISemanticDataType SemanticDataType
			{
				get { return mSemanticType; }
			}

			public IDataType ImplDataType
			{
				get { return mSemanticType.DataType; }
			}

			public IDataType PhysDataType
			{
				get { return mSemanticType.PhysValueDataType; }
			}

			public bool HasRawDataType
			{
				get { return mSemanticType.RawValueDataType != null; }
			}

			public IDataType RawDataType
			{
				get { return mSemanticType.RawValueDataType; }
			}

			public bool HasImplFixedLayout
			{
				get { return mSemanticType.DataType.HasFixedBinaryLayout; }
			}

			/// <summary>
			/// When there is no separate raw data type, the raw layout is the implementation
			/// layout.
			/// </summary>
			public bool HasRawFixedLayout
			{
				get
				{
					if (HasRawDataType)
						return mSemanticType.RawValueDataType.HasFixedBinaryLayout;
					else
						return HasImplFixedLayout;
				}
			}

			/// <summary>
			/// A null value means the answer has not been computed yet; after the first call the
			/// cached result is returned.
			/// </summary>
			private bool? mHasAnyRawValue = null;
			/// <summary>
			/// Returns true when this type has a raw value. Otherwise an array answers for its
			/// element, and a struct or union answers true if any field does. Every other type,
			/// PDUs included, is false. Example: a struct whose second field has a distinct raw
			/// type gives true and stops checking at that field.
			/// </summary>
			private bool FindRawValue()
			{
				if (!mHasAnyRawValue.HasValue)
				{
					mHasAnyRawValue = false;

					if (HasRawValue)
					{
						mHasAnyRawValue = true;
						return mHasAnyRawValue.Value;
					}

					switch (ImplDataType.TypeTag)
					{
						case DataTypeType.Class_ArrayDataType:
							mHasAnyRawValue = ElementDataType.HasAnyRawValue;
							break;
						case DataTypeType.Class_StructDataType:
						case DataTypeType.Class_UnionDataType:
							foreach (FieldAccessor field in Fields)
							{
								if (field.DataType.HasAnyRawValue)
								{
									mHasAnyRawValue = true;
									break;
								}
							}
							break;
					}
				}
				return mHasAnyRawValue.Value;
			}

			public bool HasAnyRawValue
			{
				get { return FindRawValue(); }
			}

			/// <summary>
			/// Copied into element and field accessors at the moment they are created.
			/// </summary>
			public bool PreferRawValue { get; set; }

			public string ValueEntityPath { get; set; }
			public override string MemberPath
			{
				get { return mMemberPath; }
			}

			private string ReadOnlySuffix
			{
				get { return "_ReadOnly"; }
			}

			private string ReadWriteSuffix
			{
				get { return "_ReadWrite"; }
			}

			private string InternalSuffix
			{
				get { return "_Interface"; }
			}

			private string ValueEntitySuffix
			{
				get { return "ValueEntity"; }
			}

			private string ContextParamSuffix
			{
				get { return "ContextParameter"; }
			}

			/// <summary>
			/// Built once from the unescaped name; the read-write, read-only and internal variants
			/// only append a suffix to it.
			/// </summary>
			private string GetInterfaceName()
			{
				if (mInterfaceName == null)
					mInterfaceName = BuildName(mSemanticType, false);
				return mInterfaceName;
			}

			/// <summary>
			/// String types map to their native type for both read-write and read-only names, so no
			/// generated interface name is used for them.
			/// </summary>
			public string InterfaceNameReadWrite
			{
				get
				{
					if (IsString)
						return ImplNativeType;
					return GetInterfaceName() + ReadWriteSuffix;
				}
			}

			public string InterfaceNameReadOnly
			{
				get
				{
					if (IsString)
						return ImplNativeType;
					return GetInterfaceName() + ReadOnlySuffix;
				}
			}

			/// <summary>
			/// Unlike the read-write and read-only names, this one has no string check and always
			/// carries the suffix.
			/// </summary>
			public string InterfaceNameInternal
			{
				get
				{
					return GetInterfaceName() + InternalSuffix;
				}
			}

			/// <summary>
			/// Qualified with NamingContext.Interface, while value entity and context parameter
			/// references use their own naming contexts.
			/// </summary>
			private string GetInterfaceReference()
			{
				if (mInterfaceReference == null)
					mInterfaceReference = BuildQualifiedName(mSemanticType, NamingContext.Interface, false);
				return mInterfaceReference;
			}

			public string InterfaceReferenceReadWrite
			{
				get
				{
					if (IsString)
						return ImplNativeType;
					return GetInterfaceReference() + ReadWriteSuffix;
				}
			}

			public string InterfaceReferenceReadOnly
			{
				get
				{
					if (IsString)
						return ImplNativeType;
					return GetInterfaceReference() + ReadOnlySuffix;
				}
			}

			public string InterfaceReferenceInternal
			{
				get
				{
					return GetInterfaceReference() + InternalSuffix;
				}
			}

			public string ValueEntityName
			{
				get
				{
					if (mValueEntityName == null)
						mValueEntityName = BuildName(mSemanticType, false) + ValueEntitySuffix;
					return mValueEntityName;
				}
			}

			public string ValueEntityReference
			{
				get
				{
					if (mValueEntityReference == null)
						mValueEntityReference = BuildQualifiedName(mSemanticType, NamingContext.ValueEntity, false) + ValueEntitySuffix;
					return mValueEntityReference;
				}
			}

			public string ContextParamName
			{
				get
				{
					if (mContextParamName == null)
						mContextParamName = BuildName(mSemanticType, false) + ContextParamSuffix;
					return mContextParamName;
				}
			}

			public string ContextParamReference
			{
				get
				{
					if (mContextParamReference == null)
						mContextParamReference = BuildQualifiedName(mSemanticType, NamingContext.Implementation, false) + ContextParamSuffix;
					return mContextParamReference;
				}
			}

			public string ImplName
			{
				get
				{
					if (mImplName == null)
						mImplName = BuildName(mSemanticType, false);
					return mImplName;
				}
			}

			public string EscapedImplName
			{
				get
				{
					if (mEscapedImplName == null)
						mEscapedImplName = BuildName(mSemanticType, true);
					return mEscapedImplName;
				}
			}

			public string ImplReference
			{
				get
				{
					if (mImplReference == null)
						mImplReference = BuildQualifiedName(mSemanticType, NamingContext.Implementation, false);
					return mImplReference;
				}
			}

			public string EscapedImplReference
			{
				get
				{
					if (mEscapedImplReference == null)
						mEscapedImplReference = BuildQualifiedName(mSemanticType, NamingContext.Implementation, true);
					return mEscapedImplReference;
				}
			}

			#region Simple type properties
			public bool IsComposite
			{
				get
				{
					return (ImplDataType is ICompositeDataType);
				}
			}

			public bool IsStruct
			{
				get
				{
					return (ImplDataType.TypeTag == DataTypeType.Class_StructDataType);
				}
			}

			public bool IsArray
			{
				get
				{
					return (ImplDataType.TypeTag == DataTypeType.Class_ArrayDataType);
				}
			}

			public bool IsUnion
			{
				get
				{
					return (ImplDataType.TypeTag == DataTypeType.Class_UnionDataType);
				}
			}

			public bool IsPDU
			{
				get
				{
					return (ImplDataType.TypeTag == DataTypeType.Class_PduDataType);
				}
			}

			public bool IsString
			{
				get
				{
					return IsStringType(ImplDataType);
				}
			}

			public bool IsScalar
			{
				get
				{
					return IsScalarType(ImplDataType);
				}
			}

			public bool IsPrimitive
			{
				get
				{
					// A primitive with any encoding is not primitive here, yet IsComplex is also
					// false for it, because IsComplex ignores encodings.
					return IsPrimitiveType(ImplDataType) && !HasEncoding(mSemanticType);
				}
			}

			public bool IsComplex
			{
				get
				{
					return !IsPrimitiveType(ImplDataType);
				}
			}

			public bool IsVoid
			{
				get
				{
					return IsVoidType(ImplDataType);
				}
			}

			public bool HasValue
			{
				get
				{
					return !IsVoid;
				}
			}

			public bool NeedsConstruction
			{
				get
				{
					// Complex types always need construction, and primitives need it when they
					// carry an encoding or a distinct raw type.
					return IsComplex || NeedsProxy;
				}
			}

			public bool NeedsContextParam
			{
				get
				{
					// True for every type tag except PDU.
					return ImplDataType.TypeTag != DataTypeType.Class_PduDataType;
				}
			}

			public bool HasEncoding
			{
				get
				{
					return HasEncoding(mSemanticType);
				}
			}

			public bool HasNoEncoding
			{
				get
				{
					return !HasEncoding(mSemanticType);
				}
			}

			public bool HasLinearEncoding
			{
				get
				{
					return HasLinearEncoding(mSemanticType);
				}
			}

			public bool HasNoLinearEncoding
			{
				get
				{
					return !HasLinearEncoding(mSemanticType);
				}
			}

			public bool HasTextualEncoding
			{
				get
				{
					return HasTextualEncoding(mSemanticType);
				}
			}

			public bool HasImplEncoding
			{
				get
				{
					return HasImplEncoding(mSemanticType);
				}
			}

			public bool HasRawEncoding
			{
				get
				{
					return HasRawEncoding(mSemanticType);
				}
			}

			public bool HasImplLinearEncoding
			{
				get
				{
					return HasImplLinearEncoding(mSemanticType);
				}
			}

			public bool HasImplTextualEncoding
			{
				get
				{
					return HasImplTextualEncoding(mSemanticType);
				}
			}

			public bool HasRawLinearEncoding
			{
				get
				{
					return HasRawLinearEncoding(mSemanticType);
				}
			}

			public bool HasRawTextualEncoding
			{
				get
				{
					return HasRawTextualEncoding(mSemanticType);
				}
			}

			public bool HasBothImplEncodings
			{
				get
				{
					return HasImplLinearEncoding(mSemanticType) &&
						HasImplTextualEncoding(mSemanticType);
				}
			}

			public bool HasBothRawEncodings
			{
				get
				{
					return HasRawLinearEncoding(mSemanticType) &&
						HasRawTextualEncoding(mSemanticType);
				}
			}

			/// <summary>
			/// The impl table takes precedence; UseRawTextualEncoding is true only when the raw
			/// table exists and the impl table does not, so at most one of the two is set.
			/// </summary>
			public bool UseImplTextualEncoding
			{
				get
				{
					return HasImplTextualEncoding(mSemanticType);
				}
			}

			public bool UseRawTextualEncoding
			{
				get
				{
					return HasRawTextualEncoding(mSemanticType) &&
						!HasImplTextualEncoding(mSemanticType);
				}
			}

			/// <summary>
			/// Built lazily as a separate accessor from the one registered in the generator, from
			/// the same table. It dereferences NumericProperties and the table without checks, so
			/// read it only when HasImplTextualEncoding is true.
			/// </summary>
			public EncodingsAccessor ImplTextualEncoding
			{
				get
				{
					if (mImplTextualEncoding == null)
						mImplTextualEncoding = new EncodingsAccessor(
							mSemanticType.NumericProperties.ImplToPhysEncodings.TextualEncodings, Context);
					return mImplTextualEncoding;
				}
			}

			public EncodingsAccessor RawTextualEncoding
			{
				get
				{
					// Same as above for the raw table; read it only when HasRawTextualEncoding is
					// true.
					if (mRawTextualEncoding == null)
						mRawTextualEncoding = new EncodingsAccessor(
							mSemanticType.NumericProperties.RawToPhysEncodings.TextualEncodings, Context);
					return mRawTextualEncoding;
				}
			}

			public string EnumTypeNameNullable
			{
				get
				{
					// Falls back to the raw table whenever the impl table is absent, so it needs
					// HasTextualEncoding to be true.
					if (UseImplTextualEncoding)
						return ImplTextualEncoding.EnumTypeNameNullable;
					else
						return RawTextualEncoding.EnumTypeNameNullable;
				}
			}

			public bool HasDistinctRawDataType
			{
				// A raw type that shares its Id with the implementation type does not count as
				// distinct.
				get { return HasRawDataType && RawDataType.Id != ImplDataType.Id; }
			}

			public bool HasRawValue
			{
				get { return HasDistinctRawDataType || HasRawEncoding; }
			}

			public bool HasPhysValue
			{
				// Booleans never report a physical value, even when they have a linear encoding.
				get { return HasLinearEncoding && !IsBool; }
			}

			public bool NeedsProxy
			{
				get { return HasEncoding || HasDistinctRawDataType; }
			}

			/// <summary>
			/// The native variants pass IsBool to GetPrimitiveType, while the runtime variants
			/// below call it without that flag.
			/// </summary>
			public string ImplNativeType
			{
				get { return GetPrimitiveType(ImplDataType, IsBool); }
			}

			public string RawNativeType
			{
				get
				{
					// Raw properties fall back to their implementation counterparts when no raw
					// data type exists.
					return RawDataType != null ?
						GetPrimitiveType(RawDataType, IsBool) : ImplNativeType;
				}
			}

			public string PhysNativeType
			{
				get { return GetPrimitiveType(PhysDataType, IsBool); }
			}

			public string ImplRuntimeType
			{
				get { return GetPrimitiveType(ImplDataType); }
			}

			public string RawRuntimeType
			{
				get
				{
					return RawDataType != null ?
						GetPrimitiveType(RawDataType) : ImplRuntimeType;
				}
			}

			public string PhysRuntimeType
			{
				get { return GetPrimitiveType(PhysDataType); }
			}

			public string ImplVariantSuffix
			{
				get { return VariantSuffix(ImplDataType); }
			}

			public string RawVariantSuffix
			{
				get { return RawDataType != null ? VariantSuffix(RawDataType) : ImplVariantSuffix; }
			}

			public string PhysVariantSuffix
			{
				get { return VariantSuffix(PhysDataType); }
			}

			public bool ImplIsFloat
			{
				get { return (ImplDataType.TypeTag == DataTypeType.Class_FloatDataType); }
			}

			public bool RawIsFloat
			{
				get
				{
					return RawDataType != null ?
						RawDataType.TypeTag == DataTypeType.Class_FloatDataType : ImplIsFloat;
				}
			}

			public bool PhysIsFloat
			{
				get { return PhysDataType.TypeTag == DataTypeType.Class_FloatDataType; }
			}

			public bool IsBool
			{
				get
				{
					// Depends on the primitive data type only, so a boolean that has an encoding
					// is still reported as bool.
					return IsPrimitiveType(ImplDataType) &&
						mSemanticType.NumericProperties != null &&
						mSemanticType.NumericProperties.IsBoolean;
				}
			}
			#endregion

			#region Bitfield properties
			/// <summary>
			/// Exposes one bit field element, named after its textual value, with its mask and
			/// value, and registers the bit field context identifiers.
			/// </summary>
			internal class BitFieldAccessor : AccessorHelper
			{
				public IBitFieldElement BitFieldElement { get; private set; }

				public BitFieldAccessor(IBitFieldElement bitFieldElement, GeneratorContext context)
					: base (bitFieldElement.TextualValue, null, context)
				{
					BitFieldElement = bitFieldElement;
					AddContextIdentifiers(sBitFieldElementContextIdentifiers);
				}

				public UInt64 Mask
				{
					get { return BitFieldElement.Mask; }
				}

				public UInt64 Value
				{
					get { return BitFieldElement.Value; }
				}
			}

			BitFieldAccessor[] mBitFieldElements;
			/// <summary>
			/// Bit fields exist only for fixed-point types that have NumericProperties; any other
			/// type gets an empty array. The array is then non-null, so later calls do not rebuild
			/// it. Elements keep their enumeration order.
			/// </summary>
			private void InitBitFields()
			{
				if (mBitFieldElements == null)
				{
					bool hasBitFields = mSemanticType.NumericProperties != null &&
							mSemanticType.DataType.TypeTag == DataTypeType.Class_FixedPointDataType;
					uint count = hasBitFields ? mSemanticType.NumericProperties.BitFieldElements.Size : 0;
					mBitFieldElements = new BitFieldAccessor[count];
					if (hasBitFields)
					{
						int index = 0;
						foreach (IBitFieldElement bitFieldElement in mSemanticType.NumericProperties.BitFieldElements)
							mBitFieldElements[index++] = new BitFieldAccessor(bitFieldElement, Context);
					}
				}
			}

			public IEnumerable<BitFieldAccessor> BitFieldElements
			{
				get
				{
					InitBitFields();
					return mBitFieldElements;
				}
			}

			public bool HasBitFieldElements
			{
				get
				{
					InitBitFields();
					return mBitFieldElements.Length > 0;
				}
			}
			#endregion

			#region Array properties
			DataTypeAccessor mElementDataType;
			/// <summary>
			/// Valid only for arrays, because arrayType is null otherwise. Example: array "Buf" at
			/// member path "m" builds an element accessor with proxy name "Buf_ElementProxy" in the
			/// same namespace and member path "m[0]".
			/// </summary>
			public DataTypeAccessor ElementDataType
			{
				get
				{
					if (mElementDataType == null)
					{
						IArrayDataType arrayType = ImplDataType as IArrayDataType;
						string elementProxyName = Name + "_ElementProxy";
						mElementDataType = new DataTypeAccessor(arrayType.BaseType, Context,
								ValueEntityPath, MemberPath + "[0]", PreferRawValue,
								elementProxyName, Namespace);
					}
					return mElementDataType;
				}
			}

			public UInt32 MinLength
			{
				// These length properties cast to IArrayDataType, so they apply only to arrays.
				get { return (ImplDataType as IArrayDataType).MinLength; }
			}

			public UInt32 MaxLength
			{
				get { return (ImplDataType as IArrayDataType).MaxLength; }
			}

			public bool HasVariableLength
			{
				get { return !(ImplDataType as IArrayDataType).HasFixedLength; }
			}

			#endregion

			#region Composite properties
			/// <summary>
			/// A composite field, named after the field and placed in the parent's implementation
			/// namespace. It gets the value entity and composite identifiers, plus the union
			/// identifiers when the parent is a union.
			/// </summary>
			internal class FieldAccessor : AccessorHelper
			{
				private DataTypeAccessor mParent;
				private IDataTypeField mField;
				private DataTypeAccessor mFieldDataType;

				public FieldAccessor(DataTypeAccessor parent, IDataTypeField field, int fieldIndex,
									GeneratorContext context, bool isUnion)
					: base(field.Name, parent.ImplDataType.Namespace, context)
				{
					mParent = parent;
					mField = field;
					Index = fieldIndex;
					AddContextIdentifiers(sValueEntityIdentifiers);
					AddContextIdentifiers(sCompositeContextIdentifiers);
					if (isUnion)
						AddContextIdentifiers(sUnionContextIdentifiers);
				}

				public DataTypeAccessor DataType
				{
					get
					{
						if (mFieldDataType == null)
						{
							// Example: parent "Point" with field "x" at member path "m" gives
							// proxy name "Point_x" and member path "m.x".
							string proxyName = mParent.Name + "_" + Name;
							mFieldDataType = new DataTypeAccessor(mField.DataType, Context,
								mParent.ValueEntityPath, mParent.MemberPath + "." + mField.Name,
								mParent.PreferRawValue, proxyName, mParent.Namespace);
						}
						return mFieldDataType;
					}
				}

				public int Index { get; private set; }

				public bool IsOptional
				{
					get { return mField.IsOptional; }
				}

				public bool IsMandatory
				{
					get { return !mField.IsOptional; }
				}
			}

			DataTypeAccessor.FieldAccessor[] mFields;
			/// <summary>
			/// Requires a composite type. Fields receive indexes 0, 1, 2 and so on in the order the
			/// composite lists them.
			/// </summary>
			private void InitFields()
			{
				if (mFields == null)
				{
					ICompositeDataType composite = ImplDataType as ICompositeDataType;
					mFields = new DataTypeAccessor.FieldAccessor[composite.Fields.Size];

					int index = 0;
					foreach (IDataTypeField field in composite.Fields)
					{
						mFields[index] = new DataTypeAccessor.FieldAccessor(this, field, index, Context, IsUnion);
						index++;
					}
				}
			}

			public DataTypeAccessor.FieldAccessor[] Fields
			{
				get
				{
					InitFields();
					return mFields;
				}
			}

			public DataTypeAccessor.FieldAccessor FirstField
			{
				get
				{
					InitFields();
					// Returns null for a composite with no fields.
					return mFields.Length > 0 ? mFields[0] : null;
				}
			}
			#endregion

			#region String properties
			public int MaxStringLength
			{
				get
				{
					// Requires a string type; the unsigned maximum length is cast to int.
					return (int)(ImplDataType as IStringDataType).MaxLength;
				}
			}
			#endregion

			#region Context identifiers
			/// <summary>
			/// Handed to AddContextIdentifiers by every BitFieldAccessor constructor.
			/// </summary>
			private static readonly string[] sBitFieldElementContextIdentifiers = {
					"DoInvalidateInstance", "StoresImplValue", "Value", 
					"ImplValue", "RawValue", "PhysValue", "SymbValue",
					"GetImplValue", "SetImplValue", "GetRawValue", "SetRawValue",
					"GetSymbValue","SetSymbValue", "mUseRawValues", "HasValue",
					"ClearValue", "Assign", "CompareTo", "mRawValue",
					"mImplValue", "mStoreRawValue", "ProxyCodec", 
					"ImplToPhys", "PhysToImpl", "RawToPhys", "PhysToRaw",
					"ImplToRaw", "RawToImpl", "ImplToSymb", "SymbToImpl",
					"RawToSymb", "SymbToRaw","UseRawValues"
				};

			/// <summary>
			/// Handed to AddContextIdentifiers by every FieldAccessor, together with the value
			/// entity identifiers.
			/// </summary>
			private static readonly string[] sCompositeContextIdentifiers = {
					"Assign", "ValueChanged", "ValueUpdated",
					"GetImplBytes", "GetRawBytes", "GetBytes",
					"SetImplBytes", "SetRawBytes", "SetBytes",
					"DoInvalidateInstance", "GetMemberAccessor", "mUseRawValues",
					"HasValue", "ClearValue", "Assign", "CompareTo", "Param", "UpdateParameter",
					"Parent", "ValidateUnionDiscriminator", "CommitUnionDiscriminator",
					"ProxyCodec", "RuntimeCodec", "RuntimeAccessor", "sVEPath",
					"sInstance", "BaseInstance", "TypedInstance", "ScalarInstance", "Instance",
					"Value", "GetRuntimeValueAccessor", "PortVEAccessor", "VEAccessor",
					"VEAccessorBase", "ResetValueState"
				};

			/// <summary>
			/// Added only for fields of a union, on top of the composite identifiers.
			/// </summary>
			private static readonly string[] sUnionContextIdentifiers = {
					"Discriminator", "mPendingDiscriminator"
				};
			#endregion

		}
		#endregion
	}
}

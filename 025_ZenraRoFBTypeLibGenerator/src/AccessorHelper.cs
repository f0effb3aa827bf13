/*
 * Builds the C# names for one model element in generated code: its identifier, its namespace
 * segments, and qualified names that use either this element's own name and namespace or a proxy
 * name and namespace. It also picks primitive type keywords and variant suffixes from model data
 * types. Reserved identifiers are collected in a set that ResolveNameConflict checks. Name,
 * Namespaces and Namespace are computed on first read and cached, so identifiers added later do
 * not change values already read. The encoding checks follow a chain of references that may be
 * null and report false at the first missing link.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JaldaNex.TypeLibGenerator;
using ZenraRo.FunctionBus;

namespace ZenraRo.FBTypeLibGenerator
{

  internal class AccessorHelper
  {
    #region identifier

    /// <summary>
    /// The constructor always adds these to the conflict set. "Internal_" is also the nested
    /// namespace used in interface-qualified names, so a model segment spelled the same way gets
    /// renamed.
    /// </summary>
    private static readonly String[] sGlobalIdentifiers =
      new String[] { "Internal_" };


    protected static readonly String[] sIValueEntityIdentifiers =
      new String[] { "IValueEntity", "ITypedValueEntity",
        "ITypedValueEntityReadOnly", "ITypedValueEntityReadWrite",

        "Value", "ImplValue", "PhysValue", "SymbValue", "ResetValueState"};

    protected static readonly String[] sValueEntityIdentifiers =
      new String[] { "ValueEntityBase", "ValueEntity", "RuntimeVariable",
        "InfiniteLifetimeObject", "MarshalByRefObject", "IRuntimeValue", "Timestamp", "TimestampOriginal",
        "DoBeginStructUpdate", "DoEndStructUpdate", "Name", "ValueCodec", "VeID",
        "URL_ENVVAR", "URL_SYSVAR", "SignalInterface", "ValueByteArray",
        "ValueDouble", "ValueDoubleArray", "ValueInt32", "ValueInt32Array", "ValueInt64", "ValueString", "ValueUInt32", "ValueUInt64",
        "DoInvalidateInstance", "GetIdentifier", "GetName", "GetTimestamp", "GetTimestampOriginal",
        "GetValue", "InitializeDBType", "InvalidateInstance", "SetValue",
        "InitializeLifetimeService", "CreateObjRef", "GetLifetimeService", "InitializeLifetimeService", "MemberwiseClone"};

    /// <summary>
    /// Selects the prefix BuildQualifiedName produces: Interface names go into the "Internal_"
    /// sub-namespace, while ValueEntity and Implementation names do not.
    /// </summary>
    protected enum NamingContext
    {
      Interface,
      ValueEntity,
      Implementation
    }

    /// <summary>
    /// Stays null until AddContextIdentifiers first runs; the constructor calls it, so the set
    /// exists after construction.
    /// </summary>
    private HashSet<String> mContextIdentifiers;
    /// <summary>
    /// mName, mNamespaces and mNamespace are lazy caches, where null means not yet computed.
    /// </summary>
    private String mName;
    private INamespace mModelNamespace;
    private String[] mNamespaces;
    private String mNamespace;
    private String mProxyName;
    private String mProxyNamespace;

    /// <summary>
    /// The proxy name and namespace may be null here and set later through Configure. BuildName and
    /// BuildQualifiedName read them for scalar and string types.
    /// </summary>
    protected AccessorHelper( String name, INamespace ns, GeneratorContext context, String proxyName = null, String proxyNamespace = null )
    {
      Context = context;
      ModelName = name;
      mModelNamespace = ns;
      mProxyName = proxyName;
      mProxyNamespace = proxyNamespace;

      AddContextIdentifiers( sGlobalIdentifiers );
      AddContextIdentifiers( context.BindingBlockNames );
    }

    /// <summary>
    /// Must run before BuildName or BuildQualifiedName is used for scalar or string types. With
    /// both fields null, the interface case concatenates nulls as empty strings and yields
    /// "global::Internal_.".
    /// </summary>
    protected void Configure( String proxyName, String proxyNamespace )
    {
      mProxyName = proxyName;
      mProxyNamespace = proxyNamespace;
    }

    public GeneratorContext Context { get; private set; }

    public String Break { get { return @""; } }

    /// <summary>
    /// The first batch creates the set and later batches are merged in. Because it is a set,
    /// duplicate identifiers are ignored.
    /// </summary>
    public void AddContextIdentifiers( IEnumerable<String> identifiers )
    {
      if ( mContextIdentifiers == null )
        mContextIdentifiers = new HashSet<String>( identifiers );
      else
        mContextIdentifiers.UnionWith( identifiers );
    }

    /// <summary>
    /// Appends underscores recursively until the name is free. For example, "Internal_" becomes
    /// "Internal__". If "Foo" and "Foo_" are both reserved, "Foo" becomes "Foo__". A name not in
    /// the set, or a null set, returns unchanged.
    /// </summary>
    protected String ResolveNameConflict( String identifier )
    {
      if ( mContextIdentifiers != null && mContextIdentifiers.Contains( identifier ) )
        return ResolveNameConflict( identifier + "_" );

      return identifier;
    }

    public static String EscapeIdentifier( String name )
    {
      return AssemblyGenerator.IsKeyword( name ) ? "@" + name : name;
    }

    #endregion

    #region naming

    public String ModelName { get; private set; }

    /// <summary>
    /// Resolved against the conflict set once and cached.
    /// </summary>
    public String Name
    {
      get
      {
        if ( mName == null )
          mName = ResolveNameConflict( ModelName );

        return mName;
      }
    }

    /// <summary>
    /// Escaping is recomputed on every read because only the unescaped Name is cached.
    /// </summary>
    public String EscapedName { get { return EscapeIdentifier( Name ); } }

    public String[] Namespaces
    {
      get
      {
        // Stays null when no model namespace was given; Namespace then passes an empty array to
        // BuildNamespace instead.
        if ( mNamespaces == null && mModelNamespace != null )
          mNamespaces = SplitNamespaces( mModelNamespace );

        return mNamespaces;
      }
    }

    public String Namespace
    {
      get
      {
        if ( mNamespace == null )
          mNamespace = BuildNamespace( Namespaces ?? new String[0] );

        return mNamespace;
      }
    }

    /// <summary>
    /// Namespace ends with a dot whenever it is non-empty, so no separator is needed. Segments
    /// "A","B" with Name "C" give "A.B.C", and no namespace gives just "C". The Name part is not
    /// keyword-escaped here.
    /// </summary>
    public String QualifiedName { get { return Namespace + Name; } }


    static private String[] NAMESPACE_DELIMITERS = new String[] { PathSeparators.cNamespaceSeparator };
    /// <summary>
    /// Appends a dot after every segment, including the last. An empty array yields "".
    /// </summary>
    protected String BuildNamespace( String[] namespaces )
    {
      StringBuilder name = new StringBuilder();
      foreach ( String segment in namespaces )
      {
        name.Append( segment );
        name.Append( "." );
      }
      return name.ToString();
    }

    protected String[] SplitNamespaces( INamespace ns )
    {
      String[] parts = ns.Path.Split( NAMESPACE_DELIMITERS, StringSplitOptions.RemoveEmptyEntries );
      for ( Int32 i = 0; i < parts.Length; i++ )
        parts[i] = EscapeIdentifier( ResolveNameConflict( parts[i] ) );
      return parts;
    }

    /// <summary>
    /// True only when the escaped name is unique in the context and is not also the name of a
    /// top-level namespace.
    /// </summary>
    public Boolean HasNoTopLevelConflicts
    {
      get
      {
        return Context.IsUniqueName( EscapedName ) && !Context.HasTopLevelNamespace( EscapedName );
      }
    }

    /// <summary>
    /// The base helper has no member path; derived helpers may override it.
    /// </summary>
    public virtual String MemberPath
    {
      get { return ""; }
    }

    protected Boolean HasEncoding( ISemanticDataType semanticType )
    {
      return GeneratorHelper.HasEncoding( semanticType );
    }

    /// <summary>
    /// The four combined checks each merge two basic checks. Impl means ImplToPhys linear or
    /// textual, Raw means RawToPhys linear or textual, and Linear or Textual means that kind from
    /// either direction.
    /// </summary>
    protected Boolean HasImplEncoding( ISemanticDataType semanticType )
    {
      return HasImplLinearEncoding( semanticType ) || HasImplTextualEncoding( semanticType );
    }

    protected Boolean HasRawEncoding( ISemanticDataType semanticType )
    {
      return HasRawLinearEncoding( semanticType ) || HasRawTextualEncoding( semanticType );
    }

    protected Boolean HasLinearEncoding( ISemanticDataType semanticType )
    {
      return HasImplLinearEncoding( semanticType ) || HasRawLinearEncoding( semanticType );
    }

    protected Boolean HasTextualEncoding( ISemanticDataType semanticType )
    {
      return HasImplTextualEncoding( semanticType ) || HasRawTextualEncoding( semanticType );
    }

    /// <summary>
    /// Short-circuiting &amp;&amp; stops at the first null link, so missing numeric properties,
    /// encodings or lists give false rather than an exception. An encoding list with Size 0 also
    /// counts as absent. The semantic type itself must not be null.
    /// </summary>
    protected Boolean HasImplLinearEncoding( ISemanticDataType semanticType )
    {
      INumericProperties properties = semanticType.NumericProperties;
      IEncodings encodings = properties != null ? properties.ImplToPhysEncodings : null;
      return encodings != null
              && encodings.LinearEncodings != null
              && encodings.LinearEncodings.Encodings != null
              && encodings.LinearEncodings.Encodings.Size != 0;
    }

    protected Boolean HasImplTextualEncoding( ISemanticDataType semanticType )
    {
      INumericProperties properties = semanticType.NumericProperties;
      IEncodings encodings = properties != null ? properties.ImplToPhysEncodings : null;
      return encodings != null
              && encodings.TextualEncodings != null
              && encodings.TextualEncodings.Encodings != null
              && encodings.TextualEncodings.Encodings.Size != 0;
    }

    protected Boolean HasRawLinearEncoding( ISemanticDataType semanticType )
    {
      INumericProperties properties = semanticType.NumericProperties;
      IEncodings encodings = properties != null ? properties.RawToPhysEncodings : null;
      return encodings != null
              && encodings.LinearEncodings != null
              && encodings.LinearEncodings.Encodings != null
              && encodings.LinearEncodings.Encodings.Size != 0;
    }

    protected Boolean HasRawTextualEncoding( ISemanticDataType semanticType )
    {
      INumericProperties properties = semanticType.NumericProperties;
      IEncodings encodings = properties != null ? properties.RawToPhysEncodings : null;
      return encodings != null
              && encodings.TextualEncodings != null
              && encodings.TextualEncodings.Encodings != null
              && encodings.TextualEncodings.Encodings.Size != 0;
    }


    protected Boolean IsScalarType( IDataType dataType )
    {
      return GeneratorHelper.IsScalarType( dataType );
    }

    protected Boolean IsPrimitiveType( IDataType dataType )
    {
      return GeneratorHelper.IsPrimitiveType( dataType );
    }

    protected Boolean IsStringType( IDataType dataType )
    {
      return GeneratorHelper.IsStringType( dataType );
    }

    /// <summary>
    /// Unlike the other type checks, this one accepts null and returns false for it.
    /// </summary>
    protected Boolean IsVoidType( IDataType dataType )
    {
      return dataType != null && dataType.TypeTag == DataTypeType.cVoidDataType;
    }

    private const String DATA_TYPE_VOID = "void";
    private const String DATA_TYPE_FLOAT = "float";
    private const String DATA_TYPE_DOUBLE = "double";
    private const String DATA_TYPE_STRING = "string";
    private const String DATA_TYPE_INT32 = "int";
    private const String DATA_TYPE_UINT32 = "uint";
    private const String DATA_TYPE_INT64 = "long";
    private const String DATA_TYPE_UINT64 = "ulong";
    private const String DATA_TYPE_BOOL = "bool";

    /// <summary>
    /// Widths above 32 bits choose the 64-bit type. A 64-bit float gives "double" and a 32-bit
    /// float gives "float". A signed 16-bit integer gives "int" and an unsigned 33-bit integer
    /// gives "ulong". isBoolean only matters for integer types. Tags not listed return null.
    /// </summary>
    protected String GetPrimitiveType( IDataType dataType, Boolean isBoolean = false )
    {
      switch ( dataType.TypeTag )
      {
        case DataTypeType.cVoidDataType:
          return DATA_TYPE_VOID;

        case DataTypeType.cFloatDataType:
          IFloatDataType floatDataType = dataType as IFloatDataType;

          if ( floatDataType.BitCount > 32 )
            return DATA_TYPE_DOUBLE;

          return DATA_TYPE_FLOAT;

        case DataTypeType.cStringDataType:
          return DATA_TYPE_STRING;

        case DataTypeType.cIntegerDataType:
          if ( isBoolean )
            return DATA_TYPE_BOOL;

          IIntegerDataType integerDataType = dataType as IIntegerDataType;

          if ( integerDataType.IsSigned )
          {
            if ( integerDataType.BitCount > 32 )
              return DATA_TYPE_INT64;

            return DATA_TYPE_INT32;
          }

          if ( integerDataType.BitCount > 32 )
            return DATA_TYPE_UINT64;

          return DATA_TYPE_UINT32;

        default:
          return null;
      }
    }

    /// <summary>
    /// Returns false when the type has no numeric properties.
    /// </summary>
    protected Boolean IsBoolean( ISemanticDataType sdt )
    {
      return sdt.NumericProperties != null && sdt.NumericProperties.IsBoolean;
    }

    /// <summary>
    /// Scalar and string types use the proxy name, which is not conflict-resolved. All other types
    /// use this helper's resolved Name.
    /// </summary>
    protected String BuildName( ISemanticDataType sdt, Boolean escaped )
    {
      //! Note: The check order here should be same as in BuildQualifiedName()
      if ( IsScalarType( sdt.DataType ) || IsStringType( sdt.DataType ) )
        return escaped ? EscapeIdentifier( mProxyName ) : mProxyName;

      return escaped ? EscapeIdentifier( Name ) : Name;
    }

    /// <summary>
    /// With proxy namespace "P." and proxy "Q", a scalar Interface name is "global::P.Internal_.Q",
    /// so the proxy namespace must be empty or end in a dot. Other categories give the bare proxy
    /// name. For non-scalar types with Namespace "A.B." and Name "C", Interface gives
    /// "global::A.B.Internal_.C" and both other categories give "global::A.B.C".
    /// </summary>
    protected String BuildQualifiedName( ISemanticDataType sdt, NamingContext category, Boolean escaped )
    {
      //! Note: The check order here should be same as in BuildName()
      if ( IsScalarType( sdt.DataType ) || IsStringType( sdt.DataType ) )
      {
        if ( category == NamingContext.Interface )
          return "global::" + mProxyNamespace + "Internal_." + mProxyName;
        else
          return BuildName( sdt, escaped );
      }
      else
      {
        switch ( category )
        {
          case NamingContext.Interface: return "global::" + Namespace + "Internal_." + BuildName( sdt, escaped );

          case NamingContext.ValueEntity: return "global::" + Namespace + BuildName( sdt, escaped );

          case NamingContext.Implementation: return "global::" + Namespace + BuildName( sdt, escaped );

          default: return null;
        }
      }
    }

    private const String VARIANT_SUFFIX_SINGLE = "Single";
    private const String VARIANT_SUFFIX_DOUBLE = "Double";
    private const String VARIANT_SUFFIX_INT32 = "Int32";
    private const String VARIANT_SUFFIX_UINT32 = "UInt32";
    private const String VARIANT_SUFFIX_INT64 = "Int64";
    private const String VARIANT_SUFFIX_UINT64 = "UInt64";
    private const String VARIANT_SUFFIX_STRING = "String";
    private const String VARIANT_SUFFIX_DATA = "ByteArray";

    /// <summary>
    /// Uses the same 32-bit threshold as GetPrimitiveType but returns .NET type names, so an
    /// unsigned 64-bit integer gives "UInt64". Every other tag, including void, falls through to
    /// "ByteArray". There is no boolean case.
    /// </summary>
    protected String VariantSuffix( IDataType dataType )
    {
      switch ( dataType.TypeTag )
      {
        case DataTypeType.cFloatDataType:

          IFloatDataType floatDataType = dataType as IFloatDataType;

          if ( floatDataType.BitCount > 32 )
            return VARIANT_SUFFIX_DOUBLE;

          return VARIANT_SUFFIX_SINGLE;

        case DataTypeType.cIntegerDataType:

          IIntegerDataType integerDataType = dataType as IIntegerDataType;

          if ( integerDataType.IsSigned )
          {
            if ( integerDataType.BitCount > 32 )
              return VARIANT_SUFFIX_INT64;

            return VARIANT_SUFFIX_INT32;
          }

          if ( integerDataType.BitCount > 32 )
            return VARIANT_SUFFIX_UINT64;

          return VARIANT_SUFFIX_UINT32;

        case DataTypeType.cStringDataType:

          return VARIANT_SUFFIX_STRING;

        default:

          return VARIANT_SUFFIX_DATA;
      }
    }

    #endregion

  }

}

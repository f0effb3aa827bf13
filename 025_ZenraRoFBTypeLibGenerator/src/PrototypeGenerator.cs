/*
 * Collects function prototypes by id and writes them into one generated source file through a text
 * template. AddPrototype builds a PrototypeAccessor for each new prototype id. It sorts each
 * declared parameter by direction into in, out and in-out lists, collects their data types through
 * the context's DataTypeGenerator, and sets the return type last. Generate instantiates
 * "PrototypeInternals" once, then "Prototype" once per accessor, writing into a temp file. The
 * template reads the accessor's properties. Many of those are built on first read and cached, so
 * parameters must all be added before any template reads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ZenraRo.FunctionBus;
using Vector.TemplateBasedGenerator;

namespace ZenraRo.FBTypeLibGenerator
{
  /// <summary>
  /// Initialize must run before AddPrototype, Generate or Effort, because it creates the prototype
  /// dictionary and stores the context they use.
  /// </summary>
  internal class PrototypeGenerator : GeneratorHelper, ISubGenerator
  {
    /// <summary>
    /// Template-facing view of one prototype. Its parameter lists start empty and are filled only
    /// through AddInParam, AddOutParam and AddInOutParam.
    /// </summary>
    internal class PrototypeAccessor : AccessorHelper
    {
      private IFunctionPrototype mPrototype;
      private string mArguments;
      private string mProviderImplementationFormalParams;
      private string mProviderImplementationArguments;
      /// <summary>
      /// One entry per declared parameter, in declaration order; an in-out parameter is one entry
      /// here although it also appears in both the in and the out lists below.
      /// </summary>
      private List<ParameterData> mParams = new List<ParameterData>();
      /// <summary>
      /// The in lists hold in-only and the in half of in-out parameters; the InOnly and OutOnly
      /// lists exclude in-out ones; the Encoded lists hold those whose data type reported
      /// HasEncoding when added.
      /// </summary>
      private List<ParameterAccessor> mInParams = new List<ParameterAccessor>();
      private List<ParameterAccessor> mInOnlyParams = new List<ParameterAccessor>();
      private List<ParameterAccessor> mOutParams = new List<ParameterAccessor>();
      private List<ParameterAccessor> mOutOnlyParams = new List<ParameterAccessor>();
      private List<ParameterAccessor> mEncodedInParams = new List<ParameterAccessor>();
      private List<ParameterAccessor> mEncodedOutParams = new List<ParameterAccessor>();

      /// <summary>
      /// The base receives the prototype's name and namespace, which later feed Name and Namespace
      /// in the reference and type strings.
      /// </summary>
      public PrototypeAccessor(IFunctionPrototype prototype, GeneratorContext context, string valueEntityPath)
        : base(prototype.Name, prototype.Namespace, context, null, null)
      {
        mPrototype = prototype;
        ValueEntityPath = valueEntityPath;
      }

      /// <summary>
      /// Re-points every parameter data type and the return type at a new value entity path. In
      /// params get "in#." plus their model name, out params get "out#.", and the return value gets
      /// "out#.ReturnValue". ReturnType must already be set, as AddPrototype does, or the last call
      /// fails. In-out parameters are configured twice, once through each half.
      /// </summary>
      public void Configure(string valueEntityPath)
      {
        ValueEntityPath = valueEntityPath;

        foreach (ParameterAccessor param in InParams)
        {
          param.DataType.Configure(ValueEntityPath, "in#." + param.ModelName, null, null);
        }

        foreach (ParameterAccessor param in OutParams)
        {
          param.DataType.Configure(ValueEntityPath, "out#." + param.ModelName, null, null);
        }

        ReturnType.Configure(ValueEntityPath, "out#.ReturnValue", null, null);
      }

      /// <summary>
      /// These properties pass fixed resource texts through unchanged so the template can embed
      /// them by name.
      /// </summary>
      public string AnswerTimeInvalidSide
      {
        get { return StringResources.AnswerTimeInvalidSide; }
      }

      public string AnswerTimeInvalidState
      {
        get { return StringResources.AnswerTimeInvalidState; }
      }

      public string CallTimeInvalidState
      {
        get { return StringResources.CallTimeInvalidState; }
      }

      public string ReturnTimeInvalidState
      {
        get { return StringResources.ReturnTimeInvalidState; }
      }

      public string DefaultAnswerInvalidSide
      {
        get { return StringResources.DefaultAnswerInvalidSide; }
      }

      public string DefaultAnswerInvalidState
      {
        get { return StringResources.DefaultAnswerInvalidState; }
      }

      public string DeferAnswerInvalidSide
      {
        get { return StringResources.DeferAnswerInvalidSide; }
      }

      public string DeferAnswerInvalidState
      {
        get { return StringResources.DeferAnswerInvalidState; }
      }

      public string EnforceReturnInvalidSide
      {
        get { return StringResources.EnforceReturnInvalidSide; }
      }

      public string EnforceReturnInvalidState
      {
        get { return StringResources.EnforceReturnInvalidState; }
      }

      public IFunctionPrototype Prototype
      {
        get { return mPrototype; }
      }

      /// <summary>
      /// Namespace and Name are joined with no separator, so Namespace must already end with its
      /// dot: Namespace "A.B." and Name "Foo" give "global::A.B.Foo". Only Name is escaped in the
      /// escaped form.
      /// </summary>
      private string GetPrototypeReference(bool escaped)
      {
        return "global::" + Namespace + (escaped ? EscapeIdentifier(Name) : Name);
      }

      public string PrototypeReference
      {
        get { return GetPrototypeReference(false); }
      }

      public string EscapedPrototypeReference
      {
        get { return GetPrototypeReference(true); }
      }

      public string ValueEntityPath
      {
        get; private set;
      }

      public bool HasResponse
      {
        // A one-way prototype has no response, which turns off callback encoding in CallAsyncInfo.
        get { return !mPrototype.IsOneWay; }
      }

      /// <summary>
      /// Each read creates a fresh CallAsyncInfo, so its cached strings and combos live only as
      /// long as the caller keeps that instance.
      /// </summary>
      public CallAsyncInfo CallAsyncInfoImpl
      {
        get { return new CallAsyncInfo(this, false); }
      }

      public CallAsyncInfo CallAsyncInfoRaw
      {
        get { return new CallAsyncInfo(this, true); }
      }

      /// <summary>
      /// Works out the signatures of the asynchronous call variants for one prototype. PreferRaw
      /// chooses whether the raw or the impl encoding flags of each data type are tested.
      /// </summary>
      public class CallAsyncInfo
      {
        /// <summary>
        /// -1 means not yet computed; the count itself is never negative.
        /// </summary>
        private int mVariadicPhysParamCount = -1;

        public CallAsyncInfo(PrototypeAccessor proto, bool preferRaw)
        {
          Prototype = proto;
          PreferRaw = preferRaw;
        }

        /// <summary>
        /// Signature pieces of the result callback for one encoding. The proxy prefix only matters
        /// when the encoding is Proxy, because GetParamType returns the proxy name only in that
        /// case.
        /// </summary>
        public class CallbackInfo
        {
          private Encoding mUsedEncoding;
          private string mProxyPrefix;
          private PrototypeAccessor mProto;

          public CallbackInfo(Encoding enc, string proxyPrefix, PrototypeAccessor proto, bool preferRaw)
          {
            mUsedEncoding = enc;
            mProxyPrefix = proxyPrefix;
            mProto = proto;
            PreferRaw = preferRaw;
          }

          public bool UseImplVariation
          {
            get { return mUsedEncoding == Encoding.Impl; }
          }

          public bool UsePhysVariation
          {
            get { return mUsedEncoding == Encoding.Phys; }
          }

          public bool UseGenericVariation
          {
            get { return mUsedEncoding == Encoding.Proxy; }
          }

          public bool PreferRaw
          {
            get; private set;
          }

          private string mResultCallbackFormalParams;

          /// <summary>
          /// The return value comes first, named "returnValue", followed by every out param under
          /// its escaped name. For an int return and one out param Speed, this yields "&lt;type&gt;
          /// returnValue, &lt;type&gt; Speed". An empty string means no return value and no outs.
          /// The result is cached on first read.
          /// </summary>
          public string ResultCallbackFormalParams
          {
            get
            {
              if (mResultCallbackFormalParams == null)
              {
                StringBuilder res = new StringBuilder();
                bool not_first = false;
                if (mProto.HasReturnValue)
                {
                  // For Proxy encoding the type becomes the prefix plus "ReturnValueProxy"; other
                  // encodings ignore that name.
                  res.Append(GetParamType(mProto.ReturnType, mProxyPrefix + "ReturnValueProxy", mUsedEncoding, false, false, false,false));
                  res.Append(" returnValue");
                  not_first = true;
                }

                foreach (ParameterAccessor param in mProto.OutParams)
                {
                  if (not_first)
                  {
                    res.Append(", ");
                  }

                  res.Append(GetParamType(param.DataType, mProxyPrefix + param.ProxyName, mUsedEncoding, false, false, false,param.IsOptional));
                  res.Append(" ");
                  res.Append(param.EscapedName);

                  not_first = true;
                }

                mResultCallbackFormalParams = res.ToString();
              }

              return mResultCallbackFormalParams;
            }
          }

          private string mResultCallbackArguments;

          /// <summary>
          /// Must list values in the same order as ResultCallbackFormalParams. For a return value
          /// plus out param Speed it gives "tmp_ReturnValue, tmp_SpeedOut_Value". These are local
          /// names the template is expected to declare.
          /// </summary>
          public string ResultCallbackArguments
          {
            get
            {
              if (mResultCallbackArguments == null)
              {
                StringBuilder res = new StringBuilder();
                bool not_first = false;
                if (mProto.HasReturnValue)
                {
                  res.Append("tmp_ReturnValue");
                  not_first = true;
                }

                foreach (ParameterAccessor param in mProto.OutParams)
                {
                  if (not_first)
                  {
                    res.Append(", ");
                  }

                  res.Append("tmp_");
                  res.Append(param.Name);
                  res.Append("Out_Value");

                  not_first = true;
                }

                mResultCallbackArguments = res.ToString();
              }

              return mResultCallbackArguments;
            }
          }

          /// <summary>
          /// Impl gets no suffix, so the impl delegate keeps the plain name, while Phys and Proxy
          /// get distinct suffixes and thus distinct delegate names.
          /// </summary>
          private string Suffix()
          {
            switch (mUsedEncoding)
            {
              case Encoding.Phys:
                return "_Phys";
              case Encoding.Proxy:
                return "_Generic";
              default:
                return "";
            }
          }

          public string DelegateName
          {
            get { return mProto.Name + "_RPCResultCallback" + Suffix(); }
          }

          /// <summary>
          /// For Name Foo with Phys encoding, this gives PrototypeReference +
          /// "_ConsumerType.Foo_RPCResultCallback_Phys".
          /// </summary>
          public string DelegateReference
          {
            get { return mProto.PrototypeReference + "_ConsumerType." + mProto.Name + "_RPCResultCallback" + Suffix(); }
          }


        }

        /// <summary>
        /// False for one-way prototypes. Otherwise true as soon as the return type or any out param
        /// has a linear encoding of the preferred kind (raw or impl). This doubles PhysComboCount
        /// and forces NeedsPhysVariation.
        /// </summary>
        public bool NeedsCallbackEncoding
        {
          get
          {
            if (!Prototype.HasResponse)
            {
              return false;
            }

            if (PreferRaw)
            {
              if (Prototype.ReturnType.HasRawLinearEncoding)
              {
                return true;
              }

              foreach (ParameterAccessor param in Prototype.OutParams)
              {
                if (param.DataType.HasRawLinearEncoding)
                {
                  return true;
                }
              }
            }
            else
            {
              if (Prototype.ReturnType.HasImplLinearEncoding)
              {
                return true;
              }

              foreach (ParameterAccessor param in Prototype.OutParams)
              {
                if (param.DataType.HasImplLinearEncoding)
                {
                  return true;
                }
              }
            }

            return false;
          }
        }

        /// <summary>
        /// Each of these three callback infos is created once per CallAsyncInfo and reused
        /// afterwards.
        /// </summary>
        public CallbackInfo ImplRawCallbackInfo
        {
          get
          {
            if (mImplRawCallbackInfo == null)
            {
              mImplRawCallbackInfo = new CallbackInfo(Encoding.Impl, null, this.Prototype, PreferRaw);
            }

            return mImplRawCallbackInfo;
          }
        }

        public CallbackInfo PhysCallbackInfo
        {
          get
          {
            if (mPhysCallbackInfo == null)
            {
              mPhysCallbackInfo = new CallbackInfo(Encoding.Phys, null, this.Prototype, PreferRaw);
            }

            return mPhysCallbackInfo;
          }
        }

        public CallbackInfo GenericCallbackInfo
        {
          get
          {

            // The prefix string is rebuilt on every read but only used when the cached instance is
            // first created.
            string phys_replacement = "global::" + this.Prototype.Namespace + Prototype.Name + "_Type.";
            if (mGenericCallbackInfo == null)
            {
              mGenericCallbackInfo = new CallbackInfo(Encoding.Proxy, phys_replacement, this.Prototype, PreferRaw);
            }

            return mGenericCallbackInfo;
          }
        }

        private CallbackInfo mImplRawCallbackInfo;
        private CallbackInfo mPhysCallbackInfo;
        private CallbackInfo mGenericCallbackInfo;

        /// <summary>
        /// In params typed with Object encoding: a type with both impl encodings becomes "object",
        /// one with only a linear encoding becomes its phys type, and one with only a textual
        /// encoding becomes the nullable enum name. Non-encoded params keep their interface or
        /// native types. The result is cached.
        /// </summary>
        public string GenericParams
        {
          get
          {
            if (mGenericParams == null)
            {
              StringBuilder res = new StringBuilder();
              bool not_first = false;

              foreach (ParameterAccessor param in Prototype.InParams)
              {
                if (not_first)
                {
                  res.Append(", ");
                }

                res.Append(GetParamType(param.DataType, null, Encoding.Object, false, false, false,param.IsOptional));
                res.Append(" ");
                res.Append(param.EscapedName);

                not_first = true;
              }

              mGenericParams = res.ToString();
            }

            return mGenericParams;
          }
        }

        /// <summary>
        /// Takes a copy of each template entry because CalculateCombos keeps rewriting the same
        /// array. Without the copy, every combo would end up showing the last encodings written.
        /// </summary>
        public class ParameterCombo
        {
          public ParameterCombo(ParameterVariationInfo[] templateParams, string suffix, int index)
          {
            Params = new ParameterVariationInfo[templateParams.Length];
            for (int i = 0; i < templateParams.Length; ++i)
            {
              this.Params[i] = new ParameterVariationInfo(templateParams[i]);
            }

            Suffix = suffix;
            Index = index;
          }

          public ParameterVariationInfo[] Params
          {
            get; private set;
          }

          public string Suffix
          {
            get; private set;
          }

          public int Index
          {
            get; private set;
          }

          private string mCallAsyncFormalParams;

          /// <summary>
          /// Each param's type follows its own UsedEncoding in this combo, so Phys and Symb choices
          /// produce different overload signatures; the result is cached per combo.
          /// </summary>
          public string CallAsyncFormalParams
          {
            get
            {
              if (mCallAsyncFormalParams == null)
              {
                StringBuilder res = new StringBuilder();
                bool not_first = false;

                foreach (ParameterVariationInfo param in Params)
                {
                  if (not_first)
                  {
                    res.Append(", ");
                  }

                  res.Append(GetParamType(param.Param.DataType, null, param.UsedEncoding, false, false, false, param.Param.IsOptional));
                  res.Append(" ");
                  res.Append(param.Param.EscapedName);

                  not_first = true;
                }

                mCallAsyncFormalParams = res.ToString();
              }

              return mCallAsyncFormalParams;
            }
          }
        }

        public bool NeedsGenericPhysVariation
        {
          // True exactly when InitPhysCombos refuses to enumerate, which leaves PhysCombos empty.
          get { return this.PhysComboCount > MAX_PHYS_COMBO_COUNT; }
        }

        /// <summary>
        /// Counts in params that have both a linear and a textual encoding of the preferred kind;
        /// this is the same test as ParameterVariationInfo.IsVariadic, so the count matches the
        /// branching in CalculateCombos.
        /// </summary>
        private int VariadicPhysParamCount
        {
          get
          {
            if (mVariadicPhysParamCount == -1)
            {
              mVariadicPhysParamCount = 0;
              foreach (ParameterAccessor param in Prototype.InParams)
              {
                if (PreferRaw)
                {
                  if (param.DataType.HasRawLinearEncoding && param.DataType.HasRawTextualEncoding)
                  {
                    ++mVariadicPhysParamCount;
                  }
                }
                else
                {
                  if (param.DataType.HasImplLinearEncoding && param.DataType.HasImplTextualEncoding)
                  {
                    ++mVariadicPhysParamCount;
                  }
                }
              }
            }

            return mVariadicPhysParamCount;
          }
        }

        private int PhysComboCount
        {
          // 2 to the number of variadic params, doubled when callback encoding is needed. Three
          // variadic params with callback encoding give 8×2=16, which is still within the limit;
          // four give 32. The doubling only tightens the limit, since CalculateCombos itself
          // yields just 2^n entries.
          get { return (1 << VariadicPhysParamCount) * (NeedsCallbackEncoding ? 2 : 1); }
        }

        private const int MAX_PHYS_COMBO_COUNT = 16;

        public bool NeedsPhysVariation
        {
          get
          {
            if (NeedsCallbackEncoding)
            {
              return true;
            }

            if (PreferRaw)
            {
              foreach (ParameterAccessor param in Prototype.InParams)
              {
                if (param.DataType.HasRawTextualEncoding)
                {
                  return true;
                }
              }
            }
            else
            {
              foreach (ParameterAccessor param in Prototype.InParams)
              {
                if (param.DataType.HasImplTextualEncoding)
                {
                  return true;
                }
              }
            }

            return false;
          }
        }

        /// <summary>
        /// Depth-first walk over the params. Each variadic param branches Phys first, then Symb,
        /// while the others keep their template encoding. With variadic A and B this emits index 0
        /// (Phys,Phys), 1 (Phys,Symb), 2 (Symb,Phys) and 3 (Symb,Symb). The array is rewritten in
        /// place, so every variadic entry is left at Symb afterwards.
        /// </summary>
        private void CalculateCombos(List<ParameterCombo> combos, ParameterVariationInfo[] templateParams, int variadicIndex, ref int comboIndex)
        {
          if (variadicIndex < templateParams.Length)
          {
            if (templateParams[variadicIndex].IsVariadic)
            {
              templateParams[variadicIndex].UsedEncoding = Encoding.Phys;
              CalculateCombos(combos, templateParams, variadicIndex + 1, ref comboIndex);

              templateParams[variadicIndex].UsedEncoding = Encoding.Symb;
              CalculateCombos(combos, templateParams, variadicIndex + 1, ref comboIndex);
            }
            else
            {
              CalculateCombos(combos, templateParams, variadicIndex + 1, ref comboIndex);
            }
          }
          else
          {
            // terminal node, make combination
            combos.Add(new ParameterCombo(templateParams, "_Phys", comboIndex++));
          }
        }

        /// <summary>
        /// Each in param starts as Impl. If its data type has any encoding, it switches to Phys
        /// when linear and to Symb otherwise, and those settings act as defaults for non-variadic
        /// params. The array is sized from mInParams, which is the list InParams enumerates.
        /// </summary>
        private List<ParameterCombo> InitPhysCombos()
        {
          List<ParameterCombo> res = new List<ParameterCombo>();

          ParameterVariationInfo[] templateParams = new ParameterVariationInfo[Prototype.mInParams.Count];
          int i = 0;
          foreach (ParameterAccessor param in Prototype.InParams)
          {
            ParameterVariationInfo info = new ParameterVariationInfo(param, Encoding.Impl, PreferRaw);

            if (param.DataType.HasEncoding)
            {
              info.UsedEncoding = param.DataType.HasLinearEncoding ? Encoding.Phys : Encoding.Symb;
            }

            templateParams[i++] = info;
          }

          // Above 16 combinations nothing is enumerated and an empty list is returned.
          if (this.PhysComboCount <= MAX_PHYS_COMBO_COUNT)
          {
            int index = 0;
            CalculateCombos(res, templateParams, 0, ref index);
          }

          return res;
        }

        private List<ParameterCombo> mPhysCombos;

        public List<ParameterCombo> PhysCombos
        {
          get
          {
            if (mPhysCombos == null)
            {
              mPhysCombos = InitPhysCombos();
            }

            return mPhysCombos;
          }
        }

        /// <summary>
        /// A single combo with every in param at Impl encoding, no suffix and index 0.
        /// </summary>
        private ParameterCombo CreateImplRawCombo()
        {
          ParameterVariationInfo[] templateParams = new ParameterVariationInfo[Prototype.mInParams.Count];
          int i = 0;
          foreach (ParameterAccessor param in Prototype.InParams)
          {
            templateParams[i++] = new ParameterVariationInfo(param, Encoding.Impl, PreferRaw);
          }

          return new ParameterCombo(templateParams, "", 0);
        }

        private ParameterCombo mImplRawCombo;

        public ParameterCombo ImplRawCombo
        {
          get
          {
            if (mImplRawCombo == null)
            {
              mImplRawCombo = CreateImplRawCombo();
            }

            return mImplRawCombo;
          }
        }

        public PrototypeAccessor Prototype
        {
          get; private set;
        }

        public bool PreferRaw
        {
          get; private set;
        }

        private string mGenericParams;
      }

      /// <summary>
      /// Pairs one parameter with the encoding chosen for it. UsedEncoding stays settable so that
      /// CalculateCombos can flip it while enumerating.
      /// </summary>
      public class ParameterVariationInfo
      {
        internal ParameterVariationInfo(ParameterAccessor param, Encoding enc, bool preferRaw)
        {
          Param = param;
          UsedEncoding = enc;
          PreferRaw = preferRaw;
        }

        internal ParameterVariationInfo(ParameterVariationInfo toCopy)
        {
          Param = toCopy.Param;
          UsedEncoding = toCopy.UsedEncoding;
          PreferRaw = toCopy.PreferRaw;
        }

        public ParameterAccessor Param
        {
          get; private set;
        }

        public Encoding UsedEncoding
        {
          get; set;
        }

        public bool UseImplVariation
        {
          get { return UsedEncoding == Encoding.Impl; }
        }

        public bool UsePhysVariation
        {
          get { return UsedEncoding == Encoding.Phys; }
        }

        public bool UseSymbVariation
        {
          get { return UsedEncoding == Encoding.Symb; }
        }

        public bool PreferRaw
        {
          get; private set;
        }

        public bool IsVariadic
        {
          get
          {
            return PreferRaw ?
                (Param.DataType.HasRawLinearEncoding && Param.DataType.HasRawTextualEncoding) :
                (Param.DataType.HasImplLinearEncoding && Param.DataType.HasImplTextualEncoding);
          }
        }
      }

        /// <summary>
        /// Escaped names of the in params joined by ", ", for example "a, b"; it is empty without
        /// in params and cached on first read.
        /// </summary>
        public string Arguments
        {
          get
          {
            if (mArguments == null)
            {
              StringBuilder res = new StringBuilder();
              bool not_first = false;
              foreach (ParameterAccessor param in InParams)
              {
                if (not_first)
                {
                  res.Append(", ");
                }

                res.Append(param.EscapedName);

                not_first = true;
              }

              mArguments = res.ToString();
            }

            return mArguments;
          }
        }

        /// <summary>
        /// Walks mParams in declaration order. Out-only params get "out" and in-out ones get "ref",
        /// both typed from the out accessor as read-write. In-only params are typed read-only.
        /// classType is true, so non-encoded complex types use the implementation class reference
        /// rather than an interface. With Impl encoding the proxy name argument is never returned.
        /// </summary>
        public string ProviderImplementationFormalParams
        {
          get
          {
            if (mProviderImplementationFormalParams == null)
            {
              StringBuilder res = new StringBuilder();
              bool not_first = false;
              ParameterAccessor paramAccessor;
              foreach (ParameterData param in Params)
              {
                if (not_first)
                {
                  res.Append(", ");
                }

                paramAccessor = null;
                if (param.InParam == null)
                {
                  paramAccessor = param.OutParam;
                  res.Append("out ");
                  res.Append(
                    GetParamType(paramAccessor.DataType, Namespace + Name + "_Type." + paramAccessor.ProxyName, Encoding.Impl, true, true, false, paramAccessor.IsOptional));
                }
                else if (param.OutParam != null)
                {
                  paramAccessor = param.OutParam;
                  res.Append("ref ");
                  res.Append(
                    GetParamType(paramAccessor.DataType, Namespace + Name + "_Type." + paramAccessor.ProxyName, Encoding.Impl, true, true, false, paramAccessor.IsOptional));
                }
                else
                {
                  paramAccessor = param.InParam;
                  res.Append(
                    GetParamType(paramAccessor.DataType, Namespace + Name + "_Type." + paramAccessor.ProxyName, Encoding.Impl, false, true, false, paramAccessor.IsOptional));
                }

                res.Append(" ");
                res.Append(paramAccessor.EscapedName);

                not_first = true;
              }

              mProviderImplementationFormalParams = res.ToString();
            }

            return mProviderImplementationFormalParams;
          }
        }

        /// <summary>
        /// Matches ProviderImplementationFormalParams entry for entry, using local value names. For
        /// a (in), b (out) and c (in-out) it gives "a_Value, out b_Value, ref c_Value". It uses the
        /// plain Name, not the escaped one.
        /// </summary>
        public string ProviderImplementationArguments
        {
          get
          {
            if (mProviderImplementationArguments == null)
            {
              StringBuilder res = new StringBuilder();
              bool not_first = false;
              foreach (ParameterData param in Params)
              {
                if (not_first)
                {
                  res.Append(", ");
                }

                if (param.InParam == null)
                {
                  res.Append("out " + param.OutParam.Name + "_Value");
                }
                else if (param.OutParam != null)
                {
                  res.Append("ref " + param.OutParam.Name + "_Value");
                }
                else
                {
                  res.Append(param.InParam.Name + "_Value");
                }


                not_first = true;
              }

              mProviderImplementationArguments = res.ToString();
            }

            return mProviderImplementationArguments;
          }
        }

        public string ReturnTypeImplReference
        {
          get
          {
            // The implementation type of the return value; a void return gives whatever native
            // type the data type reports for void.
            return GetParamType(ReturnType, null, Encoding.Impl, false, true, false, false);
          }
        }

        /// <summary>
        /// Appends "?" only for optional non-string types: optional "int" becomes "int?", while an
        /// optional string keeps its type as is.
        /// </summary>
        private static string MakeNullable(string paramType, bool isOptional, bool isString)
        {
          return isOptional && ! isString ? paramType + "?" : paramType;
        }

        /// <summary>
        /// Decides in order. Primitives take their native type. Encoded types that have an encoding
        /// of the requested kind are mapped by enc, and encoded types without one fall back to the
        /// native type. Any other type gives its class reference when classType is set, otherwise
        /// its read-write or read-only interface. Symb and the enum branches return
        /// EnumTypeNameNullable without MakeNullable.
        /// </summary>
        private static string GetParamType(DataTypeGenerator.DataTypeAccessor dataType, string proxyInterface, Encoding enc, bool readWrite, bool classType, bool preferRaw, bool isOptional)
        {
          bool isString = GeneratorHelper.IsStringType(dataType.ImplDataType);
          if (dataType.IsPrimitive)
          {
            return MakeNullable(preferRaw ? dataType.RawNativeType : dataType.ImplNativeType, isOptional, isString);
          }

          if (dataType.HasEncoding)
          {
            if (preferRaw ? dataType.HasRawEncoding : dataType.HasImplEncoding)
            {
              switch (enc)
              {
                case Encoding.Proxy:
                  return proxyInterface;

                case Encoding.Impl:
                  return MakeNullable(preferRaw ? dataType.RawNativeType : dataType.ImplNativeType,isOptional, isString);

                case Encoding.Phys:
                  return MakeNullable(dataType.PhysNativeType, isOptional, isString);

                case Encoding.Symb:
                  return dataType.EnumTypeNameNullable;

                case Encoding.Object:
                  if (preferRaw)
                  {
                    if (dataType.HasBothRawEncodings)
                    {
                      return "object";
                    }
                    else if (dataType.HasRawLinearEncoding)
                    {
                      return MakeNullable(dataType.PhysNativeType, isOptional, isString);
                    }
                    else
                    {
                      return dataType.EnumTypeNameNullable;
                    }
                  }
                  else
                  {
                    if (dataType.HasBothImplEncodings)
                    {
                      return "object";
                    }
                    else if (dataType.HasImplLinearEncoding)
                    {
                      return MakeNullable(dataType.PhysNativeType, isOptional, isString);
                    }
                    else
                    {
                      return dataType.EnumTypeNameNullable;
                    }
                  }
              }
            }
            else
            {
              return MakeNullable(preferRaw ? dataType.RawNativeType : dataType.ImplNativeType, isOptional, isString);
            }
          }

          if (classType)
          {
            return dataType.EscapedImplReference;
          }

          return readWrite ? dataType.InterfaceReferenceReadWrite : dataType.InterfaceReferenceReadOnly;
        }

        public DataTypeGenerator.DataTypeAccessor ReturnType
        {
          get; set;
        }

        /// <summary>
        /// Handed to AddContextIdentifiers by every ParameterAccessor constructor, together with
        /// the value entity identifiers.
        /// </summary>
        private static readonly string[] sParameterContextIdentifiers = new string[] 
        {
          "LatestReturnParams_Type",
          "ParamDefaults_Type",
          
          "TimeNS",
          "Result",
          "CallContextBase",
          "CallTime",
          "ReturnTime",
          "SetTimeToAnswer",
          "DeferAnswer",
          "Return",
          "SetDefaultAnswer",
          "Result_Phys",
          "Result_Raw",
          "Result_Symb",
          "State",
          "Side",
          "Consumer",
          "Provider",
          "ReqID",
          "GetProxy",
          "mCallManager",
          "mCallContext",
          "mSide",
          "mConsumer",
          "mProvider",
          "mReqID",
          "mRawInParams",
          "mRawOutParams",
          "PreferOutParameter",
          "CheckContextState",
          "PortIsReal",
        };

        public string ReturnValueProxyName
        {
          get { return "ReturnValueEntity"; }
        }

        public bool HasReturnValue
        {
          // Requires ReturnType to be set first; only a void type tag counts as having no return
          // value.
          get { return ReturnType.ImplDataType.TypeTag != DataTypeType.DtVoid;}
        }

        /// <summary>
        /// One declared parameter. A null InParam marks out-only, a null OutParam marks in-only,
        /// and both set marks in-out. Index is its position in mParams.
        /// </summary>
        internal class ParameterData
        {
          public ParameterData(ParameterAccessor paIn, ParameterAccessor paOut, int index)
          {
            InParam = paIn;
            OutParam = paOut;
            Index = index;
          }

          public int Index
          {
            get; private set;
          }

          public ParameterAccessor InParam
          {
            get; private set;
          }

          public ParameterAccessor OutParam
          {
            get; private set;
          }

          public ParameterAccessor AnyParam
          {
            get { return InParam == null ? OutParam : InParam; }
          }

          public bool HasEncoding
          {
            get
            { return (InParam != null && InParam.DataType.HasEncoding) || (OutParam != null && OutParam.DataType.HasEncoding); }
          }


          public bool IsInOut
          {
            get
            { return (InParam != null && OutParam != null); }
          }

          public bool IsOutOnly
          {
            get
            { return (InParam == null); }
          }

        }

        /// <summary>
        /// The accessor's index counts only in params, while the ParameterData index counts all of
        /// them. For (in a, out b, in c), a and c get in-indices 0 and 1, b gets out-index 0, and
        /// the data indices are 0, 1 and 2.
        /// </summary>
        public void AddInParam(IParameter param, DataTypeGenerator.DataTypeAccessor dta)
        {
          var paccess = new ParameterAccessor(param, dta, mInParams.Count);
          AddInParamAccessor(paccess, dta.HasEncoding, param.Direction);
          mParams.Add(new ParameterData(paccess, null, mParams.Count));
        }

        public void AddOutParam(IParameter param, DataTypeGenerator.DataTypeAccessor dta)
        {
          var paccess = new ParameterAccessor(param, dta, mOutParams.Count);
          AddOutParamAccessor(paccess, dta.HasEncoding, param.Direction);
          mParams.Add(new ParameterData(null, paccess, mParams.Count));
        }

        /// <summary>
        /// Two accessors are made from the same IParameter with separate data types, one for each
        /// direction, but only one ParameterData records them.
        /// </summary>
        public void AddInOutParam(IParameter param, DataTypeGenerator.DataTypeAccessor dtaIn, DataTypeGenerator.DataTypeAccessor dtaOut)
        {
          var paccessIn = new ParameterAccessor(param, dtaIn, mInParams.Count);
          AddInParamAccessor(paccessIn, dtaIn.HasEncoding, param.Direction);

          var paccessOut = new ParameterAccessor(param, dtaOut, mOutParams.Count);
          AddOutParamAccessor(paccessOut, dtaOut.HasEncoding, param.Direction);

          mParams.Add(new ParameterData(paccessIn, paccessOut, mParams.Count));
        }

        private void AddInParamAccessor(ParameterAccessor paIn, bool hasEncoding, ParameterDirection dir)
        {
          mInParams.Add(paIn);
          if (hasEncoding)
          {
            mEncodedInParams.Add(paIn);
          }
          // Only PdImplicitIn qualifies, so an in-out param lands in InParams but never in
          // InOnlyParams; the out side below follows the same rule.
          if (dir == ParameterDirection.PdImplicitIn)
          {
            mInOnlyParams.Add(paIn);
          }
        }

        private void AddOutParamAccessor(ParameterAccessor paOut, bool hasEncoding, ParameterDirection dir)
        {
          mOutParams.Add(paOut);
          if (hasEncoding)
          {
            mEncodedOutParams.Add(paOut);
          }
          if (dir == ParameterDirection.PdImplicitOut)
          {
            mOutOnlyParams.Add(paOut);
          }
        }

        public int ParamCount
        {
          get { return mParams.Count; }
        }
        public IEnumerable<ParameterData> Params
        {
          get { return mParams; }
        }
        public IEnumerable<ParameterAccessor> InParams
        {
          get { return mInParams; }
        }

        public IEnumerable<ParameterAccessor> InOnlyParams
        {
          get { return mInOnlyParams; }
        }

        public IEnumerable<ParameterAccessor> OutParams
        {
          get { return mOutParams; }
        }

        public IEnumerable<ParameterAccessor> OutOnlyParams
        {
          get { return mOutOnlyParams; }
        }

        public IEnumerable<ParameterAccessor> EncodedInParams
        {
          get { return mEncodedInParams; }
        }
        public IEnumerable<ParameterAccessor> EncodedOutParams
        {
          get { return mEncodedOutParams; }
        }

        public bool HasParams
        {
          get
          { return ParamCount > 0; }
        }
        public bool HasInParams
        {
          get { return mInParams.Count > 0; }
        }
        public bool HasOutParams
        {
          get { return mOutParams.Count > 0; }
        }
        public bool HasEncodedParams
        {
          get { return mEncodedInParams.Count + mEncodedOutParams.Count > 0; }
        }
        public bool HasEncodedInParams
        {
          get { return mEncodedInParams.Count > 0; }
        }
        public bool HasEncodedOutParams
        {
          get { return mEncodedOutParams.Count > 0; }
        }
        public bool HasOutParamsOrReturnValue
        {
          get { return HasReturnValue || HasOutParams; }
        }

        /// <summary>
        /// Selects how GetParamType renders an encoded type: implementation native type, phys type,
        /// proxy interface, nullable enum, or the Object form that picks among these.
        /// </summary>
        public enum Encoding
        {
          Impl,
          Phys,
          Proxy,
          Symb,
          Object
        }

        /// <summary>
        /// Name comes from the parameter with no namespace. The index is its position within the in
        /// or the out list, depending on which was being filled.
        /// </summary>
        internal class ParameterAccessor : AccessorHelper
        {
          private IParameter mParameter;
          private int mParameterIndex;

          public DataTypeGenerator.DataTypeAccessor DataType
          {
            get; private set;
          }

          public ParameterAccessor(IParameter param, DataTypeGenerator.DataTypeAccessor dta, int paramIndex)
            : base(param.Name, null, dta.Context, null, null)
          {
            mParameter = param;
            DataType = dta;
            mParameterIndex = paramIndex;

            AddContextIdentifiers(sParameterContextIdentifiers);
            AddContextIdentifiers(sValueEntityIdentifiers);
          }

          public string ProxyName
          {
            // For parameter Speed this is "SpeedValueProxy"; the value entity name below follows
            // the same pattern.
            get { return this.Name + "ValueProxy"; }
          }

          public string ValueEntityName
          {
            get { return this.Name + "ValueEntity"; }
          }

          public int ParameterIndex
          {
            get { return mParameterIndex; }
          }

          public bool IsOptional
          {
            get { return mParameter.IsOptional; }
          }

          public string ImplTypeName
          {
            get
            {
              // The three type names differ only in encoding and raw preference; none uses the
              // proxy or class-type paths.
              return GetParamType(this.DataType, null, Encoding.Impl, false, false, false,IsOptional);
            }
          }

          public string RawTypeName
          {
            get
            {
              return GetParamType(this.DataType, null, Encoding.Impl, false, false, true,IsOptional);
            }
          }

          public string PhysTypeName
          {
            get
            {
              return GetParamType(this.DataType, null, Encoding.Phys, false, false, false,IsOptional);
            }
          }

          public ParameterVariationInfo ImplParamInfo
          {
            get
            {
              // A fresh info object per read, fixed to Impl and non-raw.
              return new ParameterVariationInfo(this, Encoding.Impl, false);
            }
          }

          /// <summary>
          /// These flags test only the impl encodings, whereas ParameterData.HasEncoding and
          /// InitPhysCombos test the data type's general flags.
          /// </summary>
          public bool HasEncoding
          {
            get { return this.DataType.HasImplEncoding; }
          }
          public bool HasLinearEncoding
          {
            get { return DataType.HasImplLinearEncoding; }
          }
          public bool HasTextualEncoding
          {
            get { return DataType.HasImplTextualEncoding; }
          }
          public bool HasBothEncodings
          {
            get { return HasLinearEncoding && HasTextualEncoding; }
          }
          public DataTypeGenerator.EncodingsAccessor TextualEncoding
          {
            get { return DataType.ImplTextualEncoding; }
          }
        }
    }

    /// <summary>
    /// Keyed by prototype id so that a prototype reached more than once is generated only once.
    /// </summary>
    private Dictionary<UInt64, PrototypeAccessor> mPrototypes;
    private GeneratorContext mContext;

    public void Initialize(GeneratorContext context)
    {
      mContext = context;
      mPrototypes = new Dictionary<ulong, PrototypeAccessor>();
    }

    public int Effort
    {
      // Equals the number of per-prototype progress steps Generate publishes after its initial
      // call.
      get { return mPrototypes.Count; }
    }

    public string Generate(IProgressPublisher progressPublisher)
    {
      // With no prototypes no file is created, and null is returned instead of a path.
      if (mPrototypes.Count == 0)
      {
        return null;
      }

      progressPublisher.PublishProgress(0, StringResources.ProgressStatusPrototypes);
      string temp_file = GetTempFile("proto", mContext.ContextID);
      // The writer is closed by the using block before the path is returned. Prototypes are
      // written in the dictionary's enumeration order after the shared internals section.
      using (StreamWriter writer = new StreamWriter(temp_file))
      {
        TemplateEngine engine = TemplateEngine.CreateFromResource("ZenraRo.FBTypeLibGenerator.Templates.Prototypes.txt");
        writer.Write(engine.InstantiateTemplate("PrototypeInternals"));
        foreach (PrototypeAccessor proto in mPrototypes.Values)
        {
          writer.Write(engine.InstantiateTemplate("Prototype", proto));

          progressPublisher.PublishProgress(1, null);
        }
      }

      return temp_file;
    }

    internal PrototypeAccessor AddPrototype(IFunctionPrototype prototype, GeneratorContext context, string valueEntityPath)
    {
      PrototypeAccessor res = null;
      // A repeated id returns the existing accessor, and the new call's context and
      // valueEntityPath are ignored.
      if (mPrototypes.TryGetValue(prototype.Id, out res))
      {
        return res;
      }

      res = new PrototypeAccessor(prototype, context, valueEntityPath);
      mPrototypes.Add(prototype.Id, res);

      // Data types are collected with the generator's stored context, not with the context
      // argument, which only reaches the accessor's constructor.
      DataTypeGenerator dtGen = mContext.DataTypeGenerator;

      foreach (IParameter param in prototype.Parameters)
      {
        // Directions other than the three cases add nothing. Collection paths are tagged "#in#" or
        // "#out#" plus the name, so an in-out parameter is collected twice.
        switch (param.Direction)
        {
          case ParameterDirection.PdImplicitIn:
            res.AddInParam(param, dtGen.CollectDataTypes(mContext, param.DataType, valueEntityPath, "#in#" + param.Name, false));
            break;

          case ParameterDirection.PdImplicitOut:
            res.AddOutParam(param, dtGen.CollectDataTypes(mContext, param.DataType, valueEntityPath, "#out#" + param.Name, false));
            break;
          case ParameterDirection.PdInOut:
            res.AddInOutParam(param, 
              dtGen.CollectDataTypes(mContext, param.DataType, valueEntityPath, "#in#" + param.Name, false),
              dtGen.CollectDataTypes(mContext, param.DataType, valueEntityPath, "#out#" + param.Name, false));
            break;

        }

      }

      // The return type is set only after all parameters have been added. It is collected under
      // "#out#ReturnValue", matching the out naming used for parameters.
      res.ReturnType = dtGen.CollectDataTypes(mContext, prototype.Result, valueEntityPath, "#out#ReturnValue", false);

      return res;
    }
  }
}

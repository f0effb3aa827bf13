/*
 * Decides whether the generated type library assembly is stale and, if so, rebuilds it.
 * GenerateTypeLibraries builds a GeneratorContext from the loaded library, has it produce source
 * files, compiles them into the target assembly and stamps the assembly with a generation ID.
 * IsLibraryGenerationNecessary compares that stored ID with a freshly built one. FunctionGenerator
 * and ParticipantGenerator are sub-generators: Initialize must run before AddFunction or
 * AddParticipant, Effort reports the number of queued items, and Generate writes one temporary
 * source file from embedded templates. Progress is one counter, mProgress, scaled against mEffort.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Reflection;
using System.CodeDom.Compiler;
using ZenraRo.FunctionBus;
using static ZenraRo.FunctionBus.DataModelComponent;
using JaldaNex.TypeLibGenerator;
using Vector.TemplateBasedGenerator;
using ZenraRo.FunctionBus.Utils;


namespace ZenraRo.FBTypeLibGenerator
{
	/// <summary>
	/// FBTypeLibGenerator
	/// </summary>
	public class FBTypeLibGenerator : GeneratorBase, IProgressPublisher
	{
		#region Constructors

		public FBTypeLibGenerator(IMessageHandler messageHandler)
			: base(messageHandler)
		{
		}

		#endregion

		#region IGenerator

		/// <summary>
		/// Indicates whether generation of type libraries is necessary.
		/// </summary>
		public bool IsLibraryGenerationNecessary(string assemblyFileName)
		{
			// The server-only check comes before ForceGeneration, so forcing has no effect on a
			// server.
			if (DotNetVersion == DotNetVersionType.dnvServerOnly)
			{
				// no generation necessary on server -> return false
				return false;
			}

			if (ForceGeneration)
			{
				return true;
			}
			if (!File.Exists(assemblyFileName))
			{
				return true;
			}

			// Any difference in the ID string triggers a rebuild, for example when one library
			// part's version changes or this generator assembly is replaced.
			return ReadGenerationID(assemblyFileName) != CreateGenerationID();
		}	//	IsLibraryGenerationNecessary

		/// <summary>
		/// Generate type libraries 
		/// </summary>
		/// <param name="assemblyFileName"></param>
		/// <returns></returns>
		public GenerationResult GenerateTypeLibraries(string assemblyFileName)
		{
			GenerationResult result;

			try
			{
				if (DotNetVersion == DotNetVersionType.dnvServerOnly)
				{
					// nothing to compile on server
					result = GenerationResult.grLibrariesNotRequired;
				}
				else
				{
					// initialize performance monitor
					int generateStartTicks = Environment.TickCount;

					PublishProgress(0, StringResources.ProgressStatusInitializing);

					// The context wraps the currently loaded function bus library, so its content
					// decides what is generated.
					GeneratorContext context = new GeneratorContext(DataModelComponent.LibraryManager.Library);

					// The two extra units are the initial step below and the final jump to 100%.
					// For example, a context effort of 8 gives mEffort 10, so the first step
					// reports 1*100/10 = 10%.
					mEffort = 2 + context.Effort;

					PublishProgress(1, StringResources.ProgressStatusGenerating);
					string[] sourceFiles = context.Generate(this);

					// get end ticks of generation phase
					int generateEndTicks = Environment.TickCount;

					PublishProgress(0, StringResources.ProgressStatusCompiling);
					// With no source files nothing is compiled, yet the generation ID is still
					// written below.
					if ((sourceFiles != null) && (sourceFiles.Length > 0))
						CompileAssembly(assemblyFileName, sourceFiles);

					// Forcing progress to the full effort makes the last report exactly 100%,
					// whatever the sub-generators reported.
					mProgress = mEffort;
					PublishProgress(0, StringResources.ProgressStatusFinished);

					// create a unique generation key
					WriteGenerationID(assemblyFileName, CreateGenerationID());

					// get end ticks of compile phase
					int compileEndTicks = Environment.TickCount;

					// Both values are milliseconds from Environment.TickCount. The compile span
					// also includes writing the generation ID.
					GenerateDuration = generateEndTicks - generateStartTicks;
					CompileDuration  = compileEndTicks - generateEndTicks;
					result = GenerationResult.grNewLibraries;
				}
			}
			catch (Exception e)
			{
				// Every failure reaches callers as a GeneratorException, with the message kept and
				// the original as the inner exception.
				throw new GeneratorException(e.Message, e);
			}
			return result;
		}

		#endregion

		#region Performance monitor

		public int GenerateDuration { get; private set; }
		public int CompileDuration  { get; private set; }

		#endregion Performance monitor

		int mProgress = 0;
		int mEffort = 2;
		string mLastMessage = null;

		/// <summary>
		/// This key starts every generation ID, so changing it makes every existing library look
		/// stale.
		/// </summary>
		static string sGeneratorKey = "FBTypeLibGenerator(2.0.7):";

		public void PublishProgress(int subprogress, string message)
		{
			mProgress += subprogress;

			// Integer percentage of mProgress over mEffort. Values are truncated, e.g. 3 of 7
			// gives 42.
			ProgressEventArgs args = new ProgressEventArgs(mProgress * 100 / mEffort);
			// A null message falls back to the message passed in the preceding call, so per-item
			// steps keep showing the current phase text.
			args.Message = (message != null) ? message : mLastMessage;
			FireProgressChanged(this, args);
			mLastMessage = message;
		}

		/// <summary>
		/// create generation key (as string)
		/// </summary>
		/// <returns></returns>
		private string CreateGenerationID()
		{
			// use the following information to create a key:
			// - version strings of all loaded data model files used
			List<string> versions = new List<string>();

			foreach (ILibraryPart part in LibraryManager.Library.Parts)
			{
				// Each entry pairs a part's file path with its version, so moving a file changes
				// the ID even when its version does not.
				versions.Add(part.FilePath + ':' + part.Version);
			}
				
			// sort result to make it independent of iteration order
			versions.Sort();

			StringBuilder id = new StringBuilder(sGeneratorKey);
			// Including this assembly's full name, which contains its version, ties the ID to the
			// generator build.
			id.Append(Assembly.GetAssembly(typeof(FBTypeLibGenerator)).FullName);
			id.Append('|');
			id.Append(DotNetVersion);
			id.Append('|');

			foreach (string currVersion in versions)
			{
				id.Append(currVersion);
				id.Append('|');
			}
			return id.ToString();
		}	//	CreateGenerationID

	}	//	FBTypeLibGenerator

	internal class FunctionGenerator : GeneratorHelper, ISubGenerator
	{
		#region FunctionAccessors

		#region FunctionAccessor

		/// <summary>
		/// Pairs a function with its prototype accessor and the port-based value entity path used
		/// to configure that prototype.
		/// </summary>
		internal class FunctionAccessor : COAccessorBase
		{
			#region Constructor

			public FunctionAccessor(IFunction function, PrototypeGenerator.PrototypeAccessor pa, GeneratorContext context, string valueEntityPath)
				: base(function, context)
			{
				mFunction = function;
				mPrototype = pa;
				mValueEntityPath = valueEntityPath;
			}

			#endregion Constructor

			#region Methods

			/// <summary>
			/// prepare before code generation
			/// </summary>
			public void Prepare()
			{
				// Must run before the "Function" template is instantiated for this accessor, as
				// Generate does.
				mPrototype.Configure(mValueEntityPath);
			}	//	Prepare

			#endregion Methods

			#region Properties

			/// <summary>
			/// associated IFunction object
			/// </summary>
			public IFunction Function
			{
				get { return mFunction; }
			}

			/// <summary>
			/// associated prototype accessor
			/// </summary>
			public PrototypeGenerator.PrototypeAccessor Prototype
			{
				get { return mPrototype; }
			}

			#endregion Properties

			#region Data members

			private IFunction mFunction;
			private PrototypeGenerator.PrototypeAccessor mPrototype;
			private string mValueEntityPath;

			#endregion Data members

			#region PortAccessor

			protected override COAccessorBase.PortAccessor CreatePortAccessor(IPort port)
			{
				return new FunctionPortAccessor(this, port);
			}	//	CreatePortAccessor

			internal class FunctionPortAccessor : COAccessorBase.PortAccessor
			{
				/// <summary>
				/// These identifiers are registered for every function port accessor; all instances
				/// share the same array.
				/// </summary>
				private static readonly string[] sFunctionPortContextIdentifiers =
					new string[] { PathSeparators.cClientSideIndicator, PathSeparators.cServerSideIndicator, "all", "GetPort"};
				public FunctionPortAccessor(FunctionAccessor parentAccessor, ZenraRo.FunctionBus.IPort port)
					: base(parentAccessor, port, "fctport")
				{
					AddContextIdentifiers(sFunctionPortContextIdentifiers);
				}	//	ctor

				public override bool RawInParams
				{
					get
					{
						// Requires the source FEP to be an IFunctionFEP; otherwise the cast yields
						// null and the call throws. In-params are read from the source side, while
						// out and default params below are read from the target side.
						IFunctionFEP fep = Port.SourceFEP as IFunctionFEP;

						return fep.EffectiveInParamsValueRepresentation() == ValueRepresentation.vrRaw;
					}
				}	//	RawInParams

				public override bool RawOutParams
				{
					get
					{
						IFunctionFEP fep = Port.TargetFEP as IFunctionFEP;

						return fep.EffectiveOutParamsValueRepresentation() == ValueRepresentation.vrRaw;
					}
				}	//	RawOutParams

				public override bool RawDefaultParams
				{
					get
					{
						IFunctionFEP fep = Port.TargetFEP as IFunctionFEP;

						return fep.EffectiveDefaultParamsValueRepresentation() == ValueRepresentation.vrRaw;
					}
				}	//	RawDefaultParams
			}	//	FunctionPortAccessor

			#endregion PortAccessor
		}

		#endregion FunctionAccessor

		#endregion FunctionAccessors

		#region Assembly content generation

		#region IFunctionBusLibraryByPort implementation

		public void AddFunction(IFunction function)
		{
			PrototypeGenerator pg = mContext.PrototypeGenerator;
			IPort port = GetAnyPort(function);
			// get the context
			string valueEntityPath = (port != null) ? "fctport#" + port.Path : null;

			// The prototype is registered with the context's shared PrototypeGenerator, and the
			// same path is then handed to the function accessor for Prepare.
			PrototypeGenerator.PrototypeAccessor pa = pg.AddPrototype(function.Prototype,
																	  mContext,
																	  valueEntityPath);

			FunctionAccessor fa = new FunctionAccessor(function, pa, mContext, valueEntityPath);
			mFunctions.Add(fa);
			// The function's name is registered with the shared context, like participant names
			// below.
			mContext.AddName(fa.Name);
		}
		#endregion

		List<FunctionAccessor> mFunctions;
		GeneratorContext mContext;

		public void Initialize(GeneratorContext context)
		{
			mContext = context;
			mFunctions = new List<FunctionAccessor>();
		}	//	Initialize

		public int Effort
		{
			// One progress unit per function, matching the single PublishProgress(1) call per
			// function in Generate.
			get { return mFunctions.Count; }
		}

		public string Generate(IProgressPublisher progressPublisher)
		{
			// With no functions, no temp file is created and null is returned.
			if (mFunctions.Count == 0) return null;

			string sourceFile = GetTempFile("fct", mContext.ContextID);
			
			using (StreamWriter writer = new StreamWriter(sourceFile))
			{
				progressPublisher.PublishProgress(0, StringResources.ProgressStatusServices);
				TemplateEngine engine = TemplateEngine.CreateFromResource(
					"ZenraRo.FBTypeLibGenerator.Templates.Functions.txt");

				// generate class with helper functions needed by port agents interfaces
				writer.Write(engine.InstantiateTemplate("FunctionInternals", new Object[] { }));

				foreach (FunctionAccessor fa in mFunctions)
				{
					fa.Prepare();
					writer.Write(engine.InstantiateTemplate("Function", new Object[] { fa }));
					progressPublisher.PublishProgress(1, null);
				}
			}
			return sourceFile;
		}	//	Generate

		#endregion Assembly content generation
	}

	#region Participant type accessors

	internal class ParticipantGenerator : GeneratorHelper, ISubGenerator
	{
		#region ParticipantAccessors
		
		internal class ParticipantAccessor : AccessorHelper
		{
			public ParticipantAccessor(IParticipant participant, GeneratorContext context) 
				: base(participant.Name, participant.Namespace, context, null, null)
			{ Participant = participant; }

			public IParticipant Participant { get; private set; }

			/// <summary>
			/// For example, Namespace "A.B" yields "global::NetworkDB.A.B".
			/// </summary>
			public string NamespaceReference { get { return "global::NetworkDB." + Namespace; } }
		}

		#endregion ParticipantAccessors

		#region Assembly content generation

		List<ParticipantAccessor> mParticipants;
		GeneratorContext mContext;

		#region IFunctionBusLibraryByPort implementation

		public void AddParticipant(IParticipant participant)
		{
			ParticipantAccessor pa = new ParticipantAccessor(participant, mContext);
			mParticipants.Add(pa);
			mContext.AddName(pa.Name);
		}
		#endregion

		public void Initialize(GeneratorContext context)
		{
			mContext = context;
			mParticipants = new List<ParticipantAccessor>();
		}	//	Initialize

		public int Effort
		{
			get { return mParticipants.Count; }
		}

		/// <summary>
		/// Unlike the function generator, this writes a file containing the internals class even
		/// when no participants were added.
		/// </summary>
		public string Generate(IProgressPublisher progressPublisher)
		{
			progressPublisher.PublishProgress(0, StringResources.ProgressStatusParticipants);

			string sourceFile = GetTempFile("ptcp", mContext.ContextID);

			using (StreamWriter writer = new StreamWriter(sourceFile))
			{
				TemplateEngine engine = TemplateEngine
					.CreateFromResource("ZenraRo.FBTypeLibGenerator.Templates.Participants.txt");

				// generate class with helper functions needed by proxy agents interfaces
				writer.Write(engine.InstantiateTemplate("ParticipantInternals", new Object[] { }));

				foreach (ParticipantAccessor pa in mParticipants)
				{
					writer.Write(engine.InstantiateTemplate("ParticipantClass", new Object[] { pa }));
					// Each participant adds one unit, matching its Effort count.
					progressPublisher.PublishProgress(1, null);
				}
			}
			return sourceFile;
		}	//	Generate

		#endregion Assembly content generation
	}

	#endregion Participants type accessors
}

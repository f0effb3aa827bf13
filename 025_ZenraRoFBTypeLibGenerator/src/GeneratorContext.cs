/*
 * Collects the communication objects and participants of one function bus library, hands them to a
 * fixed set of sub-generators, and gathers the temp files those sub-generators produce. The
 * constructor registers the sub-generators in generation order and the binding block generators by
 * binding type. It initializes each one with this context and only then distributes objects, so
 * every generator holds the context before it receives data. The generators share the name counts
 * and top-level namespace set kept here. Generate runs the sub-generators in registration order
 * and collects their file names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using ZenraRo.FunctionBus;
using Vector.TemplateBasedGenerator;

namespace ZenraRo.FBTypeLibGenerator
{
	internal class GeneratorContext
	{
		public GeneratorContext(IFunctionBusLibrary lib)
		{
			this.Library = lib;
			// Post-increment of a static counter, so the first context gets 0 and the next gets 1;
			// the ID is passed to GetTempFile.
			this.ContextID = sNextContextID++;

			// List order is generation order: Generate and Effort walk this list, so utilities
			// output comes first and participants last.
			mSubGenerators = new List<ISubGenerator>();
			mSubGenerators.Add(mUtilitiesGenerator);
			mSubGenerators.Add(mDataTypeGenerator);
			mSubGenerators.Add(mPrototypeGenerator);
			mSubGenerators.Add(mSignalGenerator);
			mSubGenerators.Add(mPDUGenerator);
			mSubGenerators.Add(mFunctionGenerator);
			mSubGenerators.Add(mServiceGenerator);
			mSubGenerators.Add(mParticipantGenerator);

			mBindingBlockGenerators = new Dictionary<BindingType, IBindingBlockGenerator>();
			mBindingBlockGenerators.Add(BindingType.ABSTRACT, mAbstractBindingGenerator);
			mBindingBlockGenerators.Add(BindingType.SOMEIP, mSomeIPBindingGenerator);

			foreach (ISubGenerator generator in mSubGenerators)
				generator.Initialize(this);

			foreach (IBindingBlockGenerator generator in mBindingBlockGenerators.Values)
				generator.Initialize(this);

			// Hidden objects, and those with no connected or stimulated endpoint, are skipped
			// entirely, including their namespace.
			foreach (ICommunicationObject co in lib.CommunicationObjects)
			{
				if (HasSimulatedPorts(co) && !co.IsHidden)
				{
					COType coType = co.ObjectType;
					switch (coType)
					{
						case COType.Service:
							mServiceGenerator.AddService(co as IService);
							break;
						case COType.Signal:
							// Signals, functions and PDUs are added only when they have no parent
							// object; services are added whatever their parent.
							if (co.ParentCO == null)
								mSignalGenerator.AddSignal(co as ISignal);
							break;
						case COType.Function:
							if (co.ParentCO == null)
								mFunctionGenerator.AddFunction(co as IFunction);
							break;
						case COType.PDU:
							if (co.ParentCO == null)
								mPDUGenerator.AddPDU(co as IPDU);
							break;
					}
					// Runs for every qualifying object of application usage, whatever its type,
					// including types the switch ignores.
					if (co.UsageType == COUsageType.Application)
						AddNamespace(AccessorHelper.EscapeIdentifier(co.Namespace.Name));
				}
			}

			foreach (IParticipant p in lib.Participants)
			{
				if (p.IsUsableInAPIs)
				{
					mParticipantGenerator.AddParticipant(p);
					AddNamespace(AccessorHelper.EscapeIdentifier(p.Namespace.Name));
				}
			}
		}

		/// <summary>
		/// Returns true at the first source or target endpoint that is connected or stimulated; an
		/// object with no endpoints yields false.
		/// </summary>
		private bool HasSimulatedPorts(ICommunicationObject co)
		{
			foreach (IFunctionalEndPoint fep in co.SourceFEPs)
			{
				if ((fep.State == FEPState.Connected) || (fep.State == FEPState.Stimulated))
					return true;
			}

			foreach (IFunctionalEndPoint fep in co.TargetFEPs)
			{
				if ((fep.State == FEPState.Connected) || (fep.State == FEPState.Stimulated))
					return true;
			}

			return false;
		}

		public long ContextID { get; private set; }

		public int Effort
		{
			get
			{
				int result = 0;
				// Sums the sub-generator efforts only; binding block generators add nothing, and
				// the utilities generator contributes 1.
				foreach (ISubGenerator gen in mSubGenerators)
					result += gen.Effort;
				return result;
			}
		}

		public string[] Generate(IProgressPublisher progressPublisher)
		{
			List<string> tempFiles = new List<string>();
			foreach (ISubGenerator gen in mSubGenerators)
			{
				string tempFileName = gen.Generate(progressPublisher);
				// A sub-generator that returns null adds no file, so the array can be shorter than
				// the sub-generator list.
				if (tempFileName != null)
					tempFiles.Add(tempFileName);
			}
			return tempFiles.ToArray();
		}

		public DataTypeGenerator DataTypeGenerator { get { return mDataTypeGenerator; } }

		public PrototypeGenerator PrototypeGenerator { get { return mPrototypeGenerator; } }

		public SignalGenerator SignalGenerator { get { return mSignalGenerator; } }

		public PDUGenerator PDUGenerator { get { return mPDUGenerator; } }

		public ServiceGenerator ServiceGenerator { get { return mServiceGenerator; } }

		public IBindingBlockGenerator GetBindingBlockGenerator(BindingType bindingType)
		{
			IBindingBlockGenerator result = null;
			// TryGetValue leaves result null for an unregistered binding type, so callers get null
			// rather than an exception.
			mBindingBlockGenerators.TryGetValue(bindingType, out result);
			return result;
		}

		public string[] BindingBlockNames
		{
			get
			{
				// Built on first access and cached; later calls return the same array instance, so
				// changes a caller makes to it persist.
				if (mBindingBlockNames == null)
				{
					List<string> blockNames = new List<string>();
					foreach (KeyValuePair<BindingType, IBindingBlockGenerator> kvp in mBindingBlockGenerators)
						blockNames.Add(kvp.Value.Name);
					mBindingBlockNames = blockNames.ToArray();
				}
				return mBindingBlockNames;
			}
		}

		/// <summary>
		/// Writes the GlobalUtilities template from the embedded Utilities resource into a temp
		/// file; Initialize must run first because Generate reads mContext.
		/// </summary>
		class UtilitiesGenerator : ISubGenerator
		{
			private GeneratorContext mContext = null;

			public void Initialize(GeneratorContext context)
			{
				mContext = context;
			}

			public string Generate(IProgressPublisher progressPublisher)
			{
				string tempFile = GeneratorHelper.GetTempFile("util", mContext.ContextID);
				using (StreamWriter writer = new StreamWriter(tempFile))
				{
					TemplateEngine engine = TemplateEngine.CreateFromResource("ZenraRo.FBTypeLibGenerator.Templates.Utilities.txt");
					writer.Write(engine.InstantiateTemplate("GlobalUtilities"));
				}
				// Reports one unit, which matches its Effort of 1.
				progressPublisher.PublishProgress(1, null);
				return tempFile;
			}

			public int Effort { get { return 1; } }
		}

		UtilitiesGenerator mUtilitiesGenerator = new UtilitiesGenerator();

		DataTypeGenerator mDataTypeGenerator = new DataTypeGenerator();
		PrototypeGenerator mPrototypeGenerator = new PrototypeGenerator();
		SignalGenerator mSignalGenerator = new SignalGenerator();
		ServiceGenerator mServiceGenerator = new ServiceGenerator();
		FunctionGenerator mFunctionGenerator = new FunctionGenerator();
		PDUGenerator mPDUGenerator = new PDUGenerator();
		ParticipantGenerator mParticipantGenerator = new ParticipantGenerator();

		AbstractBindingGenerator mAbstractBindingGenerator = new AbstractBindingGenerator();
		SomeIPBindingGenerator mSomeIPBindingGenerator = new SomeIPBindingGenerator();

		private Dictionary<BindingType, IBindingBlockGenerator> mBindingBlockGenerators;
		private string[] mBindingBlockNames;

		public IFunctionBusLibrary Library { get; private set; }

		internal void AddName(string name)
		{
			if (mNameCount.ContainsKey(name))
				mNameCount[name]++;
			else
				mNameCount.Add(name, 1);
		}

		internal bool IsUniqueName(string name)
		{
			int count;
			// True only when the name was added exactly once, and an unrecorded name gives false.
			// Example: calling AddName("X") twice makes the count 2, so IsUniqueName("X") returns
			// false.
			return (mNameCount.TryGetValue(name, out count) && (count < 2));
		}

		internal void AddNamespace(string ns)
		{
			// Duplicates are ignored, so each namespace is stored once.
			if (!mTopLevelNamespaces.Contains(ns))
				mTopLevelNamespaces.Add(ns);
		}

		internal bool HasTopLevelNamespace(string name)
		{
			return mTopLevelNamespaces.Contains(name);
		}

		private Dictionary<string, int> mNameCount = new Dictionary<string, int>();
		private HashSet<string> mTopLevelNamespaces = new HashSet<string>();

		private List<ISubGenerator> mSubGenerators;
		private static long sNextContextID;
	}
}

/*
 * Walks a library read-only, with each provider's completion-phase visitor registered, and refills
 * the implementation cache of every visited model object that has one. The library is stored in
 * the inherited field before descending.
 */
using System.Collections.Generic;
using ZenraRo.FunctionBus.ApiImpl;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
	#region RefillCachesVisitor

	internal sealed class RefillCachesVisitor : LibraryVisitor
	{
		public RefillCachesVisitor(List<IAdditionalPersistencyProvider> providers) : base(providers, null)
		{
			foreach (IAdditionalPersistencyProvider provider in providers)
			{
				providerVisitors[provider.ProviderType] = provider.CreateVisitor(this, VisitPhase.Completion, null);
			}
			visitReadOnly = true;
		}

		public override void Visit(IFunctionBusLibrary node)
		{
			library = node;
			base.Visit(node);
		}

		public override void Visit(IFBModelObject node)
		{
			base.Visit(node);
			IFunctionObjectBase fObj = (IFunctionObjectBase)node;
			if (fObj.HasImplCache())
			{
				fObj.RefillImplCache();
			}
		}
	 }

	#endregion RefillCachesVisitor
}

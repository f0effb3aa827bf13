/*
 * Binding generator contract: receive the shared context, then expose a block name.
 */
using System;

namespace ZenraRo.FBTypeLibGenerator
{
	interface IBindingBlockGenerator
	{
		void Initialize(GeneratorContext context);
		String Name { get; }
	}
}

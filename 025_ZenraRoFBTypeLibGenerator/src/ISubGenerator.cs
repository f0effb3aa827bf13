/*
 * Sub-generator contract: take the context, return a temp file name or null, and report effort.
 */
using System;

namespace ZenraRo.FBTypeLibGenerator
{
	interface ISubGenerator
	{
		void Initialize(GeneratorContext context);
		String Generate(IProgressPublisher progressPublisher);

		int Effort { get; }
	}
}

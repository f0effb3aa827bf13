// Stand-in for the host's run-time environment kind (namespace ZenraRo.TraceAnalysisLib): where a debugged program runs.
namespace ZenraRo.TraceAnalysisLib
{
    public enum RuntimeEnvironment
    {
        /// <summary>A node program of the simulation.</summary>
        eSimulationNode,

        /// <summary>A test module.</summary>
        eTestModule,

        /// <summary>A test configuration (test units in C).</summary>
        eCEnvironment
    }
}

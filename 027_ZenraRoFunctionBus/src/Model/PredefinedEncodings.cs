namespace ZenraRo.FunctionBus
{
    /// <summary>
    /// Names of the predefined encodings and members of the simulation data types.
    /// </summary>
    public static class PredefinedEncodings
    {
        public const string cVSIMSimulatorMode = "SimulatorMode";
    }
}

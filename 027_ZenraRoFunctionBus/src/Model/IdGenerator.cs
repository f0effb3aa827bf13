namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// Hands out the ids of the model objects; the part version being loaded forms the high word.
    /// </summary>
    public static class IdGenerator
    {
        private static uint sPartVersion;
        private static uint sCounter;

        public static void SetCurrentPartVersion(uint version)
        {
            sPartVersion = version;
        }

        public static ulong GetNextId()
        {
            return ((ulong)sPartVersion << 32) | ++sCounter;
        }
    }
}

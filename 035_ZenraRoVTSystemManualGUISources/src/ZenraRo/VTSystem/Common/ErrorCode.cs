namespace ZenraRo.VTSystem.Common
{
    /// <summary>
    /// Return codes of the rack function calls.
    /// </summary>
    public static class ErrorCode
    {
        public const int NoError = 0;
    }
}

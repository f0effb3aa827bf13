namespace ZenraRo.SensorConfigurator.Source.Common.CopyPaste
{
    /// <summary>
    /// Interface for an object which can be copied.
    /// </summary>
    internal interface ICopyable
    {
        /// <summary>
        /// Copies this object and eventually child objects.
        /// </summary>
        /// <returns>The copied object.</returns>
        object Copy();
    }
}

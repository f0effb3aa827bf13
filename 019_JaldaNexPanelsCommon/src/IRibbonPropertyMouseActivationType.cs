namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Ribbon property Activation
    /// </summary>
    public interface IRibbonPropertyMouseActivationType
    {
        /// <summary>
        /// Mouse activation type, with its hint text.
        /// </summary>
        ActivationType Activation { get; set; }
        string ActivationHint { get; }
    }

}

namespace JaldaNex.StateMonitor.Rendering
{
    /// <summary>
    /// The numbers of the scenes that RenderingFactory.CreateScene stacks (higher ones on top).
    /// </summary>
    internal static class ColorNumbering
    {
        internal const int RectState = 1;
        internal const int Frame = 2;
    }
}

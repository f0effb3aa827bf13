namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    /*
        This interface serves for modules that support a Highlighted status, which can be true or false.
        Typically used by controllers to inform the views whether to show any highlighting or not.
    */
    public interface IHighlightableComponent
    {
        /// <summary>
        /// Controllers set this flag and views read it to decide whether to draw highlighting.
        /// </summary>
        bool Highlighted { get; set; }
        string Name { get; }
    }
}

/*
 * Base for drawable shapes; each starts with its own new VectorPaint.
 */
namespace ZenraRo.SensorConfigurator.Source.VectorGraphics.Common
{
    public abstract class VectorObject
    {
        protected VectorObject()
        {
            Paint = new VectorPaint();
        }

        public VectorPaint Paint { get; set; }
    }
}

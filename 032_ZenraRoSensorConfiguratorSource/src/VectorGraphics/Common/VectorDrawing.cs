/*
 * Ordered list of vector objects that make up one picture; insertion order is draw order on the
 * canvas, so later additions paint over earlier ones.
 */
using System.Collections.Generic;

namespace ZenraRo.SensorConfigurator.Source.VectorGraphics.Common
{
    public class VectorDrawing
    {
        public VectorDrawing()
        {
            VectorObjects = new List<VectorObject>();
        }

        public List<VectorObject> VectorObjects { get; private set; }

        public void AddVectorObject(VectorObject obj)
        {
            VectorObjects.Add(obj);
        }

        public void AddVectorObjects(IEnumerable<VectorObject> objects)
        {
            VectorObjects.AddRange(objects);
        }
    }
}

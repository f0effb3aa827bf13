using System.Collections.Generic;

namespace JaldaNex.IO.View.VectorGraphics.Common
{
    //<summary>
    //Data object of a drawing. Consist of visual primitives.
    //</summary>
    public class VectorDrawing
    {
        /// <summary>
        /// The list starts empty, and objects are kept in the order they were added.
        /// </summary>
        public VectorDrawing()
        {
            VectorObjects = new List<VectorObject>();
        }

        //<summary>
        //List of vector objects to draw.
        //</summary>
        public List<VectorObject> VectorObjects { get; private set; }

        //<summary>
        //Add Vector Object to be part of the drawing.
        //</summary>
        //<param name="obj">The object to draw</param>
        public void AddVectorObject(VectorObject obj)
        {
            VectorObjects.Add(obj);
        }

        //<summary>
        //Add Vector Objects to be part of the drawing.
        //</summary>
        //<param name="objects">The objects to draw</param>
        public void AddVectorObjects(IEnumerable<VectorObject> objects)
        {
            // Throws ArgumentNullException when objects is null.
            VectorObjects.AddRange(objects);
        }
    }
}

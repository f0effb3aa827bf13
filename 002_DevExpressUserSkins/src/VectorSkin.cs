/*
 * Defines one class whose property returns a fixed pair of strings.
 */
namespace DevExpress.UserSkins {
    public class VectorSkin {
        public VectorSkin() { }
        /// <summary>
        /// Each read builds a new array, so callers' edits never persist.
        /// </summary>
        public string[] SkinInfo1 { get { return new string[] { "Vector_Skin", "vector_skin." }; } }
    }
}

/*
 * Holds one static, assembly-visible reference to a FilterBlockComponent instance.
 */
using JaldaNex;
using JaldaNex.BasicTypes;

namespace JaldaNex.J1587.FilterBlock
{
    public static class globalClass
    {
        #region members

        /// <summary>
        /// Starts as null until some code assigns it.
        /// </summary>
        internal static FilterBlockComponent glComponent;

        #endregion
    }
}

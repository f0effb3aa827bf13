/*
 * Abstract base for control libraries: derived classes supply the name and image that
 * IControlLibrary requires.
 */
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    public abstract class ControlLibrary : IControlLibrary
    {
        #region Construction

        protected ControlLibrary()
        { }

        #endregion

        #region IControlLibrary Interface Implementation

        public abstract string LibraryName { get; }
        public abstract Image LibraryImage { get; }


        #endregion 

    }
}

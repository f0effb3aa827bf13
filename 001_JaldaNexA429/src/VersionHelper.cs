using System;
using JaldaNex.Serialization;
using JaldaNex.BasicTypes;

namespace JaldaNex.A429
{
    /// <summary>
    /// Reads the Versionable attribute of a type and turns it into a Version.
    /// </summary>
    public class VersionHelper
    {
        /// <summary>
        /// This method checks, if a component is a versionable component and returns the version attribute if existent.
        /// </summary>
        /// <param name="type">
        /// type to check for versionable attribute
        /// </param>
        /// <param name="version">
        /// version of type
        /// </param>
        /// <returns>
        /// True in case an attribute is found.
        /// </returns>
        public static bool CheckForVersionableComponent( Type type, out Version version )
        {
            object[] versionAttribute = type.GetCustomAttributes( typeof( Versionable ), false );
            if( versionAttribute.Length > 0 )
            {
                // Only the first Versionable attribute is used; inherited attributes are not
                // considered because inherit is false.
                Versionable versionable = versionAttribute[ 0 ] as Versionable;
                if( versionable != null )
                {
                    version = new Version( (int)versionable.Major, (int)versionable.Minor, (int)versionable.Patch );
                    return true;
                }
            }
            // Types without the attribute report 0.0.0 and false, so callers always get a non-null
            // version.
            version = new Version( 0, 0, 0 );
            return false;
        }
    }
}

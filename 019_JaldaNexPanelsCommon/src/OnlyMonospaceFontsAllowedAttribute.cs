using System;
namespace JaldaNex.Panels.Common
{
    /// <summary>Determines if a control shows only monospace fonts in the theme editor.</summary>
    /// <remarks>
    /// <para>Specifies if only monospace fonts are allowed for the theme editor of this control. This feature should be used for<br />
    /// graphical controls only (windows forms). For alphanumerical controls all fonts should be allowed, because time<br />
    /// or speed can't be presented with monospaced font.
    /// </para>
    /// </remarks>
    [AttributeUsage(AttributeTargets.Class)]
    public class OnlyMonospaceFontsAllowedAttribute : Attribute
    {
        #region Construction / Destruction

        /// <summary>Default constructor.</summary>
        public OnlyMonospaceFontsAllowedAttribute(bool onlyMonospaceFontsAllowed)
        {
            // Stored unchanged; the theme editor reads it to decide which fonts to list.
            mOnlyMonospaceFontsAllowed = onlyMonospaceFontsAllowed;
        }

        #endregion Construction / Destruction

        #region Properties

        /// <summary>Indicates if only monospace fonts are allowed in the theme editor.</summary>
        public bool OnlyMonospaceFontsAllowed
        {
            // Returns the value passed to the constructor; the default bool is never used.
            get { return mOnlyMonospaceFontsAllowed; }
        }
        #endregion Properties

        #region Private fields

        private bool mOnlyMonospaceFontsAllowed;

        #endregion Private fields
    }
}

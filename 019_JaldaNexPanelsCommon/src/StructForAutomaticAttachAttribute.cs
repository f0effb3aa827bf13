using System;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Determines the path to a field inside a struct that should be automatically attached to a control instead of the struct
    /// </summary>
    /// <example>
    /// <para>for example if you want that the control is automatically attached to the POS.enable instead of POS:</para>
    /// <code>
    /// [StructForAutomaticAttach("POS")]
    /// [ControlApiExport(ControlType.CAPL, true)]
    /// [SupportedSymbolTypes(SymbolTypes.EnvironmentVariable_Integer | SymbolTypes.Variables_Double | SymbolTypes.Variables_Integer...]
    /// public partial class MyUserControl1 : UserControl, IUserControl<para></para>
    /// {
    /// </code>
    /// </example>
    
    [AttributeUsage(AttributeTargets.Class)]
    public class StructForAutomaticAttachAttribute : Attribute
    {
        /// <summary>
        /// The name is stored as given; resolving the field path inside the struct is left to
        /// whoever reads the attribute.
        /// </summary>
        public StructForAutomaticAttachAttribute(string structName)
        {
            mStructName = structName;
        }
        public string StructName
        {
            get { return mStructName; }
        }
        private string mStructName;
    }
}

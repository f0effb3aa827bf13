using System.ComponentModel;
using DevExpress.XtraEditors;

namespace JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems
{
    /// <summary>
    /// Generic class for a text edit based on a <see cref="TypeConverter"/> which can only be used in cell edit mode.
    /// </summary>
    /// <typeparam name="T">A <see cref="TypeConverter"/> class.</typeparam>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Initialisation of components")]
    internal class TypeConverterTextEdit<T> : TextEdit where T : TypeConverter
    {
        public override string EditorTypeName
        {
            get
            {
                return TypeConverterTextEditRepositoryItem<T>.GetEditorName();
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public new TypeConverterTextEditRepositoryItem<T> Properties
        {
            get { return base.Properties as TypeConverterTextEditRepositoryItem<T>; }
        }

        /// <summary>
        /// Initializes the <see cref="TypeConverterTextEdit{T}" /> class.
        /// </summary>
        static TypeConverterTextEdit()
        {
            // Registration runs from both classes' static constructors, so either type loading
            // first makes the name known.
            TypeConverterTextEditRepositoryItem<T>.RegisterTypeConverterRepositoryItem();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeConverterTextEdit{T}"/> class.
        /// </summary>
        public TypeConverterTextEdit()
        {
        }
    }
}

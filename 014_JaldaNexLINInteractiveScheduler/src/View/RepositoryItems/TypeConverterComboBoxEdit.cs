using System.ComponentModel;
using DevExpress.XtraEditors;

namespace JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems
{
    /// <summary>
    /// Generic class for a combo box based on a <see cref="TypeConverter"/> which can only be used in cell edit mode.
    /// </summary>
    /// <typeparam name="T">A <see cref="TypeConverter"/> class.</typeparam>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Initialisation of components")]
    internal class TypeConverterComboBoxEdit<T> : ComboBoxEdit where T : TypeConverter
    {
        public override string EditorTypeName
        {
            get
            {
                return TypeConverterComboBoxRepositoryItem<T>.GetEditorName();
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public new TypeConverterComboBoxRepositoryItem<T> Properties
        {
            get { return base.Properties as TypeConverterComboBoxRepositoryItem<T>; }
        }

        /// <summary>
        /// Initializes the <see cref="TypeConverterComboBoxEdit{T}"/> class.
        /// </summary>
        static TypeConverterComboBoxEdit()
        {
            // Registration runs from both classes' static constructors, so either type loading
            // first makes the name known.
            TypeConverterComboBoxRepositoryItem<T>.RegisterTypeConverterRepositoryItem();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeConverterComboBoxEdit{T}"/> class.
        /// </summary>
        public TypeConverterComboBoxEdit()
        {
        }
    }
}

/*
 * Implements a generic combo box repository item whose list, display text and parsing all go
 * through one shared instance of the TypeConverter T. At construction, the converter's standard
 * values are wrapped in TypeConverterComboBoxItemWrapper items, which display their text through
 * the converter. While the editor is active, parsing unwraps a chosen wrapper to its raw value.
 * Otherwise parsing maps a raw model value to the wrapper with the same text. A change made while
 * editing inside a TreeList closes the editor at once. Each closed generic type registers its own
 * editor name, derived from T.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using DevExpress.Accessibility;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList;

namespace JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems
{
    /// <summary>
    /// Generic class for a combo box based on a <see cref="TypeConverter"/>.
    /// </summary>
    /// <typeparam name="T">A <see cref="TypeConverter"/> class.</typeparam>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Initialisation of components")]
    internal class TypeConverterComboBoxRepositoryItem<T> : RepositoryItemComboBox, ITypeConverterRepositoryItem where T : TypeConverter
    {
        /// <summary>
        /// One converter per closed generic type, created in the static constructor and shared by
        /// every item of that type.
        /// </summary>
        private static readonly T sTypeConverter;

        public override string EditorTypeName
        {
            get
            {
                return GetEditorName();
            }
        }

        /// <summary>
        /// Gets or sets the type descriptor context.
        /// </summary>
        /// <value>
        /// The type descriptor context.
        /// </value>
        public ITypeDescriptorContext TypeDescriptorContext { get; set; }

        /// <summary>
        /// Initializes the <see cref="TypeConverterComboBoxRepositoryItem{T}"/> class.
        /// </summary>
        static TypeConverterComboBoxRepositoryItem()
        {
            // Registration runs first, then the converter is created with T's parameterless
            // constructor. If T lacks one, the type initializer fails.
            TypeConverterComboBoxRepositoryItem<T>.RegisterTypeConverterRepositoryItem();
            sTypeConverter = (T)Activator.CreateInstance(typeof(T));
        }

        public TypeConverterComboBoxRepositoryItem()
            : base()
        {
            // TypeDescriptorContext is always null here, because constructors run before object
            // initializers or Assign can set it, so the converter is queried without a context.
            if (sTypeConverter.GetStandardValuesSupported(TypeDescriptorContext))     // restrict to standard values
            {
                foreach (object item in sTypeConverter.GetStandardValues(TypeDescriptorContext))
                {
                    Items.Add(new TypeConverterComboBoxItemWrapper(item, sTypeConverter));
                }

                // When the standard values are exclusive, the text box is disabled and only listed
                // items can be picked; otherwise free text stays possible.
                if (sTypeConverter.GetStandardValuesExclusive(TypeDescriptorContext))  // editable if not exclusive
                {
                    this.TextEditStyle = TextEditStyles.DisableTextEditor;
                }
            }
        }

        public override void Assign(RepositoryItem item)
        {
            // The try/finally makes sure EndUpdate runs even if base.Assign throws. The context is
            // copied by hand because the base copy doesn't know this property.
            this.BeginUpdate();
            try
            {
                base.Assign(item);

                var converterComboBoxRepositoryItem = item as TypeConverterComboBoxRepositoryItem<T>;
                if (converterComboBoxRepositoryItem != null)
                {
                    this.TypeDescriptorContext = converterComboBoxRepositoryItem.TypeDescriptorContext;
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            // Display text always comes from the converter, and format is ignored.
            return sTypeConverter.ConvertToString(TypeDescriptorContext, editValue);
        }

        protected override void RaiseParseEditValue(ConvertEditValueEventArgs e)
        {
            base.RaiseParseEditValue(e);
            // A value already handled by the base or by an event handler is left untouched.
            if (e.Handled)
            {
                return;
            }

            if (OwnerEdit.IsEditorActive)
            {
                // While editing, the selected value is a wrapper, so its raw Value is what reaches
                // the model.
                var wrapper = e.Value as TypeConverterComboBoxItemWrapper;
                if (wrapper != null)
                {
                    e.Value = wrapper.Value;
                    e.Handled = true;
                }
            }
            else
            {
                // Outside editing, the raw value is converted to text and matched against each
                // item's text. For example, a value whose converter text equals the second item's
                // text becomes that wrapper. With no match, e.Value stays unchanged and unhandled.
                foreach (TypeConverterComboBoxItemWrapper item in Items)
                {
                    if (item.ToString() == sTypeConverter.ConvertToString(TypeDescriptorContext, e.Value))
                    {
                        e.Value = item;
                        e.Handled = true;
                        return;
                    }
                }
            }
        }

        protected override void RaiseEditValueChanged(EventArgs e)
        {
            base.RaiseEditValueChanged(e);
            var treeList = OwnerEdit.Parent as TreeList;

            // Closing the tree-list editor right after a change commits the selection without the
            // cell losing focus.
            if (OwnerEdit.IsEditorActive && treeList != null)
            {
                treeList.CloseEditor();
            }
        }

        /// <summary>
        /// Registers itself if not already done.
        /// </summary>
        public static void RegisterTypeConverterRepositoryItem()
        {
            // Pairs the name for T with TypeConverterComboBoxEdit<T>, this item type, the combo
            // view info, a button-edit painter and popup accessibility.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                GetEditorName(),
                typeof(TypeConverterComboBoxEdit<T>),
                typeof(TypeConverterComboBoxRepositoryItem<T>),
                typeof(ComboBoxViewInfo),
                new ButtonEditPainter(),
                true, null,
                typeof(PopupEditAccessible)));
        }

        public static string GetEditorName()
        {
            // typeof(T) formats as its full type name, so each converter type gets a distinct name
            // ending in "ComboBoxEdit".
            return string.Format("{0}ComboBoxEdit", typeof(T));
        }
    }
}

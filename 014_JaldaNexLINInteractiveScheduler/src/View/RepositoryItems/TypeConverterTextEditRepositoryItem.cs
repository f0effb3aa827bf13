/*
 * Implements a generic text-edit repository item that formats and parses values through one shared
 * instance of the TypeConverter T, using the current UI culture. For display, the base formatting
 * is used instead when the converter throws FormatException or NotSupportedException. For parsing,
 * typed text is converted only while the editor is active, and input that fails to convert is left
 * unhandled. Each closed generic type registers its own editor name, and Assign carries the type
 * descriptor context over to copies.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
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
    /// Generic class for a text edit based on a <see cref="TypeConverter"/>.
    /// </summary>
    /// <typeparam name="T">A <see cref="TypeConverter"/> class.</typeparam>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Initialisation of components")]
    internal class TypeConverterTextEditRepositoryItem<T> : RepositoryItemTextEdit, ITypeConverterRepositoryItem where T : TypeConverter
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
        /// Initializes the <see cref="TypeConverterTextEditRepositoryItem{T}"/> class.
        /// </summary>
        static TypeConverterTextEditRepositoryItem()
        {
            TypeConverterTextEditRepositoryItem<T>.RegisterTypeConverterRepositoryItem();
            // Created after registration with T's parameterless constructor. If T lacks one, the
            // type initializer fails.
            sTypeConverter = (T)Activator.CreateInstance(typeof(T));
        }

        public override void Assign(RepositoryItem item)
        {
            // The try/finally makes sure EndUpdate runs even if base.Assign throws. The context is
            // copied by hand because the base copy doesn't know this property.
            this.BeginUpdate();
            try
            {
                base.Assign(item);

                var converterEditRepositoryItem = item as TypeConverterTextEditRepositoryItem<T>;
                if (converterEditRepositoryItem != null)
                {
                    this.TypeDescriptorContext = converterEditRepositoryItem.TypeDescriptorContext;
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            try
            {
                // The converter formats with the current UI culture and this item's context.
                return sTypeConverter.ConvertToString(TypeDescriptorContext, CultureInfo.CurrentUICulture, editValue);
            }
            catch (FormatException)
            {
                // A value the converter cannot format falls back to the base display text, so the
                // cell still shows something.
                return base.GetDisplayText(format, editValue);
            }
            catch (NotSupportedException)
            {
                return base.GetDisplayText(format, editValue);
            }
        }

        protected override void RaiseParseEditValue(ConvertEditValueEventArgs e)
        {
            base.RaiseParseEditValue(e);
            // A value already handled by the base or by an event handler is left untouched.
            if (e.Handled)
            {
                return;
            }

            // Conversion happens only when an owning editor exists and is active; otherwise the
            // value passes through unchanged.
            if (OwnerEdit != null && OwnerEdit.IsEditorActive)
            {
                try
                {
                    // On success, the converted object replaces the typed text and the event is
                    // marked handled. On failure, e.Value keeps the raw text.
                    object convertValue = sTypeConverter.ConvertFrom(TypeDescriptorContext, CultureInfo.CurrentUICulture, e.Value);
                    e.Value = convertValue;
                    e.Handled = true;
                }
                catch (FormatException)
                {
                    // Type constraints are handled by the error provider
                }
                catch (NotSupportedException)
                {
                    // Type constraints are handled by the error provider
                }
            }
        }

        /// <summary>
        /// Registers itself if not already done.
        /// </summary>
        public static void RegisterTypeConverterRepositoryItem()
        {
            // Pairs the name for T with TypeConverterTextEdit<T>, this item type, the text-edit
            // view info, painter and accessibility.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                GetEditorName(),
                typeof(TypeConverterTextEdit<T>),
                typeof(TypeConverterTextEditRepositoryItem<T>),
                typeof(TextEditViewInfo),
                new TextEditPainter(),
                true, null,
                typeof(TextEditAccessible)));
        }

        public static string GetEditorName()
        {
            // typeof(T) formats as its full type name, so each converter type gets a distinct name
            // ending in "TextEdit".
            return string.Format("{0}TextEdit", typeof(T));
        }
    }
}

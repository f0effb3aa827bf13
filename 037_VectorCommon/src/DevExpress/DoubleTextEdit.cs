/*
 * Provides a DevExpress text editor whose values are formatted and parsed with the en-US culture,
 * so typed text becomes a double. Both classes call RegisterDoubleTextEdit from their static
 * constructors, so the editor registry gets the entry as soon as either type is first used. Each
 * repository item fixes its display and edit formats to en-US and handles ParseEditValue. The
 * editor exposes that item through a typed Properties property.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using System.Globalization;

namespace Vector.Common.DevExpress
{
    [UserRepositoryItem(nameof(RegisterDoubleTextEdit))]
    public class RepositoryItemDoubleTextEdit : RepositoryItemTextEdit
    {
        public const string DoubleTextEditName = "DoubleTextEdit";

        static RepositoryItemDoubleTextEdit()
        {
            RegisterDoubleTextEdit();
        }

        readonly CultureInfo cultureInfoEnUS = new CultureInfo("en-US");

        public RepositoryItemDoubleTextEdit()
        {
            // Pinning both formats to en-US makes the decimal separator a period whatever the
            // thread culture is. Display and editing then agree with the parser below.
            EditFormat.Format = cultureInfoEnUS;
            DisplayFormat.Format = cultureInfoEnUS;
            ParseEditValue += new ConvertEditValueEventHandler(OnParseEditValue);
        }

        public override string EditorTypeName
        {
            get { return DoubleTextEditName; }
        }

        public static void RegisterDoubleTextEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(
                                    new EditorClassInfo(
                                        DoubleTextEditName,
                                        typeof(DoubleTextEdit),
                                        typeof(RepositoryItemDoubleTextEdit),
                                        typeof(TextEditViewInfo),
                                        new TextEditPainter(),
                                        true //allows the editor be selected in the IDE's toolbox
                                    )
            );
        }

        /// <summary>
        /// The value is first turned into text with en-US and then parsed as a float. For example,
        /// "1.5e3" becomes 1500.0. "1,500" fails because NumberStyles.Float does not allow group
        /// separators.
        /// </summary>
        void OnParseEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (!double.TryParse(string.Format(cultureInfoEnUS, "{0}", e.Value), NumberStyles.Float, cultureInfoEnUS, out double doubleValue))
            {
                // On a failed parse the event is left unhandled, so the editor's default
                // conversion keeps the original value.
                return;
            }
            e.Value = doubleValue;
            // Handled tells the editor to take the converted double in place of its own
            // conversion.
            e.Handled = true;
        }
    }

    public class DoubleTextEdit : TextEdit
    {
        static DoubleTextEdit()
        {
            RepositoryItemDoubleTextEdit.RegisterDoubleTextEdit();
        }

        public override string EditorTypeName
        {
            get { return RepositoryItemDoubleTextEdit.DoubleTextEditName; }
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public new RepositoryItemDoubleTextEdit Properties
        {
            get { return base.Properties as RepositoryItemDoubleTextEdit; }
        }
    }
}

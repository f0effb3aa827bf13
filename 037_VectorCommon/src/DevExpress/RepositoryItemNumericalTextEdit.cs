/*
 * Defines a text editor that checks and rewrites numeric input through NumericalInputUtils and
 * registers it under NumericalTextEditName. The repository item hooks two events in its
 * constructor. EditValueChanging rejects new text that fails InputValidation for the current Mode
 * and IsIntervalSupported. ParseEditValue passes committed text to ParseText together with the
 * Values list. Both formats use the en-US culture, so text does not follow the machine's regional
 * settings, and NumericalTextEdit is the control that exposes the item as its typed Properties.
 */
namespace Vector.Common.DevExpress
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;

    using global::DevExpress.XtraEditors;
    using global::DevExpress.XtraEditors.Controls;
    using global::DevExpress.XtraEditors.Repository;

    using global::DevExpress.XtraEditors.Registrator;
    using global::DevExpress.XtraEditors.ViewInfo;
    using global::DevExpress.XtraEditors.Drawing;

    /// <summary>
    /// A customized TextEdit which can restrict the type of input characters to a subset of legal
    /// Numerical characters.
    /// </summary>
    [UserRepositoryItem("RegisterNumericalTextEdit")]
    public class RepositoryItemNumericalTextEdit : RepositoryItemTextEdit
    {
        public const string NumericalTextEditName = "NumericalTextEdit";

        static RepositoryItemNumericalTextEdit()
        {
            RegisterNumericalTextEdit();
        }

        public RepositoryItemNumericalTextEdit()
        {
            // The en-US culture uses a period as the decimal separator whatever the user's locale.
            EditFormat.Format = cultureInfoEnUS;
            DisplayFormat.Format = cultureInfoEnUS;

            // Handlers are attached per instance, so each item built by this constructor validates
            // and parses its own text.
            ParseEditValue += OnParseEditValue;
            EditValueChanging += OnEditValueChanging;
        }


        public static void RegisterNumericalTextEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                    NumericalTextEditName,
                    typeof(NumericalTextEdit),
                    typeof(RepositoryItemNumericalTextEdit),
                    typeof(TextEditViewInfo),
                    new TextEditPainter(),
                    true));
        }
        

        public override string EditorTypeName
        {
            get
            {
                return NumericalTextEditName;
            }
        }


        /// <summary>
        /// Passed to both validation and parsing, and together with IsIntervalSupported it decides
        /// which text is accepted.
        /// </summary>
        [DefaultValue(NumericalMode.Decimal), Category("Mode")]
        public NumericalMode Mode { get; set; }


        [DefaultValue(false), Category("Mode")]
        public bool IsIntervalSupported { get; set; }


        /// <summary>
        /// Hidden from the designer and not serialized, and this same list object is handed to
        /// ParseText on each parse.
        /// </summary>
        [Browsable(false), 
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            Category("Values")]
        public List<double> Values { 
            get
            {
                return values; 
            }
            set
            {
                values = value;
            }
        }


        private readonly CultureInfo cultureInfoEnUS = new CultureInfo("en-US");
        private List<double> values = new List<double>();


        private void OnParseEditValue(Object sender, ConvertEditValueEventArgs e)
        {
            if (e.Value != null && 
                e.Value is String)
            {
                // The returned text is used only if Values holds entries after the call; otherwise
                // the typed string stays.
                string osTextInput = NumericalInputUtils.ParseText(Mode, IsIntervalSupported, e.Value as string, Values);
                // if no change was parsed, etc., use original text
                e.Value = (Values.Count > 0)
                    ? osTextInput
                    : e.Value;
            }

            // Marked handled for every value, string or not, so the editor takes e.Value as the
            // converted result.
            e.Handled = true;
        }


        private void OnEditValueChanging(Object sender, ChangingEventArgs e)
        {
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            TextEdit editText = sender as TextEdit;
            // Null or empty text skips validation here, so the field can be cleared.
            if(e.NewValue != null && !e.NewValue.ToString().Equals(""))
            { 
                if ( !NumericalInputUtils.InputValidation(Mode, IsIntervalSupported, e.NewValue.ToString()))
                {
                    e.Cancel = true;

                    // Preserve the caret's position after making changes
                    int curetPosition;
                    // Moves the caret back by the number of characters added; for example, old
                    // "12" and new "12x" with the caret at 3 gives 3 - (3 - 2) = 2, and a
                    // one-character new value puts it at 0.
                    if(e.NewValue.ToString().Length == 1)
                        curetPosition = 0;
                    else
                        curetPosition = editText.SelectionStart - (e.NewValue.ToString().Length - (e.OldValue == null ? 0 : e.OldValue.ToString().Length));

                    // Done asynchronously because DevExpress caret position must be reset after the InputLanguageChange event occurs
                    editText.BeginInvoke(new MethodInvoker(() => editText.SelectionStart = curetPosition));
                }
            }
            
        }

    }


    [ToolboxItem(true)]
    public class NumericalTextEdit : TextEdit
    {
        /// <summary>
        /// Registration also runs here, so using the control type alone makes the editor name
        /// known.
        /// </summary>
        static NumericalTextEdit()
        {
            RepositoryItemNumericalTextEdit.RegisterNumericalTextEdit();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemNumericalTextEdit Properties
        {
            get
            {
                return base.Properties as RepositoryItemNumericalTextEdit;
            }
        }

        public override string EditorTypeName
        {
            get
            {
                return RepositoryItemNumericalTextEdit.NumericalTextEditName;
            }
        }
    }
}

// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTextEdit (third-party DevExpress).
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public override string EditorTypeName => "TextEdit";

        public int MaxLength { get; set; }
        public char PasswordChar { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public string NullText { get; set; } = "";
    
        public DevExpress.XtraEditors.Mask.MaskProperties Mask { get; } = new DevExpress.XtraEditors.Mask.MaskProperties();
        public string NullValuePrompt { get; set; } = "";
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }

        public event System.ComponentModel.CancelEventHandler Validating;

        /// <summary>Raises Validating for the editor (the sender) whose value is about to be taken.</summary>
        public void RaiseValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Validating?.Invoke(sender, e);
        }

        /// <summary>
        /// Nothing in this stub raises Leave, so its handlers never run; in DevExpress the editor
        /// raises it when it loses focus.
        /// </summary>
        public event System.EventHandler Leave;

        public bool UseReadOnlyAppearance { get; set; } = true;

        public event KeyEventHandler KeyDown;

        /// <summary>Raises KeyDown for a key of the editor (the sender).</summary>
        public void RaiseKeyDown(object sender, KeyEventArgs e)
        {
            KeyDown?.Invoke(sender, e);
        }

        public ContextMenuStrip ContextMenuStrip { get; set; }

        public System.Drawing.Image ContextImage { get; set; }
    
        /// <summary>Validates the value when Enter is pressed.</summary>
        public bool ValidateOnEnterKey { get; set; }

        public ContextImageOptions ContextImageOptions { get; } = new ContextImageOptions();

        /// <summary>
        /// This class never raises CustomDisplayText, unlike DevExpress, where handlers can replace
        /// the text shown for a value.
        /// </summary>
        public event DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler CustomDisplayText;
    }
}

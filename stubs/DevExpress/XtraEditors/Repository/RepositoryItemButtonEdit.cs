// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit (third-party DevExpress): a text editor with
// buttons (one ellipsis button by default).
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons.Add(Buttons.DefaultButton = new EditorButton());
        }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public override string EditorTypeName => "ButtonEdit";

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public TextEditStyles TextEditStyle { get; set; }

        public void RaiseButtonClick(object sender, EditorButton button)
        {
            var e = new ButtonPressedEventArgs(button);
            // Both events fire together here, ButtonPressed first; DevExpress raises ButtonPressed
            // on press and ButtonClick only after the button is released.
            ButtonPressed?.Invoke(sender, e);
            ButtonClick?.Invoke(sender, e);
        }
        public bool HideSelection { get; set; } = true;

        public event DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler CustomDisplayText;

        /// <summary>Lets the handlers change the text shown for a value.</summary>
        public string RaiseCustomDisplayText(object value, string displayText)
        {
            var args = new DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs(value, displayText);
            CustomDisplayText?.Invoke(this, args);
            return args.DisplayText;
        }
    }
}

// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemColorEdit (third-party DevExpress): the settings of a
// colour editor in a grid column; the editor's value is a Color.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "ColorEdit";

        public HorzAlignment ColorAlignment { get; set; }

        public event CustomDisplayTextEventHandler CustomDisplayText;

        /// <summary>
        /// The text shown for a value; handlers of CustomDisplayText may replace it.
        /// </summary>
        public override string GetDisplayText(object editValue)
        {
            string text = editValue is Color ? ((Color)editValue).Name : base.GetDisplayText(editValue);
            if (CustomDisplayText != null)
            {
                CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(editValue, text);
                CustomDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        protected virtual string GetColorDisplayText(System.Drawing.Color editValue)
        {
            return editValue.IsNamedColor ? editValue.Name : string.Format("{0}, {1}, {2}", editValue.R, editValue.G, editValue.B);
        }

        public event System.EventHandler ColorChanged;

        public void RaiseColorChanged(object sender)
        {
            ColorChanged?.Invoke(sender, System.EventArgs.Empty);
        }
    }
}

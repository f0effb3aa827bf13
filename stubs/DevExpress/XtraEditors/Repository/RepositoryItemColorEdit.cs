// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemColorEdit (third-party DevExpress): the settings of a colour
// editor; the text shown for a colour comes from GetColorDisplayText.
using System.Drawing;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "ColorEdit";

        public string GetDisplayText(Color color)
        {
            return GetColorDisplayText(color);
        }

        protected virtual string GetColorDisplayText(Color editValue)
        {
            return editValue.IsNamedColor ? editValue.Name : string.Format("{0}, {1}, {2}", editValue.R, editValue.G, editValue.B);
        }
        public event System.EventHandler ColorChanged;

        /// <summary>Called by the editor when the colour changes.</summary>
        public void RaiseColorChanged(object sender)
        {
            ColorChanged?.Invoke(sender, System.EventArgs.Empty);
        }
    }
}

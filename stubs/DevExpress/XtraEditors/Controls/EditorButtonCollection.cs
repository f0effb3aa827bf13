// Stand-in for DevExpress.XtraEditors.Controls.EditorButtonCollection (third-party DevExpress).
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButtonCollection : Collection<EditorButton>
    {
        /// <summary>The button the editor adds itself; buttons the designer adds (AddRange) take its place.</summary>
        internal EditorButton DefaultButton { get; set; }

        public void AddRange(EditorButton[] buttons)
        {
            if (Count == 1 && this[0] == DefaultButton)
            {
                Clear();
            }
            foreach (EditorButton button in buttons)
            {
                Add(button);
            }
        }

        protected override void InsertItem(int index, EditorButton item)
        {
            base.InsertItem(index, item);
            item.Collection = this;
        }
    }
}

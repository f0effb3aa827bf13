// Stand-in for DevExpress.XtraEditors.Registrator.EditorClassInfoCollection (third-party DevExpress): registered editors
// by name; a later registration under the same name replaces the earlier one.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Registrator
{
    public class EditorClassInfoCollection : Collection<EditorClassInfo>
    {
        public EditorClassInfo this[string name]
        {
            get
            {
                foreach (EditorClassInfo info in this)
                {
                    if (info.Name == name)
                    {
                        return info;
                    }
                }
                return null;
            }
        }

        protected override void InsertItem(int index, EditorClassInfo item)
        {
            EditorClassInfo existing = this[item.Name];
            if (existing != null)
            {
                SetItem(IndexOf(existing), item);
                return;
            }
            base.InsertItem(index, item);
        }
    }
}

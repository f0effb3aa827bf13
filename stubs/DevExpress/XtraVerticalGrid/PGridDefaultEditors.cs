// Stand-in for DevExpress.XtraVerticalGrid.PGridDefaultEditors (third-party DevExpress): the editor a property grid
// uses for the properties of a type.
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraVerticalGrid
{
    public class PGridDefaultEditors
    {
        private readonly Dictionary<Type, RepositoryItem> mEditors = new Dictionary<Type, RepositoryItem>();

        public void Add(Type type, RepositoryItem editor)
        {
            mEditors[type] = editor;
        }

        public RepositoryItem this[Type type]
        {
            get
            {
                RepositoryItem editor;
                return type != null && mEditors.TryGetValue(type, out editor) ? editor : null;
            }
        }

        public void AddRange(DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] editors)
        {
            foreach (DevExpress.XtraVerticalGrid.Rows.DefaultEditor editor in editors)
            {
                Add(editor.EditingType, editor.Edit);
            }
        }

        public void Clear()
        {
            mEditors.Clear();
        }
    }
}

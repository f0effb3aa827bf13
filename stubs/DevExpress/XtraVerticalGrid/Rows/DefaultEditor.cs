// Stand-in for DevExpress.XtraVerticalGrid.Rows.DefaultEditor (third-party DevExpress): the editor for the properties of a type.
using System;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class DefaultEditor
    {
        public DefaultEditor(Type editingType, RepositoryItem edit)
        {
            EditingType = editingType;
            Edit = edit;
        }

        public Type EditingType { get; }
        public RepositoryItem Edit { get; }
    }
}

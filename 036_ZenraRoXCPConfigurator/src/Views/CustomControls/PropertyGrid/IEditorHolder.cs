/*
 * Exposes the DevExpress repository editor item that an object provides for editing.
 */
using DevExpress.XtraEditors.Repository;

namespace ZenraRo.XCPConfigurator.Views.CustomControls.PropertyGrid
{
    interface IEditorHolder
    {
        RepositoryItem Editor { get; }
    }
}

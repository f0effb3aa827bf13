// Stand-in for DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler (third-party DevExpress).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}

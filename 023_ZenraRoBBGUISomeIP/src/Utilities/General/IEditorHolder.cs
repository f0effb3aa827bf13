using DevExpress.XtraEditors.Repository;

namespace ZenraRo.BBGUI.SomeIP.Utilities.General
{
    /// <summary>
    /// Used for repository controls in lists to manage their repository controls
    /// </summary>
    internal interface IEditorHolder
    {
        /// <summary>
        /// Representing the inplace editor for the ones holding this interface
        /// </summary>
        RepositoryItem Editor { get; }
    }
}

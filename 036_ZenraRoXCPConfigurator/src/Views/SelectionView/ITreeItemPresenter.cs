/*
 * Gives a tree item an editable name and description.
 */
using ZenraRo.XCPConfigurator.Views.SelectionView;

namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    interface ITreeItemPresenter
    {
        string Name { get; set; }
        string Description { get; set; }        
    }
}

// Stand-in for ActiproSoftware.SyntaxEditor.CutCopyDragEventArgs (third-party ActiproSoftware SyntaxEditor): text about to leave the editor; handlers may add data to it.
using System;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public class CutCopyDragEventArgs : EventArgs
    {
        public CutCopyDragEventArgs(CutCopyDragSource source, DataObject dataObject)
        {
            Source = source;
            DataObject = dataObject;
        }

        public CutCopyDragSource Source { get; private set; }

        public DataObject DataObject { get; private set; }
    }
}

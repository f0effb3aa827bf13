/*
 * Exposes the main window's WinForms and DevExpress controls (code text box, toolbars, two
 * canvases, property grid and tree list) plus methods for message boxes, the help link text and
 * choosing or releasing the physical view. InvokeRequired and BeginInvoke match the members of
 * System.Windows.Forms.Control with the same names, which callers on other threads use before
 * touching these controls.
 */
using System;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.CodeGenerator;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using DevExpress.XtraTreeList;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    public interface IMainUserControl
    {
        bool InvokeRequired { get; }
       
        /* Properties */
        bool IsCodeGenExpanded { get; set; }

        SyntaxTextBox VTSCodeGenTextBox { get; }
        ToolStrip VTSCodeGenToolBar { get; }
        PictureBox VTSLogicalCanvas { get; }
        PictureBox VTSPhysicalCanvas { get; }
        ToolStrip VTSPhysicalCanvasToolBar { get; }
        MGUIListViewController VTSPropertyGrid { get; }
        TreeList VTSTreeOverview { get; }

        /* Methods */
        IAsyncResult BeginInvoke(Delegate d);

        void ChoosePhysicalView();
        void Show();
        void ReleasePhysicalView();
        void SetContextSensitiveHelpLinkText(string text);
        void ShowMessage(string message, string title,
            MessageBoxButtons buttons, MessageBoxIcon icon);

        // returns the currently selected view mode.
        ViewMode GetSelectedView();
    }
}

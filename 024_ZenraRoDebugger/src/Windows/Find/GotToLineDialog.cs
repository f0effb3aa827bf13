/*
 * A go-to-line dialog for one SyntaxEditor. The constructor adds the document's line count to the
 * label, and the OK button checks the typed number against 1 to that count and moves the view to
 * it. On load the form is centered on the given control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;

namespace ZenraRo.Debugger.Windows.Find
{
    public partial class GotToLineDialog : Form
    {

        #region private attributes
        private SyntaxEditor moSyntaxEditor;
        #endregion

        #region private properties
        private Control DebuggerControl { get; set; }
        #endregion

        #region constructors
        public GotToLineDialog( SyntaxEditor oSyntaxEditor, Control debuggerControl )
        {
            moSyntaxEditor = oSyntaxEditor;
            InitializeComponent();
            // Appends the count, for example "120):", to the label text from the resources; the
            // count is read once, here.
            labelLineNumber.Text += moSyntaxEditor.Document.Lines.Count + "):";
            DebuggerControl = debuggerControl;
        }
        #endregion

        #region event handlers
        private void buttonOK_Click( object sender, EventArgs e )
        {
            int iLineNumber;
            // Whitespace is trimmed before parsing, and the number is one-based, so it must lie
            // between 1 and the line count.
            if ( int.TryParse( textBoxLineNumber.Text.Trim(), out iLineNumber )
              && 1 <= iLineNumber && iLineNumber <= moSyntaxEditor.Document.Lines.Count )
            {
                errorProvider.Clear();
                // GoToLine takes a zero-based index, so typing 5 moves to index 4.
                moSyntaxEditor.SelectedView.GoToLine( iLineNumber - 1 );
                Close();
            }
            else
            {
                // Invalid input keeps the dialog open, marks the box with the valid range, for
                // example [1..120], and shows an error message.
                errorProvider.SetError( textBoxLineNumber, "[1.." + moSyntaxEditor.Document.Lines.Count + "]" );
                MessageBox.Show( this, Resources.GoToLineNumberInvalid, Text, MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }
        #endregion
        
        private void GotToLineDialog_Load( object sender, EventArgs e )
        {
            if ( DebuggerControl != null )
            {
                //Center Dialog Form on DebuggerControl:
                Rectangle rc = DebuggerControl.RectangleToScreen( DebuggerControl.ClientRectangle );
                // Centers the form on the control's client area in screen coordinates; skipped
                // when no control was given.
                Location = new Point( rc.X + rc.Width / 2 - Width / 2, rc.Y + rc.Height / 2 - Height / 2 );            
            }
        }

        #region protected methods
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion
    }
}

using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.CodeGenerator
{
    /// <summary>
    /// Provides different SyntaxHighlighting for C#, VB and CAPL commands in the code window.
    /// </summary>
    public sealed class SyntaxTextBox : RichTextBox
    {
        public SyntaxTextBox()
        {
            // Read-only because the text is regenerated from the recorded commands; drops onto it
            // are rejected by the DragEnter handler.
            ReadOnly = true;
            BackColor = Color.White;
            ScrollBars = RichTextBoxScrollBars.ForcedVertical;
            EnableAutoDragDrop = true;
            TextChanged += SyntaxTextBox_TextChanged;
            DragEnter += OnDragEnter;
        }

        /// <summary>
        /// Marks text as highlighted.
        /// </summary>
        /// <param name="regex">The regex defining the syntax.</param>
        /// <param name="col">The color of the highlighted text.</param>
        private void HighlightText(string regex, Color col)
        {
            // Highlighting works by selecting each match and recoloring it, so the selection and
            // caret are moved on every text change.
            Regex syntax = new Regex(regex);
            MatchCollection matches = syntax.Matches(Text);
            foreach (Match m in matches)
            {
                int pos = m.Index;
                int len = m.Length;
                Select(pos, len);
                SelectionColor = col;
            }
        }

        private static void OnDragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        private void SyntaxTextBox_TextChanged(object sender, EventArgs e)
        {
            // Everything is reset to black first; later patterns override earlier ones where
            // matches overlap.
            Select(0, Text.Length);
            SelectionColor = Color.Black;
            HighlightText("(sysvar|true|false|True|False|Dim|As)", Color.Blue);
            HighlightText("\".*\"", Color.Brown);
            // Comment patterns need a trailing newline, so a comment on the last line without one
            // stays uncolored.
            HighlightText("//.*\n", Color.Green);
            HighlightText("'.*\n", Color.Green);
        }
    }
}

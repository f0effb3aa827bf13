/*
 * Builds a small WinForms dialog around four documentation generators. The combo box lists their
 * names in list order, so its index is also the index into mGenerators; the label shows the chosen
 * generator's description, and OK asks for a file name and runs Generate. Call SetSelectedObject
 * before generating, because Generate passes mSelectedObject, which is null until then, to the
 * generator. A successful run sets DialogResult to OK and closes the form. An error is shown in a
 * message box and leaves the dialog open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.DocGen;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Forms
{
    /// <summary>
    /// Generates the documentation of the selected system, rack or module: the user picks a
    /// generator (PDF, text, CSV, bitmap), then the file it writes.
    /// </summary>
    public class DocGenDialog : Form
    {
        private readonly List<IDocGenerator> mGenerators;
        private readonly ComboBox mCbxGenerator;
        private readonly Label mLblDescription;
        private readonly IMainController mMainController;
        /// <summary>
        /// Set only by SetSelectedObject, which also passes the same object to every generator.
        /// </summary>
        private IVTInfo mSelectedObject;

        public DocGenDialog(IChannelStateManager channelStateManager, IMainController mainController)
        {
            mMainController = mainController;
            // The list order is the combo box order, so adding a generator here also adds an entry
            // there.
            mGenerators = new List<IDocGenerator>
            {
                new DocGenPDF(channelStateManager),
                new DocGenListing(),
                new DocGenCSV(),
                new DocGenBitmap()
            };

            Text = DocGen.DialogTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(400, 160);

            mCbxGenerator = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Width = 376 };
            foreach (IDocGenerator generator in mGenerators)
            {
                mCbxGenerator.Items.Add(generator.Name);
            }
            mLblDescription = new Label { Location = new Point(12, 44), Size = new Size(376, 60) };
            // The handler is attached before SelectedIndex is set to 0, so setting the index fires
            // the event and the first generator's description appears at once.
            mCbxGenerator.SelectedIndexChanged += (s, e) => mLblDescription.Text = SelectedGenerator == null ? string.Empty : SelectedGenerator.Description;
            // This throws if mGenerators is empty, because index 0 would not exist.
            mCbxGenerator.SelectedIndex = 0;

            Button generate = new Button { Text = "OK", Location = new Point(150, 125) };
            generate.Click += OnGenerateClick;
            // Cancel closes the dialog through its DialogResult. OK has no DialogResult and closes
            // only after a successful Generate.
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(231, 125) };
            Button help = new Button { Text = "Help", Location = new Point(312, 125) };
            help.Click += (s, e) => CANoeHelpProvider.Instance.ShowDocGenDialogHelp();
            Controls.AddRange(new Control[] { mCbxGenerator, mLblDescription, generate, cancel, help });
            AcceptButton = generate;
            CancelButton = cancel;
        }

        /// <summary>
        /// The generators offered, in the order of the list.
        /// </summary>
        public IList<IDocGenerator> Generators
        {
            // The read-only wrapper lets callers read the generators but not add, remove or
            // reorder them, which would break the match between list index and combo box index.
            get { return mGenerators.AsReadOnly(); }
        }

        public IDocGenerator SelectedGenerator
        {
            // An index of -1, meaning no selection, gives null.
            get { return mCbxGenerator.SelectedIndex >= 0 ? mGenerators[mCbxGenerator.SelectedIndex] : null; }
        }

        public int SelectedIndex
        {
            get { return mCbxGenerator.SelectedIndex; }
            // Setting an index outside the combo box items throws from the ComboBox.
            set { mCbxGenerator.SelectedIndex = value; }
        }

        /// <summary>
        /// The object documented and the view (front, back, ...) the generators draw.
        /// </summary>
        public void SetSelectedObject(IVTInfo selectedObject, ViewType viewType)
        {
            mSelectedObject = selectedObject;
            // Every generator receives the object and view, so choosing a different generator
            // later needs no new call.
            foreach (IDocGenerator generator in mGenerators)
            {
                generator.SetSelectedObject(selectedObject, viewType);
            }
        }

        /// <summary>
        /// Writes the documentation of the selected object with the selected generator to a file;
        /// an error is shown to the user.
        /// </summary>
        public bool Generate(string fileName)
        {
            IDocGenerator generator = SelectedGenerator;
            if (generator == null)
            {
                return false;
            }
            try
            {
                // The generator's result is passed on unchanged.
                return generator.GenerateDocumentation(fileName, mSelectedObject);
            }
            catch (Exception ex)
            {
                // Any exception is shown with its message and turned into false, so
                // OnGenerateClick keeps the dialog open.
                MessageBox.Show(this, DocGen.GenError + Environment.NewLine + ex.Message, DocGen.GenErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void OnGenerateClick(object sender, EventArgs e)
        {
            IDocGenerator generator = SelectedGenerator;
            if (generator == null)
            {
                return;
            }
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Title = DocGen.SaveFileDialogTitle;
                // The filter and default extension come from the generator chosen at the moment of
                // the click, so the save dialog matches its format.
                sfd.Filter = generator.FileFilter;
                sfd.DefaultExt = generator.FileExtension;
                // Cancelling the save dialog returns without generating and leaves this dialog
                // open.
                if (sfd.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                if (Generate(sfd.FileName))
                {
                    // Reports success to whoever called ShowDialog.
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }
    }
}

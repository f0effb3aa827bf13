/*
 * Edits one log-file signal generator in place through a modal dialog: Load copies its file and
 * active flag into the controls, Browse and Verify write back to the same generator object, and
 * UpdateFileName refreshes the path box and button focus after each file change. Closing with OK
 * checks the shared generator table for DBC signals on the same log file but another network and
 * keeps the dialog open if one exists. Nothing here reverts changes on Cancel.
 */
using System;
using System.Windows.Forms;

using ZenraRo.SignalGenerators.Model;
using ZenraRo.SignalGenerators.Model.ReplayBlocks;
using ZenraRo.SignalGenerators.Properties;
using ZenraRo.SignalGenerators.Utility;
using JaldaNex.SignalGenerators;

using SignalGenerator = ZenraRo.SignalGenerators.Model.SignalGenerator;

namespace ZenraRo.SignalGenerators.GUI
{
    internal partial class LogFileConfig : Form
    {
        /// <summary>
        /// Queried only when closing, to find other log generators that use the same file.
        /// </summary>
        SignalGeneratorData.GeneratorDataTable mGeneratorTable;
        Model.SignalGenerator mSignalGenerator;

        internal LogFileConfig(SignalGeneratorData.GeneratorDataTable generatorTable, Model.SignalGenerator gen)
        {
            mGeneratorTable = generatorTable;
            mSignalGenerator = gen;
            InitializeComponent();
        }

        void LogFileConfig_Load(object sender, EventArgs e)
        {
            UpdateFileName();
            mCbActive.CheckState = (mSignalGenerator.Active) ? CheckState.Checked : CheckState.Unchecked;
        }

        void LogFileConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close with a non-empty path is checked; Cancel or an empty path always
            // closes.
            if (this.DialogResult == DialogResult.OK && !string.IsNullOrEmpty(mTbPath.Text))
            {
                // verify that there is no other log file config using a different channel
                if (mSignalGenerator.Symbol.Type == SymbolType.Signal_DBC)
                {
                    SignalGeneratorList gens = mGeneratorTable.GetGeneratorsByLogfile(mSignalGenerator.File, JaldaNex.SignalGenerators.GeneratorType.Log, false);
                    foreach (SignalGenerator s in gens)
                    {
                        // The first DBC generator whose network differs shows the error, moves
                        // focus to Browse and sets e.Cancel, so the dialog stays open.
                        if (s.Symbol.Type == SymbolType.Signal_DBC && s.Symbol.Network != mSignalGenerator.Symbol.Network)
                        {
                            SignalGeneratorMessages.ShowErrorMessage(Properties.Resources.ErrorDifferentChannels);
                            mBtBrowse.Select();
                            e.Cancel = true;
                            break;
                        }
                    }
                }
            }
        }

        private void mBtHelp_Click(object sender, EventArgs e)
        {
            CANoeServiceAdapter.ShowOnlineHelp(13964);
        }

        private void mBtBrowse_Click(object sender, EventArgs e)
        {
            // The current path seeds the dialog; a null result leaves the generator untouched.
            Model.File file = SignalGeneratorDialogs.SelectLogfileDialog(mTbPath.Text, false);
            if (file != null)
            {
                mSignalGenerator.File = file;
                UpdateFileName();
            }
        }

        private void mBtVerify_Click(object sender, EventArgs e)
        {
            DoVerifyLogfile();
        }

        private void mCbActive_Click(object sender, EventArgs e)
        {
            mSignalGenerator.Active = mCbActive.CheckState == CheckState.Checked;
        }

        void DoVerifyLogfile()
        {
            // Skips an empty path and the resource text shown for differing files, since neither
            // names one file to open.
            if (mTbPath.Text == "" || mTbPath.Text == Properties.Resources.ConfDifferentFiles)
                return;

            Model.File file = new Model.File(mTbPath.Text);
            SignalGeneratorList gens = new SignalGeneratorList(1);
            // Validation gets a clone, so only the Active flag is copied back, and only on OK.
            gens.Add(mSignalGenerator.Clone() as SignalGenerator);
            if (SignalGeneratorDialogs.ShowLogFileValidateDlg(file, gens, true) == DialogResult.OK)
            {
                // update check box
                mSignalGenerator.Active = gens[0].Active;
                mCbActive.CheckState = (mSignalGenerator.Active) ? CheckState.Checked : CheckState.Unchecked;
            }
        }


        /// <summary>
        /// An empty or null File disables Verify and focuses Browse; otherwise Verify is enabled
        /// and focused.
        /// </summary>
        void UpdateFileName()
        {
            // set path name
            string filename = "";
            if (mSignalGenerator.File != null)
                filename = mSignalGenerator.File.ToString();
            mTbPath.Text = filename;

            // set button state
            if (string.IsNullOrEmpty(filename))
            {
                mBtVerify.Enabled = false;
                mBtBrowse.Select();
            }
            else
            {
                mBtVerify.Enabled = true;
                mBtVerify.Select();
            }
        }
    }
}

using System;
using System.Linq;
using System.Windows.Forms;
using Vector.Common.Forms;
using System.ComponentModel;
using Vector.Common.Properties;
using System.IO;
using System.Runtime.InteropServices;

namespace Vector.Common.Forms
{
    /// <summary>
    /// Base class for VectorOpenFileDialog and VectorSaveFileDialog.
    /// 
    /// It offers different features compared to Microsoft's OpenFileDialog (< .Net 4.0) and SaveFileDialog (< .Net 4.0),
    /// e.g. default values for InitialDirectory, DefaultExt, FileName.
    /// </summary>
    public abstract class VectorFileDialog : Component
    {
        /// <summary>
        /// Abstract factory method to create a concrete kind of file dialog.
        /// </summary>
        /// <returns>The created file dialog.</returns>
        protected abstract FileDialog CreateFileDialog();

        /// <summary>
        /// Creates a new instance and sets \a CheckPathExists and \a IsConfigurationScope to 'True'.
        /// </summary>
        protected VectorFileDialog()
        {
            // These values must stay equal to the DefaultValue attributes, because the designer
            // omits property values that equal them from generated code.
            CheckPathExists = true;
            IsConfigurationScope = true;
        }

        /// <summary>
        /// Occurs when the user clicks on the Open or Save button on a file dialog box.
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [Description("Occurs when the user clicks on the Open or Save button on a file dialog box.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public event CancelEventHandler FileOk;
        /// <summary>
        /// Gets or sets  the initial directory displayed by the file dialog box. Default is an empty string.
        /// Leave this property empty to let Application (e.g. CANoe) find an appropriate initial directory (depending on other properties).
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [Description("Gets or sets the initial directory displayed by the file dialog box. Leave this property empty to let Application (e.g. CANoe) find an appropriate initial directory (depending on other properties).")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string InitialDirectory { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the dialog's initial directory is located in the appliction's configuration scope. 
        /// In other words wheter the initial directory is read and written within the configuration scope or it is \e reused for all configurations. 
        /// Default value is 'True'.
        /// </summary>
        [Browsable(true),
         DefaultValue(true)]
        [Category("Behavior")]
        [Description("The default path that is opened by the Application (e.g. CANoe) depends on the file extension. If set to 'True' the relation between extension and path is stored \r\nwithin configuration scope. If set to 'False' it is reused for all configurations.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool IsConfigurationScope { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the dialog box displays a warning if the user specifies a file name that does not exist.
        /// Default value is 'False'.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Gets or sets a value indicating whether the dialog box displays a warning if the user specifies a file name that does not exist.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool CheckFileExists { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the dialog box displays a warning if the user specifies a path that does not exist. 
        /// Default value is 'True'.
        /// </summary>
        [Browsable(true),
        Category("Behavior"),
        DefaultValue(true)]
        [Description("Gets or sets a value indicating whether the dialog box displays a warning if the user specifies a path that does not exist.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool CheckPathExists { get; set; }
        /// <summary>
        /// Gets or sets the default file name extension.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [Description("Gets or sets the default file name extension.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DefaultExt { get; set; }
        /// <summary>
        /// Gets or sets a string containing the file name selected in the file dialog box. A file name can also be set with a full qualified path which will be used as \a InitialDirectory.
        /// </summary>
        [Browsable(true)]
        [Category("Data")]
        [Description("Gets or sets a string containing the file name selected in the file dialog box. If a full qualified name is provided it will be used as initial directory.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string FileName { get; set; }
        /// <summary>
        /// Returns the file names of all selected files in the dialog box.
        /// </summary>
        [Browsable(false)]
        [Description("Gets the file names of all selected files in the dialog box.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] FileNames { get; private set; }
        /// <summary>
        /// Gets or sets the current file name filter string. The filter string specifies possible file extensions to select. The default value is an empty string.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [Description("Gets or sets the current file name filter string, which determines the choices that appear in the 'Save as file type' or 'Files of type' box in the dialog box.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        public string Filter { get; set; }
        /// <summary>
        /// Gets or sets the filter index as shown by the dialog. Use file extension of selected file and  defaultExtension as fallback. Default value is 0.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(0)]
        [Description("Gets or sets the index of the filter currently selected in the file dialog box.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int FilterIndex { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the dialog box restores the current directory before closing. Default value is \a False.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [Description("Gets or sets a value indicating whether the dialog box restores the current directory before closing.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
        public bool RestoreDirectory { get; set; }
        /// <summary>
        /// Gets or sets the file dialog box title.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("Gets or sets the file dialog box title.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        public string Title { get; set; }

        /// <summary>
        /// Shows the dialog modaly.
        /// </summary>
        /// <returns>The result of shown dialog.</returns>
        public DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        /// <summary>
        /// Shows the dialog with a given owner.
        /// </summary>
        /// <param name="owner">The parent window for the dialog to be modal.</param>
        /// <returns>The result of showing the dialog.</returns>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            // A fresh Windows dialog is created for every show, so all settings come from this
            // component's properties and custom places are not added twice.
            FileDialog dialog = CreateFileDialog();

            PreShowDialog(dialog);

            DialogResult dialogResult = dialog.ShowDialog(owner);

            if (dialogResult == DialogResult.OK)
            {
                if (!PostShowDialog(dialog))
                {
                    // Turns OK into Cancel when reading the selection failed, so callers only see
                    // OK with a usable FileName.
                    dialogResult = DialogResult.Cancel;
                }
            }

            return dialogResult;
        }

        /// <summary>
        /// Called before the concrete dialog is shown. Use this to configure the dialog.
        /// </summary>
        /// <param name="dialog">The dialog that will be show soon.</param>
        protected virtual void PreShowDialog(FileDialog dialog)
        {
            dialog.CheckFileExists = CheckFileExists;
            dialog.CheckPathExists = CheckPathExists;
            dialog.Filter = GetFilter();
            dialog.RestoreDirectory = RestoreDirectory;
            dialog.Title = Title;

            string fileName, extension;
            if (GetFileInfo(out fileName, out extension))
            {
                // Without a real extension the dialog keeps its empty file name, and FileName only
                // affects the start folder.
                dialog.FileName = fileName;
            }
            // An explicit DefaultExt wins. Otherwise the extension of FileName is used, and it is
            // empty if there is none.
            dialog.DefaultExt = string.IsNullOrEmpty(DefaultExt) ? extension : DefaultExt;
            // This must follow the Filter assignment, because the valid index range is counted
            // from the filter the dialog actually received, which is never empty.
            dialog.FilterIndex = GetFilterIndex(dialog.Filter, extension, DefaultExt);
            // This also writes InitialDirectory as a side effect, so later shows of the same
            // instance start there and no longer ask the application for a stored path.
            dialog.InitialDirectory = GetInitialDirectory(extension);

            AddCustomPlaces(dialog);

            // register the event handler only if FileOk has subscribers
            if (FileOk != null)
            	{ dialog.FileOk += new CancelEventHandler(dialog_FileOk); }
        }

        /// <summary>
        /// Called after the concrete dialog show method returned successfully. Use this to actualize your property values with selections of the dialog.
        /// </summary>
        /// <param name="dialog">The dialog that showed soon.</param>
        /// <returns>True if selection is OK by user, oterwise false.</returns>
        protected virtual bool PostShowDialog(FileDialog dialog)
        {
            // unregister the event handler again
            if (FileOk != null)
            	{ dialog.FileOk -= new CancelEventHandler(dialog_FileOk); }

            try //some FileDialog implementation methods can throw exceptions
            {
                // If a later step throws, FileNames, FileName and FilterIndex already hold the new
                // selection even though ShowDialog reports Cancel.
                FileNames = dialog.FileNames;
                FileName = dialog.FileName;
                FilterIndex = dialog.FilterIndex;
    
                FileInfo fileInfo = new FileInfo(FileName);
                string fileExtention = fileInfo.Extension;
                // Length > 1 ensures something follows the period. With Multiselect, FileName is
                // the first selected file, so only its folder is remembered.
                if (!string.IsNullOrEmpty(fileExtention) && fileExtention.Length > 1)
                {
                    //remove the preceding dot of the extension to save it in Application (e.g. CANoe)
                    fileExtention = fileExtention.Substring(1);
    
                    // The key is the extension without its period, the same form that
                    // GetInitialDirectory passes to GetPathByExtension, so the next dialog for
                    // this extension opens in this folder.
                    ApplicationAccess.SetPathByExtension(fileExtention, IsConfigurationScope, fileInfo.DirectoryName);
                }
                return true;
            }
            catch (PathTooLongException)
            {
                MessageBox.Show(Resources.ErrorFilePathTooLong, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.ErrorFilePathInvalid, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return false;
        }

        void dialog_FileOk(object sender, CancelEventArgs e)
        { 
            if (FileOk != null)
            {
                // The subscriber receives the FileDialog as sender, not this component. Setting
                // e.Cancel keeps the dialog open.
                FileDialog fileDialog = sender as FileDialog;
                if (fileDialog != null)
                { 
                    // redirect the event to the outside world 
                    FileOk(fileDialog, e); 
                } 
            }
        }

        private void AddCustomPlaces(FileDialog dialog)
        {
            // These are shown as shortcut folders in the dialog's navigation pane.
            foreach (string directory in ApplicationAccess.Directories)
            {
                dialog.CustomPlaces.Add(directory);
            }
        }

        private string GetFilter()
        {
            if (!string.IsNullOrEmpty(Filter))
            {
                 return Filter;
            }
            else if (!string.IsNullOrEmpty(DefaultExt))
            {
                // With DefaultExt ".cfg" or "cfg" this gives "*.cfg|*.cfg", a single entry whose
                // description is its pattern.
                return string.Format("*.{0}|*.{0}", DefaultExtensionWithoutPeriod);
            }
            // A single entry that accepts any file, so the filter string is never empty.
            return "*.*|*.*";
        }

        private bool GetFileInfo(out string fileName, out string extension)
        {
            extension = string.Empty;
            fileName = string.Empty;
            if (string.IsNullOrEmpty(FileName))
            {
                return false;
            }
            try
            {
                FileInfo fileInfo = new FileInfo(FileName);
                // Length > 1 requires at least one character after the period. "C:\data\run.asc"
                // gives fileName "run.asc" and extension "asc". The folder is not passed here and
                // reaches the dialog through GetInitialDirectory.
                if (!string.IsNullOrEmpty(fileInfo.Extension) && fileInfo.Extension.Length > 1)
                {
                    extension = fileInfo.Extension.Substring(1);
                    fileName = fileInfo.Name;
                    return true;
                }
            }
            catch (Exception)
            { 
                // Ignore -> File doesn't have a real extension or invalid path
            }
            return false;
        }

        private string GetInitialDirectory(string ext)
        {
            // InitialDirectory is set by the user.
            if (!string.IsNullOrEmpty(InitialDirectory))
            {
                return InitialDirectory;
            }
            else if (!string.IsNullOrEmpty(FileName))
            {
                // Invalid path characters make the Path and Directory calls throw. That only skips
                // this step, and the stored path below is used instead.
                try
                {
                    if (!string.IsNullOrEmpty(ext) && ext.Length > 1)
                    {
                        string dir = Path.GetDirectoryName(FileName);
                        if (dir != null && Directory.Exists(dir))
                        {
                             InitialDirectory = Path.GetDirectoryName(FileName);
                        }
                    }
                    else
                    {
                        if(Directory.Exists(FileName))
                        {
                            InitialDirectory = FileName;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            // InitialDirectory is not set by the user and FileName has no extension -> load from configuration
            if (string.IsNullOrEmpty(InitialDirectory))
            {
                // With no extension from FileName, the lookup uses DefaultExt without its period,
                // and with neither it uses an empty key.
                if (string.IsNullOrEmpty(ext))
                {
                    ext = DefaultExtensionWithoutPeriod;
                }

                InitialDirectory = ApplicationAccess.GetPathByExtension(ext, IsConfigurationScope);
            }
            
            return InitialDirectory;
        }

        /// <summary>
        /// Gets the default file extenison without trailing period.
        /// </summary>
        private string DefaultExtensionWithoutPeriod
        {
            get 
            {
                if (string.IsNullOrEmpty(DefaultExt))
                {
                    return string.Empty;
                }

                string defaultExtension = DefaultExt; 
                // Everything up to and including the first period is dropped. ".asc" and "*.asc"
                // become "asc", "tar.gz" becomes "gz", and a lone "." is kept because nothing
                // follows it.
                int idx = defaultExtension.IndexOf('.');
                if (idx >= 0 && (idx + 1) < defaultExtension.Length )
                {
                    defaultExtension = defaultExtension.Substring(idx + 1);
                }
                return defaultExtension;
            }
        }

        /// <summary>
        /// Gets the filter index for file dialog. Use the file extension of a selected file and the defaultExtension as fallback. 
        /// If no file extension were selected and no defautl extension were set, try to apply last selected filter index again.
        /// If last filter index were invalid choose first valid filter.
        /// </summary>
        private int GetFilterIndex(string dialogFilter, string fileExtension, string defaultExtension)
        {
            int maxValidFilterIndex = GetMaxValidFilterIndex(dialogFilter);
            // FilterIndex is 1-based, as in FileDialog. A stored index within range wins over the
            // file's extension. The default 0 always goes to calculation, and after a successful
            // show PostShowDialog stores the user's choice for reuse.
            if (FilterIndex >= 1 && FilterIndex <= maxValidFilterIndex)
            {
                return FilterIndex;
            }
            return CalculateFilterIndex(Filter, fileExtension, defaultExtension);
        }

        /// <summary>
        /// Gets the maximum valid filter index of a specific microsoft filter string.
        /// </summary>
        private int GetMaxValidFilterIndex(string filter)
        {
            int maxValidFilterIndex = -1;
            string[] filterParts = filter.Split('|');
            // An odd number of parts is not a valid description/pattern list, so -1 is returned
            // and no stored FilterIndex passes the range check. For "Text|*.txt|All|*.*" there are
            // 4 parts, giving 2.
            if (filterParts.Length % 2 == 0)
            {
                maxValidFilterIndex = filterParts.Length / 2;
            }
            return maxValidFilterIndex;
        }

        /// <summary>
        /// Calculates the filter index for a specific microsoft filter string using file extension of a selected file and the defaultExtension as fallback
        /// If no fileExtension and no defaultExtension is set, the filter index of last valid filter entry will be returned.
        /// If filter string is invalid -1 will be returned.
        /// </summary>
        private int CalculateFilterIndex(string filter, string fileExtension, string defaultExtension)
        {
            int filterIndex = -1;
            // Any failure while splitting or matching yields -1 instead of an exception during the
            // show.
            try //in case to prevent code changes in the future, e.g. splitting the filter 
            {
                if (string.IsNullOrEmpty(filter)) { return filterIndex; }
                string[] filterParts = filter.Split('|');

                if (filterParts.Length % 2 == 0)
                {
                    //use fileExtension if not empty
                    if (!string.IsNullOrEmpty(fileExtension))
                    {
                        filterIndex = GetFilterIndexByFileExtension(fileExtension, filterParts);
                    }
                    else if (!string.IsNullOrEmpty(defaultExtension))
                    {
                        filterIndex = GetFilterIndexByFileExtension(defaultExtension, filterParts);
                    }
                    else
                    {
                        // With neither extension known, the last entry is chosen. For
                        // "A|*.a|B|*.b" this gives 2.
                        filterIndex = filterParts.Length / 2;
                    }
                }
                else
                {
                    filterIndex = -1;
                }
            }
            catch (Exception)
            { 
            }
            return filterIndex;
        }

        /// <summary>
        /// Gets filter index for file dialog by combination of filter extension with dialog filter extension.
        /// </summary>
        private int GetFilterIndexByFileExtension(string extension, string[] filterParts)
        {
            // With no match, the last pair is selected. The loop does not stop at a match, so the
            // last matching pair wins. Matching is a case-sensitive substring test on both the
            // description and the pattern. With "ASC (*.asc)|*.asc|All (*.*)|*.*", "asc" gives 1
            // and "blf" gives 2.
            int filterIndex = filterParts.Length / 2;

            for (int i = 0; i < filterParts.Length; i = i + 2)
            {
                string filterDescription = filterParts[i];
                // the double check is necessary for *.* filter
                if (filterParts[i + 1].Contains(extension) && filterDescription.Contains(extension))
                {
                    filterIndex = i / 2 + 1;
                }
            }
            return filterIndex;
        }
    }

    /// <summary>
    /// Substitution for the Microsoft .Net Framework OpenFileDialog (< .Net 4.0  e.g.). 
    /// A file open dialog box that allows the user to specify that a file must exist. It also does not allow the user to specify invalid file names, such as one with an invalid drive letter or one that contains invalid characters. 
    /// If the user attempts to specify such a file, a warning is displayed.
    /// Default settings of the CheckFileExists property make sense for a file open dialog box but are not suitable for a file save dialog box. 
    /// If you want to use this class for a Save As dialog box, you must modify this and other settings, such as pre-populating the FileName property.
    /// If you want to specify an arbitrary file name in a file open dialog box, use the System::Windows::Forms::SaveFileDialog class.
    /// </summary>
    public class VectorOpenFileDialog : VectorFileDialog
    {
        /// <summary>
        /// Creates a new instance and sets \a CheckFileExists to 'True'.
        /// </summary>
        public VectorOpenFileDialog() : base()
        {
            // This differs from the base DefaultValue(false), so the designer writes it out
            // explicitly for open dialogs.
            CheckFileExists = true;
        }
        /// <summary>
        /// Gets or sets a value indicating whether the dialog box allows multiple files to be selected. Default value is \a False.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [Description("Gets or sets a value indicating whether the dialog box allows multiple files to be selected.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(false)]
        public bool Multiselect { get; set; }

        protected override FileDialog CreateFileDialog()
        {
            return new OpenFileDialog();
        }

        protected override void PreShowDialog(FileDialog dialog)
        {
            // The base configuration runs first, and the type-specific option is then applied only
            // when the factory produced an OpenFileDialog.
            base.PreShowDialog(dialog);

            OpenFileDialog openFileDialog = dialog as OpenFileDialog;
            if (openFileDialog != null)
            {
                openFileDialog.Multiselect = Multiselect;
            }
        }
    }
    /// <summary>
    /// Substitution for the Microsoft .Net Framework SaveFileDialog (< .Net 4.0  e.g.). 
    /// A dialog box that allows the user to save a file in the file system. It does not allow the user to specify invalid file names, such as one with an invalid drive letter or one that contains invalid characters. 
    /// If the user attempts to specify such a file, a warning is displayed.
    /// </summary>
    public class VectorSaveFileDialog : VectorFileDialog
    {
        /// <summary>
        /// Creates a new instance and sets \a OverwritePrompt to 'True'.
        /// </summary>
        public VectorSaveFileDialog() : base()
        {
            OverwritePrompt = true;
        }
        /// <summary>
        /// Gets or sets a value indicating whether the 'Save As' dialog box displays a warning if the user specifies a file name that already exists. Default value is 'True'.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [Description("Gets or sets a value indicating whether the 'Save As' dialog box displays a warning if the user specifies a file name that already exists.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(true)]
        public bool OverwritePrompt { get; set; }

        protected override FileDialog CreateFileDialog()
        {
            return new SaveFileDialog();
        }

        protected override void PreShowDialog(FileDialog dialog)
        {
            // The base configuration runs first, and OverwritePrompt is then applied only when the
            // factory produced a SaveFileDialog.
            base.PreShowDialog(dialog);

            SaveFileDialog saveFileDialog = dialog as SaveFileDialog;
            if (saveFileDialog != null)
            {
                saveFileDialog.OverwritePrompt = OverwritePrompt;
            }
        }
    }
}

/*
 * Property-grid editor that picks an image file and remembers, through the shared file manager
 * service, the folder last used per extension. It first asks the service for a start folder, then
 * shows an OpenFileDialog, or uses FileNameEditor's own editing when no design context is
 * available. Last, it writes the chosen file's folder back to the service. A cancelled or unusable
 * choice returns the original value.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace JaldaNex.Panels
{
    namespace Design
    {
        /// <summary>
        /// edits selected images types
        /// </summary>
        ///<remarks>Internal. <b>Do not use this class!</b></remarks>
        public class ImageFileNameEditor : FileNameEditor
        {
            /// <summary>
            /// Serves as a combined lookup key in the file manager service for all image types
            /// together, alongside the per-extension keys.
            /// </summary>
            private const string SUPPORTED_EXTENSIONS = "bmp|gif|jpg|jpeg|png|ico";
            /// <summary>
            /// Holds the start folder found for the current edit; it is used only when the current
            /// path is empty.
            /// </summary>
            private string mDir = "";

            public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
            {
                string path = value as string;
                // Keys the folder lookup to the current file's own extension. A path without one
                // uses the combined image key instead.
                string ext = Path.GetExtension(path);
                if (!string.IsNullOrEmpty(path) && !string.IsNullOrEmpty(ext))
                {
                    mDir = Common.ServiceContainer.Instance().FileManagerService.GetFolderForFileExtension(ext);
                }
                else
                {
                    mDir = Common.ServiceContainer.Instance().FileManagerService.GetFolderForFileExtension(SUPPORTED_EXTENSIONS);
                }
              
                object newValue = null;

                // Without a context, provider or edited instance, the base FileNameEditor handles
                // the edit, and its result still goes through the check below.
                if (context == null || provider == null || context.Instance == null)
                {
                    newValue = base.EditValue(context, provider, value); 
                }
                else
                {
                    OpenFileDialog fileDialog;
                    fileDialog = new OpenFileDialog();
                    fileDialog.RestoreDirectory = true;
                    fileDialog.FileName = path;
                    // An empty path starts in the remembered folder. Otherwise the dialog starts
                    // in the folder of the current file.
                    if (string.IsNullOrEmpty(path))
                    {
                        fileDialog.InitialDirectory = mDir;
                    }
                    else
                    {
                        fileDialog.InitialDirectory = Path.GetDirectoryName(path);
                    }
                    fileDialog.Filter = "Bitmap Files (*.bmp, *.gif, *.jpg, *.jpeg, *.png, *.ico)|*.bmp; *.gif; *.jpg; *.jpeg; *.png; *.ico|All Files (*.*)|*.*";
                    // FilterIndex is 1-based, so the dialog opens on the image filter, not on All
                    // Files.
                    fileDialog.FilterIndex = 1;
                    if (fileDialog.ShowDialog() == DialogResult.OK)
                    {
                        newValue = fileDialog.FileName;
                    }
                    fileDialog.Dispose();
                }
                string file = newValue as string;
                // The folder is remembered only for a file that exists. Example: choosing
                // "art\logo.png" stores folder "art" under ".png" and under the combined key. The
                // next edit of an empty path then starts in "art".
                if (file != null && file.Length > 0 && System.IO.File.Exists(file))
                {
                    ext = "";
                    ext = Path.GetExtension(file);
                    string folder = Path.GetDirectoryName(file);
                    if (ext.Length > 0)
                    {
                        Common.ServiceContainer.Instance().FileManagerService.SetFolderForFileExtension(ext, folder);                    
                    }
                    Common.ServiceContainer.Instance().FileManagerService.SetFolderForFileExtension(SUPPORTED_EXTENSIONS, folder);
                }
                else
                {
                    // Cancelling, an empty result or a missing file keeps the property's previous
                    // value.
                    newValue = value;
                }
                return newValue;
            }
        }
    }
}

/*
 * Lets the user pick an .a429x configuration path through Windows Forms open and save dialogs, and
 * moves word definitions between that path and one ARINC429IGDataSerializer. The constructor sets
 * the serializer, the extension and the filter once, and both dialog methods reuse them. Each
 * dialog method returns null when the user does not confirm. Save and Load both work through the
 * serializer's Content object: Load hands it out after a successful read, and Save clears it
 * before filling it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using JaldaNex.A429.IG.Persistency;

namespace JaldaNex.A429.IG
{
    /// <summary>
    /// Implements Export and Import of IG-Configuration Files
    /// </summary>
    internal class A429IGConfigFileExport
    {
        /// <summary>
        /// Creates a new A429IGConfigFileExport.
        /// </summary>
        public A429IGConfigFileExport()
        {
            A429XSerializer = new ARINC429IGDataSerializer();
            A429XFileExt = "a429x";
            A429XFilter = "A429 IG Configuration (*.a429x)|*.a429x";
        }

        /// <summary>
        /// Gets the filename for an open action
        /// </summary>
        /// <returns></returns>
        public string GetOpenFileName()
        {
            // The using block disposes the dialog even when the method returns from inside it.
            using (OpenFileDialog dlgLoad = new OpenFileDialog())
            {
                dlgLoad.CheckPathExists = true;
                // The dialog refuses a name that does not exist, so Load is given only existing
                // files.
                dlgLoad.CheckFileExists = true;
                dlgLoad.DefaultExt = A429XFileExt;
                dlgLoad.Filter = A429XFilter;

                if (dlgLoad.ShowDialog() == DialogResult.OK)
                {
                    return dlgLoad.FileName;
                }
            }
            // Reached on Cancel or any result other than OK, so callers must check for null.
            return null;
        }

        /// <summary>
        /// Gets the filename for a save action
        /// </summary>
        /// <returns></returns>
        public string GetSaveFileName()
        {
            using (SaveFileDialog dlgSave = new SaveFileDialog())
            {
                dlgSave.CheckPathExists = true;
                dlgSave.DefaultExt = A429XFileExt;
                dlgSave.Filter = A429XFilter;

                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    return dlgSave.FileName;
                }
            }
            return null;
        }

        /// <summary>
        /// Saves
        /// </summary>
        /// <param name="fullPath"></param>
        /// <param name="a429wordEntries"></param>
        /// <returns></returns>
        public bool Save(string fullPath, A429IGWordDefinitions a429wordEntries)
        {
            // Clearing first makes the written file hold only the given words, not leftovers from
            // an earlier Load or Save.
            A429XSerializer.Content.Clear();

            A429XSerializer.Content.A429IGWordSequence.AddRange(a429wordEntries.A429IGWordSequence);

            return A429XSerializer.WriteToFile(fullPath);
        }

        /// <summary>
        /// Loads
        /// </summary>
        /// <param name="fullPath"></param>
        /// <returns></returns>
        public A429IGWordDefinitions Load(string fullPath)
        {
            // On a failed read this returns null rather than whatever Content holds.
            if (A429XSerializer.ReadFromFile(fullPath))
            {
                return A429XSerializer.Content;
            }
            return null;
        }

        private ARINC429IGDataSerializer A429XSerializer { get; set; }

        private string A429XFileExt { get; set; }

        private string A429XFilter { get; set; }
    }
}

// Host stand-in: one part the host can open; each part adds a subclass of its own (Parts/PartNNN.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using HostStart.Afdx006;
using JaldaNex;
using ZenraRo.FunctionBus.Editing;

namespace HostStart
{
    /// <summary>
    /// A part that the host stand-in can open.
    /// </summary>
    public abstract class HostPart
    {
        /// <summary>
        /// The three-digit number of the part's folder.
        /// </summary>
        public abstract string Number { get; }

        /// <summary>
        /// What the part shows.
        /// </summary>
        public abstract string Title { get; }

        /// <summary>
        /// Creates the part's start class with the host's stand-ins, hands it what the host hands it
        /// and shows its window; returns the exit code.
        /// </summary>
        public abstract int Start(string[] args);

        /// <summary>
        /// Takes the value of the option (the argument after it) from the command line; the other arguments go to rest.
        /// </summary>
        protected static string TakeOption(string[] args, string option, List<string> rest)
        {
            return TakeOptions(args, rest, option)[0];
        }

        /// <summary>
        /// Takes the values of the options (each the argument after it) from the command line, in the order of the
        /// options (null where one is not given); the other arguments go to rest.
        /// </summary>
        protected static string[] TakeOptions(string[] args, List<string> rest, params string[] options)
        {
            string[] values = new string[options.Length];
            for (int i = 0; i < args.Length; i++)
            {
                int option = Array.IndexOf(options, args[i]);
                if (option >= 0 && i + 1 < args.Length)
                    values[option] = args[++i];
                else
                    rest.Add(args[i]);
            }
            return values;
        }

        /// <summary>
        /// Loads the block from the saved configuration where that file is given and exists, else creates a new one.
        /// </summary>
        protected static T LoadOrCreate<T>(string configuration, Func<T> create)
        {
            if (configuration != null && File.Exists(configuration))
            {
                using (FileStream stream = File.OpenRead(configuration))
                {
                    return (T)ConfigurationSerializer.Load(stream);
                }
            }
            return create();
        }

        /// <summary>
        /// The host's measurement: init on the UI thread, start and stop on its own thread, end on the UI thread.
        /// </summary>
        protected static void RunMeasurement(IMeasurementClient block, AfdxMeasurement measurement)
        {
            block.InitMeasurement();
            measurement.Start();
            System.Threading.Thread thread = new System.Threading.Thread(delegate()
            {
                block.StartMeasurement();
                block.StopMeasurement();
            });
            thread.Start();
            thread.Join();
            measurement.Stop();
            block.EndMeasurement();
        }

        /// <summary>
        /// Saves the block with the configuration and loads it again, as the host does on save and reopen.
        /// </summary>
        public static T SaveAndLoad<T>(T block)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                ConfigurationSerializer.Save(block, stream);
                stream.Position = 0;
                return (T)ConfigurationSerializer.Load(stream);
            }
        }

        /// <summary>
        /// A new Function Bus library part for each file, named after the file, as the host's library manager adds them.
        /// </summary>
        protected static List<ILibraryPart> CreateLibraryParts(IEnumerable<string> files)
        {
            var parts = new List<ILibraryPart>();
            foreach (string file in files)
            {
                ILibraryPart part = GeneralApiModelFactory.CreateLibraryPart();
                part.FilePath = Path.GetFullPath(file);
                part.Name = Path.GetFileNameWithoutExtension(file);
                parts.Add(part);
            }
            return parts;
        }

        /// <summary>
        /// The host's window of the given title and size with the part's control filling it.
        /// </summary>
        protected static Form CreateWindow(string text, int width, int height, Control control)
        {
            Form window = new Form();
            window.Text = text;
            window.Width = width;
            window.Height = height;
            control.Dock = DockStyle.Fill;
            window.Controls.Add(control);
            return window;
        }

        /// <summary>
        /// Adds the host's "Save configuration" command: it saves the block with the configuration to the file the user
        /// picks (commit, where given, runs first).
        /// </summary>
        protected static void AddSaveConfiguration(ToolStrip hostBar, Form window, object block, Action commit)
        {
            hostBar.Items.Add("Save configuration", null, delegate
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    if (dialog.ShowDialog(window) == DialogResult.OK)
                    {
                        if (commit != null)
                            commit();
                        using (FileStream stream = File.Create(dialog.FileName))
                        {
                            ConfigurationSerializer.Save(block, stream);
                        }
                    }
                }
            });
        }
    }
}

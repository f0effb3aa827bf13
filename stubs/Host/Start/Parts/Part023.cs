// Host stand-in for part 023: the host's Function Bus editor with the SOME/IP binding page (an IFBBindingPlugin that
// the host finds through MEF). It loads the library through 027, adds the part that takes the editor's bindings and,
// where the library has none, a SOME/IP binding with its global settings; it hands the library to the page and shows
// its two views as the editor does: the binding settings (network) and the bindings of the selected communication
// objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZenraRo.BBGUI.SomeIP;
using ZenraRo.FunctionBus;
using ZenraRo.FunctionBus.Persistency;

namespace HostStart
{
    using ZenraRo.FunctionBus.Editing;

    /// <summary>
    /// `023 library-file...` opens the SOME/IP binding page on the library.
    /// </summary>
    public class Part023 : HostPart
    {
        public override string Number { get { return "023"; } }

        public override string Title { get { return "SOME/IP binding page of the Function Bus editor"; } }

        public override int Start(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Usage: 023 <library file>...");
                return 2;
            }
            IFunctionBusLibrary library = LoadLibrary(args);
            if (library == null)
            {
                return 1;
            }

            var plugin = new SomeIPConfigurationProvider();
            Application.Run(CreateEditor(plugin, library));
            plugin.Dispose();
            return 0;
        }

        /// <summary>
        /// Loads the files as the parts of one library and adds the part the editor's bindings go to.
        /// </summary>
        public static IFunctionBusLibrary LoadLibrary(IEnumerable<string> files)
        {
            IFunctionBusLibrary library = GeneralApiModelFactory.CreateFunctionBusLibrary();
            List<ILibraryPart> parts = CreateLibraryParts(files);
            List<IValidationIssue> issues;
            FunctionBusLibraryResult result = LibraryPersistencyProvider.Instance.AddLibraryParts(library, parts, out issues);
            Console.WriteLine("Load {0}: {1} ({2} issue(s))", string.Join(", ", files), result, issues == null ? 0 : issues.Count);
            if (result != FunctionBusLibraryResult.Success)
            {
                return null;
            }
            DataModelComponent.LibraryManager = new HostLibraryManager(library);

            if (!library.Parts.Any(p => p.ProviderType == DefinitionProvider.ClientBindingProvided))
            {
                ILibraryPart bindingPart = GeneralApiModelFactory.CreateLibraryPart();
                bindingPart.Name = parts[0].Name + "_Bindings";
                bindingPart.FilePath = parts[0].FilePath + ".bindings";
                bindingPart.ProviderType = DefinitionProvider.ClientBindingProvided;
                library.Parts.AddElement(bindingPart);
            }
            if (!library.ProviderInfo.Any(p => p is ZenraRo.FunctionBus.ISOMEIPBinding))
            {
                library.AddProviderInfo(CreateSOMEIPBinding(library.Parts.First(p => p.ProviderType == DefinitionProvider.ClientBindingProvided)));
            }
            return library;
        }

        /// <summary>
        /// The library's SOME/IP binding, with the global service discovery and serialization settings the host's
        /// libraries carry.
        /// </summary>
        private static ISOMEIPBinding CreateSOMEIPBinding(ILibraryPart bindingPart)
        {
            ISOMEIPBinding binding = SOMEIPBindingTagModelFactory.CreateSOMEIPBinding();
            binding.ChangePart(bindingPart);
            binding.ProviderType = DefinitionProvider.SomeIPBindingProvided;
            binding.Creator = DefinitionProvider.ClientBindingProvided;
            ISDServerConfig server = SOMEIPBindingTagModelFactory.CreateSDServerConfig();
            server.Name = "SDServerTiming_1";
            binding.AddSDServerConfig(server);
            ISDClientConfig client = SOMEIPBindingTagModelFactory.CreateSDClientConfig();
            client.Name = "SDClientTiming_1";
            binding.AddSDClientConfig(client);
            ISerializationConfig serialization = SOMEIPBindingTagModelFactory.CreateSerializationConfig();
            serialization.Name = "SerializationConfig_1";
            binding.AddSerializationConfig(serialization);
            return binding;
        }

        /// <summary>
        /// The editor window: the page's binding settings and the bindings of the communication objects whose FEPs
        /// it can bind (the editor's selection), each in a tab.
        /// </summary>
        public static Form CreateEditor(SomeIPConfigurationProvider plugin, IFunctionBusLibrary library)
        {
            plugin.Initialize(library);
            var form = new Form { Text = "Function Bus editor - SOME/IP binding", Size = new System.Drawing.Size(1100, 720) };
            var tabs = new TabControl { Dock = DockStyle.Fill };
            form.Controls.Add(tabs);

            List<ICommunicationObject> selection = library.CommunicationObjects.Where(co => plugin.IsBindingOfAnyCOPossible(new[] { co })).ToList();
            plugin.OnViewOpening();
            plugin.SelectedCOs(selection);
            AddPage(tabs, "CO/FEP binding", plugin.BindingView);
            plugin.ShowBindingSettings();
            AddPage(tabs, "Binding settings", plugin.BindingView);
            tabs.SelectedIndex = 1;
            form.Shown += delegate { plugin.OnViewOpened(); };
            form.FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                e.Cancel = !plugin.OnViewClosing(form.DialogResult == DialogResult.None ? DialogResult.OK : form.DialogResult);
                if (!e.Cancel)
                {
                    // the plug-in disposes its views; the window that closes does not
                    foreach (TabPage page in tabs.TabPages)
                    {
                        page.Controls.Clear();
                    }
                }
            };
            form.FormClosed += delegate { plugin.OnViewClosed(); };
            return form;
        }

        private static void AddPage(TabControl tabs, string title, UserControl view)
        {
            var page = new TabPage(title);
            view.Dock = DockStyle.Fill;
            page.Controls.Add(view);
            tabs.TabPages.Add(page);
        }
    }
}

using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using HostStart;
using HostStart.Panels019;
using JaldaNex.Panels.Common;
using JaldaNex.Panels.Design.Properties;
using Xunit;

namespace JaldaNex.Panels.Common.Tests
{
    /// <summary>
    /// A value box on a design surface, as the panel designer edits it.
    /// </summary>
    public class DesignerTests
    {
        [Fact]
        public void DesignerVerbsAttachRefreshAndDetachTheSymbol()
        {
            ApplicationService019 application = new ApplicationService019();
            SymbolService019 symbols = Part019.RegisterServices(application, new PanelServices019());
            SymbolProviderService019 provider = (SymbolProviderService019)ServiceContainer.Instance().SymbolProviderService;

            using (DesignSurface surface = new DesignSurface(typeof(UserControl)))
            {
                IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                ValueBox019 box = (ValueBox019)host.CreateComponent(typeof(ValueBox019), "SpeedBox");
                IDesigner designer = host.GetDesigner(box);
                Assert.IsType<SingleSymbolPanelControlDesigner>(designer);

                DesignerVerb[] verbs = designer.Verbs.Cast<DesignerVerb>().ToArray();
                Assert.Contains(verbs, v => v.Text == StringResources.VerbAddVariable);
                Assert.Contains(verbs, v => v.Text == StringResources.VerbAddSignal);
                Assert.DoesNotContain(verbs, v => v.Text == StringResources.VerbAddLabel);

                // "Add variable": the user picks Panel019::Speed in the host's symbol explorer.
                provider.NextPick = "Panel019::Speed";
                verbs.Single(v => v.Text == StringResources.VerbAddVariable).Invoke();
                Assert.Equal("Panel019::Speed", box.SymbolConfiguration.QualifiedName);

                verbs.Single(v => v.Text == StringResources.VerbRefresh).Invoke();
                Assert.Equal("Panel019::Speed", box.SymbolConfiguration.QualifiedName);

                verbs.Single(v => v.Text == StringResources.VerbDetachSymbol).Invoke();
                Assert.Null(box.SymbolConfiguration);
            }
        }
    }
}

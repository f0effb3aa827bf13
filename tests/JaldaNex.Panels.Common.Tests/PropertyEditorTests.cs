/*
 * Tests two property-grid editors: ColorEditorUI, driven through PickRedEditorService, and the
 * prompt text of ImageFileNameConverter. PickRedEditorService is both the service provider passed
 * to EditValue and the editor service that provider returns. When the editor drops its control
 * down, the service selects red in the control's private standard-colours list box, and
 * CloseDropDown records that the editor closed the drop-down. The colour test also checks that a
 * user-defined colour registered in the panel services is still there after the edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using HostStart;
using HostStart.Panels019;
using JaldaNex.Panels.Common;
using JaldaNex.Panels.Design;
using Xunit;

namespace JaldaNex.Panels.Common.Tests
{
    /// <summary>
    /// The property grid's drop-down service: the user picks red in the colour editor's standard list.
    /// </summary>
    internal class PickRedEditorService : IWindowsFormsEditorService, IServiceProvider
    {
        public bool Closed { get; private set; }

        public object GetService(Type serviceType)
        {
            // Returns itself only for IWindowsFormsEditorService and null for any other request.
            return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
        }

        public void DropDownControl(Control control)
        {
            // If the private field is missing, GetField returns null and the call throws
            // NullReferenceException.
            ListBox standard = (ListBox)control.GetType().GetField("mStandardColorsListBox", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(control);
            standard.SelectedItem = Color.Red;
        }

        public void CloseDropDown()
        {
            Closed = true;
        }

        public DialogResult ShowDialog(Form dialog)
        {
            // Any dialog the editor opens counts as cancelled.
            return DialogResult.Cancel;
        }
    }

    /// <summary>
    /// Property editors of the panel designer's property grid.
    /// </summary>
    public class PropertyEditorTests
    {
        [Fact]
        public void ColourEditorReturnsThePickedColourAndKeepsTheUserColours()
        {
            ApplicationService019 application = new ApplicationService019();
            PanelServices019 services = new PanelServices019();
            Part019.RegisterServices(application, services);
            services.UserDefinedColors.Add(Color.FromArgb(1, 2, 3));
            PickRedEditorService editorService = new PickRedEditorService();

            // There is no descriptor context, and the starting value is white.
            object picked = new ColorEditorUI().EditValue(null, editorService, Color.White);

            // Red is the value the drop-down service selected.
            Assert.Equal(Color.Red, picked);
            Assert.True(editorService.Closed);
            Assert.Contains(Color.FromArgb(1, 2, 3), services.UserDefinedColors);
            // Anything but a colour is handed back untouched.
            Assert.Equal("text", new ColorEditorUI().EditValue(null, editorService, "text"));
        }

        [Fact]
        public void ImageFileNameShowsItsPromptWhenEmpty()
        {
            ImageFileNameConverter converter = new ImageFileNameConverter();
            // An empty file name is shown as the prompt.
            Assert.Equal("Choose Image...", converter.ConvertTo(null, null, "", typeof(string)));
            // The prompt maps back to an empty name, and any other text passes through unchanged.
            Assert.Equal("", converter.ConvertFrom(null, null, "Choose Image..."));
            Assert.Equal("back.png", converter.ConvertFrom(null, null, "back.png"));
        }
    }
}

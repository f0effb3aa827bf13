/*
 * Drives the I/O configuration dialog through Harness: adding, removing, reordering and switching
 * devices, applying or cancelling, importing dropped files and old ini files, help, size memory
 * and licence modes. Most tests check the dialog's working copy, and where it matters they also
 * check the service's stored list, which changes only on Apply or OK. The service starts with one
 * IOcab device in standard mode, so every expected name list begins with "IOcab". A message box
 * raised by an action is answered by calling Harness.Answer just before that action.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HostStart.IO011;
using JaldaNex.IO;
using JaldaNex.IO.IOCab;
using JaldaNex.IO.View;
using Xunit;

public class IOConfigDialogTests
{
    [Fact]
    public void ApplyWritesTheEditedCopyBack_CancelDropsIt()
    {
        using (var h = new Harness())
        {
            h.Dialog.AddIOPiggyConfig();
            // Adding changes only the working copy; the service still holds its single starting
            // device.
            Assert.Equal(1, h.Service.IOConfiguration.Count);

            h.Click("mButApply");
            // Apply copies the working list into the service with its order kept.
            Assert.Equal(new[] { "IOcab", "IOpiggy" }, h.Service.IOConfiguration.Select(c => c.Name).ToArray());

            h.Dialog.AddIOCabConfig();
            h.Click("mButCancel");
            // The device added after Apply is dropped by Cancel, so the service still has two.
            Assert.Equal(2, h.Service.IOConfiguration.Count);
            // Cancel may leave the dialog hidden or disposed, so either is accepted.
            Assert.True(h.Dialog.IsDisposed || !h.Dialog.Visible);
        }
    }

    [Fact]
    public void WithoutLicence_TheDialogSaysSoAndCloses()
    {
        // No mode is set on this service, so it keeps its starting mode; the dialog is expected to
        // show a message, close with Cancel and leave the mode Disabled.
        IOService service = HostStart.Parts.Part011.CreateService();
        using (var dialog = new IOConfigDialog(service, false, ""))
        {
            // Armed before ShowDialog, which blocks until the dialog has closed.
            Harness.Answer("OK");
            Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
        }
        Assert.Equal(IOFeatureMode.Disabled, service.FeatureMode);
    }

    [Fact]
    public void DisplayOnly_LeavesOkApplyAndTheConfigurationMenuDisabled()
    {
        using (var h = new Harness(IOFeatureMode.DisplayOnly))
        {
            // In DisplayOnly the dialog opens, but nothing that changes or stores the
            // configuration is enabled.
            Assert.False(h.Field<Button>("mButOk").Enabled);
            Assert.False(h.Field<Button>("mButApply").Enabled);
            Assert.False(h.Field<ToolStripDropDownButton>("mButConfiguration").Enabled);
        }
    }

    [Fact]
    public void AddMenu_AddsADeviceInStandardModeAndShowsItsPages()
    {
        using (var h = new Harness())
        {
            h.Click("iOPiggyToolStripMenuItem");
            ToolStripMenuItem add = h.Field<ToolStripMenuItem>("addIOConfigurationToolStripMenuItem");
            // The add menu's sub-item is found by its caption and clicked directly, giving the
            // third device.
            add.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "VN5640 I/O").PerformClick();

            Assert.Equal(new[] { "IOcab", "IOpiggy", "VN5640 I/O" }, h.Working.Select(c => c.Name).ToArray());
            Assert.All(h.Working, c => Assert.Equal(ConfigType.Standard, c.ConfigType));
            // The tab captions belong to the newly added device, now selected; standard mode shows
            // only these two pages, while Custom shows five.
            Assert.Equal(new[] { "Connector view", "Acquisition" }, h.TabTitles);
        }
    }

    [Fact]
    public void WelcomePageLinks_AddDevices()
    {
        using (var h = new Harness())
        {
            Harness.Answer("Yes");
            // Remove all asks first; answered Yes, it empties the list and only the Welcome page
            // is left.
            h.Click("removeAllToolStripMenuItem");
            Assert.Equal(new[] { "Welcome" }, h.TabTitles);

            var welcome = (JaldaNex.IO.View.General.WelcomePage)h.Tabs.TabPages[0].Controls[0];
            // The link handler is invoked with the 8810 link as sender and null event args, so for
            // this test to pass the handler must pick the device from the sender alone.
            typeof(JaldaNex.IO.View.General.WelcomePage).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(welcome, new object[] { Reflect.Get<LinkLabel>(welcome, "mLnk8810"), null });

            Assert.Equal("VN8810 I/O", h.Working[0].Name);
            // The added device is read through IVN1630IOConfig and is expected to have no analog
            // pins.
            Assert.Equal(0, ((JaldaNex.IO.VN1630IO.IVN1630IOConfig)h.Working[0]).AnalogPins.Length);
        }
    }

    [Fact]
    public void RemoveSelectedAndDisableAll()
    {
        using (var h = new Harness())
        {
            h.Dialog.AddIOPiggyConfig();
            h.Dialog.AddIOCabConfig();

            Harness.Answer("No");
            // The last added device is the selected one; the No answer keeps all three.
            h.Dialog.RemoveCurrentDevice();
            Assert.Equal(3, h.Working.Count);

            Harness.Answer("Yes");
            h.Dialog.RemoveCurrentDevice();
            // Yes removes the selected second IOcab, leaving the first two.
            Assert.Equal(new[] { "IOcab", "IOpiggy" }, h.Working.Select(c => c.Name).ToArray());

            h.Click("disableAllToolStripMenuItem");
            Assert.All(h.Working, c => Assert.Equal(ConfigType.Disabled, c.ConfigType));
            // Once every device is disabled, the menu item disables itself.
            Assert.False(h.Field<ToolStripMenuItem>("disableAllToolStripMenuItem").Enabled);
        }
    }

    [Fact]
    public void DeleteKeyInTheTree_RemovesTheSelectedDevice()
    {
        using (var h = new Harness())
        {
            h.Dialog.AddIOPiggyConfig();
            var tree = h.Field<JaldaNex.IO.View.Navigator.NavigationTree>("mNavTreeList");

            Harness.Answer("Yes");
            // The Delete key goes through the same Yes/No prompt; the selected IOpiggy is removed.
            typeof(JaldaNex.IO.View.Navigator.NavigationTree).GetMethod("NavigationTree_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(tree, new object[] { tree, new KeyEventArgs(Keys.Delete) });

            Assert.Equal(new[] { "IOcab" }, h.Working.Select(c => c.Name).ToArray());
        }
    }

    [Fact]
    public void ReorderDevice_MovesItAndKeepsItSelected()
    {
        using (var h = new Harness())
        {
            h.Dialog.AddIOPiggyConfig();
            h.Dialog.AddVN1600Config(new VN1600Variant("VN1630/40 I/O", VariantId.VN1600));

            // Moves index 0 to index 2: [IOcab, IOpiggy, VN1630/40 I/O] becomes [IOpiggy,
            // VN1630/40 I/O, IOcab]; the selection follows the moved device to index 2.
            h.Dialog.ReorderDevice(0, 2);

            Assert.Equal(new[] { "IOpiggy", "VN1630/40 I/O", "IOcab" }, h.Working.Select(c => c.Name).ToArray());
            Assert.Equal(2, h.Field<JaldaNex.IO.View.Navigator.NavigationTree>("mNavTreeList").SelectedIndex);
        }
    }

    [Fact]
    public void DropBelowTheLastNode_PutsTheDeviceLast()
    {
        using (var h = new Harness())
        {
            h.Dialog.AddIOPiggyConfig();
            h.Dialog.AddVN1600Config(new VN1600Variant("VN1630/40 I/O", VariantId.VN1600));
            var tree = h.Field<JaldaNex.IO.View.Navigator.NavigationTree>("mNavTreeList");
            // Five pixels above the bottom of the client area, below the last of the three rows;
            // DragEventArgs carries screen coordinates, hence the conversion.
            var below = tree.PointToScreen(new System.Drawing.Point(10, tree.ClientSize.Height - 5));

            typeof(JaldaNex.IO.View.Navigator.NavigationTree).GetMethod("NavigationTree_DragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(tree, new object[] { tree, new DragEventArgs(new DataObject(tree.Nodes[0]), 0, below.X, below.Y, DragDropEffects.Move, DragDropEffects.Move) });
            h.Click("mButApply");

            Assert.Equal(new[] { "IOpiggy", "VN1630/40 I/O", "IOcab" }, h.Service.IOConfiguration.Select(c => c.Name).ToArray());
            // The tree's third row must show the same device as the service list, so tree and list
            // stay in step after the drop.
            Assert.Equal("IOcab", tree.Nodes[2].GetDisplayText(tree.Columns[0]));
        }
    }

    [Fact]
    public void ChangeDeviceMode_CustomAddsThePinGrid_DisabledShowsTheDisabledPage()
    {
        using (var h = new Harness())
        {
            // The dialog passes itself as sender; Custom adds the pin grid and the PWM and analog
            // voltage pages, and selects Pin usage.
            h.Dialog.ChangeDeviceMode(h.Dialog, ConfigType.Custom);
            Assert.Equal(ConfigType.Custom, h.Working[0].ConfigType);
            Assert.Equal(new[] { "Connector view", "Pin usage", "Acquisition", "PWM", "Analog voltages" }, h.TabTitles);
            Assert.Equal("Pin usage", h.Tabs.SelectedTab.Text);

            h.Dialog.ChangeDeviceMode(h.Dialog, ConfigType.Disabled);
            // Disabled replaces all pages with a single page.
            Assert.Equal(new[] { "Configuration's disabled" }, h.TabTitles);

            var page = (JaldaNex.IO.View.General.DisabledDevicePage)h.Tabs.TabPages[0].Controls[0];
            typeof(JaldaNex.IO.View.General.DisabledDevicePage).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(page, new object[] { Reflect.Get<LinkLabel>(page, "mLnkDefault"), null });
            // The page's default link puts the device back into Standard mode.
            Assert.Equal(ConfigType.Standard, h.Working[0].ConfigType);
        }
    }

    [Fact]
    public void AdaptToHardware_ReplacesTheListWithTheDevicesFound()
    {
        using (var h = new Harness())
        {
            h.Dialog.AddIOPiggyConfig();

            Harness.Answer("OK");
            // After the OK answer, the piggy added before is gone and the list is exactly the two
            // expected devices.
            h.Click("adaptToHardwareToolStripMenuItem");

            Assert.Equal(new[] { "IOcab", "VN1630/40 I/O" }, h.Working.Select(c => c.Name).ToArray());
        }
    }

    [Fact]
    public void ExportedFile_DroppedOnTheDialog_IsImported()
    {
        // A unique name in the temp folder keeps runs apart; the ".iocfg" extension is the only
        // one the drop accepts.
        string path = Path.Combine(Path.GetTempPath(), "io011-" + System.Guid.NewGuid().ToString("N") + ".iocfg");
        using (var h = new Harness())
        {
            h.Dialog.AddVN1600Config(new VN1600Variant("VN5610A I/O", VariantId.VN5610A));
            // Working[0] is still the starting IOcab; setting it to Custom before export lets the
            // import be checked for carrying the mode.
            h.Working[0].ConfigType = ConfigType.Custom;
            Assert.Equal(IOResult.Ok, h.Service.ExportConfiguration(path, h.Working));

            Harness.Answer("Yes");
            h.Click("removeAllToolStripMenuItem");
            Assert.Equal(0, h.Working.Count);

            var data = new DataObject(DataFormats.FileDrop, new[] { path });
            // The drop handler is invoked directly with a file-drop object, as if the exported
            // file had been dropped on the dialog.
            h.Call("IOConfigDialog_DragDrop", h.Dialog, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

            Assert.Equal(new[] { "IOcab", "VN5610A I/O" }, h.Working.Select(c => c.Name).ToArray());
            // The reimported IOcab is still Custom, so the mode went through the file.
            Assert.Equal(ConfigType.Custom, h.Working[0].ConfigType);
        }
        // Deleted after the dialog is closed; a failing assert skips this line and leaves the
        // file.
        File.Delete(path);
    }

    [Fact]
    public void OnlyOneIocfgFileIsTakenByDrop()
    {
        using (var h = new Harness())
        {
            var two = new DataObject(DataFormats.FileDrop, new[] { "/tmp/a.iocfg", "/tmp/b.iocfg" });
            var upper = new DataObject(DataFormats.FileDrop, new[] { "/tmp/a.IOCFG" });
            var one = new DataObject(DataFormats.FileDrop, new[] { "/tmp/a.iocfg" });

            // Two files are refused even though both end in ".iocfg".
            Assert.Equal(DragDropEffects.None, DragOver(h, two));
            // The extension comparison is case-sensitive: ".IOCFG" is refused.
            Assert.Equal(DragDropEffects.None, DragOver(h, upper));
            Assert.Equal(DragDropEffects.Copy, DragOver(h, one));
        }
    }

    [Fact]
    public void OldIniFile_IsMergedOnceWhenTheDialogOpens()
    {
        string folder = Path.Combine(Path.GetTempPath(), "io011-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        // Two sections give two devices; the text after ";" is expected to be dropped from the
        // name.
        File.WriteAllText(Path.Combine(folder, "pl_iocab.ini"),
            "[IOCab1]\nAIO_NAME0=Battery ; volts\nAIO_MODE0=0\nDIO_NAME4=Speed\nCAPTURE=1\nCAPTURE_PORT=0\nCAPTURE_RANGE=2500\n" +
            "PWM=1\nPWM_FREQUENCY=2000\nCYCLIC_SAMPLING=1\nUPDATE_TIME=50\n[IOCab2]\nDIO_MODE0=0\n");
        // importIni with this folder as the user data directory makes the dialog merge the file
        // while it opens.
        using (var h = new Harness(IOFeatureMode.Full, true, folder))
        {
            var first = (IIOCabConfig)h.Working[0];
            // The ini's two devices replace the single starting device rather than being appended
            // to it.
            Assert.Equal(2, h.Working.Count);
            Assert.Equal(ConfigType.Custom, first.ConfigType);
            Assert.Equal("Battery", first.AnalogPins[0].Name);
            Assert.Equal(IOMode.Disabled, first.AnalogPins[0].Mode);
            Assert.Equal("Speed", first.DigiIOPins[4].Name);
            // DIO_NAME4 comes with no DIO_MODE4 key, yet pin 4 is expected to have Function2.
            Assert.Equal(IOMode.Function2, first.DigiIOPins[4].Mode);
            Assert.Equal(VCaptureRange.CaptureRange2500, first.CaptureSettings.CaptureRange);
            Assert.Equal(2000u, first.PWMSettings.Frequency);
            Assert.Equal(50u, first.CyclicSettings.UpdateTimeMs);
            Assert.Equal(IOMode.Disabled, ((IIOCabConfig)h.Working[1]).DigiIOPins[0].Mode);

            h.Dialog.AddIOPiggyConfig();
            // A later add grows the list by one, so the ini is not merged again.
            Assert.Equal(3, h.Working.Count);
        }
        Directory.Delete(folder, true);
    }

    [Fact]
    public void OldIniFile_WithoutAPwmFrequencyIsImportedWhole()
    {
        string file = Path.Combine(Path.GetTempPath(), "io011-nofrequency.ini");
        // The first section turns PWM on but gives no frequency; the second section must still be
        // read.
        File.WriteAllText(file, "[IOCab1]\nPWM=1\n[IOCab2]\nDIO_NAME0=Brake\n");
        IIOConfiguration cfg = HostStart.Parts.Part011.CreateService().IOConfiguration;
        // The reader is called directly on a fresh service's list, with no dialog involved.
        new JaldaNex.IO.FileHandling.IniReader().ImportIniIntoConfiguration(file, cfg);
        Assert.Equal(2, cfg.Count);
        Assert.Equal("Brake", ((IIOCabConfig)cfg[1]).DigiIOPins[0].Name);
    }

    [Fact]
    public void HelpButtonAndF1_AskForTheSelectedPagesHelp()
    {
        using (var h = new Harness())
        {
            h.Click("mButHelp");
            h.Tabs.SelectedIndex = 1;
            // Selects tab 1 and sends F1 through the dialog's key handler after the Help button
            // has asked for tab 0.
            h.Call("IOConfigDialog_KeyDown", h.Dialog, new KeyEventArgs(Keys.F1));

            // The service records each help request in order: the connector page from the button,
            // then acquisition settings from F1.
            Assert.Equal(new[] { IOHelpPages.IOCabConnector, IOHelpPages.IOCabAcquisitionSettings }, h.Service.HelpPagesShown.ToArray());
        }
    }

    [Fact]
    public void DialogSize_IsKeptForTheNextDialog()
    {
        using (var h = new Harness())
        {
            h.Dialog.Size = new System.Drawing.Size(900, 640);
            h.Click("mButOk");
        }
        using (var h = new Harness())
        {
            // A new dialog on a new service opens with the size the last one closed with through
            // OK.
            Assert.Equal(new System.Drawing.Size(900, 640), h.Dialog.Size);
        }
    }

    [Fact]
    public void TreeMenu_AddsDevices()
    {
        using (var h = new Harness())
        {
            ContextMenuStrip menu = JaldaNex.IO.View.Navigator.ContextMenuFactory.CreateGeneralMenu(h.Dialog);
            menu.Items[1].PerformClick();
            // A fresh general menu is built for each click; item 1 adds an IOpiggy and item 2 a
            // VN1630/40 I/O.
            JaldaNex.IO.View.Navigator.ContextMenuFactory.CreateGeneralMenu(h.Dialog).Items[2].PerformClick();

            Assert.Equal(new[] { "IOcab", "IOpiggy", "VN1630/40 I/O" }, h.Working.Select(c => c.Name).ToArray());
        }
    }

    [Fact]
    public void DraggingANodeOntoAnother_ReordersTheDevices()
    {
        using (var h = new Harness())
        {
            h.Dialog.AddIOPiggyConfig();
            var tree = h.Field<JaldaNex.IO.View.Navigator.NavigationTree>("mNavTreeList");
            System.Drawing.Rectangle target = tree.Nodes[1].TreeNode.Bounds;
            // A point near the left edge, halfway down row 1, converted to screen coordinates for
            // the event.
            System.Drawing.Point screen = tree.PointToScreen(new System.Drawing.Point(target.X + 2, target.Y + target.Height / 2));
            // The data format is the full type name of TreeListNode.
            var data = new DataObject(typeof(DevExpress.XtraTreeList.Nodes.TreeListNode).FullName, tree.Nodes[0]);

            typeof(JaldaNex.IO.View.Navigator.NavigationTree).GetMethod("NavigationTree_DragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(tree, new object[] { tree, new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move) });

            // Dropping node 0 onto node 1 puts it after that node: [IOcab, IOpiggy] becomes
            // [IOpiggy, IOcab].
            Assert.Equal(new[] { "IOpiggy", "IOcab" }, h.Working.Select(c => c.Name).ToArray());
        }
    }

    [Fact]
    public void ANodeDraggedOverAnother_MayBeDroppedThere_AndTheDropMovesItOnce()
    {
        using (var h = new Harness())
        {
            h.Dialog.AddIOPiggyConfig();
            h.Dialog.AddVN1600Config(new VN1600Variant("VN1630/40 I/O", VariantId.VN1600));
            var tree = h.Field<JaldaNex.IO.View.Navigator.NavigationTree>("mNavTreeList");
            System.Drawing.Rectangle target = tree.Nodes[2].TreeNode.Bounds;
            System.Drawing.Point screen = tree.PointToScreen(new System.Drawing.Point(target.X + 2, target.Y + target.Height / 2));
            // the tree drags its node so (TreeList.OnMouseMove)
            var drag = new DragEventArgs(new DataObject(tree.Nodes[0]), 0, screen.X, screen.Y, DragDropEffects.Move | DragDropEffects.Copy, DragDropEffects.None);

            // The same event object passes through enter, over and drop, as in a real drag, so the
            // Effect set during drag-over is the one the drop sees.
            Reflect.Call(tree, "OnDragEnter", drag);
            Reflect.Call(tree, "OnDragOver", drag);
            // the drop comes only where the last drag over allowed one
            Assert.Equal(DragDropEffects.Move, drag.Effect);
            Reflect.Call(tree, "OnDragDrop", drag);

            // Dropped on node 2, node 0 lands after it.
            Assert.Equal(new[] { "IOpiggy", "VN1630/40 I/O", "IOcab" }, h.Working.Select(c => c.Name).ToArray());
            // Still three nodes, so the drop moved the node and did not copy it.
            Assert.Equal(3, tree.Nodes.Count);
        }
    }

    [Fact]
    public void ModeColumnOfTheTree_SwitchesTheDevicesMode()
    {
        using (var h = new Harness())
        {
            var tree = h.Field<JaldaNex.IO.View.Navigator.NavigationTree>("mNavTreeList");
            // Writing the int value of ConfigType.Custom into the mode column changes the device's
            // mode and rebuilds its pages.
            tree.Nodes[0].SetValue(tree.Columns[1], (int)ConfigType.Custom);

            Assert.Equal(ConfigType.Custom, h.Working[0].ConfigType);
            Assert.Contains("Pin usage", h.TabTitles);
        }
    }

    [Fact]
    public void ALetterTypedOnTheFocusedModeCell_LeavesTheDevicesMode()
    {
        using (var h = new Harness())
        {
            var tree = h.Field<JaldaNex.IO.View.Navigator.NavigationTree>("mNavTreeList");
            tree.FocusedColumn = tree.Columns[1];
            // A typed letter on the focused mode cell goes through the tree's key-press handling.
            Reflect.Call(tree, "OnKeyPress", new KeyPressEventArgs('C'));

            // The mode is unchanged, so typing does not edit the mode cell.
            Assert.Equal(ConfigType.Standard, h.Working[0].ConfigType);
        }
    }

    private static DragDropEffects DragOver(Harness h, DataObject data)
    {
        // Copy is the only allowed effect and Effect starts at None; the handler's decision is
        // read back from Effect.
        var e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
        h.Call("IOConfigDialog_DragOver", h.Dialog, e);
        return e.Effect;
    }
}

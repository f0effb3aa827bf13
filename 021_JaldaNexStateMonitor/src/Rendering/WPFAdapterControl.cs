/*
 * Hosts a WPF user control inside Windows Forms and re-raises its WPF input events on the host as
 * Windows Forms events, so Forms-side mouse, keyboard and drag-and-drop handlers work unchanged.
 * The constructor makes the child focusable, hit-testable and a drop target, then wires each WPF
 * event to a translator. Each translator converts buttons, child-relative positions, keys or drag
 * data and calls the host's matching protected On... method. Drag events are forwarded only when
 * GetWindowsFormsDataObject finds a payload in an accepted format.
 */
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows;
using System.Windows.Input;
using System;

namespace JaldaNex.StateMonitor.Rendering
{
    class WPFAdapterControl : ElementHost
    {   
        public WPFAdapterControl(UserControl wpfControl)
        {
            // Kept so every translator can report positions relative to the child rather than to
            // the host.
            this.wpfControl = wpfControl;
            Child = wpfControl;

            // For OnKeyDown event:
            wpfControl.Focusable = true;
            // For MouseEnter/Leave event
            wpfControl.IsHitTestVisible = true;
            // Without AllowDrop the child raises no DragEnter, DragLeave or Drop events, so none
            // of the drag translators would run.
            wpfControl.AllowDrop = true;
 
            wpfControl.MouseLeftButtonDown += new MouseButtonEventHandler(OnWPFMouseDown);
            wpfControl.MouseRightButtonDown += new MouseButtonEventHandler(OnWPFMouseDown);
            wpfControl.MouseLeftButtonUp += new MouseButtonEventHandler(OnWPFMouseUp);
            wpfControl.MouseRightButtonUp += new MouseButtonEventHandler(OnWPFMouseUp);
            // The tunnelling preview event reaches this handler before any element inside the
            // child can mark the wheel as handled.
            wpfControl.PreviewMouseWheel += new MouseWheelEventHandler(OnWPFMouseWheel);
            wpfControl.MouseMove += new MouseEventHandler(OnWPFMouseMove);
            wpfControl.MouseEnter += new MouseEventHandler(OnWPFMouseEnter);
            wpfControl.MouseLeave += new MouseEventHandler(OnWPFMouseLeave);
            wpfControl.MouseDoubleClick += new MouseButtonEventHandler(OnWPFMouseDoubleClick);
            wpfControl.KeyDown += new KeyEventHandler(OnWPFKeyDown);
            wpfControl.DragEnter += new DragEventHandler(OnWPFDragEnter);
            wpfControl.DragLeave += new DragEventHandler(OnWPFDragLeave);
            wpfControl.Drop += new DragEventHandler(OnWPFDrop);
        }

        /// <summary>
        /// Reports at most one button, and Left wins: with both buttons down the result is Left,
        /// and with only the middle button down it is None.
        /// </summary>
        private System.Windows.Forms.MouseButtons GetButtonsPressed(MouseEventArgs e)
        {
            System.Windows.Forms.MouseButtons buttonsPressed = System.Windows.Forms.MouseButtons.None;

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                buttonsPressed = System.Windows.Forms.MouseButtons.Left;
            }
            else if (e.RightButton == MouseButtonState.Pressed)
            {
                buttonsPressed = System.Windows.Forms.MouseButtons.Right;
            }

            return buttonsPressed;
        }

        public void OnWPFMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The host takes Forms focus and the child takes WPF focus, so later key presses
            // arrive at OnWPFKeyDown.
            Focus();

            Child.Focus();
            
            // GetPosition returns device-independent units as doubles. The casts truncate them,
            // for example 12.7 becomes 12, and the wheel delta is 0 for clicks.
            OnMouseDown(
                new System.Windows.Forms.MouseEventArgs(GetButtonsPressed(e),
                    e.ClickCount,
                    (int)e.GetPosition(wpfControl).X,
                    (int)e.GetPosition(wpfControl).Y, 0));
        }

        public void OnWPFMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Uses ChangedButton because the released button already reads as released, so
            // GetButtonsPressed would report None for it. Buttons other than left and right map to
            // None.
            OnMouseUp(
                new System.Windows.Forms.MouseEventArgs(
                    e.ChangedButton == MouseButton.Left ? System.Windows.Forms.MouseButtons.Left :
                    e.ChangedButton == MouseButton.Right ? System.Windows.Forms.MouseButtons.Right :
                    System.Windows.Forms.MouseButtons.None,
                    e.ClickCount,
                    (int)e.GetPosition(wpfControl).X,
                    (int)e.GetPosition(wpfControl).Y, 0));
        }

        public void OnWPFMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The WPF wheel delta is passed through unchanged, and the click count is 0.
            OnMouseWheel(
                new System.Windows.Forms.MouseEventArgs(GetButtonsPressed(e),
                    0,
                    (int)e.GetPosition(wpfControl).X,
                    (int)e.GetPosition(wpfControl).Y, e.Delta));
        }

        public void OnWPFMouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(
                new System.Windows.Forms.MouseEventArgs(GetButtonsPressed(e),
                    0,
                    (int)e.GetPosition(wpfControl).X,
                    (int)e.GetPosition(wpfControl).Y, 0));
        }

        public void OnWPFMouseEnter(object sender, MouseEventArgs e)
        {
            OnMouseEnter(
                new System.Windows.Forms.MouseEventArgs(GetButtonsPressed(e),
                    0,
                    (int)e.GetPosition(wpfControl).X,
                    (int)e.GetPosition(wpfControl).Y, 0));
        }

        public void OnWPFMouseLeave(object sender, MouseEventArgs e)
        {
            // Position is still read relative to the child even though the pointer has left it, so
            // the coordinates may lie outside its bounds.
            OnMouseLeave(
                new System.Windows.Forms.MouseEventArgs(GetButtonsPressed(e),
                0,
                (int)e.GetPosition(wpfControl).X,
                (int)e.GetPosition(wpfControl).Y, 0));
        }

        public void OnWPFMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Focuses the same way as OnWPFMouseDown so a double click also directs keys here.
            Focus();

            Child.Focus();
            
            OnMouseDoubleClick(new System.Windows.Forms.MouseEventArgs(GetButtonsPressed(e), e.ClickCount, (int)e.GetPosition(wpfControl).X, (int)e.GetPosition(wpfControl).Y, 0));
        }

        public void OnWPFKeyDown(object sender, KeyEventArgs e)
        {
            // Only the key itself is translated, via its Win32 virtual-key code cast to Keys.
            // Modifier bits are not added to the key data.
            OnKeyDown(new System.Windows.Forms.KeyEventArgs((System.Windows.Forms.Keys)KeyInterop.VirtualKeyFromKey(e.Key)));
        }

        private void OnWPFDrop(object sender, DragEventArgs e)
        {
            // Drops whose data has no accepted format are ignored and never reach OnDragDrop.
            System.Windows.Forms.IDataObject dataObject = GetWindowsFormsDataObject(e);

             if (dataObject != null)
             { 
                // Key states and effects are cast numerically between the WPF and Forms enums,
                // which assumes their flag values line up.
                OnDragDrop(new System.Windows.Forms.DragEventArgs(
                     dataObject,
                     (int)e.KeyStates,
                     (int)e.GetPosition(wpfControl).X,
                     (int)e.GetPosition(wpfControl).Y,
                     (System.Windows.Forms.DragDropEffects)e.AllowedEffects,
                     (System.Windows.Forms.DragDropEffects)e.Effects));
             }
        }

        private void OnWPFDragLeave(object sender, DragEventArgs e)
        {
            System.Windows.Forms.IDataObject dataObject = GetWindowsFormsDataObject(e);

            if (dataObject != null)
            {
                OnDragLeave(new System.Windows.Forms.DragEventArgs(
                    dataObject,
                    (int)e.KeyStates,
                    (int)e.GetPosition(wpfControl).X,
                    (int)e.GetPosition(wpfControl).Y,
                    (System.Windows.Forms.DragDropEffects)e.AllowedEffects,
                    (System.Windows.Forms.DragDropEffects)e.Effects));
            }
        }

        private void OnWPFDragEnter(object sender, DragEventArgs e)
        {
            System.Windows.Forms.IDataObject dataObject = GetWindowsFormsDataObject(e);

            if (dataObject != null)
            {
                OnDragEnter(new System.Windows.Forms.DragEventArgs(
                    dataObject,
                    (int)e.KeyStates,
                    (int)e.GetPosition(wpfControl).X,
                    (int)e.GetPosition(wpfControl).Y,
                    (System.Windows.Forms.DragDropEffects)e.AllowedEffects,
                    (System.Windows.Forms.DragDropEffects)e.Effects));
            }
        }

        /// <summary>
        /// Scans all formats, including ones the data can be converted to, and picks the first
        /// whose name contains either marker. It stores the WPF drag data under that format in a
        /// WPF DataObject, then builds a Forms DataObject from what it reads back. It returns null
        /// when no format matches or the data is not present.
        /// </summary>
        private System.Windows.Forms.IDataObject GetWindowsFormsDataObject(DragEventArgs e)
        {
            String dataFormat = "";
            foreach (String s in e.Data.GetFormats(true))
            {
                // check all formats (e.g. 'CAN e-Measurement View' in CANoe)
                if (s.Contains("MixedObjectList-CANWin") ||
                    s.Contains("Signal-CANWin"))
                {
                    dataFormat = s;
                    break;
                }
            }

            // An empty dataFormat means no format matched in the loop.
            if (dataFormat.Length > 0 && e.Data.GetDataPresent(dataFormat))
            {
                System.Windows.DataObject wpfDataObj = new DataObject();
                wpfDataObj.SetData(dataFormat, e.Data);
                return new System.Windows.Forms.DataObject(wpfDataObj.GetData(dataFormat));
            }
            return null;
        }

        /// <summary>
        /// Set once in the constructor and also assigned as Child.
        /// </summary>
        private UserControl wpfControl;
    }
}

using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Vector.Common.Forms
{
    /// <summary>
    /// Reusable ListView that has virtual listview and double buffered painting enabled. This
    /// class is re-usable because of it's new signature that does not have any support for images
    /// or subitems. These can now be added without painting issues.
    /// </summary>
    public class FlickerFreeListView : ListView
    {
        /// <summary>
        /// Static, so every instance shares the one reflected field of the ListView base class;
        /// each constructor looks it up again.
        /// </summary>
        private static FieldInfo mVirtualListSizeField;

        public enum ListViewGroupState
        {
            /// <summary>
            /// Matches the native list view group state flag that lets a group be collapsed by the
            /// user.
            /// </summary>
            Collapsible = 0x00000008
        }
        /// <summary>
        /// Field order and types mirror the native group structure, because it is copied byte for
        /// byte into unmanaged memory.
        /// </summary>
        public struct LVGROUP
        {
            public int cbSize;
            public int mask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszHeader;
            public int cchHeader;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszFooter;
            public int cchFooter;
            public int iGroupId;
            public int stateMask;
            public int state;
            public int uAlign;
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private extern static System.Int32 SendMessage(IntPtr window, int message, int wParam, IntPtr lParam);
        private const uint LVSICF_NOSCROLL = 0x0000_0002;
        private const uint LVM_SETITEMCOUNT = 0x1000 + 47;
        private const int WM_LBUTTONUP = 0x202;

        public FlickerFreeListView()
        {
            DoubleBuffered = true;
            // Null when the base ListView has no private field of that name; the VirtualListSize
            // setter then falls back to the normal property.
            mVirtualListSizeField = typeof(ListView).GetField("virtualListSize", BindingFlags.NonPublic | BindingFlags.Instance);
        }

        public void AddGroup(ListViewGroup group)
        {
            if (group != null)
            {
                this.Groups.Add(group);
                // Every group is set again, not just the new one, so all groups stay collapsible
                // each time one is added.
                SetGroupCollapsible(ListViewGroupState.Collapsible);
            }
        }
        private void SetGroupCollapsible(ListViewGroupState state)
        {
            for (int i = 0; i<Groups.Count; i++)
            { int intListViewGroupId = GetGroupID(Groups[i]);
                // Prepare LVGROUP structure for collapsible group
                LVGROUP group = new LVGROUP();
                // The native side reads cbSize to know how large the structure is, so it must be
                // set before copying.
                group.cbSize = Marshal.SizeOf(group);
                group.state = (int)state;
                group.mask = 0x00000004; // LVGF_STATE
                group.iGroupId = intListViewGroupId;

                // Pin LVGROUP structure in memory and invoke LVM_SETGROUPINFO
                IntPtr ptrGroup = IntPtr.Zero;
                // A failed call leaves that group without the collapsible state; the loop carries
                // on to the rest.
                try
                {
                    ptrGroup = Marshal.AllocHGlobal(group.cbSize);
                    Marshal.StructureToPtr(group, ptrGroup, false);
                    SendMessage(Handle, Win32.LVM_SETGROUPINFO, intListViewGroupId, ptrGroup);
                }
                catch (Exception)
                {
                    // Ignore exception which occurs on non Windows XP platforms
                }
                finally
                {
                    // Freeing a zero pointer does nothing, so this is fine even when allocation
                    // threw.
                    Marshal.FreeHGlobal(ptrGroup);
                }
            }
        }
        private int GetGroupID(ListViewGroup lstvwgrp)
        {
            // Stays 0 when the group exposes no readable internal ID.
            int groupID = 0;
            // Try to get its property info
            PropertyInfo pInfo = lstvwgrp.GetType().GetProperty("ID", BindingFlags.NonPublic | BindingFlags.Instance);

            if (pInfo != null)
            {
                object objID = pInfo.GetValue(lstvwgrp, null);

                if (objID != null)
                {
                    groupID = (int)objID;

                }

            }
            return groupID;
        }

        protected override void WndProc(ref Message m)
        {
            // Left button release skips the ListView's own handling and goes straight to default
            // window processing.
            if (m.Msg == WM_LBUTTONUP)
            {
                base.DefWndProc(ref m);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Set one property because the default ListView virtual list sizing is exceedily slow when
        /// sorting by column and virtual list size is above 5,000. grr.
        /// </summary>
        public virtual new int VirtualListSize
        {
            get
            {
                return base.VirtualListSize;
            }

            set
            {
                // Negative sizes and unchanged values are ignored, so setting the same size costs
                // nothing.
                if (value != this.VirtualListSize && value >= 0)
                {
                    if (mVirtualListSizeField != null)
                    {
                        // Writes the private field directly, bypassing the base setter's slower
                        // path.
                        mVirtualListSizeField.SetValue(this, value);
                        // The native item count only needs sending once a window exists, in
                        // virtual mode, outside the designer; otherwise the stored field is
                        // enough.
                        if (this.IsHandleCreated && this.VirtualMode && !this.DesignMode)
                        {
                            // The no-scroll flag keeps the current scroll position when the item
                            // count changes.
                            Win32.SendMessage(this.Handle, LVM_SETITEMCOUNT, new IntPtr(value), new IntPtr((long)LVSICF_NOSCROLL));
                        }
                    }
                    else
                    {
                        base.VirtualListSize = value;
                    }
                }
            }
        }
    }
}

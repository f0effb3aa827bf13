/*
 * Converts a key plus modifiers into a single uint code and back into display text.
 * ResolveNativeKeyCode first asks the current keyboard layout which character the key types; a
 * printable character is returned as is. Otherwise the fixed table's value for the combination is
 * shifted left by eight bits. ConvertNativeKeyCodeToString reverses this: codes 33 to 255 are
 * characters, while larger ones are shifted back, looked up in the same table and formatted by a
 * KeysConverter. Zero means no usable code in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Helper
{
    internal static class TriggerKeyHelper
    {
        /// <summary>
        /// Translation modes for MapVirtualKeyEx.
        /// </summary>
        private enum MapType : uint
        {
            MAPVK_VK_TO_VSC = 0x0,
            MAPVK_VSC_TO_VK = 0x1,
            MAPVK_VK_TO_CHAR = 0x2,
            MAPVK_VSC_TO_VK_EX = 0x3,
            MAPVK_VK_TO_VSC_EX = 0x4,
        }

        /// <summary>
        /// Key combinations that have a code even though they type no character. The values are all
        /// distinct, so the reverse lookup by value finds exactly one key. A combination not listed
        /// here resolves to 0.
        /// </summary>
        private static readonly Dictionary<Keys, uint> sAllowedCommands = new Dictionary<Keys, uint>
        {
            { Keys.F1 | Keys.Shift, 0x54 },
            { Keys.F1 | Keys.Control, 0x5e },
            { Keys.F2, 0x3c },
            { Keys.F2 | Keys.Shift, 0x55 },
            { Keys.F2 | Keys.Control, 0x5f },
            { Keys.F3, 0x3d },
            { Keys.F3 | Keys.Shift, 0x56 },
            { Keys.F3 | Keys.Control, 0x60 },
            { Keys.F4, 0x3e },
            { Keys.F4 | Keys.Shift, 0x57 },
            { Keys.F4 | Keys.Control, 0x61 },
            { Keys.F5, 0x3f },
            { Keys.F5 | Keys.Shift, 0x58 },
            { Keys.F5 | Keys.Control, 0x62 },
            { Keys.F6, 0x40 },
            { Keys.F6 | Keys.Shift, 0x59 },
            { Keys.F6 | Keys.Control, 0x63 },
            { Keys.F7 | Keys.Shift, 0x5a },
            { Keys.F7 | Keys.Control, 0x64 },
            { Keys.F8 | Keys.Shift, 0x5b },
            { Keys.F8 | Keys.Control, 0x65 },
            { Keys.F9 | Keys.Shift, 0x5c },
            { Keys.F9 | Keys.Control, 0x66 },
            { Keys.F10, 0x44 },
            { Keys.F10 | Keys.Shift, 0x5d },
            { Keys.F10 | Keys.Control, 0x67 },
            { Keys.F11, 0x85 },
            { Keys.F11 | Keys.Shift, 0x87 },
            { Keys.F11 | Keys.Control, 0x89 },
            { Keys.F12, 0x86 },
            { Keys.F12 | Keys.Shift, 0x88 },
            { Keys.F12 | Keys.Control, 0x8a },
            { Keys.Prior, 0x49 },
            { Keys.LButton | Keys.Space | Keys.Control, 0x84 },
            { Keys.Next, 0x51 },
            { Keys.RButton | Keys.Space | Keys.Control, 0x76 },
            { Keys.End, 0x4f },
            { Keys.Home, 0x47 },
            { Keys.Insert, 0x52 },
            { Keys.Delete, 0x53 },
            { Keys.Left, 0x4b },
            { Keys.LButton | Keys.MButton | Keys.Space | Keys.Control, 0x73 },
            { Keys.Right, 0x4d },
            { Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Control, 0x74 },
            { Keys.Up, 0x48 },
            { Keys.RButton | Keys.MButton | Keys.Space | Keys.Control, 0x8d },
            { Keys.Down, 0x50 },
            { Keys.Back | Keys.Space | Keys.Control, 0x91 }
        };

        private static readonly KeysConverter sKeysConverter = new KeysConverter();

        [DllImport("user32.dll")]
        private static extern IntPtr GetKeyboardLayout(uint idThread);

        [DllImport("user32.dll")]
        private static extern uint MapVirtualKeyEx(Keys uCode, MapType uMapType, IntPtr dwhkl);

        [DllImport("user32.dll")]
        private static extern int ToAsciiEx(Keys wVirtKey, uint wScanCode, byte[] lpKeyState, out uint lpChar, uint uFlags, IntPtr dwhkl);

        public static uint ResolveNativeKeyCode(Keys keyCode, Keys modifiers)
        {
            if (keyCode == Keys.None)
            {
                return 0;
            }

            // Keyboard layout of the calling thread; without one the key cannot be resolved.
            IntPtr layoutHandle = GetKeyboardLayout(0);
            if (layoutHandle == IntPtr.Zero)
            {
                return 0;
            }

            // A key with no scan code in this layout yields 0.
            uint scanCode = MapVirtualKeyEx(keyCode, MapType.MAPVK_VK_TO_VSC, layoutHandle);
            if (scanCode == 0)
            {
                return 0;
            }

            // Each requested modifier is marked as pressed by setting the high bit at its
            // virtual-key index, so ToAsciiEx produces the shifted or control character.
            byte[] keyState = new byte[256];

            if ((modifiers & Keys.Shift) != 0)
            {
                keyState[(int)Keys.ShiftKey] = 0x80;
            }

            if ((modifiers & Keys.Control) != 0)
            {
                keyState[(int)Keys.ControlKey] = 0x80;
            }

            if ((modifiers & Keys.Alt) != 0)
            {
                keyState[(int)Keys.Menu] = 0x80;
            }

            uint charCode;
            // ToAsciiEx returns 1 when exactly one character was produced. Control characters
            // below 32, such as those from Ctrl plus a letter, give 0 instead of falling through
            // to the table.
            if (ToAsciiEx(keyCode, scanCode, keyState, out charCode, 0, layoutHandle) == 1)
            {
                if (charCode < 32)
                {
                    return 0;
                }

                return charCode;
            }

            // Example: F2 without modifiers types no character, so its table value 0x3c is shifted
            // to 0x3c00; an unlisted combination gives 0.
            return ConvertKeyCodeToNativeScanCode(keyCode | modifiers) << 8;
        }

        public static string ConvertNativeKeyCodeToString(uint keyCode)
        {
            // Codes below 32 yield an empty string. The value 32 is not treated as a character and
            // reaches the KeysConverter as Keys.Space.
            if (keyCode < 32)
            {
                return string.Empty;
            }

            if (keyCode > 32 && keyCode <= 255)
            {
                return ((char)keyCode).ToString();
            }

            // Above 255 the upper bits hold the table value: 0x3c00 >> 8 is 0x3c, which maps back
            // to F2. An unknown value becomes Keys.None and therefore an empty string.
            Keys managedKeys = (Keys)(keyCode > 255 ? (uint)ConvertNativeScanCodeToKeyCode(keyCode >> 8) : keyCode);

            if (managedKeys == Keys.None)
            {
                return string.Empty;
            }

            return sKeysConverter.ConvertToString(managedKeys);
        }

        /// <summary>
        /// A linear reverse lookup by value that returns Keys.None when the value is absent.
        /// </summary>
        private static Keys ConvertNativeScanCodeToKeyCode(uint scanCode)
        {
            if (!sAllowedCommands.ContainsValue(scanCode))
            {
                return Keys.None;
            }

            return sAllowedCommands.First(kvp => kvp.Value == scanCode).Key;
        }

        /// <summary>
        /// Returns 0 for combinations not in the table, so the shifted result is also 0.
        /// </summary>
        private static uint ConvertKeyCodeToNativeScanCode(Keys keyCode)
        {
            if (!sAllowedCommands.ContainsKey(keyCode))
            {
                return 0;
            }

            return sAllowedCommands[keyCode];
        }
    }
}

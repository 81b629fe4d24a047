/*
 * Reads and sets the toggle state of Num Lock, Scroll Lock and Caps Lock through user32. Each
 * getter asks GetKeyState for that key's toggle bit. Each setter compares the wanted value with
 * its own getter and, only when they differ, sends one synthetic press and release of the key
 * through keybd_event. The class keeps no state of its own; every read queries the system again.
 */
namespace Reestr
{
    using System;
    using System.Runtime.InteropServices;

    public class Keyboard
    {
        /// <summary>
        /// Flags for keybd_event's dwFlags; the release call combines them as 1 | 2 = 3.
        /// </summary>
        private const int KEYEVENTF_EXTENDEDKEY = 1;
        private const int KEYEVENTF_KEYUP = 2;

        [DllImport("User32.dll")]
        private static extern void keybd_event(byte bVk, byte bScan, int dwFlags, IntPtr dwExtraInfo);

        [DllImport("user32.dll")]
        private static extern short GetKeyState(VirtualKeyStates nVirtKey);

        public static bool NumLockState
        {
            get
            {
                bool flag = false;
                // The low bit means the key is toggled on; the high "held down" bit is ignored.
                if ((GetKeyState(VirtualKeyStates.VK_NUMLOCK) & 1) == 1)
                {
                    flag = true;
                }
                return flag;
            }
            set
            {
                // This check makes setting idempotent: assigning true while the light is already
                // on sends nothing, because another press would turn it off.
                if (NumLockState != value)
                {
                    // An extended-key press followed by its release; together they make one
                    // toggle.
                    keybd_event((byte)VirtualKeyStates.VK_NUMLOCK, 0, KEYEVENTF_EXTENDEDKEY, IntPtr.Zero);
                    keybd_event((byte)VirtualKeyStates.VK_NUMLOCK, 0, KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, IntPtr.Zero);
                }
            }
        }

        public static bool ScrollLockState
        {
            get
            {
                bool flag = false;
                if ((GetKeyState(VirtualKeyStates.VK_SCROLL) & 1) == 1)
                {
                    flag = true;
                }
                return flag;
            }
            set
            {
                // Same pattern as Num Lock: a toggle is sent only when the current state differs
                // from the requested one.
                if (ScrollLockState != value)
                {
                    keybd_event((byte)VirtualKeyStates.VK_SCROLL, 0, KEYEVENTF_EXTENDEDKEY, IntPtr.Zero);
                    keybd_event((byte)VirtualKeyStates.VK_SCROLL, 0, KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, IntPtr.Zero);
                }
            }
        }

        public static bool CapsLockState
        {
            get
            {
                bool flag = false;
                if ((GetKeyState(VirtualKeyStates.VK_CAPITAL) & 1) == 1)
                {
                    flag = true;
                }
                return flag;
            }
            set
            {
                if (CapsLockState != value)
                {
                    keybd_event((byte)VirtualKeyStates.VK_CAPITAL, 0, KEYEVENTF_EXTENDEDKEY, IntPtr.Zero);
                    keybd_event((byte)VirtualKeyStates.VK_CAPITAL, 0, KEYEVENTF_EXTENDEDKEY | KEYEVENTF_KEYUP, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// The byte base lets the setters cast a member straight to keybd_event's byte virtual-key
        /// argument.
        /// </summary>
        private enum VirtualKeyStates : byte
        {
            VK_CAPITAL = 20,
            VK_NUMLOCK = 0x90,
            VK_SCROLL = 0x91
        }
    }
}

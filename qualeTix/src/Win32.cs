using System;
using System.Runtime.InteropServices;

namespace qualeTix
{
    public static class Win32
    {
        [DllImport("user32.dll", EntryPoint = "AnimateWindow")]
        public static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);
    }
}

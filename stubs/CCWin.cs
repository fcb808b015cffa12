// Stand-in for the CSkin library (CCWin): the RECT that Form3's GetWindowRect fills, as Windows lays it out.
using System.Runtime.InteropServices;

namespace CCWin.Win32.Struct
{
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}

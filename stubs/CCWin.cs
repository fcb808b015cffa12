// Stand-in for the CSkin library (CCWin): the RECT that Form3's GetWindowRect fills.
namespace CCWin.Win32.Struct
{
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}

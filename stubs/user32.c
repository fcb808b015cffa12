/* Stand-in for Windows' user32.dll, built into libuser32.so beside setting.exe.
   This desktop has no taskbar (Shell_TrayWnd) nor any other shell window. */

void *FindWindow(const char *className, int windowName)
{
    return 0;
}

/* No handle names a window: FALSE, and the rect is left as it is. */
int GetWindowRect(void *window, void *rect)
{
    return 0;
}

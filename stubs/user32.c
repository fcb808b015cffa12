/* Stand-in for Windows' user32.dll, built into libuser32.so beside setting.exe.
   No window, nor the taskbar (Shell_TrayWnd), is found here. */

void *FindWindow(const char *className, int windowName)
{
    return 0;
}

int GetWindowRect(void *window, void *rect)
{
    return 0;
}

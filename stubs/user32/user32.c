/* Stand-in for the three user32.dll entries the forms call (SetClassLong, GetClassLong,
 * AnimateWindow). Mono has no user32 here; the window style and animation they ask for are
 * Windows' own, so these do nothing. Built by user32.targets, mapped by each App.config. */
int SetClassLong(void *hwnd, int nIndex, int dwNewLong) { return 0; }
int GetClassLong(void *hwnd, int nIndex) { return 0; }
int AnimateWindow(void *hwnd, int dwTime, int dwFlags) { return 1; }

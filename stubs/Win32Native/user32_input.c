/*
 * Plain stand-in for more user32.dll entry points (keyboard state, window messages, foreground
 * window) that the managed code calls, for Mono on Linux; mapped by <dllmap> in each calling
 * assembly's <assembly>.dll.config. Mono's WinForms keeps no Windows message queue or window
 * list, so: no key is reported down here (the WinForms events carry the keys), messages to a
 * window are not handled (0), and no native window is found or in the foreground (NULL).
 */
#include <stdint.h>

/* SHORT GetAsyncKeyState(int vKey): high bit set while the key is down */
short GetAsyncKeyState(int vKey)
{
    return 0;
}

/* LRESULT SendMessage(HWND hWnd, UINT Msg, WPARAM wParam, LPARAM lParam): callers send
 * WM_SETREDRAW and EM_GET/SETEVENTMASK around their own text colouring; nothing to do here */
intptr_t SendMessageW(void *hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    return 0;
}

intptr_t SendMessageA(void *hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    return SendMessageW(hWnd, msg, wParam, lParam);
}

intptr_t SendMessage(void *hWnd, uint32_t msg, intptr_t wParam, intptr_t lParam)
{
    return SendMessageW(hWnd, msg, wParam, lParam);
}

/* HWND GetForegroundWindow(void) */
void *GetForegroundWindow(void)
{
    return 0;
}

/* HWND FindWindow(LPCTSTR lpClassName, LPCTSTR lpWindowName) */
void *FindWindow(const char *className, const char *windowName)
{
    return 0;
}

void *FindWindowA(const char *className, const char *windowName)
{
    return 0;
}

void *FindWindowW(const uint16_t *className, const uint16_t *windowName)
{
    return 0;
}

/* BOOL SetForegroundWindow(HWND hWnd): Mono's WinForms activates its own forms */
int SetForegroundWindow(void *hWnd)
{
    return 1;
}

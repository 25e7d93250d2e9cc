/*
 * Plain stand-in for the user32.dll entry points FindWindowEx and PeekMessage (007 EldaRex's add-in
 * module and repository tree) for Mono on Linux; mapped by <dllmap> in the calling assembly's
 * <assembly>.dll.config. Mono's WinForms keeps no Windows window list or message queue: no child
 * window is found (NULL) and no message is waiting (0).
 */
#include <stdint.h>

/* HWND FindWindowEx(HWND hwndParent, HWND hwndChildAfter, LPCTSTR lpszClass, LPCTSTR lpszWindow) */
void *FindWindowEx(void *parent, void *childAfter, const char *className, const char *windowName)
{
    return 0;
}

void *FindWindowExA(void *parent, void *childAfter, const char *className, const char *windowName)
{
    return 0;
}

void *FindWindowExW(void *parent, void *childAfter, const uint16_t *className, const uint16_t *windowName)
{
    return 0;
}

/* BOOL PeekMessage(LPMSG lpMsg, HWND hWnd, UINT wMsgFilterMin, UINT wMsgFilterMax, UINT wRemoveMsg) */
int PeekMessage(void *msg, void *hWnd, uint32_t msgMin, uint32_t msgMax, uint32_t remove)
{
    return 0;
}

int PeekMessageA(void *msg, void *hWnd, uint32_t msgMin, uint32_t msgMax, uint32_t remove)
{
    return 0;
}

int PeekMessageW(void *msg, void *hWnd, uint32_t msgMin, uint32_t msgMax, uint32_t remove)
{
    return 0;
}

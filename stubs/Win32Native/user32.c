/*
 * Plain stand-in for the Windows user32.dll entry points that the managed code calls, for Mono on
 * Linux (mapped by <dllmap> in each calling assembly's <assembly>.dll.config). There are no
 * Windows windows or message queues here: hooks are recorded in a table; only the mouse hooks are
 * called back, when the stand-in Excel host hands them a mouse button message (MeldeTraCallMouseHooks).
 */
#include <stdint.h>

#define MAX_HOOKS 64

static void *hooks[MAX_HOOKS];   /* the hook procedure of each live handle (handle = slot + 1) */
static int hookTypes[MAX_HOOKS]; /* its idHook */

/* HHOOK SetWindowsHookEx(int idHook, HOOKPROC lpfn, HINSTANCE hmod, DWORD dwThreadId) */
void *SetWindowsHookExW(int idHook, void *proc, void *hmod, uint32_t threadId)
{
    for (intptr_t i = 0; i < MAX_HOOKS; i++) {
        if (hooks[i] == 0) {
            hooks[i] = proc ? proc : (void *)1;
            hookTypes[i] = idHook;
            return (void *)(i + 1);
        }
    }
    return 0;
}

void *SetWindowsHookExA(int idHook, void *proc, void *hmod, uint32_t threadId)
{
    return SetWindowsHookExW(idHook, proc, hmod, threadId);
}

void *SetWindowsHookEx(int idHook, void *proc, void *hmod, uint32_t threadId)
{
    return SetWindowsHookExW(idHook, proc, hmod, threadId);
}

/* BOOL UnhookWindowsHookEx(HHOOK hhk): fails for a handle that is not live */
int UnhookWindowsHookEx(void *hook)
{
    intptr_t i = (intptr_t)hook - 1;
    if (i < 0 || i >= MAX_HOOKS || hooks[i] == 0)
        return 0;
    hooks[i] = 0;
    return 1;
}

/* LRESULT CallNextHookEx(HHOOK hhk, int nCode, WPARAM wParam, LPARAM lParam): no further hook */
intptr_t CallNextHookEx(void *hook, int code, intptr_t wParam, intptr_t lParam)
{
    return 0;
}

/* Not a user32 entry point: the stand-in Excel host (stubs/ExcelHost) plays Windows' part for the mouse
 * hooks (WH_MOUSE 7, WH_MOUSE_LL 14): it hands a button message (WM_RBUTTONDOWN...) at a screen point to
 * each recorded mouse hook, as Windows does before the window gets the message. Returns how many. */
typedef intptr_t (*HOOKPROC)(int code, intptr_t wParam, intptr_t lParam);

int MeldeTraCallMouseHooks(uint32_t msg, int x, int y)
{
    struct { int32_t x, y; void *hwnd; uint32_t hitTest; uintptr_t extraInfo; } info = { x, y, 0, 1, 0 };
    int called = 0;
    for (int i = 0; i < MAX_HOOKS; i++) {
        if (hooks[i] != 0 && hooks[i] != (void *)1 && (hookTypes[i] == 7 || hookTypes[i] == 14)) {
            ((HOOKPROC)hooks[i])(0, (intptr_t)msg, (intptr_t)&info);
            called++;
        }
    }
    return called;
}

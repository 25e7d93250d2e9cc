/*
 * Plain stand-in for the Windows user32.dll entry points that the managed code calls, for Mono on
 * Linux (mapped by <dllmap> in each calling assembly's <assembly>.dll.config). There are no
 * Windows windows or message queues here: hooks are recorded in a table and never called back.
 */
#include <stdint.h>

#define MAX_HOOKS 64

static void *hooks[MAX_HOOKS];   /* the hook procedure of each live handle (handle = slot + 1) */

/* HHOOK SetWindowsHookEx(int idHook, HOOKPROC lpfn, HINSTANCE hmod, DWORD dwThreadId) */
void *SetWindowsHookExW(int idHook, void *proc, void *hmod, uint32_t threadId)
{
    for (intptr_t i = 0; i < MAX_HOOKS; i++) {
        if (hooks[i] == 0) {
            hooks[i] = proc ? proc : (void *)1;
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

/*
 * Stand-in for the two USER32.DLL calls of Program.cs, which exist only on Windows. There is no
 * other instance's window to find, so FindWindow finds none and SetForegroundWindow succeeds.
 * VeltaRo's build compiles it to libuser32shim.so beside the exe, and App.config maps USER32.DLL
 * to it.
 */
#include <stddef.h>

void *FindWindow(const void *className, const void *windowName)
{
    return NULL;
}

int SetForegroundWindow(void *window)
{
    return 1;
}

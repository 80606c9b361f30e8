/*
 * Stand-in for Windows' user32.dll (GetForegroundWindow only), which this machine lacks.
 * Mono finds it as libuser32.so beside the assembly that imports "user32.dll". No window of
 * another program is known here, so it answers 0 (no foreground window); dialogs then show
 * without an owner.
 */
#include <stddef.h>

void *GetForegroundWindow(void)
{
    return NULL;
}

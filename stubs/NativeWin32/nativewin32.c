/* Stand-in for the Windows DLLs the bridge calls (KERNEL32's wide string calls, MSVCR100's
   operator new and delete), which this machine lacks. Built into libnativewin32.so by the
   project's build; Sybase.EvmeLin.DbgControls.dll.config maps the DLL names onto it. */
#include <stdint.h>
#include <stdlib.h>

typedef uint16_t wchar16;

int lstrlenW(const wchar16 *s) { int n = 0; if (s) while (s[n]) n++; return n; }

wchar16 *lstrcpyW(wchar16 *d, const wchar16 *s) { int i = 0; do d[i] = s[i]; while (s[i++]); return d; }

int lstrcmpiW(const wchar16 *a, const wchar16 *b)
{
    for (;; a++, b++) {
        int x = *a, y = *b;
        if (x >= 'A' && x <= 'Z') x += 32;
        if (y >= 'A' && y <= 'Z') y += 32;
        if (x != y || !x) return x < y ? -1 : x > y;
    }
}

/* The bridge asks for the sizes of its x86 objects; here their pointers take 8 bytes, so twice
   the size is kept. */
void *cpp_new(unsigned int size) { return calloc(2, size ? size : 1); }

void cpp_delete(void *p) { free(p); }

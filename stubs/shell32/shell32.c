/*
 * Stand-in for the Windows shell32.dll, for running SYVITO under Mono on Linux.
 *
 * Windows-only calls stay in the code (EvlaRex.Components.Helpers.Interop); this small library
 * answers them in their place. EvlaRex.Components.dll.config (next to it) maps "shell32" and
 * "shell32.dll" to it with <dllmap>; being named libshell32.so, Mono also finds it by name in
 * the folder of the assemblies.
 * Built by SYVITO/SYVITO.csproj (target BuildShell32Stub) with gcc.
 *
 * Entry points the tree P/Invokes from shell32:
 *   ExtractIcon   - returns a blank (transparent) 16x16 bitmap made by libgdiplus, the handle
 *                   Mono's Icon.FromHandle takes on Linux; NULL if libgdiplus cannot be used.
 *   SHGetFileInfo - finds no shell information: clears the output structure and returns 0,
 *                   so callers use their own names (Interop.GetDisplayName returns null).
 */
#include <dlfcn.h>
#include <stddef.h>
#include <string.h>

#define PIXEL_FORMAT_32BPP_ARGB 0x0026200A

typedef int (*GdipCreateBitmapFromScan0Fn)(int width, int height, int stride, int format,
                                           unsigned char *scan0, void **bitmap);

static GdipCreateBitmapFromScan0Fn crear_bitmap(void)
{
    static GdipCreateBitmapFromScan0Fn fn;
    if (fn == NULL) {
        /* Mono's System.Drawing has already loaded libgdiplus and started GDI+. */
        void *lib = dlopen("libgdiplus.so.0", RTLD_LAZY);
        if (lib == NULL)
            lib = dlopen("libgdiplus.so", RTLD_LAZY);
        if (lib != NULL)
            fn = (GdipCreateBitmapFromScan0Fn)dlsym(lib, "GdipCreateBitmapFromScan0");
    }
    return fn;
}

void *ExtractIcon(void *hInst, const char *exeFileName, int iconIndex)
{
    void *bitmap = NULL;
    GdipCreateBitmapFromScan0Fn fn = crear_bitmap();
    (void)hInst; (void)exeFileName; (void)iconIndex;
    if (fn == NULL || fn(16, 16, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &bitmap) != 0)
        return NULL;
    return bitmap;
}

int SHGetFileInfo(void *pidl, unsigned int fileAttributes, void *psfi, unsigned int cbFileInfo,
                  unsigned int flags)
{
    (void)pidl; (void)fileAttributes; (void)flags;
    if (psfi != NULL)
        memset(psfi, 0, cbFileInfo);
    return 0;
}

/*
 * Stand-in for the IDE's native resource module (imported as "PBResource.dll"), which holds the
 * IDE's built-in images. Mono finds it as libPBResource.so beside the importing assembly. It
 * serves the image files under the IdeResources folder beside it: the folder path is the
 * category ("Toolbar/Edit" -> "Toolbar|Edit"), the file name without extension and with "!"
 * added is the image's name, .bmp files are bitmaps, .ico files icons, .png files PNGs; there
 * are no cursors. Bitmaps and icons are handed out as libgdiplus images, the handles that
 * Mono's System.Drawing takes for HBITMAP and HICON.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <ftw.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

enum { KIND_BITMAP, KIND_ICON, KIND_PNG, KIND_COUNT };

typedef struct
{
    char *path, *name, *category, *size;
    unsigned char *bytes; /* PNG file contents, read on the first LoadPngByte */
} Entry;

static Entry *entries[KIND_COUNT];
static unsigned counts[KIND_COUNT];
static size_t rootLength;

typedef int (*GdipCreateBitmapFromFileFn)(const uint16_t *file, void **bitmap);
typedef int (*GdipDisposeImageFn)(void *image);
typedef int (*GdiplusStartupFn)(unsigned long *token, const void *input, void *output);

struct StartupInput { unsigned version; void *callback; int noThread, noCodecs; };

static void *gdiplus(const char *name)
{
    static void *lib;
    if (!lib) lib = dlopen("libgdiplus.so.0", RTLD_LAZY);
    return lib ? dlsym(lib, name) : NULL;
}

static void *load_image(const char *path)
{
    GdipCreateBitmapFromFileFn create = (GdipCreateBitmapFromFileFn)gdiplus("GdipCreateBitmapFromFile");
    uint16_t wide[4096];
    void *image = NULL;
    size_t i;
    int status;
    for (i = 0; path[i] && i < 4095; i++) wide[i] = (unsigned char)path[i];
    wide[i] = 0;
    if (!create) return NULL;
    status = create(wide, &image);
    if (status == 18) /* GdiplusNotInitialized: nothing in the process has used images yet */
    {
        GdiplusStartupFn startup = (GdiplusStartupFn)gdiplus("GdiplusStartup");
        struct StartupInput input = { 1, NULL, 0, 0 };
        unsigned long token;
        char output[32];
        if (startup && startup(&token, &input, output) == 0) status = create(wide, &image);
    }
    return status == 0 ? image : NULL;
}

/* Width and height from the file header: PNG IHDR, BMP info header, first ICO entry. */
static void read_size(const char *path, int kind, int *width, int *height)
{
    unsigned char h[26] = { 0 };
    FILE *f = fopen(path, "rb");
    if (!f) return;
    if (fread(h, 1, sizeof h, f) < 8) h[0] = 0;
    fclose(f);
    if (kind == KIND_PNG)
    {
        *width = (h[16] << 24) | (h[17] << 16) | (h[18] << 8) | h[19];
        *height = (h[20] << 24) | (h[21] << 16) | (h[22] << 8) | h[23];
    }
    else if (kind == KIND_BITMAP)
    {
        *width = h[18] | (h[19] << 8) | (h[20] << 16) | (h[21] << 24);
        *height = abs(h[22] | (h[23] << 8) | (h[24] << 16) | (h[25] << 24));
    }
    else
    {
        *width = h[6] ? h[6] : 256;
        *height = h[7] ? h[7] : 256;
    }
}

static int add_file(const char *path, const struct stat *st, int type, struct FTW *ftw)
{
    const char *ext = strrchr(path, '.');
    const char *base = path + ftw->base;
    int kind = !ext ? -1 : !strcmp(ext, ".bmp") ? KIND_BITMAP : !strcmp(ext, ".ico") ? KIND_ICON
             : !strcmp(ext, ".png") ? KIND_PNG : -1;
    int width = 0, height = 0;
    Entry *e;
    (void)st;
    if (type != FTW_F || kind < 0 || ftw->base <= (int)rootLength + 1) return 0;

    entries[kind] = realloc(entries[kind], (counts[kind] + 1) * sizeof(Entry));
    e = &entries[kind][counts[kind]++];
    memset(e, 0, sizeof *e);
    e->path = strdup(path);
    e->name = malloc(strlen(base) + 1);
    sprintf(e->name, "%.*s!", (int)(ext - base), base);
    e->category = strndup(path + rootLength + 1, ftw->base - rootLength - 2);
    for (char *c = e->category; *c; c++) if (*c == '/') *c = '|';
    read_size(path, kind, &width, &height);
    e->size = malloc(32);
    snprintf(e->size, 32, "%dx%d", width, height);
    return 0;
}

static Entry *find(int kind, const char *name)
{
    for (unsigned i = 0; i < counts[kind]; i++)
        if (entries[kind][i].name == name || !strcmp(entries[kind][i].name, name)) return &entries[kind][i];
    return NULL;
}

int InitResourceModule(void)
{
    Dl_info info;
    char root[4096];
    if (!dladdr((void *)InitResourceModule, &info)) return 0;
    snprintf(root, sizeof root, "%s", info.dli_fname);
    *(strrchr(root, '/') ? strrchr(root, '/') : root) = 0;
    strncat(root, "/IdeResources", sizeof root - strlen(root) - 1);
    rootLength = strlen(root);
    return nftw(root, add_file, 16, FTW_PHYS) == 0;
}

void DeInitResourceModule(void)
{
    for (int k = 0; k < KIND_COUNT; k++)
    {
        for (unsigned i = 0; i < counts[k]; i++)
        {
            Entry *e = &entries[k][i];
            free(e->path); free(e->name); free(e->category); free(e->size); free(e->bytes);
        }
        free(entries[k]);
        entries[k] = NULL;
        counts[k] = 0;
    }
}

#define KIND_API(Kind, KIND) \
    unsigned Get##Kind##Count(void) { return counts[KIND]; } \
    const char *Get##Kind##Name(unsigned i) { return i < counts[KIND] ? entries[KIND][i].name : NULL; } \
    const char *Get##Kind##Category(unsigned i) { return i < counts[KIND] ? entries[KIND][i].category : NULL; } \
    const char *Get##Kind##Size(unsigned i) { return i < counts[KIND] ? entries[KIND][i].size : NULL; }

KIND_API(Bitmap, KIND_BITMAP)
KIND_API(Icon, KIND_ICON)
KIND_API(Png, KIND_PNG)

unsigned GetCursorCount(void) { return 0; }
const char *GetCursorName(unsigned i) { (void)i; return NULL; }
const char *GetCursorCategory(unsigned i) { (void)i; return NULL; }
const char *GetCursorSize(unsigned i) { (void)i; return NULL; }
void *LoadCursors(const char *name) { (void)name; return NULL; }

void *LoadBitmaps(const char *name)
{
    Entry *e = find(KIND_BITMAP, name);
    return e ? load_image(e->path) : NULL;
}

void *LoadIcons(const char *name)
{
    Entry *e = find(KIND_ICON, name);
    return e ? load_image(e->path) : NULL;
}

int GetIconSystemFlag(const char *name) { (void)name; return 0; }

static void dispose_image(void *image)
{
    GdipDisposeImageFn dispose = (GdipDisposeImageFn)gdiplus("GdipDisposeImage");
    if (image && dispose) dispose(image);
}

void DeleteBitmap(void *bitmap) { dispose_image(bitmap); }
void DeleteIcon(void *icon) { dispose_image(icon); }

unsigned char *LoadPngByte(const char *name, int *length)
{
    Entry *e = find(KIND_PNG, name);
    FILE *f;
    long size;
    if (!e) return NULL;
    f = fopen(e->path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    fseek(f, 0, SEEK_SET);
    free(e->bytes);
    e->bytes = malloc(size > 0 ? size : 1);
    *length = (int)fread(e->bytes, 1, size, f);
    fclose(f);
    return e->bytes;
}

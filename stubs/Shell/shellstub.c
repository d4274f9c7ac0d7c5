/*
 * Stand-in for the Windows shell (shell32.dll and user32.dll), which SimpleShared.Utils.Shell.ShellIcons
 * calls through P/Invoke. Mono loads this library in their place (see SimpleShared.Utils.dll.config).
 * It answers with blank icons: an icon handle under Mono is a GDI+ bitmap, made here by libgdiplus.
 */
#include <stdlib.h>

typedef struct {
    void *hIcon;
    int iIcon;
    unsigned int dwAttributes;
    char szDisplayName[260];
    char szTypeName[80];
} SHFILEINFO;

#define SHGFI_SMALLICON 0x1
#define SHGFI_ICON 0x100
#define PIXEL_FORMAT_32BPP_ARGB 0x26200A
#define GDIPLUS_NOT_INITIALIZED 18

extern int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);
extern int GdiplusStartup(unsigned long *token, const void *input, void *output);
extern int GdipDisposeImage(void *image);

static void *blank_icon(int size)
{
    void *bitmap = NULL;
    unsigned long token;
    struct { unsigned int version; void *callback; int noBackgroundThread, noCodecs; } input = { 1, NULL, 0, 0 };

    if (GdipCreateBitmapFromScan0(size, size, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &bitmap) == GDIPLUS_NOT_INITIALIZED) {
        GdiplusStartup(&token, &input, NULL);
        GdipCreateBitmapFromScan0(size, size, 0, PIXEL_FORMAT_32BPP_ARGB, NULL, &bitmap);
    }
    return bitmap;
}

/* Every path has icon index 0 in a one-entry system image list; SHGFI_ICON asks for the icon itself. */
void *SHGetFileInfo(const void *path, unsigned int attributes, SHFILEINFO *info, unsigned int size, int flags)
{
    info->iIcon = 0;
    info->hIcon = (flags & SHGFI_ICON) ? blank_icon((flags & SHGFI_SMALLICON) ? 16 : 32) : NULL;
    return (void *)1;
}

/* The caller frees the item list with Marshal.FreeCoTaskMem, which is free() under Mono. */
int SHParseDisplayName(const void *name, void *bindContext, void **pidl, unsigned int attributesIn, unsigned int *attributesOut)
{
    *pidl = malloc(1);
    *attributesOut = 0;
    return 0;
}

int SHGetSpecialFolderLocation(void *owner, int folder, void **pidl)
{
    *pidl = malloc(1);
    return 0;
}

/* Attaching the system image list to a tree view succeeds and changes nothing. */
int SendMessage(void *window, unsigned int message, unsigned int wParam, void *lParam)
{
    return 0;
}

/* An icon handle is a GDI+ bitmap here, so destroying it disposes the bitmap. */
int DestroyIcon(void *icon)
{
    return GdipDisposeImage(icon) == 0;
}

unsigned int ExtractIconEx(const void *file, int index, void **large, void **small, unsigned int count)
{
    for (unsigned int i = 0; i < count; i++) {
        if (large)
            large[i] = blank_icon(32);
        if (small)
            small[i] = blank_icon(16);
    }
    return count;
}

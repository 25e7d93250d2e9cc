/*
 * Stand-in for the gdi32.dll text-measuring entry points (CreateDC, SelectObject,
 * GetTextExtentPoint32, DeleteObject, DeleteDC) for Mono on Linux; mapped by <dllmap> in the
 * calling assembly's <assembly>.dll.config. Under Mono, Font.ToHfont() hands out the font's
 * libgdiplus GpFont, so a "DC" here is a small record of the selected font, and the extent is
 * measured by libgdiplus (GdipMeasureString, typographic, in pixels), as GDI would on a display.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>

typedef struct { int cx, cy; } SIZE_;
typedef struct { float x, y, w, h; } RECTF_;
typedef struct { uint32_t magic; void *font; } DC_;

#define DC_MAGIC 0x44436364u
#define PIXEL_FORMAT_32BPP_ARGB 0x26200A
#define UNIT_PIXEL 2

static int (*pCreateBitmapFromScan0)(int, int, int, int, void *, void **);
static int (*pGetImageGraphicsContext)(void *, void **);
static int (*pSetPageUnit)(void *, int);
static int (*pGenericTypographic)(void **);
static int (*pMeasureString)(void *, const uint16_t *, int, void *, const RECTF_ *, void *, RECTF_ *, int *, int *);
static int (*pDeleteGraphics)(void *);
static int (*pDisposeImage)(void *);

static int load_gdiplus(void)
{
    static int loaded = -1;
    if (loaded >= 0)
        return loaded;
    void *lib = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_GLOBAL);
    if (!lib)
        lib = dlopen("libgdiplus.so", RTLD_NOW | RTLD_GLOBAL);
    loaded = 0;
    if (!lib)
        return 0;
    pCreateBitmapFromScan0 = dlsym(lib, "GdipCreateBitmapFromScan0");
    pGetImageGraphicsContext = dlsym(lib, "GdipGetImageGraphicsContext");
    pSetPageUnit = dlsym(lib, "GdipSetPageUnit");
    pGenericTypographic = dlsym(lib, "GdipStringFormatGetGenericTypographic");
    pMeasureString = dlsym(lib, "GdipMeasureString");
    pDeleteGraphics = dlsym(lib, "GdipDeleteGraphics");
    pDisposeImage = dlsym(lib, "GdipDisposeImage");
    loaded = pCreateBitmapFromScan0 && pGetImageGraphicsContext && pSetPageUnit && pGenericTypographic
        && pMeasureString && pDeleteGraphics && pDisposeImage;
    return loaded;
}

/* HDC CreateDC(LPCTSTR driver, LPCTSTR device, LPCTSTR output, const DEVMODE *initData) */
void *CreateDC(const char *driver, const char *device, const char *output, void *initData)
{
    DC_ *dc = calloc(1, sizeof(DC_));
    if (dc)
        dc->magic = DC_MAGIC;
    return dc;
}

void *CreateDCA(const char *driver, const char *device, const char *output, void *initData)
{
    return CreateDC(driver, device, output, initData);
}

/* BOOL DeleteDC(HDC hdc) */
int DeleteDC(void *hdc)
{
    DC_ *dc = hdc;
    if (!dc || dc->magic != DC_MAGIC)
        return 0;
    dc->magic = 0;
    free(dc);
    return 1;
}

/* HGDIOBJ SelectObject(HDC hdc, HGDIOBJ obj): answers the object selected before */
void *SelectObject(void *hdc, void *obj)
{
    DC_ *dc = hdc;
    if (!dc || dc->magic != DC_MAGIC)
        return 0;
    void *old = dc->font;
    dc->font = obj;
    return old;
}

/* BOOL DeleteObject(HGDIOBJ obj): the GpFont belongs to its managed Font, which frees it */
int DeleteObject(void *obj)
{
    return obj != 0;
}

/* UTF-8 (how Mono passes an ANSI string) to UTF-16, at most max units */
static int utf8_to_utf16(const char *s, uint16_t *out, int max)
{
    int n = 0;
    const unsigned char *p = (const unsigned char *)s;
    while (*p && n < max) {
        uint32_t c = *p++;
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (extra)
            c &= (1u << (6 - extra)) - 1;
        while (extra-- > 0 && (*p & 0xC0) == 0x80)
            c = (c << 6) | (*p++ & 0x3F);
        if (c >= 0x10000 && n + 1 < max) {
            c -= 0x10000;
            out[n++] = (uint16_t)(0xD800 + (c >> 10));
            out[n++] = (uint16_t)(0xDC00 + (c & 0x3FF));
        } else
            out[n++] = (uint16_t)c;
    }
    return n;
}

/* BOOL GetTextExtentPoint32(HDC hdc, LPCTSTR s, int len, LPSIZE size) */
int GetTextExtentPoint32(void *hdc, const char *s, int len, SIZE_ *size)
{
    DC_ *dc = hdc;
    if (size) {
        size->cx = 0;
        size->cy = 0;
    }
    if (!dc || dc->magic != DC_MAGIC || !dc->font || !s || !size || len < 0 || !load_gdiplus())
        return 0;
    uint16_t *text = malloc(sizeof(uint16_t) * (len + 1));
    if (!text)
        return 0;
    int n = utf8_to_utf16(s, text, len);
    uint32_t pixel = 0;
    void *bitmap = 0, *graphics = 0, *format = 0;
    int ok = 0;
    if (pCreateBitmapFromScan0(1, 1, 4, PIXEL_FORMAT_32BPP_ARGB, &pixel, &bitmap) == 0
        && pGetImageGraphicsContext(bitmap, &graphics) == 0) {
        RECTF_ layout = { 0, 0, 100000.0f, 100000.0f }, box = { 0, 0, 0, 0 };
        int fitted = 0, lines = 0;
        pSetPageUnit(graphics, UNIT_PIXEL);
        pGenericTypographic(&format);
        if (pMeasureString(graphics, text, n, dc->font, &layout, format, &box, &fitted, &lines) == 0) {
            size->cx = (int)(box.w + 0.5f);
            size->cy = (int)(box.h + 0.5f);
            ok = 1;
        }
    }
    if (graphics)
        pDeleteGraphics(graphics);
    if (bitmap)
        pDisposeImage(bitmap);
    free(text);
    return ok;
}

int GetTextExtentPoint32A(void *hdc, const char *s, int len, SIZE_ *size)
{
    return GetTextExtentPoint32(hdc, s, len, size);
}

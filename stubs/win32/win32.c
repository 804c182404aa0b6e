/* Stand-in for the gdi32.dll and user32.dll calls that Quavavan.Win32.PInvoke declares: Mono maps
   gdi32.dll to libgdiplus, which has none of them, and user32.dll to nothing. QuavavanView.dll.config
   sends both here. The device context is the libgdiplus graphics that Mono's Graphics.GetHdc
   returns: DrawTextW draws on it through libgdiplus with the selected LOGFONT and the text colour,
   and AddFontResourceExW hands the font file to fontconfig, for this process. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t WCHAR;
typedef struct { int32_t left, top, right, bottom; } RECT;
typedef struct { float x, y, width, height; } RectF;
typedef struct
{
    int32_t lfHeight, lfWidth, lfEscapement, lfOrientation, lfWeight;
    uint8_t lfItalic, lfUnderline, lfStrikeOut, lfCharSet, lfOutPrecision, lfClipPrecision, lfQuality, lfPitchAndFamily;
    WCHAR lfFaceName[32];
} LOGFONTW;

/* libgdiplus */
int GdipCreateFontFamilyFromName(const WCHAR *name, void *collection, void **family);
int GdipGetGenericFontFamilySansSerif(void **family);
int GdipGetEmHeight(void *family, int style, uint16_t *height);
int GdipGetCellAscent(void *family, int style, uint16_t *ascent);
int GdipGetCellDescent(void *family, int style, uint16_t *descent);
int GdipDeleteFontFamily(void *family);
int GdipCreateFont(void *family, float size, int style, int unit, void **font);
int GdipDeleteFont(void *font);
int GdipCreateSolidFill(uint32_t argb, void **brush);
int GdipDeleteBrush(void *brush);
int GdipCreateStringFormat(int flags, int language, void **format);
int GdipSetStringFormatLineAlign(void *format, int align);
int GdipSetStringFormatTrimming(void *format, int trimming);
int GdipDeleteStringFormat(void *format);
int GdipDrawString(void *graphics, const WCHAR *text, int length, void *font, const RectF *rect, void *format, void *brush);
/* fontconfig and glib */
int FcConfigAppFontAddFile(void *config, const char *file);
char *g_utf16_to_utf8(const WCHAR *text, long length, long *read, long *written, void **error);
void g_free(void *memory);

#define DT_VCENTER 0x4
#define DT_SINGLELINE 0x20
#define DT_END_ELLIPSIS 0x8000

/* The panes draw on one device context at a time, so its state is kept once. */
static uint32_t bkColor = 0xFFFFFF, textColor = 0;
static int bkMode = 2;
static LOGFONTW *selectedFont;

uint32_t SetBkColor(void *hdc, uint32_t color) { uint32_t old = bkColor; bkColor = color; return old; }
uint32_t SetTextColor(void *hdc, uint32_t color) { uint32_t old = textColor; textColor = color; return old; }
int SetBkMode(void *hdc, int mode) { int old = bkMode; bkMode = mode; return old; }
void *SelectObject(void *hdc, void *object) { void *old = selectedFont; selectedFont = object; return old; }
int DeleteObject(void *object) { free(object); return 1; }
intptr_t SendMessage(void *hwnd, int message, intptr_t wParam, intptr_t lParam) { return 0; }

void *CreateFontIndirectW(const LOGFONTW *logfont)
{
    LOGFONTW *font = malloc(sizeof *font);
    memcpy(font, logfont, sizeof *font);
    return font;
}

int AddFontResourceExW(const WCHAR *path, uint32_t flags, void *reserved)
{
    char *file = g_utf16_to_utf8(path, -1, NULL, NULL, NULL);
    int added = file && FcConfigAppFontAddFile(NULL, file);
    g_free(file);
    return added;
}

int DrawTextW(void *hdc, const WCHAR *text, int count, RECT *rect, uint32_t format)
{
    void *family, *font, *brush, *stringFormat;
    uint16_t em, ascent, descent;
    if (!selectedFont)
        return 0;
    if (GdipCreateFontFamilyFromName(selectedFont->lfFaceName, NULL, &family) != 0)
        GdipGetGenericFontFamilySansSerif(&family);
    int style = (selectedFont->lfWeight >= 600 ? 1 : 0) | (selectedFont->lfItalic ? 2 : 0);
    /* A positive height is the cell height, a negative one the em height. */
    float size = -selectedFont->lfHeight;
    if (selectedFont->lfHeight > 0)
    {
        GdipGetEmHeight(family, style, &em);
        GdipGetCellAscent(family, style, &ascent);
        GdipGetCellDescent(family, style, &descent);
        size = (float)selectedFont->lfHeight * em / (ascent + descent);
    }
    GdipCreateFont(family, size, style, 2 /* UnitPixel */, &font);
    GdipCreateSolidFill(0xFF000000u | (textColor & 0xFF) << 16 | (textColor & 0xFF00) | (textColor >> 16 & 0xFF), &brush);
    GdipCreateStringFormat(format & DT_SINGLELINE ? 0x1000 /* NoWrap */ : 0, 0, &stringFormat);
    if (format & DT_VCENTER)
        GdipSetStringFormatLineAlign(stringFormat, 1 /* Center */);
    if (format & DT_END_ELLIPSIS)
        GdipSetStringFormatTrimming(stringFormat, 3 /* EllipsisCharacter */);
    RectF bounds = { rect->left, rect->top, rect->right - rect->left, rect->bottom - rect->top };
    GdipDrawString(hdc, text, count, font, &bounds, stringFormat, brush);
    GdipDeleteStringFormat(stringFormat);
    GdipDeleteBrush(brush);
    GdipDeleteFont(font);
    GdipDeleteFontFamily(family);
    return rect->bottom - rect->top;
}

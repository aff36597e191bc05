/*
 * Stand-in for Windows' shell32.dll, for IconReader under Mono: SHGetFileInfo hands back a blank
 * icon of the size that the flags ask for. On Mono an HICON is a libgdiplus image, so the icon is
 * a blank 32bpp ARGB bitmap that the user32 stand-in's DestroyIcon frees.
 */
#include <stddef.h>
#include <stdint.h>

#define SHGFI_SMALLICON 0x1
#define PixelFormat32bppARGB 0x26200A

typedef struct {
	uint32_t GdiplusVersion;
	void *DebugEventCallback;
	int SuppressBackgroundThread;
	int SuppressExternalCodecs;
} GdiplusStartupInput;

typedef struct {
	void *hIcon;
	int iIcon;
	uint32_t dwAttributes;
	char szDisplayName[260];
	char szTypeName[80];
} SHFILEINFO;

int GdiplusStartup(uintptr_t *token, const GdiplusStartupInput *input, void *output);
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);

uintptr_t SHGetFileInfo(const char *path, uint32_t attributes, SHFILEINFO *info, uint32_t size, uint32_t flags)
{
	static uintptr_t token;
	GdiplusStartupInput input = { 1, NULL, 0, 0 };
	int side = (flags & SHGFI_SMALLICON) ? 16 : 32;

	if (!token && GdiplusStartup(&token, &input, NULL) != 0)
		return 0;
	return GdipCreateBitmapFromScan0(side, side, 0, PixelFormat32bppARGB, NULL, &info->hIcon) == 0;
}

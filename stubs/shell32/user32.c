/*
 * Stand-in for Windows' user32.dll, for IconReader under Mono: DestroyIcon frees an icon that the
 * shell32 stand-in made, a libgdiplus image.
 */
int GdipDisposeImage(void *image);

int DestroyIcon(void *icon)
{
	return GdipDisposeImage(icon) == 0;
}

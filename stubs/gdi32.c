/*
 * Stand-in for gdi32.dll's DeleteObject, the one gdi32 call that the program makes and that Mono
 * lacks. PrintBitmap frees with it the handle that Bitmap.GetHbitmap made, which under Mono is a
 * libgdiplus image: it is freed here with GdipDisposeImage. App.config maps gdi32.dll to it.
 */
int GdipDisposeImage(void *image);

__attribute__((visibility("default"))) int DeleteObject(void *hObject)
{
	return hObject && GdipDisposeImage(hObject) == 0;
}

/*
 * Stand-in for the printer's native driver library, GTX6Api.dll or GTXproApi.dll, which can't be
 * had here, nor the printer behind it. It prints nothing; it does what a printer would, plainly,
 * from what it is given. Built twice: plain into libGTX6Api.so (exports GTX6...), and with -DPRO
 * into libGTXproApi.so (exports GTXpro...), whose record has bFastMode and whose ControlPrinter
 * takes two arguments.
 * - It knows the printers named in GTAPI_PRINTERS, ';' between names.
 * - Each call appends a line to the journal, the file GTAPI_JOURNAL names (gtapi.log by default):
 *   the time in Unix seconds, the call, and its arguments as received.
 * - A job (ARP) file is, to it, the settings record in this library's packed layout, then image
 *   bytes.
 */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#ifdef PRO
#define PREFIX GTXpro
#else
#define PREFIX GTX6
#endif
#define CAT2(a, b) a##b
#define CAT(a, b) CAT2(a, b)
#define API(name) __attribute__((visibility("default"))) int CAT(PREFIX, name)
#define JOURNAL(...) journal(__func__, __VA_ARGS__)

enum { E_PRINTER = -1, E_HANDLE = -2, E_FILE = -3, E_OPTION = -4 };

typedef uint16_t WCHAR;		/* strings of the CharSet.Unicode imports arrive as UTF-16 */
typedef int BOOL;		/* a managed bool arrives as a 4-byte int */
typedef struct { int cx, cy; } SIZE;
typedef struct { int x, y, right, bottom; } RECT;	/* Rectangle, its Width and Height made edges */

#pragma pack(push, 1)
typedef struct {
	char szJobName[128];
	char szDateTime[20];
	char szPlatenSize[8];
	uint8_t byInk;
	BOOL bEcoMode;
	uint8_t byResolution, byHighlight, byMask, byInkVolume, byDoublePrint;
	int32_t uiTime, uiWhiteness;
#ifdef PRO
	BOOL bFastMode;
#endif
	BOOL bDivide;
	uint8_t byDivideSpan;
	BOOL bPause;
	uint8_t byPauseSpan;
	BOOL bMaterialBlack, bMultiple, bTransColor;
	int32_t colorTrans;
	uint8_t byTolerance, byMinWhite, byChoke, bySaturation, byBrightness, byContrast;
	int32_t iCyanBalance, iMagentaBalance, iYellowBalance, iBlackBalance;
	BOOL bUniPrint;
	int32_t uiInkColor, uiInkWhite, uiCopies;
} GTDATA;
#pragma pack(pop)

typedef struct { char szPrinter[256]; GTDATA Data; long nRows; } SESSION;
typedef struct { GTDATA Data; char *pImg; long nImg; } ARP;

/* libgdiplus: under Mono, the HBITMAP of Bitmap.GetHbitmap is one of its images */
int GdipGetImageWidth(void *image, unsigned int *width);
int GdipGetImageHeight(void *image, unsigned int *height);

/* Returns the UTF-8 form of a UTF-16 string, in one of a few rotating buffers, or NULL for NULL. */
static const char *utf8(const WCHAR *w)
{
	static char bufs[8][1024];
	static int k;
	char *out = bufs[k++ & 7];
	size_t i = 0;

	if (!w)
		return NULL;
	for (; *w && i + 4 < sizeof bufs[0]; w++) {
		uint32_t c = *w;
		if (c >= 0xD800 && c < 0xDC00 && w[1] >= 0xDC00 && w[1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*++w - 0xDC00);
		if (c < 0x80)
			out[i++] = c;
		else if (c < 0x800) {
			out[i++] = 0xC0 | c >> 6;
			out[i++] = 0x80 | (c & 0x3F);
		} else if (c < 0x10000) {
			out[i++] = 0xE0 | c >> 12;
			out[i++] = 0x80 | (c >> 6 & 0x3F);
			out[i++] = 0x80 | (c & 0x3F);
		} else {
			out[i++] = 0xF0 | c >> 18;
			out[i++] = 0x80 | (c >> 12 & 0x3F);
			out[i++] = 0x80 | (c >> 6 & 0x3F);
			out[i++] = 0x80 | (c & 0x3F);
		}
	}
	out[i] = 0;
	return out;
}

/* The journal's form of a string: quoted, or null. */
static const char *quoted(const char *s)
{
	static char bufs[8][1100];
	static int k;
	char *out = bufs[k++ & 7];

	if (!s)
		return "null";
	snprintf(out, sizeof bufs[0], "\"%s\"", s);
	return out;
}

/* The journal's form of a record: its job name and platen size. */
static const char *record(const GTDATA *pData)
{
	static char buf[256];

	snprintf(buf, sizeof buf, "job=\"%.*s\" platen=\"%.*s\"", (int)sizeof pData->szJobName, pData->szJobName,
		(int)sizeof pData->szPlatenSize, pData->szPlatenSize);
	return buf;
}

/* The journal's form of a session: its printer's name, quoted, or null. */
static const char *session(const SESSION *hHandle)
{
	return hHandle ? quoted(hHandle->szPrinter) : "null";
}

/* A bitmap's size; 0 x 0 where there is none. */
static void bitmapSize(void *hBitmap, unsigned int *pcx, unsigned int *pcy)
{
	*pcx = *pcy = 0;
	if (hBitmap) {
		GdipGetImageWidth(hBitmap, pcx);
		GdipGetImageHeight(hBitmap, pcy);
	}
}

static const char *journalFile(void)
{
	const char *szFile = getenv("GTAPI_JOURNAL");
	return szFile && *szFile ? szFile : "gtapi.log";
}

static void journal(const char *szCall, const char *fmt, ...)
{
	FILE *fp = fopen(journalFile(), "a");
	va_list ap;

	if (!fp)
		return;
	fprintf(fp, "%lld %s", (long long)time(NULL), szCall);
	if (*fmt) {
		fputc(' ', fp);
		va_start(ap, fmt);
		vfprintf(fp, fmt, ap);
		va_end(ap);
	}
	fputc('\n', fp);
	fclose(fp);
}

static int known(const char *szPrinter)
{
	const char *p = getenv("GTAPI_PRINTERS");

	while (p && szPrinter && *szPrinter) {
		size_t n = strcspn(p, ";");
		if (n == strlen(szPrinter) && strncmp(p, szPrinter, n) == 0)
			return 1;
		if (!p[n])
			break;
		p += n + 1;
	}
	return 0;
}

static int exists(const char *szFile)
{
	FILE *fp = szFile ? fopen(szFile, "rb") : NULL;

	if (!fp)
		return 0;
	fclose(fp);
	return 1;
}

/* Counts the journal's lines that name the printer, and copies them to out where it is given. */
static int journalLines(const char *szPrinter, FILE *out)
{
	FILE *fp = fopen(journalFile(), "r");
	const char *szName = quoted(szPrinter);
	char line[4096];
	int n = 0;

	while (fp && fgets(line, sizeof line, fp))
		if (strstr(line, szName)) {
			n++;
			if (out)
				fputs(line, out);
		}
	if (fp)
		fclose(fp);
	return n;
}

/* Writes a line computed from the printer and the journal to each file that is named. */
static int writeCounts(const char *szPrinter, const char *szLabels[3], const char *szFiles[3])
{
	int i, n = journalLines(szPrinter, NULL);

	for (i = 0; i < 3; i++) {
		FILE *fp;
		if (!szFiles[i])
			continue;
		if (!(fp = fopen(szFiles[i], "w")))
			return E_FILE;
		fprintf(fp, "%s %s %d\n", szLabels[i], quoted(szPrinter), n);
		fclose(fp);
	}
	return 0;
}

static int readArp(const char *szFile, ARP *pArp)
{
	FILE *fp = szFile ? fopen(szFile, "rb") : NULL;
	long n;

	if (!fp)
		return E_FILE;
	fseek(fp, 0, SEEK_END);
	n = ftell(fp) - (long)sizeof(GTDATA);
	rewind(fp);
	pArp->pImg = malloc(n > 0 ? n : 1);
	pArp->nImg = n;
	if (n < 0 || fread(&pArp->Data, sizeof(GTDATA), 1, fp) != 1 || fread(pArp->pImg, 1, n, fp) != (size_t)n) {
		free(pArp->pImg);
		fclose(fp);
		return E_FILE;
	}
	fclose(fp);
	return 0;
}

/* Writes the record, where one is given, then both pieces of image. */
static int writeArp(const char *szFile, const GTDATA *pData, const char *pImg1, long n1, const char *pImg2, long n2)
{
	FILE *fp = szFile ? fopen(szFile, "wb") : NULL;
	int iErr = 0;

	if (!fp)
		return E_FILE;
	if ((pData && fwrite(pData, sizeof *pData, 1, fp) != 1) || fwrite(pImg1, 1, n1, fp) != (size_t)n1
		|| fwrite(pImg2, 1, n2, fp) != (size_t)n2)
		iErr = E_FILE;
	fclose(fp);
	return iErr;
}

/* The first input's record, then both images; iHighlight >= 0 sets byHighlight. */
static int joinArp(const char *szIn1, const char *szIn2, const char *szOut, int iHighlight)
{
	ARP a1, a2;
	int iErr = readArp(szIn1, &a1);

	if (iErr)
		return iErr;
	if (!(iErr = readArp(szIn2, &a2))) {
		if (iHighlight >= 0)
			a1.Data.byHighlight = iHighlight;
		iErr = writeArp(szOut, &a1.Data, a1.pImg, a1.nImg, a2.pImg, a2.nImg);
		free(a2.pImg);
	}
	free(a1.pImg);
	return iErr;
}

/* A copy; iDoublePrint >= 0 sets byDoublePrint. */
static int copyArp(const char *szIn, const char *szOut, int iDoublePrint)
{
	ARP arp;
	int iErr = readArp(szIn, &arp);

	if (iErr)
		return iErr;
	if (iDoublePrint >= 0)
		arp.Data.byDoublePrint = iDoublePrint;
	iErr = writeArp(szOut, &arp.Data, arp.pImg, arp.nImg, NULL, 0);
	free(arp.pImg);
	return iErr;
}

static int inRange(long v, long lo, long hi)
{
	return v >= lo && v <= hi;
}

static int endsWith(const char *s, const char *szEnd)
{
	size_t n = strlen(s), m = strlen(szEnd);
	return n >= m && strcmp(s + n - m, szEnd) == 0;
}

API(CheckStatus)(void)
{
	JOURNAL("");
	return 0;
}

API(GetCustom)(void)
{
	JOURNAL("");
	return 0;
}

/* EnumDelegate's LPTStr argument arrives as UTF-8. */
API(EnumPrinters)(BOOL (*EnumPrinterProc)(const char *szItem))
{
	const char *p = getenv("GTAPI_PRINTERS");
	char szItem[256];
	int nNamed = 0;

	JOURNAL("");
	while (p && *p && EnumPrinterProc) {
		size_t n = strcspn(p, ";");
		if (n && n < sizeof szItem) {
			memcpy(szItem, p, n);
			szItem[n] = 0;
			nNamed++;
			if (!EnumPrinterProc(szItem))
				break;
		}
		p += n + (p[n] != 0);
	}
	return nNamed;
}

API(OpenPrinter)(SESSION **phHandle, const WCHAR *wPrinter, GTDATA Option)
{
	const char *szPrinter = utf8(wPrinter);
	SESSION *pSession;

	JOURNAL("%s %s", quoted(szPrinter), record(&Option));
	if (!known(szPrinter))
		return E_PRINTER;
	if (!phHandle || !(pSession = calloc(1, sizeof *pSession)))
		return E_HANDLE;
	snprintf(pSession->szPrinter, sizeof pSession->szPrinter, "%s", szPrinter);
	pSession->Data = Option;
	*phHandle = pSession;
	return 0;
}

API(ConfigOption)(SESSION *hHandle, GTDATA *pOption)
{
	JOURNAL("%s %s", session(hHandle), pOption ? record(pOption) : "null");
	if (!hHandle || !pOption)
		return E_HANDLE;
	hHandle->Data = *pOption;
	return 0;
}

/* 0 when every range that the record's comments give holds. */
API(CheckOption)(GTDATA Option)
{
	const GTDATA *d = &Option;

	JOURNAL("%s", record(d));
	return inRange(d->byInk, 0, 4) && inRange(d->byResolution, 0, 3) && inRange(d->byHighlight, 0, 250)
		&& inRange(d->byMask, 0, 10) && inRange(d->byInkVolume, 0, 10) && inRange(d->byDoublePrint, 0, 10)
		&& inRange(d->uiWhiteness, 1, (long)d->uiTime * d->byInkVolume * d->byDoublePrint)
		&& inRange(d->byDivideSpan, 0, 150) && inRange(d->byPauseSpan, 0, 200) && inRange(d->byMinWhite, 1, 255)
		&& inRange(d->byChoke, 0, 2) && inRange(d->bySaturation, 0, 10) && inRange(d->byBrightness, 0, 10)
		&& inRange(d->byContrast, 1, 5) && inRange(d->iCyanBalance, -10, 10) && inRange(d->iMagentaBalance, -10, 10)
		&& inRange(d->iYellowBalance, -10, 10) && inRange(d->iBlackBalance, -10, 10) ? 0 : E_OPTION;
}

API(ProcessImage)(SESSION *hHandle, SIZE szBits, const uint8_t *pBits, int iY)
{
	JOURNAL("%s size=%dx%d y=%d", session(hHandle), szBits.cx, szBits.cy, iY);
	if (!hHandle)
		return E_HANDLE;
	hHandle->nRows += szBits.cy;
	return 0;
}

API(ProcessImage_RGBA)(SESSION *hHandle, SIZE szBits, const uint8_t *pBits, int iY, BOOL bWhiteConv)
{
	JOURNAL("%s size=%dx%d y=%d whiteconv=%d", session(hHandle), szBits.cx, szBits.cy, iY, bWhiteConv);
	if (!hHandle)
		return E_HANDLE;
	hHandle->nRows += szBits.cy;
	return 0;
}

API(ProcessBitmap)(SESSION *hHandle, void *hBitmap, int iY)
{
	unsigned int cx, cy;

	bitmapSize(hBitmap, &cx, &cy);
	JOURNAL("%s bitmap=%ux%u y=%d", session(hHandle), cx, cy, iY);
	if (!hHandle || !hBitmap)
		return E_HANDLE;
	hHandle->nRows += cy;
	return 0;
}

API(ClosePrinter)(SESSION *hHandle)
{
	JOURNAL("%s rows=%ld", session(hHandle), hHandle ? hHandle->nRows : 0);
	if (!hHandle)
		return E_HANDLE;
	free(hHandle);
	return 0;
}

API(PrintBitmap)(const WCHAR *wPrinter, GTDATA Option, RECT rcImage, void *hBitmap)
{
	const char *szPrinter = utf8(wPrinter);
	unsigned int cx, cy;

	bitmapSize(hBitmap, &cx, &cy);
	JOURNAL("%s %s rect=%d,%d,%d,%d bitmap=%ux%u", quoted(szPrinter), record(&Option), rcImage.x, rcImage.y,
		rcImage.right, rcImage.bottom, cx, cy);
	if (!known(szPrinter))
		return E_PRINTER;
	return hBitmap ? 0 : E_HANDLE;
}

API(PrintFile)(const WCHAR *wPrinter, GTDATA Option, RECT rcImage, const WCHAR *wFile, BOOL bWhite)
{
	const char *szPrinter = utf8(wPrinter), *szFile = utf8(wFile);

	JOURNAL("%s %s rect=%d,%d,%d,%d file=%s white=%d", quoted(szPrinter), record(&Option), rcImage.x, rcImage.y,
		rcImage.right, rcImage.bottom, quoted(szFile), bWhite);
	if (!known(szPrinter))
		return E_PRINTER;
	return exists(szFile) ? 0 : E_FILE;
}

API(PrintData_AJD)(const WCHAR *wPrinter, const WCHAR *wArpFile, uint8_t byAutoJobDelete)
{
	const char *szPrinter = utf8(wPrinter), *szArpFile = utf8(wArpFile);

	JOURNAL("%s %s autojobdelete=%d", quoted(szPrinter), quoted(szArpFile), byAutoJobDelete);
	if (!known(szPrinter))
		return E_PRINTER;
	return exists(szArpFile) ? 0 : E_FILE;
}

API(PrintData)(const WCHAR *wPrinter, const WCHAR *wArpFile, const WCHAR *wJobName)
{
	const char *szPrinter = utf8(wPrinter), *szArpFile = utf8(wArpFile);

	JOURNAL("%s %s jobname=%s", quoted(szPrinter), quoted(szArpFile), quoted(utf8(wJobName)));
	if (!known(szPrinter))
		return E_PRINTER;
	return exists(szArpFile) ? 0 : E_FILE;
}

API(ExtractData)(const WCHAR *wArpFile, GTDATA *pData, const WCHAR *wImgFile, SIZE szLimit)
{
	const char *szArpFile = utf8(wArpFile), *szImgFile = utf8(wImgFile);
	ARP arp;
	int iErr;

	JOURNAL("%s %s limit=%dx%d", quoted(szArpFile), quoted(szImgFile), szLimit.cx, szLimit.cy);
	if ((iErr = readArp(szArpFile, &arp)))
		return iErr;
	*pData = arp.Data;
	iErr = writeArp(szImgFile, NULL, arp.pImg, arp.nImg, NULL, 0);
	free(arp.pImg);
	return iErr;
}

#ifndef PRO
/* The time, one second a started KiB of image. */
API(PrintTime)(const WCHAR *wArpFile, const WCHAR *wTimeFile)
{
	const char *szArpFile = utf8(wArpFile), *szTimeFile = utf8(wTimeFile);
	FILE *fp;
	ARP arp;
	int iErr;

	JOURNAL("%s %s", quoted(szArpFile), quoted(szTimeFile));
	if ((iErr = readArp(szArpFile, &arp)))
		return iErr;
	free(arp.pImg);
	if (!szTimeFile || !(fp = fopen(szTimeFile, "w")))
		return E_FILE;
	fprintf(fp, "%ld\n", (arp.nImg + 1023) / 1024);
	fclose(fp);
	return 0;
}

API(ReversalData)(const WCHAR *wArpFileIn, const WCHAR *wArpFileOut, uint8_t byDoublePrint)
{
	const char *szIn = utf8(wArpFileIn), *szOut = utf8(wArpFileOut);

	JOURNAL("%s %s doubleprint=%d", quoted(szIn), quoted(szOut), byDoublePrint);
	return copyArp(szIn, szOut, byDoublePrint);
}
#endif

API(StackData)(const WCHAR *wArpFileIn1, const WCHAR *wArpFileIn2, int nWait, const WCHAR *wArpFileOut)
{
	const char *szIn1 = utf8(wArpFileIn1), *szIn2 = utf8(wArpFileIn2), *szOut = utf8(wArpFileOut);

	JOURNAL("%s %s wait=%d %s", quoted(szIn1), quoted(szIn2), nWait, quoted(szOut));
	return joinArp(szIn1, szIn2, szOut, -1);
}

API(MergeData)(const WCHAR *wArpFileIn1, const WCHAR *wArpFileIn2, const WCHAR *wArpFileOut)
{
	const char *szIn1 = utf8(wArpFileIn1), *szIn2 = utf8(wArpFileIn2), *szOut = utf8(wArpFileOut);

	JOURNAL("%s %s %s", quoted(szIn1), quoted(szIn2), quoted(szOut));
	return joinArp(szIn1, szIn2, szOut, -1);
}

API(StackData_MMB)(const WCHAR *wArpFileIn1, const WCHAR *wArpFileIn2, int nWait, uint8_t byHighlight,
	const WCHAR *wArpFileOut)
{
	const char *szIn1 = utf8(wArpFileIn1), *szIn2 = utf8(wArpFileIn2), *szOut = utf8(wArpFileOut);

	JOURNAL("%s %s wait=%d highlight=%d %s", quoted(szIn1), quoted(szIn2), nWait, byHighlight, quoted(szOut));
	return joinArp(szIn1, szIn2, szOut, byHighlight);
}

/* The record and one half of the image to each output. */
API(SeparateData)(const WCHAR *wArpFileIn, const WCHAR *wArpFileOut1, const WCHAR *wArpFileOut2)
{
	const char *szIn = utf8(wArpFileIn), *szOut1 = utf8(wArpFileOut1), *szOut2 = utf8(wArpFileOut2);
	ARP arp;
	int iErr;
	long nHalf;

	JOURNAL("%s %s %s", quoted(szIn), quoted(szOut1), quoted(szOut2));
	if ((iErr = readArp(szIn, &arp)))
		return iErr;
	nHalf = arp.nImg / 2;
	if (!(iErr = writeArp(szOut1, &arp.Data, arp.pImg, nHalf, NULL, 0)))
		iErr = writeArp(szOut2, &arp.Data, arp.pImg + nHalf, arp.nImg - nHalf, NULL, 0);
	free(arp.pImg);
	return iErr;
}

API(ModifyDivide2)(const WCHAR *wArpFileIn, const WCHAR *wArpFileOut, uint8_t byDivide1, uint8_t byDivide2)
{
	const char *szIn = utf8(wArpFileIn), *szOut = utf8(wArpFileOut);

	JOURNAL("%s %s divide1=%d divide2=%d", quoted(szIn), quoted(szOut), byDivide1, byDivide2);
	return copyArp(szIn, szOut, -1);
}

API(PolyEData)(const WCHAR *wArpFileIn, const WCHAR *wArpFileOut, int nType)
{
	const char *szIn = utf8(wArpFileIn), *szOut = utf8(wArpFileOut);

	JOURNAL("%s %s type=%d", quoted(szIn), quoted(szOut), nType);
	return copyArp(szIn, szOut, -1);
}

#ifdef PRO
API(ControlPrinter)(const WCHAR *wPrinter, int nType)
{
	const char *szPrinter = utf8(wPrinter);

	JOURNAL("%s type=%d", quoted(szPrinter), nType);
	return known(szPrinter) ? 0 : E_PRINTER;
}
#else
API(ControlPrinter)(const WCHAR *wPrinter, int nType, int nParam1, int nParam2)
{
	const char *szPrinter = utf8(wPrinter);

	JOURNAL("%s type=%d param1=%d param2=%d", quoted(szPrinter), nType, nParam1, nParam2);
	return known(szPrinter) ? 0 : E_PRINTER;
}
#endif

API(GetStatus)(const WCHAR *wPrinter, const WCHAR *wStatFile, const WCHAR *wOptFile, const WCHAR *wMaintFile)
{
	const char *szPrinter = utf8(wPrinter);
	const char *szLabels[3] = { "status", "option", "maintenance" };
	const char *szFiles[3] = { utf8(wStatFile), utf8(wOptFile), utf8(wMaintFile) };

	JOURNAL("%s %s %s %s", quoted(szPrinter), quoted(szFiles[0]), quoted(szFiles[1]), quoted(szFiles[2]));
	return known(szPrinter) ? writeCounts(szPrinter, szLabels, szFiles) : E_PRINTER;
}

API(GetNumber)(const WCHAR *wPrinter, const WCHAR *wDigitFile, const WCHAR *wSerialFile, const WCHAR *wMacFile)
{
	const char *szPrinter = utf8(wPrinter);
	const char *szLabels[3] = { "digit", "serial", "mac" };
	const char *szFiles[3] = { utf8(wDigitFile), utf8(wSerialFile), utf8(wMacFile) };

	JOURNAL("%s %s %s %s", quoted(szPrinter), quoted(szFiles[0]), quoted(szFiles[1]), quoted(szFiles[2]));
	return known(szPrinter) ? writeCounts(szPrinter, szLabels, szFiles) : E_PRINTER;
}

API(GetLog)(const WCHAR *wPrinter, const WCHAR *wFile)
{
	const char *szPrinter = utf8(wPrinter), *szFile = utf8(wFile);
	FILE *fp;

	JOURNAL("%s %s", quoted(szPrinter), quoted(szFile));
	if (!known(szPrinter))
		return E_PRINTER;
	if (!szFile || !(fp = fopen(szFile, "w")))
		return E_FILE;
	journalLines(szPrinter, fp);
	fclose(fp);
	return 0;
}

/* The log's lines from timeStart to timeEnd: print calls, ControlPrinter, and the others apart. */
API(PickLog)(const WCHAR *wLogFile, const WCHAR *wPrintFile, const WCHAR *wOperFile, const WCHAR *wMaintFile,
	int64_t timeStart, int64_t timeEnd)
{
	const char *szLogFile = utf8(wLogFile);
	const char *szFiles[3] = { utf8(wPrintFile), utf8(wOperFile), utf8(wMaintFile) };
	FILE *fpLog, *fpOut[3];
	char line[4096], szCall[128];
	long long t;
	int i;

	JOURNAL("%s %s %s %s start=%lld end=%lld", quoted(szLogFile), quoted(szFiles[0]), quoted(szFiles[1]),
		quoted(szFiles[2]), (long long)timeStart, (long long)timeEnd);
	if (!szLogFile || !(fpLog = fopen(szLogFile, "r")))
		return E_FILE;
	for (i = 0; i < 3; i++)
		fpOut[i] = szFiles[i] ? fopen(szFiles[i], "w") : NULL;
	while (fgets(line, sizeof line, fpLog)) {
		if (sscanf(line, "%lld %127s", &t, szCall) != 2 || t < timeStart || t > timeEnd)
			continue;
		i = endsWith(szCall, "PrintBitmap") || endsWith(szCall, "PrintFile") || endsWith(szCall, "PrintData")
			|| endsWith(szCall, "PrintData_AJD") ? 0 : endsWith(szCall, "ControlPrinter") ? 1 : 2;
		if (fpOut[i])
			fputs(line, fpOut[i]);
	}
	for (i = 0; i < 3; i++)
		if (fpOut[i])
			fclose(fpOut[i]);
	fclose(fpLog);
	return 0;
}

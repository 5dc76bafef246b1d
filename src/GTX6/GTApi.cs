/*
 * Wraps the native GTX6Api.dll printing library, with GTOPTION as an alias for the GTDATA struct.
 * Most imports are exposed directly and return the native int result. The private ones are reached
 * only through managed wrappers that catch any exception and return a fixed negative code: -2001
 * for status, -1999 for printing. OpenPrinter takes the handle by ref, while the per-handle calls
 * such as ProcessImage, ConfigOption and ClosePrinter take it by value.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace GTX6
{
	using GTOPTION = GTDATA;

	class GTApi
	{
		/// <summary>
		/// Private so that any call failure, such as the DLL not loading, goes through the catch in
		/// CheckStatus.
		/// </summary>
		[DllImport("GTX6Api.dll", EntryPoint="GTX6CheckStatus")]	static extern int	_CheckStatus();

		[DllImport("GTX6Api.dll", EntryPoint="GTX6GetCustom")] public static extern	int	GetCustom();
		
		/// <summary>
		/// Marshalled to a native function pointer for EnumPrinters; the delegate has to stay
		/// referenced as long as native code may call it, or the collector can free it.
		/// </summary>
		public delegate bool EnumDelegate([MarshalAs(UnmanagedType.LPTStr)]string szItem);
		
		[DllImport("GTX6Api.dll", EntryPoint="GTX6EnumPrinters")]	public static extern int	EnumPrinters(EnumDelegate EnumPrinterProc);
		
		/// <summary>
		/// Option is passed by ref so native changes are written back to the caller, while
		/// CheckOption below only receives a copy.
		/// </summary>
		[DllImport("GTX6Api.dll", EntryPoint="GTX6ConfigOption")]	public static extern int	ConfigOption(IntPtr hHandle, ref GTOPTION Option);
		[DllImport("GTX6Api.dll", EntryPoint="GTX6CheckOption")]	public static extern int	CheckOption(GTOPTION Option);
		
		/// <summary>
		/// Unicode here and below sends strings as UTF-16; imports without a CharSet marshal
		/// strings as ANSI.
		/// </summary>
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6OpenPrinter")]	public static extern int	OpenPrinter(ref IntPtr hHandle, string szPrinter, GTOPTION Option);
		[DllImport("GTX6Api.dll", EntryPoint="GTX6ClosePrinter")]	public static extern int	ClosePrinter(IntPtr hHandle);

		[DllImport("GTX6Api.dll", EntryPoint="GTX6ProcessImage")]	public static extern int	ProcessImage(IntPtr hHandle, Size szBits, byte[] pBits, int iY);
		[DllImport("GTX6Api.dll", EntryPoint="GTX6ProcessImage_RGBA")]	public static extern int	ProcessImage_RGBA(IntPtr hHandle, Size szBits, byte[] pBits, int iY, bool bWhiteConv);
		[DllImport("GTX6Api.dll", EntryPoint="GTX6ProcessBitmap")]	public static extern int	ProcessBitmap(IntPtr hHandle, IntPtr hBitmap, int iY);

		/// <summary>
		/// Private along with _PrintFile below; both are reached only through wrappers that adjust
		/// rcImage and catch exceptions.
		/// </summary>
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6PrintBitmap")]	static extern int	_PrintBitmap(string szPrinter, GTOPTION Option, Rectangle rcImage, IntPtr hBitmap);
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6PrintFile"	)]	static extern int	_PrintFile(string szPrinter, GTOPTION Option, Rectangle rcImage, string szFile, bool bWhite);

		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6PrintData_AJD")]	public static extern int	PrintData_AJD(string szPrinter, string szArpFile, byte byAutoJobDelete);
		/// <summary>
		/// szJobName may be null, as the overload at the end passes, and then it marshals as a null
		/// pointer.
		/// </summary>
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6PrintData")]	public static extern int	PrintData(string szPrinter, string szArpFile, string szJobName);
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6ExtractData")]	public static extern int	ExtractData(string ArpFile, ref GTDATA Data, string szImgFile, Size szLimit);
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6PrintTime")]	public static extern int	PrintTime(string szArpFile, string szTimeFile);

		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6StackData")]	public static extern int	StackData	(string szArpFileIn1, string szArpFileIn2,		int nWait,						string szArpFileOut);
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6MergeData")]	public static extern int	MergeData	(string szArpFileIn1, string szArpFileIn2,											string szArpFileOut);
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6SeparateData")]	public static extern int	SeparateData(string szArpFileIn,																string szArpFileOut1,	string szArpFileOut2);
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6ModifyDivide2")]	public static extern int	ModifyDivide2(string szArpFileIn,																string szArpFileOut,	byte byDivide1, byte byDivide2);
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6PolyEData")]	public static extern int	PolyEData	(string szArpFileIn,																string szArpFileOut,	int nType);
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6StackData_MMB")]	public static extern int	StackData_MMB(string szArpFileIn1, string szArpFileIn2,		int nWait, byte byHighlight,	string szArpFileOut);
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6ReversalData")]	public static extern int	ReversalData(string szArpFileIn,																string szArpFileOut,	byte byDoublePrint);

		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6ControlPrinter")]	public static extern int	ControlPrinter(string szPrinter, int nType, int nParam1, int nParam2);
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6GetStatus")]	public static extern int	GetStatus	(string szPrinter, string szStatFile, string szOptFile, string szMaintFile);
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6GetNumber")]	public static extern int	GetNumber(string szPrinter, string szDigitFile, string szSerialFile, string szMacFile);
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6GetLog")]	public static extern int	GetLog		(string szPrinter,									string szFile);
		[DllImport("GTX6Api.dll", CharSet=CharSet.Unicode, EntryPoint="GTX6PickLog")]	public static extern int	PickLog		(string szLogFile,	string szPrintFile, string szOperFile, string szMaintFile, long timeStart, long timeEnd);

		[DllImport("gdi32.dll")] static extern bool DeleteObject(IntPtr hObject);

		/// <summary>
		/// Returns the native status, or -2001 when the call throws instead of returning.
		/// </summary>
		public static int	CheckStatus()
		{
			try
			{
				return _CheckStatus();
			}
			catch
			{
				return -2001;
			}
		}
		
		/// <summary>
		/// Same as the five-argument import with bWhiteConv false.
		/// </summary>
		public static int	ProcessImage_RGBA(IntPtr hHandle, Size szBits, byte[] pBits, int iY)
			{return	ProcessImage_RGBA(hHandle, szBits, pBits, iY, false);}
		
		/// <summary>
		/// Rectangle is a struct copy, so the caller's value is unchanged; Width and Height become
		/// the inclusive right and bottom coordinates, e.g. X 10 and Width 100 give 109.
		/// </summary>
		public static int	PrintBitmap(string szPrinter, GTOPTION Option, Rectangle rcImage, Bitmap bitmap)
		{	rcImage.Width  += rcImage.X - 1;
			rcImage.Height += rcImage.Y - 1;
			
			try
			{
				// GetHbitmap creates a GDI bitmap that this method owns. It has to be released
				// with DeleteObject once the native call returns or throws, or every print leaks
				// a GDI handle.
				IntPtr	hBitmap	= bitmap.GetHbitmap();
				// The finally runs after the native result is taken, so the return value is kept
				// and the handle is still freed.
				try		{return	_PrintBitmap(szPrinter, Option, rcImage, hBitmap);}
				finally	{DeleteObject(hBitmap);}
			}
			catch
			{
				// Any managed exception, including GetHbitmap failing or the DLL missing, yields
				// -1999; native error codes come back through the return above.
				return	-1999;
			}
		}
		
		/// <summary>
		/// Same as the five-argument overload with bWhite false.
		/// </summary>
		public static int	PrintFile(string szPrinter, GTOPTION Option, Rectangle rcImage, string szFile)
			{return	PrintFile(szPrinter, Option, rcImage, szFile, false);}
		
		/// <summary>
		/// Same edge conversion as PrintBitmap, e.g. Y 0 and Height 50 give 49; exceptions map to
		/// -1999.
		/// </summary>
		public static int	PrintFile(string szPrinter, GTOPTION Option, Rectangle rcImage, string szFile, bool bWhite)
		{	rcImage.Width  += rcImage.X - 1;
			rcImage.Height += rcImage.Y - 1;
			
			try	{return	_PrintFile(szPrinter, Option, rcImage, szFile, bWhite);}
			catch	{return	-1999;}
		}

		public static int	PrintData(string szPrinter, string szArpFile)
			{return	PrintData(szPrinter, szArpFile, null);}
	}
} // namespace GTX6

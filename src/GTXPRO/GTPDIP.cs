/*
 * Declares the job-settings record that is passed to the native GTXproApi.dll, and a static class
 * of platform-invoke entry points into that library. The calls fall into three groups. In the
 * first, OpenPrinter fills a handle that ConfigOption, ProcessImage, ProcessImage_RGBA and
 * ProcessBitmap take, and ClosePrinter receives it last. The second group is one-shot calls keyed
 * by printer name that print a bitmap, an image file or a job file, send a control command, or
 * read status, numbers and logs. The third group edits job files from file to file. Most entries
 * pass the native return code through unchanged, but CheckStatus, PrintBitmap and PrintFile turn
 * any thrown exception into a fixed negative code.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace GTXPRO
{
    using GTOPTION = GTDATA;

    /// <summary>
    /// 文件 GTXPrinterDll.h
    /// </summary>

    /*  ARP File Structure (Version 2.2)
      * ／-----------------------------┐
      * │   File HeaderARPHEADER   │
      *	Ｆ-----------------------------ｨ
      *	│			   │ ―――――――┐
      * │  Print-Head-1  Parameter  │  ││
      *	│			   │ ――――┐  ││
      *	Ｆ-----------------------------ｨ  │  ││
      *	│			   │ ――┐  │  ││
      *	│  Print-Head-1  Line-Data  │  │  │  ││
      *	│			   │ ┐ │  │  ││
      *	Ｆ--------- :   : ---------ｨ │ │  │  ││
      *	│ Ｌ-----------------------┘ │  │  ││
      *	Ｆ-----------------------------ｨ  │  ││
      *	│			   │ ┐ │  ││
      *	│  Print-Head-N  Parameter  │ │ │  ││
      *	│			   │ ┼- │  ││
      *	Ｆ-----------------------------ｨ │   │  ││
      *	│			   │ ―┐│   │  ││
      *	│  Print-Head-N  Line-Data  │  ││   │  ││
      *	│			   │ ┐││   │  ││
      *	Ｆ--------- :   : ---------ｨ │││   │  ││
      *	│ Ｌ-----------------------┘│││   │  ││
      *	Ｆ-----------------------------ｨ │││   │  ││
      *	│		       │ │││   │  ││
      *	│ IDEM CUSTOMER OPTION DATA │ │││   │  ││
      *	│		       │ │││   │  ││
      *	Ｆ-----------------------------ｨ │││   │  ││
      *	│		       │ │││   │  ││
      *	│  IDEM DIVIDE OPTION DATA  │ │││   │  ││
      *	│		       │ │││   │  ││
      *	Ｆ-----------------------------ｨ │││   │  ││
      *	│		       │ │││   │  ││
      *	│   TIME LIMIT OPTION DATA  │ │││   │  ││
      *	│		       │ │││   │  ││
      *	Ｆ-----------------------------ｨ │││   │  ││
      *	│		       │ │││   │  ││
      *	│  IDEM MATERIAL OPTION DATA│ │││   │  ││
      *	│		       │ │││   │  ││
      *	Ｆ-----------------------------ｨ │││   │  ││
      *	│		       │ │││   │  ││
      *	│  IDEM TRANS.C OPTION DATA │ │││   │  ││
      *	│		       │ │││   │  ││
      *	Ｆ-----------------------------ｨ │││   │  ││
      *	│		       │ │││   │  ││
      *	│  IDEM DITHER OPTION DATA  │ │││   │  ││
      *	│		       │ │││   │  ││
      *	Ｆ-----------------------------ｨ │││   │  ││
      *	│		       │ │││   │  ││
      *	│  IDEM BALANCE OPTION DATA │ │││   │  ││
      *	│		       │ └┘┘   └┐│┘
      *	Ｆ-----------------------------ｨ  ││
      *	│		       │ ――――――┘
      *	│  IDEM BALANCE OPTION DATA │ 
      *	│		       │
      *	└-----------------------────┘

      */

    /*
      * There are six kinds of Line-Data:
      *  2 : 2-Level Balance Line-Data Array Structure
      *  3 : 3-Level Balance Line-Data Array Structure
      *  4 : 4-Level Balance Line-Data Array Structure
      *  5 : 5-Level Balance Line-Data Array Structure
      *  6 : 6-Level Balance Line-Data Array Structure
      *  r : 4Bpp RGBA Line-Data Array Structure
      */
    /*  	Highlight 2L	┏ 0	1
      * 	White 2L	┗ 1	0
      *
      * 	White 3L	┏┓
      * 	3-Level		┗┗ 0	1	2
      *
      * 	        C,S(Same)
      * 	White 4L	━	0	1	2	3
      *
      * 	        C,M	S
      * 	        ┃	-	A	B	C	D
      * 	        ━⊿	S	A	E	F	G	H
      * 			⊿	E    A
      * 	        D,C,M,S		F    B
      * 	White 5L	┳┻	0	1	2	3	4	G     C
      * 	2012.04.10 253	5L	┏┳┳┓	H     D
      * 	CASE NUM	┗┻┻┛
      *
      * 	        D,C	M,S
      * 	        ┃┃	-	A	B	C	D	E	F
      * 	        ━━ S,M	S	A	G	H	I	J	K	L
      * 	        ⊿⊿	D	G	M	N	P	Q	R	S
      * 	        ┃┃			H	N	T	U	V	W	X
      * 	        ┃┃	C		I	P	U	AA BB	CC	DD
      * 	White 6L	━━━			J	Q	V	BB EE	FF	GG	HH
      * 	2012.04.10 211	6L	┏┳┳┳┓		K	R	W	CC FF	II	JJ	KK
      * 	CASE NUM	┗┻┻┻┛		L	S	X	DD GG	HH	LL	MM
      */

    /*  ArpHeader.ArpLine.ImgByte	:	1 - White Conversion
      *				:	2 - White Underprint
      */


    [StructLayout(LayoutKind.Sequential, Pack = 1), Serializable]
    public struct GTDATA
    {
        /// <summary>
        /// Sequential layout with Pack = 1 places each field straight after the previous one with
        /// no padding. The order and size of every field must therefore match the native record
        /// byte for byte, and inserting, removing or retyping a field moves every later offset.
        /// ByValTStr embeds the string as an inline buffer of SizeConst characters. With no CharSet
        /// on the layout these are single-byte ANSI characters, and a longer string is cut to fit
        /// while room is kept for the terminating null.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = JobNameLen)]
        public string szJobName;				// Job's Name
        /// <summary>
        /// The buffer is fixed at DateTimeLen characters, so a timestamp string longer than 19
        /// characters is truncated when the record is marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DateTimeLen)]
        public string szDateTime;			// Creating Date and Time
        /// <summary>
        /// Only seven characters plus the terminating null fit here. For example, a nine-character
        /// platen name loses its last two characters on the way to native code.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = PlatenSizeLen)]
        public string szPlatenSize;			// PlatenSizw
        /// <summary>
        /// Byte fields take exactly one byte each in the packed layout, so values outside 0 to 255
        /// cannot be stored; the ranges noted beside them are not checked anywhere in the record.
        /// </summary>
        public byte byInk;					// White(=0), Lemon, Pink, Special-1, Special-2 
        /// <summary>
        /// A bool field without MarshalAs is marshalled as a 4-byte Win32 BOOL, not as one byte.
        /// Each bool in this record therefore occupies four bytes of the packed layout, which must
        /// be counted when matching native offsets.
        /// </summary>
        public bool bEcoMode;					// EcoMode OFF/ON
        public byte byResolution;			// Low(=0), Center_S, Center_D, High 
        public byte byHighlight;				// 0 - 250 uw
        public byte byMask;					// 0 - 10, White Mask
        public byte byInkVolume;				// 0 - 10
        public byte byDoublePrint;			// 0 - 10
        public int uiTime;					// Eco Power Off Time
        public int uiWhiteness;				// 1 - (uiTime x byInkVolume x byDoublePrint)
        /// <summary>
        /// This field sits between uiWhiteness and bDivide and has no counterpart in the GTX6
        /// record. From bDivide onward every GTX6 field therefore lies four bytes earlier than
        /// here, and the two records cannot be copied into each other as raw bytes.
        /// </summary>
        public bool bFastMode;
        public bool bDivide;					// Fuction Divide OFF/ON 
        public byte byDivideSpan;			// 0 - 150
        public bool bPause;					// Fuction Pause OFF/ON
        public byte byPauseSpan;				// 0 - 200 mm
        public bool bMaterialBlack;			// Material Black OFF/ON
        public bool bMultiple;				// Enable/Disable
        public bool bTransColor;				// Enable/Disable
        /// <summary>
        /// The transparency colour is held as a plain 32-bit integer, so no conversion from
        /// System.Drawing.Color is done by the marshaller; the caller must store the integer form
        /// itself.
        /// </summary>
        public int colorTrans;				// Transparency Color
        public byte byTolerance;				// 0 - 255
        public byte byMinWhite;				// 1 - 255
        public byte byChoke;					// 0 - 2
        public byte bySaturation;			// 0 - 10
        public byte byBrightness;			// 0 - 10
        public byte byContrast;				// 1 - 5
        /// <summary>
        /// The balance fields are signed 4-byte integers, so negative settings such as -10 pass
        /// through unchanged. The four of them are consecutive, in the order cyan, magenta, yellow,
        /// black.
        /// </summary>
        public int iCyanBalance;				// -10 - 10
        public int iMagentaBalance;
        public int iYellowBalance;
        public int iBlackBalance;
        public bool bUniPrint;				// whether use the unidirection highlight function or not 
        public int uiInkColor;				// Whether using CMYK color ink or not
        public int uiInkWhite;				// White speed
        /// <summary>
        /// uiCopies is the last marshalled field of the record. The byte-array layout listed below
        /// describes the job file's contents; it adds no fields to this struct.
        /// </summary>
        public int uiCopies;					// Default Number of Copies

        //Byte Array of File Header (means Mark Byte)
        //Byte Array of Print-Head-1 Parameter
        //Byte Array of Print-Head-1 Line-Data ( 1 ~ N-Line)

        //Byte Array of Print-Head-2 Parameter
        //Byte Array of Print-Head-2 Line-Data ( 1 ~ M-Line)

        //………………………………

        //Byte Array of Print-Head-N Parameter
        //Byte Array of Print-Head-N Line-Data ( 1 ~ I-Line)

        //Byte Array of IDEM CUSTOMER Option Data
        //Byte Array of IDEM DIVIDE Option Data
        //Byte Array of IDEM TIME LIMIT Option Data
        //Byte Array of IDEM MATERIAL Option Data
        //Byte Array of IDEM DITHER Option Data
        //Byte Array of IDEM BALANCE Option Data

        public const int FileNameLen = 260;		// Image File name length
        /// <summary>
        /// Const members take no space in the marshalled record. JobNameLen, DateTimeLen and
        /// PlatenSizeLen fix the inline buffer sizes above, so changing one shifts the offset of
        /// every field after that buffer.
        /// </summary>
        public const int JobNameLen = 128;		// Job name length
        public const int PlatenSizeLen = 8;	// Platen Size String length
        public const int DateTimeLen = 20;		// Date & Time String length

        /// <summary>
        /// The int argument is never read. A struct here cannot declare its own parameterless
        /// constructor, so GTDATA(0) is the way to get these starting values. Using default(GTDATA)
        /// instead would leave the three strings null and byDoublePrint at 0. This constructor
        /// gives empty strings, byDoublePrint = 1, and zero or false in every other field.
        /// </summary>
        public GTDATA(int dummy)
        {
            szJobName = "";
            szDateTime = "";
            szPlatenSize = "";
            byInk = 0;
            bEcoMode = false;
            byResolution = 0;
            byHighlight = 0;
            byMask = 0;
            byInkVolume = 0;
            // This is the only numeric field that does not start at zero. The uiWhiteness range
            // comment multiplies by byDoublePrint, so a 0 here would make that product 0.
            byDoublePrint = 1;
            uiTime = 0;
            uiWhiteness = 0;
            bFastMode = false;
            bDivide = false;
            byDivideSpan = 0;
            bPause = false;
            byPauseSpan = 0;
            bMaterialBlack = false;
            bMultiple = false;
            bTransColor = false;
            colorTrans = 0;
            byTolerance = 0;
            byMinWhite = 0;
            byChoke = 0;
            bySaturation = 0;
            byBrightness = 0;
            byContrast = 0;
            iCyanBalance = 0;
            iMagentaBalance = 0;
            iYellowBalance = 0;
            iBlackBalance = 0;
            bUniPrint = false;
            uiInkColor = 0;
            uiInkWhite = 0;
            uiCopies = 0;
        }
    }

    /// <summary>
    /// A static gateway to GTXproApi.dll, internal to the assembly. Every import that takes strings
    /// declares CharSet.Unicode, so managed strings reach native code as wide characters; the
    /// imports without a CharSet pass no string arguments. The imports exposed directly without a
    /// wrapper, such as GetCustom, EnumPrinters or OpenPrinter, let a DllNotFoundException or
    /// EntryPointNotFoundException reach the caller, unlike the wrapped calls below.
    /// </summary>
    class GTApi
    {
        /// <summary>
        /// Native code calls this delegate with each item string while EnumPrinters runs. LPTStr
        /// marshals as a wide string on Windows NT systems. The delegate instance must stay
        /// reachable for as long as native code can call it, which for this synchronous call is the
        /// duration of the call itself.
        /// </summary>
        public delegate bool EnumDelegate([MarshalAs(UnmanagedType.LPTStr)] string szItem);

        /// -----------------------------------------------------
        /// 描述：获取打印机状态
        /// int			GTXproCheckStatus();
        /// -----------------------------------------------------

        [DllImport("GTXproApi.dll", EntryPoint = "GTXproCheckStatus")]
        private static extern int _CheckStatus();

        /// <summary>
        /// Any exception from the call is swallowed and reported as -2001, for example
        /// DllNotFoundException when GTXproApi.dll cannot be loaded. A caller cannot tell this
        /// apart from a native status that happens to equal -2001.
        /// </summary>
        public static int CheckStatus()
        {
            try
            {
                return _CheckStatus();
            }
            catch { return -2001; }
        }

        /// -----------------------------------------------------
        /// int			GTXproGetCustom();
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproGetCustom")]
        public static extern int GetCustom();
        /// -----------------------------------------------------
        /// 描述：STATUS的Callback，Enumerate所有的本机上装置的印表机
        /// int			GTXproEnumPrinters(EnumDelegate EnumPrinterProc);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproEnumPrinters")]
        public static extern int EnumPrinters(EnumDelegate EnumPrinterProc);
        /// -----------------------------------------------------
        /// 描述：OPTION       = GT本身的设置
        /// int			GTXproConfigOption(HANDLE hHandle, GTOPTION &Option);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproConfigOption")]
        public static extern int ConfigOption(IntPtr hHandle, ref GTOPTION Option);
        /// -----------------------------------------------------
        /// 描述：OPTION确认
        /// int			GTXproCheckOption(GTOPTION Option);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproCheckOption")]
        public static extern int CheckOption(GTOPTION Option);
        /// -----------------------------------------------------
        /// 描述：诊断开始
        /// int			GTXproOpenPrinter(HANDLE &hHandle, LPCTSTR szPrinter, GTOPTION Option);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproOpenPrinter", CharSet = CharSet.Unicode)]
        public static extern int OpenPrinter(ref IntPtr hHandle, string szPrinter, GTOPTION Option);
        /// -----------------------------------------------------
        /// 描述：诊断完成
        /// int			GTXproClosePrinter(HANDLE hHandle);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproClosePrinter")]
        public static extern int ClosePrinter(IntPtr hHandle);
        /// -----------------------------------------------------
        /// 描述：图像变换
        /// int			GTXproProcessImage(HANDLE hHandle, CSize szBits, LPBYTE pBits, int iY);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproProcessImage")]
        public static extern int ProcessImage(IntPtr hHandle, Size szBits, Byte[] pBits, int iY);

        // 图像变换
        /// -----------------------------------------------------
        /// 描述：RGBA数据图像变换
        /// int			GTXproProcessImage_RGBA(HANDLE hHandle, CSize szBits, LPBYTE pBits, int iY, BOOL bWhiteConv = FALSE);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproProcessImage_RGBA")]
        public static extern int ProcessImage_RGBA(IntPtr hHandle, Size szBits, Byte[] pBits, int iY, bool bWhiteConv);
        /// <summary>
        /// Supplies false for bWhiteConv, in place of the C++ default argument that platform invoke
        /// cannot express. The pixel array is passed as a pointer to its first element for the
        /// length of the call.
        /// </summary>
        public static int ProcessImage_RGBA(IntPtr hHandle, Size szBits, Byte[] pBits, int iY)
        {
            return ProcessImage_RGBA(hHandle, szBits, pBits, iY, false);
        }

        /// -----------------------------------------------------
        /// 描述：处理Bitmap
        /// int			GTXproProcessBitmap(HANDLE hHandle, HBITMAP hBitmap, int iY);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproProcessBitmap")]
        public static extern int ProcessBitmap(IntPtr hHandle, IntPtr hBitmap, int iY);

        // 打印实施
        /// -----------------------------------------------------
        /// 描述：Bitmap打印处理
        /// int			GTXproPrintBitmap(LPCTSTR szPrinter, GTOPTION Option, Rectangle &rcImage, HBITMAP hBitmap);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproPrintBitmap", CharSet = CharSet.Unicode)]
        private static extern int _PrintBitmap(string szPrinter, GTOPTION Option, Rectangle rcImage, IntPtr hBitmap);
        /// <summary>
        /// Before the call, the rectangle is converted from width and height to inclusive right and
        /// bottom edges. For example, X = 10 with Width = 100 becomes Width = 109, the index of the
        /// last column. Rectangle is a struct, so the caller's value is not changed. Any exception,
        /// including one from GetHbitmap on an invalid bitmap, yields -1999.
        /// </summary>
        public static int PrintBitmap(string szPrinter, GTOPTION Option, Rectangle rcImage, Bitmap bitmap)
        {
            rcImage.Width += rcImage.X - 1;
            rcImage.Height += rcImage.Y - 1;
            try
            {
                // GetHbitmap creates a new GDI bitmap that this method owns. DeleteObject after
                // the native call, even one that throws, releases it; without that step, each
                // print would keep one more GDI handle alive for the life of the process.
                IntPtr hbitmap = bitmap.GetHbitmap();
                try { return _PrintBitmap(szPrinter, Option, rcImage, hbitmap); }
                finally { DeleteObject(hbitmap); }
            }
            catch { return -1999; }
        }

        /// -----------------------------------------------------
        /// 描述：关于图像档处理
        /// int			GTXproPrintFile(LPCTSTR szPrinter, GTOPTION Option, Rectangle &rcImage, LPCTSTR szFile, BOOL bWhite = FALSE);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproPrintFile", CharSet = CharSet.Unicode)]
        private static extern int _PrintFile(string szPrinter, GTOPTION Option, Rectangle rcImage, string szFile, bool bWhite);
        /// <summary>
        /// Passes false for bWhite, in place of the native default argument.
        /// </summary>
        public static int PrintFile(string szPrinter, GTOPTION Option, Rectangle rcImage, string szFile)
        {
            return PrintFile(szPrinter, Option, rcImage, szFile, false);
        }
        /// <summary>
        /// Applies the same conversion to right and bottom edges as PrintBitmap: Y = 5 with Height
        /// = 50 becomes Height = 54. A file that cannot be read is reported by the native return
        /// code. A thrown exception becomes -1999, which cannot be told apart from a native -1999.
        /// </summary>
        public static int PrintFile(string szPrinter, GTOPTION Option, Rectangle rcImage, string szFile, bool bWhite)
        {
            rcImage.Width += rcImage.X - 1;
            rcImage.Height += rcImage.Y - 1;
            try
            {
                return _PrintFile(szPrinter, Option, rcImage, szFile, bWhite);
            }
            catch { return -1999; }
        }
        /// -----------------------------------------------------
        /// 描述：ARP打印处理
        /// int			GTXproPrintData(LPCTSTR szPrinter, LPCTSTR szArpFile);
        /// -----------------------------------------------------


        [DllImport("GTXproApi.dll", EntryPoint = "GTXproPrintData_AJD", CharSet = CharSet.Unicode)]
        public static extern int PrintData_AJD(string szPrinter, string szArpFile, byte byAutoJobDelete);
        /// <summary>
        /// Calls the three-argument native GTXproPrintData with a null job name, which is
        /// marshalled as a null pointer rather than an empty string.
        /// </summary>
        public static int PrintData(string szPrinter, string szArpFile)
        {
            return PrintData(szPrinter, szArpFile, null);
        }
        ///同上
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproPrintData", CharSet = CharSet.Unicode)]
        public static extern int PrintData(string szPrinter, string szArpFile, string szJobName);

        // 编辑实施
        /// -----------------------------------------------------
        /// 描述：想参照info的设置数据的文件添加
        /// int			GTXproExtractData(LPCTSTR ArpFile, GTDATA &Data, LPCTSTR szImgFile, CSize szLimit);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproExtractData", CharSet = CharSet.Unicode)]
        public static extern int ExtractData(string ArpFile, ref GTDATA Data, string szImgFile, Size szLimit);
        /// -----------------------------------------------------
        /// 描述：文件的合并
        /// int			GTXproStackData(LPCTSTR szArpFileIn1, LPCTSTR szArpFileIn2, int nWait, LPCTSTR szArpFileOut);
        /// input file1 + input file2 = output file
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproStackData", CharSet = CharSet.Unicode)]
        public static extern int StackData(string szArpFileIn1, string szArpFileIn2, int nWait, string szArpFileOut);
        /// -----------------------------------------------------
        /// 描述：文件的附加
        /// int			GTXproMergeData(LPCTSTR szArpFileIn1, LPCTSTR szArpFileIn2, LPCTSTR szArpFileOut);
        /// input file2 add to end of input file1 = output file
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproMergeData", CharSet = CharSet.Unicode)]
        public static extern int MergeData(string szArpFileIn1, string szArpFileIn2, string szArpFileOut);
        /// -----------------------------------------------------
        /// 描述：进行两-分割处理
        /// int			GTXproSeparateData(LPCTSTR szArpFileIn, LPCTSTR szArpFileOut1, LPCTSTR szArpFileOut2);
        /// input file = output file1 & output file2
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproSeparateData", CharSet = CharSet.Unicode)]
        public static extern int SeparateData(string szArpFileIn, string szArpFileOut1, string szArpFileOut2);
        /// -----------------------------------------------------
        /// 描述：进行两-分割处理修改
        /// int			GTXproModifyDivide2(LPCTSTR szArpFileIn, LPCTSTR szArpFileOut, BYTE byDivide1, BYTE byDivide2);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproModifyDivide2", CharSet = CharSet.Unicode)]
        public static extern int ModifyDivide2(string szArpFileIn, string szArpFileOut, byte byDivide1, byte byDivide2);
        /// -----------------------------------------------------
        /// 描述：进行阴影变换
        /// int			GTXproPolyEData(LPCTSTR szArpFileIn, LPCTSTR szArpFileOut, int nType);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproPolyEData", CharSet = CharSet.Unicode)]
        public static extern int PolyEData(string szArpFileIn, string szArpFileOut, int nType);
        /// <summary>
        /// Takes the same inputs as StackData plus a byHighlight byte placed before the output
        /// path. Platform invoke binds arguments by position, so this order must match the native
        /// export exactly.
        /// </summary>
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproStackData_MMB", CharSet = CharSet.Unicode)]
        public static extern int StackData_MMB(string szArpFileIn1, string szArpFileIn2, int nWait, byte byHighlight, string szArpFileOut);

        // 打印机控制
        /// -----------------------------------------------------
        /// 描述：PURGE      = GT的喷墨头放水功能
        /// int			GTXproControlPrinter(LPCTSTR szPrinter, int nType);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproControlPrinter", CharSet = CharSet.Unicode)]
        public static extern int ControlPrinter(string szPrinter, int nType);
        /// -----------------------------------------------------
        /// 描述：检查打印机STATUS
        /// int			GTXproGetStatus(LPCTSTR szPrinter, LPCTSTR szStatFile, LPCTSTR szOptFile, LPCTSTR szMaintFile);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproGetStatus", CharSet = CharSet.Unicode)]
        public static extern int GetStatus(string szPrinter, string szStatFile, string szOptFile, string szMaintFile);
        /// -----------------------------------------------------
        /// 描述：获取打印机装置内计数AREA的装置数字
        /// int			GTXproGetNumber(LPCTSTR szPrinter, LPCTSTR szDigitFile, LPCTSTR szSerialFile, LPCTSTR szMacFile);
        /// -----------------------------------------------------
        [DllImport("GTXproApi.dll", EntryPoint = "GTXproGetNumber", CharSet = CharSet.Unicode)]
        public static extern int GetNumber(string szPrinter, string szDigitFile, string szSerialFile, string szMacFile);

        /// -----------------------------------------------------
        /// 描述：打印机内部LOG读出
        /// int			GTXproGetLog(LPCTSTR szPrinter, LPCTSTR szFile);
        /// -----------------------------------------------------

        [DllImport("GTXproApi.dll", EntryPoint = "GTXproGetLog", CharSet = CharSet.Unicode)]
        public static extern int GetLog(string szPrinter, string szFile);
        /// -----------------------------------------------------
        /// 描述：处理日志
        /// int			GTXproPickLog(LPCTSTR szLogFile, LPCTSTR szPrintFile, LPCTSTR szOperFile, LPCTSTR szMaintFile, __int64	timeStart, __int64	timeEnd);
        /// -----------------------------------------------------

        [DllImport("GTXproApi.dll", EntryPoint = "GTXproPickLog", CharSet = CharSet.Unicode)]
        public static extern int PickLog(string szLogFile, string szPrintFile, string szOperFile, string szMaintFile, long timeStart, long timeEnd);

        /// <summary>
        /// GDI32 DeleteObject frees the HBITMAP that PrintBitmap obtains from GetHbitmap. It
        /// returns false when the handle is not a valid GDI object, and PrintBitmap does not read
        /// that result.
        /// </summary>
        [DllImport("GDI32.DLL", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);
    }
}

/*
 * Declares the job-settings record for the other printer generation, marshalled to native code as
 * one packed sequential block. It matches the GTXPRO record field for field except that bFastMode
 * is absent. As a result, every field from bDivide on lies four bytes earlier, and the two records
 * cannot be exchanged as raw bytes. The same GTDATA(int) constructor supplies empty strings and
 * byDoublePrint = 1 in place of the nulls and zeros of default(GTDATA).
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace GTX6
{
    /// <summary>
    /// 文件 GTXPrinterDll.h
    /// </summary>

    /*	ARP File Structure (Version 2.2)
	* ／-----------------------------┐
	* │   File Header		   │ 
	*	Ｆ-----------------------------ｨ
	*	│			   │ ―――――――┐
    * │  Print-Head-1  Parameter  │  │
	*	│			   │ ――――┐  │
	*	Ｆ-----------------------------ｨ  │  │
	*	│			   │ ――┐  │  │
	*	│  Print-Head-1  Line-Data  │  │  │  │
	*	│			   │ ┐ │  │  │
	*	Ｆ--------- :   : ---------ｨ │ │  │  │
	*	│ Ｌ-----------------------┘ │  │  │
	*	Ｆ-----------------------------ｨ  │  │
	*	│			   │ ┐ │  │
	*	│  Print-Head-N  Parameter  │ │ │  │
	*	│			   │ ┼- │  │
	*	Ｆ-----------------------------ｨ │   │  │
	*	│			   │ ―┐│   │  │
	*	│  Print-Head-N  Line-Data  │  ││   │  │
	*	│			   │ ┐││   │  │
	*	Ｆ--------- :   : ---------ｨ │││   │  │
	*	│ Ｌ-----------------------┘│││   │  │
	*	Ｆ-----------------------------ｨ │││   │  │
	*	│		       │ │││   │  │
	*	│ IDEM CUSTOMER OPTION DATA │ │││   │  │
	*	│		       │ │││   │  │
	*	Ｆ-----------------------------ｨ │││   │  │
	*	│		       │ │││   │  │
	*	│  IDEM DIVIDE OPTION DATA  │ │││   │  │
	*	│		       │ │││   │  │
	*	Ｆ-----------------------------ｨ │││   │  │
	*	│		       │ │││   │  │
	*	│   TIME LIMIT OPTION DATA  │ │││   │  │
	*	│		       │ │││   │  │
	*	Ｆ-----------------------------ｨ │││   │  │
	*	│		       │ │││   │  │
	*	│  IDEM MATERIAL OPTION DATA│ │││   │  │
	*	│		       │ │││   │  │
	*	Ｆ-----------------------------ｨ │││   │  │
	*	│		       │ │││   │  │
	*	│  IDEM TRANS.C OPTION DATA │ │││   │  │
	*	│		       │ │││   │  │
	*	Ｆ-----------------------------ｨ │││   │  │
	*	│		       │ │││   │  │
	*	│  IDEM DITHER OPTION DATA  │ │││   │  │
	*	│		       │ │││   │  │
	*	Ｆ-----------------------------ｨ │││   │  │
	*	│		       │ │││   │  │
	*	│  IDEM BALANCE OPTION DATA │ │││   │  │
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

    /*	ArpHeader.ArpLine.ImgByte	:	1 - White Conversion
	*				:	2 - White Underprint
	*/


    [StructLayout(LayoutKind.Sequential, Pack = 1), Serializable]
	public struct GTDATA
	{
		/// <summary>
		/// With Pack = 1 and no CharSet, each ByValTStr string is an inline buffer of SizeConst
		/// single-byte ANSI characters. A longer string is cut to SizeConst minus one characters,
		/// so that room remains for the terminating null.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=JobNameLen)]
		public string szJobName;						// Job's Name
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=DateTimeLen)]
		public string szDateTime;						// Creating Date and Time
		/// <summary>
		/// Only seven characters fit before the terminator. For example, an eight-character platen
		/// name arrives with its last character dropped.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=PlatenSizeLen)]
		public string szPlatenSize;						// PlatenSizw
		public byte byInk;							// White(=0), Lemon, Pink, Special-1, Special-2 
		/// <summary>
		/// Without MarshalAs, each bool is marshalled as a 4-byte Win32 BOOL. This is why the bool
		/// fields take four bytes apiece in the packed layout, not one.
		/// </summary>
		public bool bEcoMode;						// EcoMode OFF/ON
		public byte byResolution;						// Low(=0), Center_S, Center_D, High 
		public byte byHighlight;						// 0 - 250 uw
		public byte byMask;							// 0 - 10, White Mask
        public byte byInkVolume;						// 0 - 10
		public byte byDoublePrint;						// 0 - 10
		public int uiTime;							// Eco Power Off Time
		public int uiWhiteness;						// 1 - (uiTime x byInkVolume x byDoublePrint)
		/// <summary>
		/// In the GTXPRO record, bFastMode comes right before this field. Here it follows
		/// uiWhiteness directly, so its offset is four bytes smaller than in that record.
		/// </summary>
		public bool bDivide;							// Fuction Divide OFF/ON 
		public byte byDivideSpan;						// 0 - 150
		public bool bPause;							// Fuction Pause OFF/ON
		public byte byPauseSpan;						// 0 - 200 mm
		public bool bMaterialBlack;						// Material Black OFF/ON
		public bool bMultiple;						// Enable/Disable
		public bool bTransColor;						// Enable/Disable
		/// <summary>
		/// A plain 32-bit integer, so no conversion from a System.Drawing.Color happens during
		/// marshalling; the caller stores the integer form itself.
		/// </summary>
		public int colorTrans;						// Transparency Color
		public byte byTolerance;						// 0 - 255
		public byte byMinWhite;						// 1 - 255
		public byte byChoke;							// 0 - 2
		public byte bySaturation;						// 0 - 10
		public byte byBrightness;						// 0 - 10
		public byte byContrast;						// 1 - 5
		/// <summary>
		/// The four balance fields are signed 4-byte integers in the order cyan, magenta, yellow,
		/// black, so negative values such as -10 pass through unchanged.
		/// </summary>
		public int iCyanBalance;						// -10 - 10
		public int iMagentaBalance;
		public int iYellowBalance;
		public int iBlackBalance;
		public bool bUniPrint;						// whether use the unidirection highlight function or not 
		public int uiInkColor;						// Whether using CMYK color ink or not
		public int uiInkWhite;						// White speed
		/// <summary>
		/// uiCopies is the last marshalled field. The byte-array list below describes the job file,
		/// not additional fields of this record.
		/// </summary>
		public int uiCopies;							// Default Number of Copies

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
		/// Const members are not instance fields and add nothing to the marshalled size. These
		/// three set the inline string buffers above, so changing one moves every later field.
		/// </summary>
		public const int JobNameLen = 128;		// Job name length
		public const int PlatenSizeLen = 8;	// Platen Size String length
		public const int DateTimeLen = 20;		// Date & Time String length

		/// <summary>
		/// The int argument is never read; calling GTDATA(0) is the way to get these starting
		/// values instead of default(GTDATA), which leaves the three strings null and byDoublePrint
		/// at 0.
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
            // This is the only numeric field not started at zero. The uiWhiteness range comment
            // multiplies by byDoublePrint, so 0 would make that product 0.
            byDoublePrint = 1;
            uiTime = 0;
            uiWhiteness = 0;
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

}

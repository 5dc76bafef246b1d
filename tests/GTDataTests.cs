/*
 * Checks the marshalled form of the two GTDATA records: what the (0) constructor fills in, their
 * total sizes and field offsets, and how a fixed-length string field is cut short on a round trip
 * through unmanaged memory.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

public class GTDataTests
{
    /// <summary>
    /// Copies a record into unmanaged memory and back, so the result shows what the marshalled
    /// layout keeps; the buffer is freed in finally even if marshalling throws.
    /// </summary>
    static T RoundTrip<T>(T data)
    {
        IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf<T>());
        try
        {
            Marshal.StructureToPtr(data, p, false);
            return Marshal.PtrToStructure<T>(p);
        }
        finally { Marshal.FreeHGlobal(p); }
    }

    [Fact]
    public void GTDATA0StartsWithEmptyStringsAndDoublePrintOne()
    {
        GTX6.GTDATA data6 = new GTX6.GTDATA(0);
        GTXPRO.GTDATA dataPro = new GTXPRO.GTDATA(0);

        Assert.Equal(new[] { "", "", "" }, new[] { data6.szJobName, data6.szDateTime, data6.szPlatenSize });
        Assert.Equal(new[] { "", "", "" }, new[] { dataPro.szJobName, dataPro.szDateTime, dataPro.szPlatenSize });
        Assert.Equal(1, data6.byDoublePrint);
        Assert.Equal(1, dataPro.byDoublePrint);
        Assert.Equal(0, data6.uiCopies + dataPro.uiCopies + data6.byInk + dataPro.byInk);
    }

    [Fact]
    public void TheRecordsArePackedAsTheirCommentsSay()
    {
        Assert.Equal(238, Marshal.SizeOf<GTX6.GTDATA>());
        // GTXPRO is 4 bytes longer, 242 against 238, which is exactly one four-byte bool.
        Assert.Equal(242, Marshal.SizeOf<GTXPRO.GTDATA>());

        // a bool takes four bytes
        Assert.Equal(4, (int)Marshal.OffsetOf<GTX6.GTDATA>("byResolution") - (int)Marshal.OffsetOf<GTX6.GTDATA>("bEcoMode"));
        // bDivide lies four bytes earlier without bFastMode
        Assert.Equal(174, (int)Marshal.OffsetOf<GTX6.GTDATA>("bDivide"));
        Assert.Equal(178, (int)Marshal.OffsetOf<GTXPRO.GTDATA>("bDivide"));

        GTX6.GTDATA data6 = new GTX6.GTDATA(0) { szPlatenSize = "16x18inc" };
        GTXPRO.GTDATA dataPro = new GTXPRO.GTDATA(0) { szPlatenSize = "16x18inc" };
        // The eight-character "16x18inc" comes back as "16x18in": the fixed string buffer keeps
        // seven characters plus the terminating null.
        Assert.Equal("16x18in", RoundTrip(data6).szPlatenSize);
        Assert.Equal("16x18in", RoundTrip(dataPro).szPlatenSize);
    }
}

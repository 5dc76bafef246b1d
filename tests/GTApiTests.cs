/*
 * Exercises the GTX6 and GTXPRO gateways side by side: each test calls one family of methods on
 * both generations, then checks return codes and the journal lines or output files the driver
 * leaves. Every test instance gets its own temporary directory. The constructor points the
 * process-wide GTAPI_PRINTERS and GTAPI_JOURNAL variables at that directory, so each test reads a
 * journal holding only its own calls, and Dispose deletes it all. Job files are built by WriteArp
 * as a marshalled GTDATA record followed by raw image bytes, and ImageOf reads back only the bytes
 * after the record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

// Runs the gateways of both printer generations against the stand-in driver of stubs/, which
// knows the printers of GTAPI_PRINTERS and journals each call to GTAPI_JOURNAL.
public class GTApiTests : IDisposable
{
    /// <summary>
    /// A GUID-named folder under the temp path, so parallel or repeated runs never share files;
    /// Dispose removes it recursively.
    /// </summary>
    readonly string szDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
    readonly string szJournal;
    /// <summary>
    /// The cast wraps at 256, so the 300 bytes run 0..255 and then 0..43; the length of 300 gives
    /// SeparateData an even split at 150.
    /// </summary>
    readonly byte[] image1 = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
    /// <summary>
    /// A short image unlike image1, so concatenated outputs show which input came first.
    /// </summary>
    readonly byte[] image2 = { 7, 8, 9 };

    /// <summary>
    /// The variables are set before any gateway call in the test; the journal path names a file not
    /// yet created, so a test that reaches no driver call leaves no journal at all.
    /// </summary>
    public GTApiTests()
    {
        szJournal = F("journal.log");
        Environment.SetEnvironmentVariable("GTAPI_PRINTERS", "GT-1;GT-2");
        Environment.SetEnvironmentVariable("GTAPI_JOURNAL", szJournal);
    }

    public void Dispose() => Directory.Delete(szDir, true);

    string F(string szName) => Path.Combine(szDir, szName);

    /// <summary>
    /// Drops everything up to the first space, which turns "100 GTX6PrintData ..." into
    /// "GTX6PrintData ...". A line without a space is kept whole, because IndexOf gives -1 and
    /// Substring(0) returns the full line. This throws if the journal file was never written.
    /// </summary>
    string[] Journal() => File.ReadAllLines(szJournal).Select(l => l.Substring(l.IndexOf(' ') + 1)).ToArray();

    /// <summary>
    /// Writes a job file as the struct's marshalled bytes followed by the image, the same layout
    /// ImageOf and the ExtractData checks rely on.
    /// </summary>
    static void WriteArp<T>(string szFile, T data, byte[] image)
    {
        byte[] record = new byte[Marshal.SizeOf<T>()];
        // The array is pinned so its address stays fixed while StructureToPtr copies the record
        // into it; false is passed because the fresh buffer holds no old structure to free.
        GCHandle h = GCHandle.Alloc(record, GCHandleType.Pinned);
        Marshal.StructureToPtr(data, h.AddrOfPinnedObject(), false);
        h.Free();
        File.WriteAllBytes(szFile, record.Concat(image).ToArray());
    }

    /// <summary>
    /// Skips exactly one marshalled record, which is 238 bytes for GTX6 and 242 for GTXPRO, and
    /// returns the image bytes that follow.
    /// </summary>
    static byte[] ImageOf<T>(string szFile) => File.ReadAllBytes(szFile).Skip(Marshal.SizeOf<T>()).ToArray();

    /// <summary>
    /// Starts from the GTDATA(0) defaults and sets a handful of fields to small non-zero values;
    /// only the job name differs between callers, and szPlatenSize stays empty, which is why
    /// journal lines show platen="".
    /// </summary>
    static GTX6.GTDATA Data6(string szJobName) => new GTX6.GTDATA(0) { szJobName = szJobName, uiTime = 10, byInkVolume = 5, uiWhiteness = 1, byMinWhite = 1, byContrast = 1 };
    static GTXPRO.GTDATA DataPro(string szJobName) => new GTXPRO.GTDATA(0) { szJobName = szJobName, uiTime = 10, byInkVolume = 5, uiWhiteness = 1, byMinWhite = 1, byContrast = 1 };

    [Fact]
    public void DriverCheck()
    {
        // All four calls must return 0, and the journal must hold exactly those four entries in
        // this order, so no other call may write to it first.
        Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { GTX6.GTApi.CheckStatus(), GTX6.GTApi.GetCustom(), GTXPRO.GTApi.CheckStatus(), GTXPRO.GTApi.GetCustom() });
        Assert.Equal(new[] { "GTX6CheckStatus", "GTX6GetCustom", "GTXproCheckStatus", "GTXproGetCustom" }, Journal());
    }

    [Fact]
    public void EnumPrintersNamesEachPrinter()
    {
        List<string> names = new List<string>();
        // Both callbacks append to one list, so the expected order also checks that the GTX6
        // enumeration ends before the GTXPRO one begins; the count of 2 comes from "GT-1;GT-2".
        GTX6.GTApi.EnumDelegate proc6 = szItem => { names.Add(szItem); return true; };
        GTXPRO.GTApi.EnumDelegate procPro = szItem => { names.Add(szItem); return true; };

        Assert.Equal(2, GTX6.GTApi.EnumPrinters(proc6));
        Assert.Equal(2, GTXPRO.GTApi.EnumPrinters(procPro));
        Assert.Equal(new[] { "GT-1", "GT-2", "GT-1", "GT-2" }, names);
    }

    [Fact]
    public void PrintSessionCountsTheRowsGiven()
    {
        // 48 bytes, which is a 4x3 image at four bytes per pixel, the size each ProcessImage call
        // is given.
        byte[] bits = new byte[4 * 4 * 3];
        // Five rows high, so ProcessBitmap adds 5 rows where each image call adds 3.
        using (Bitmap bitmap = new Bitmap(4, 5))
        {
            // Both handles start at zero and are filled in through the ref parameter of
            // OpenPrinter.
            IntPtr h6 = IntPtr.Zero, hPro = IntPtr.Zero;
            GTX6.GTDATA data6 = Data6("Tee");
            GTXPRO.GTDATA dataPro = DataPro("Tee");

            Assert.Equal(0, GTX6.GTApi.OpenPrinter(ref h6, "GT-1", data6));
            Assert.Equal(0, GTX6.GTApi.ConfigOption(h6, ref data6));
            Assert.Equal(0, GTX6.GTApi.CheckOption(data6));
            // The y offsets 0, 3, 6 and 9 place each block directly under the one before, since
            // each image is 3 rows high.
            Assert.Equal(0, GTX6.GTApi.ProcessImage(h6, new Size(4, 3), bits, 0));
            Assert.Equal(0, GTX6.GTApi.ProcessImage_RGBA(h6, new Size(4, 3), bits, 3));
            // The trailing true shows up in the journal as whiteconv=1; without it the entry shows
            // whiteconv=0.
            Assert.Equal(0, GTX6.GTApi.ProcessImage_RGBA(h6, new Size(4, 3), bits, 6, true));
            Assert.Equal(0, GTX6.GTApi.ProcessBitmap(h6, bitmap.GetHbitmap(), 9));
            Assert.Equal(0, GTX6.GTApi.ClosePrinter(h6));

            Assert.Equal(0, GTXPRO.GTApi.OpenPrinter(ref hPro, "GT-2", dataPro));
            Assert.Equal(0, GTXPRO.GTApi.ConfigOption(hPro, ref dataPro));
            Assert.Equal(0, GTXPRO.GTApi.CheckOption(dataPro));
            Assert.Equal(0, GTXPRO.GTApi.ProcessImage(hPro, new Size(4, 3), bits, 0));
            Assert.Equal(0, GTXPRO.GTApi.ProcessImage_RGBA(hPro, new Size(4, 3), bits, 3));
            Assert.Equal(0, GTXPRO.GTApi.ProcessImage_RGBA(hPro, new Size(4, 3), bits, 6, true));
            Assert.Equal(0, GTXPRO.GTApi.ProcessBitmap(hPro, bitmap.GetHbitmap(), 9));
            Assert.Equal(0, GTXPRO.GTApi.ClosePrinter(hPro));
        }
        // The rows reported on close add up as 3 + 3 + 3 from the three 4x3 images plus 5 from the
        // 4x5 bitmap, giving 14 for each generation.
        string[] journal = Journal();
        Assert.Contains("GTX6OpenPrinter \"GT-1\" job=\"Tee\" platen=\"\"", journal);
        Assert.Contains("GTX6ProcessImage_RGBA \"GT-1\" size=4x3 y=3 whiteconv=0", journal);
        Assert.Contains("GTX6ProcessImage_RGBA \"GT-1\" size=4x3 y=6 whiteconv=1", journal);
        Assert.Contains("GTX6ProcessBitmap \"GT-1\" bitmap=4x5 y=9", journal);
        Assert.Contains("GTX6ClosePrinter \"GT-1\" rows=14", journal);
        Assert.Contains("GTXproProcessImage_RGBA \"GT-2\" size=4x3 y=3 whiteconv=0", journal);
        Assert.Contains("GTXproClosePrinter \"GT-2\" rows=14", journal);
    }

    [Fact]
    public void PrintBitmapHandsOnTheRightAndBottomEdges()
    {
        // The rectangle 10,5 sized 100x50 is journaled as rect=10,5,109,54: right is 10 + 100 - 1
        // and bottom is 5 + 50 - 1, so the gateway passes inclusive edges rather than width and
        // height.
        using (Bitmap bitmap = new Bitmap(30, 40))
        {
            Assert.Equal(0, GTX6.GTApi.PrintBitmap("GT-1", Data6("A"), new Rectangle(10, 5, 100, 50), bitmap));
            Assert.Equal(0, GTXPRO.GTApi.PrintBitmap("GT-2", DataPro("B"), new Rectangle(10, 5, 100, 50), bitmap));
        }
        Assert.Equal(new[] {
            "GTX6PrintBitmap \"GT-1\" job=\"A\" platen=\"\" rect=10,5,109,54 bitmap=30x40",
            "GTXproPrintBitmap \"GT-2\" job=\"B\" platen=\"\" rect=10,5,109,54 bitmap=30x40" }, Journal());
    }

    [Fact]
    public void PrintBitmapGivesMinus1999ForABitmapThatGetHbitmapRejects()
    {
        Bitmap bitmap = new Bitmap(30, 40);
        bitmap.Dispose();

        Assert.Equal(-1999, GTX6.GTApi.PrintBitmap("GT-1", Data6("A"), new Rectangle(0, 0, 30, 40), bitmap));
        Assert.Equal(-1999, GTXPRO.GTApi.PrintBitmap("GT-1", DataPro("A"), new Rectangle(0, 0, 30, 40), bitmap));
        Assert.False(File.Exists(szJournal));
    }

    [Fact]
    public void PrintFileHandsOnTheEdgesAndWhiteFalseInItsShortForm()
    {
        // The bytes are not a real PNG; for these calls the file only has to exist, and the driver
        // records its path.
        string szFile = F("tee.png");
        File.WriteAllBytes(szFile, image2);

        // The short overload journals white=0; the overload that takes true journals white=1.
        Assert.Equal(0, GTX6.GTApi.PrintFile("GT-1", Data6("A"), new Rectangle(10, 5, 100, 50), szFile));
        Assert.Equal(0, GTX6.GTApi.PrintFile("GT-1", Data6("A"), new Rectangle(10, 5, 100, 50), szFile, true));
        Assert.Equal(0, GTXPRO.GTApi.PrintFile("GT-2", DataPro("B"), new Rectangle(10, 5, 100, 50), szFile));
        Assert.Equal(0, GTXPRO.GTApi.PrintFile("GT-2", DataPro("B"), new Rectangle(10, 5, 100, 50), szFile, true));
        // A missing file gives a negative result; only the first four journal entries are
        // compared, so whatever this call writes is not checked.
        Assert.True(GTX6.GTApi.PrintFile("GT-1", Data6("A"), new Rectangle(10, 5, 100, 50), F("missing.png")) < 0);

        Assert.Equal(new[] {
            $"GTX6PrintFile \"GT-1\" job=\"A\" platen=\"\" rect=10,5,109,54 file=\"{szFile}\" white=0",
            $"GTX6PrintFile \"GT-1\" job=\"A\" platen=\"\" rect=10,5,109,54 file=\"{szFile}\" white=1",
            $"GTXproPrintFile \"GT-2\" job=\"B\" platen=\"\" rect=10,5,109,54 file=\"{szFile}\" white=0",
            $"GTXproPrintFile \"GT-2\" job=\"B\" platen=\"\" rect=10,5,109,54 file=\"{szFile}\" white=1" }, Journal().Take(4));
    }

    [Fact]
    public void PrintDataHandsOnTheJobNameOrNull()
    {
        // A GTX6 record is used for both generations here, because PrintData only passes the path
        // and job name on.
        string szArp = F("job.arp");
        WriteArp(szArp, Data6("A"), image1);

        // Without a job name the driver receives null, which it journals as jobname=null; with one
        // it journals the quoted name.
        Assert.Equal(0, GTX6.GTApi.PrintData("GT-1", szArp));
        Assert.Equal(0, GTX6.GTApi.PrintData("GT-1", szArp, "Tee"));
        // The last argument of PrintData_AJD is journaled as autojobdelete, with 1 and 0 passed
        // through unchanged.
        Assert.Equal(0, GTX6.GTApi.PrintData_AJD("GT-1", szArp, 1));
        Assert.Equal(0, GTXPRO.GTApi.PrintData("GT-2", szArp));
        Assert.Equal(0, GTXPRO.GTApi.PrintData("GT-2", szArp, "Tee"));
        Assert.Equal(0, GTXPRO.GTApi.PrintData_AJD("GT-2", szArp, 0));
        // GT-3 is not in GTAPI_PRINTERS, so the call fails; Take(6) leaves its journal entry out
        // of the comparison.
        Assert.True(GTXPRO.GTApi.PrintData("GT-3", szArp) < 0);

        Assert.Equal(new[] {
            $"GTX6PrintData \"GT-1\" \"{szArp}\" jobname=null",
            $"GTX6PrintData \"GT-1\" \"{szArp}\" jobname=\"Tee\"",
            $"GTX6PrintData_AJD \"GT-1\" \"{szArp}\" autojobdelete=1",
            $"GTXproPrintData \"GT-2\" \"{szArp}\" jobname=null",
            $"GTXproPrintData \"GT-2\" \"{szArp}\" jobname=\"Tee\"",
            $"GTXproPrintData_AJD \"GT-2\" \"{szArp}\" autojobdelete=0" }, Journal().Take(6));
    }

    [Fact]
    public void ExtractDataGivesTheRecordsFieldsAndImageBack()
    {
        // The fields set here lie before and after the bool fields, so reading them back checks
        // that every offset matches between the record written and the one ExtractData fills.
        GTX6.GTDATA in6 = Data6("Tee");
        in6.szPlatenSize = "16x18";
        in6.iCyanBalance = -10;
        in6.bDivide = true;
        in6.uiCopies = 3;
        GTXPRO.GTDATA inPro = DataPro("Shirt");
        inPro.bFastMode = true;
        inPro.iBlackBalance = -7;
        inPro.uiCopies = 2;
        WriteArp(F("a6.arp"), in6, image1);
        WriteArp(F("aPro.arp"), inPro, image2);

        GTX6.GTDATA out6 = new GTX6.GTDATA(0);
        GTXPRO.GTDATA outPro = new GTXPRO.GTDATA(0);
        // ExtractData fills the ref record from the job file and writes the image bytes after the
        // record to the third path; the Size argument does not change the bytes compared below.
        Assert.Equal(0, GTX6.GTApi.ExtractData(F("a6.arp"), ref out6, F("a6.img"), new Size(100, 100)));
        Assert.Equal(0, GTXPRO.GTApi.ExtractData(F("aPro.arp"), ref outPro, F("aPro.img"), new Size(100, 100)));

        Assert.Equal(("Tee", "16x18", -10, true, 3), (out6.szJobName, out6.szPlatenSize, out6.iCyanBalance, out6.bDivide, out6.uiCopies));
        Assert.Equal(("Shirt", true, -7, 2), (outPro.szJobName, outPro.bFastMode, outPro.iBlackBalance, outPro.uiCopies));
        Assert.Equal(image1, File.ReadAllBytes(F("a6.img")));
        Assert.Equal(image2, File.ReadAllBytes(F("aPro.img")));
    }

    [Fact]
    public void PrintTimeWritesATimeFromTheImagesSize()
    {
        // With a 2000-byte image, PrintTime must write the text "2", and Trim removes any trailing
        // line break before the comparison.
        WriteArp(F("a.arp"), Data6("A"), new byte[2000]);

        Assert.Equal(0, GTX6.GTApi.PrintTime(F("a.arp"), F("time.txt")));
        Assert.Equal("2", File.ReadAllText(F("time.txt")).Trim());
    }

    [Fact]
    public void JobFileEditsWriteTheRecordAndTheImages()
    {
        WriteArp(F("a6.arp"), Data6("A"), image1);
        WriteArp(F("b6.arp"), Data6("B"), image2);
        WriteArp(F("aPro.arp"), DataPro("A"), image1);
        WriteArp(F("bPro.arp"), DataPro("B"), image2);
        // The expected image of stacked or merged jobs: image1 followed by image2, 303 bytes.
        byte[] both = image1.Concat(image2).ToArray();

        Assert.Equal(0, GTX6.GTApi.StackData(F("a6.arp"), F("b6.arp"), 5, F("stack6.arp")));
        Assert.Equal(0, GTX6.GTApi.MergeData(F("a6.arp"), F("b6.arp"), F("merge6.arp")));
        Assert.Equal(0, GTX6.GTApi.StackData_MMB(F("a6.arp"), F("b6.arp"), 5, 200, F("mmb6.arp")));
        Assert.Equal(0, GTX6.GTApi.SeparateData(F("a6.arp"), F("sep6a.arp"), F("sep6b.arp")));
        // ModifyDivide2 and PolyEData must leave their output byte-for-byte equal to the input
        // file.
        Assert.Equal(0, GTX6.GTApi.ModifyDivide2(F("a6.arp"), F("div6.arp"), 1, 2));
        Assert.Equal(0, GTX6.GTApi.PolyEData(F("a6.arp"), F("poly6.arp"), 1));
        Assert.Equal(0, GTX6.GTApi.ReversalData(F("a6.arp"), F("rev6.arp"), 3));
        Assert.Equal(0, GTXPRO.GTApi.StackData(F("aPro.arp"), F("bPro.arp"), 5, F("stackPro.arp")));
        Assert.Equal(0, GTXPRO.GTApi.MergeData(F("aPro.arp"), F("bPro.arp"), F("mergePro.arp")));
        Assert.Equal(0, GTXPRO.GTApi.StackData_MMB(F("aPro.arp"), F("bPro.arp"), 5, 200, F("mmbPro.arp")));
        Assert.Equal(0, GTXPRO.GTApi.SeparateData(F("aPro.arp"), F("sepProA.arp"), F("sepProB.arp")));
        Assert.Equal(0, GTXPRO.GTApi.ModifyDivide2(F("aPro.arp"), F("divPro.arp"), 1, 2));
        Assert.Equal(0, GTXPRO.GTApi.PolyEData(F("aPro.arp"), F("polyPro.arp"), 1));
        // A missing second input makes MergeData return a negative value.
        Assert.True(GTXPRO.GTApi.MergeData(F("aPro.arp"), F("missing.arp"), F("bad.arp")) < 0);

        foreach (string szOut in new[] { "stack6", "merge6", "mmb6" })
            Assert.Equal(both, ImageOf<GTX6.GTDATA>(F(szOut + ".arp")));
        foreach (string szOut in new[] { "stackPro", "mergePro", "mmbPro" })
            Assert.Equal(both, ImageOf<GTXPRO.GTDATA>(F(szOut + ".arp")));
        Assert.Equal(File.ReadAllBytes(F("a6.arp")), File.ReadAllBytes(F("div6.arp")));
        Assert.Equal(File.ReadAllBytes(F("a6.arp")), File.ReadAllBytes(F("poly6.arp")));
        Assert.Equal(File.ReadAllBytes(F("aPro.arp")), File.ReadAllBytes(F("divPro.arp")));
        Assert.Equal(File.ReadAllBytes(F("aPro.arp")), File.ReadAllBytes(F("polyPro.arp")));
        Assert.Equal(image1.Take(150), ImageOf<GTX6.GTDATA>(F("sep6a.arp")));
        Assert.Equal(image1.Skip(150), ImageOf<GTXPRO.GTDATA>(F("sepProB.arp")));

        GTX6.GTDATA data6 = new GTX6.GTDATA(0);
        GTXPRO.GTDATA dataPro = new GTXPRO.GTDATA(0);
        GTX6.GTApi.ExtractData(F("mmb6.arp"), ref data6, F("x.img"), new Size(0, 0));
        GTXPRO.GTApi.ExtractData(F("mmbPro.arp"), ref dataPro, F("x.img"), new Size(0, 0));
        Assert.Equal(("A", 200, 200), (data6.szJobName, data6.byHighlight, dataPro.byHighlight));
        GTX6.GTApi.ExtractData(F("rev6.arp"), ref data6, F("x.img"), new Size(0, 0));
        Assert.Equal(3, data6.byDoublePrint);
    }

    [Fact]
    public void ControlPrinterHandsOnItsParameters()
    {
        // The GTX6 call takes a type and two parameters, the GTXPRO call only a type, and the
        // journal shows exactly these.
        Assert.Equal(0, GTX6.GTApi.ControlPrinter("GT-1", 2, 3, 4));
        Assert.Equal(0, GTXPRO.GTApi.ControlPrinter("GT-2", 5));
        // An unknown printer still reaches the driver and is journaled, as the third expected line
        // shows, yet the call returns a negative value.
        Assert.True(GTXPRO.GTApi.ControlPrinter("GT-9", 5) < 0);

        Assert.Equal(new[] {
            "GTX6ControlPrinter \"GT-1\" type=2 param1=3 param2=4",
            "GTXproControlPrinter \"GT-2\" type=5",
            "GTXproControlPrinter \"GT-9\" type=5" }, Journal());
    }

    [Fact]
    public void GetStatusAndGetNumberWriteEachFileNamed()
    {
        GTX6.GTApi.ControlPrinter("GT-1", 1, 0, 0);

        Assert.Equal(0, GTX6.GTApi.GetStatus("GT-1", F("stat"), F("opt"), F("maint")));
        Assert.Equal(0, GTXPRO.GTApi.GetNumber("GT-1", F("digit"), null, F("mac")));

        Assert.Equal("status \"GT-1\" 2", File.ReadAllText(F("stat")).Trim());
        Assert.Equal("maintenance \"GT-1\" 2", File.ReadAllText(F("maint")).Trim());
        Assert.Equal("mac \"GT-1\" 3", File.ReadAllText(F("mac")).Trim());
        Assert.False(File.Exists(F("serial")));
    }

    [Fact]
    public void GetLogWritesTheJournalLinesOfThePrinter()
    {
        GTX6.GTApi.ControlPrinter("GT-1", 1, 0, 0);
        GTXPRO.GTApi.ControlPrinter("GT-2", 1);

        // Each generation asks for the other's printer; the log holds only lines for the named
        // printer, and the GetLog call is journaled before the log is written, so it appears in
        // its own output.
        Assert.Equal(0, GTXPRO.GTApi.GetLog("GT-1", F("log6")));
        Assert.Equal(0, GTX6.GTApi.GetLog("GT-2", F("logPro")));

        Assert.Equal(new[] { "GTX6ControlPrinter \"GT-1\" type=1 param1=0 param2=0", $"GTXproGetLog \"GT-1\" \"{F("log6")}\"" },
            File.ReadAllLines(F("log6")).Select(l => l.Substring(l.IndexOf(' ') + 1)));
        Assert.Equal(2, File.ReadAllLines(F("logPro")).Length);
    }

    [Fact]
    public void PickLogSortsTheLogLinesInTheTimeSpan()
    {
        // Each line starts with a time. PickLog keeps the lines whose time lies within the span
        // and sorts them by call into print, operation and maintenance files, keeping the time
        // prefix and the order of the input.
        File.WriteAllLines(F("log"), new[] {
            "100 GTX6PrintData \"GT-1\" \"a.arp\" jobname=null",
            "200 GTX6PrintFile \"GT-1\"",
            "200 GTX6ControlPrinter \"GT-1\" type=1 param1=0 param2=0",
            "300 GTXproClosePrinter \"GT-1\" rows=4",
            "300 GTXproPrintData_AJD \"GT-1\" \"a.arp\" autojobdelete=1",
            "400 GTXproControlPrinter \"GT-1\" type=1" });

        // Both bounds are inclusive: with 200 to 300 the lines at 200 and 300 are kept, while 100
        // and 400 are dropped.
        Assert.Equal(0, GTX6.GTApi.PickLog(F("log"), F("print6"), F("oper6"), F("maint6"), 200, 300));
        // With 0 to 150 only the line at 100 is left, so the print file gets that line and the
        // operation file is empty.
        Assert.Equal(0, GTXPRO.GTApi.PickLog(F("log"), F("printPro"), F("operPro"), F("maintPro"), 0, 150));

        Assert.Equal(new[] { "200 GTX6PrintFile \"GT-1\"", "300 GTXproPrintData_AJD \"GT-1\" \"a.arp\" autojobdelete=1" }, File.ReadAllLines(F("print6")));
        Assert.Equal(new[] { "200 GTX6ControlPrinter \"GT-1\" type=1 param1=0 param2=0" }, File.ReadAllLines(F("oper6")));
        Assert.Equal(new[] { "300 GTXproClosePrinter \"GT-1\" rows=4" }, File.ReadAllLines(F("maint6")));
        Assert.Equal(new[] { "100 GTX6PrintData \"GT-1\" \"a.arp\" jobname=null" }, File.ReadAllLines(F("printPro")));
        Assert.Empty(File.ReadAllLines(F("operPro")));
    }
}

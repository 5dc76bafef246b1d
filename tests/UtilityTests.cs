/*
 * Tests Utility's XML save and load helpers and the GetValue lookup of GtDictionary; each instance
 * works in its own temporary folder, which Dispose deletes.
 */
using System;
using System.IO;
using GTRIP;
using Xunit;

public class UtilityTests : IDisposable
{
    readonly string szDir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

    public void Dispose() => Directory.Delete(szDir, true);

    [Fact]
    public void SaveXmlThenLoadXmlGivesTheValueBackInAFileWithoutByteOrderMark()
    {
        string szFile = Path.Combine(szDir, "settings.xml");
        string[] value = { "GT-1", "GT-2" };

        Assert.True(Utility.SaveXML(szFile, value));
        // A first byte of '<' means no UTF-8 byte order mark comes before the XML.
        Assert.Equal((byte)'<', File.ReadAllBytes(szFile)[0]);

        // One overload returns the loaded value or the given fallback; the other fills a ref
        // argument and reports success as a bool.
        Assert.Equal(value, Utility.LoadXML(szFile, new string[0]));
        string[] loaded = null;
        Assert.True(Utility.LoadXML(szFile, ref loaded));
        Assert.Equal(value, loaded);
    }

    [Fact]
    public void LoadXmlOfAMissingOrMalformedFileGivesInitOrFalseWithTheValueKept()
    {
        string szBad = Path.Combine(szDir, "bad.xml");
        // Truncated XML, so deserializing it fails just as reading a missing file does.
        File.WriteAllText(szBad, "<ArrayOfString><string>");
        string[] init = { "init" };

        foreach (string szFile in new[] { Path.Combine(szDir, "missing.xml"), szBad })
        {
            // Same, not Equal: on failure the init instance itself comes back, and the ref
            // argument is left holding it.
            Assert.Same(init, Utility.LoadXML(szFile, init));
            string[] value = init;
            Assert.False(Utility.LoadXML(szFile, ref value));
            Assert.Same(init, value);
        }
    }

    [Fact]
    public void GetValueGivesThePresentValueOrTheFallbackOrTheDefault()
    {
        GtDictionary dic = new GtDictionary { { "GT-1", GtType.GTX6 } };

        Assert.Equal(GtType.GTX6, dic.GetValue("GT-1", GtType.GTX4));
        Assert.Equal(GtType.GTXpro, dic.GetValue("GT-2", GtType.GTXpro));
        // Without a fallback, a missing key gives GtType.Unknown.
        Assert.Equal(GtType.Unknown, dic.GetValue("GT-2"));
    }
}

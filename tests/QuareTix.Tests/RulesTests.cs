/*
 * Feeds IDDBtoPatrValue a three-line export built in the test and checks its values, its Default
 * and Not Found answers and its record count, then checks RestoreWhiteSpace's spacing.
 */
using System.IO;
using QuareTix;
using Xunit;

public class RulesTests
{
    [Fact]
    public void IDDBtoPatrValueReadsTheMappedFieldOfARecord()
    {
        string export = Path.Combine(TestFiles.NewFolder(), "Rules.csv");
        // Split on double quotes, each line gives the record set at part 0, the record number at
        // 1, the field at 6 and the value at 8, which is where IDDBtoPatrValue reads them.
        File.WriteAllLines(export, new[] {
            "Trunking System\"1\"General\"\"\"\"System Type\"\"ASTRO 25\"",
            "Trunking System\"2\"General\"\"\"\"Home WACN\"\"BEE00\"",
            "Trunking Personality\"1\"General\"\"\"\"System ID\"\"2B4\"" });
        string path = export.Replace('/', '\\'), key = null, total = null, recordSet = null, field = null;
        string[] row;

        Assert.Equal("ASTRO 25", Form1.IDDBtoPatrValue("LISTINFO_TRK_SYS_PATH_TRK_SYS_TYPE_+_Trunking System", ref path, ref key, "1", ref total, ref recordSet, ref field, true, out row));
        Assert.Equal("30050", key);
        // countRecords is true, so total counts the distinct record numbers of Trunking System, 1
        // and 2.
        Assert.Equal("2", total);
        // Record 2 exists but has no System Type, so the answer turns from Default to Not Found.
        Assert.Equal("Not Found", Form1.IDDBtoPatrValue("LISTINFO_TRK_SYS_PATH_TRK_SYS_TYPE", ref path, ref key, "2", ref total, ref recordSet, ref field, false, out row));
        // There is no record 3, so Default stays.
        Assert.Equal("Default", Form1.IDDBtoPatrValue("LISTINFO_TRK_SYS_PATH_TRK_SYS_TYPE", ref path, ref key, "3", ref total, ref recordSet, ref field, false, out row));
        Assert.Equal("2B4", Form1.IDDBtoPatrValue("INTEGER_TRK_PER_PATH_TRK_SYS_ID_+_Trunking Personality", ref path, ref key, "1", ref total, ref recordSet, ref field, false, out row));
        // Pairing the name with the wrong PAT record set must not return the Trunking Personality
        // value.
        Assert.Equal("Not Found", Form1.IDDBtoPatrValue("INTEGER_TRK_PER_PATH_TRK_SYS_ID_+_Trunking System", ref path, ref key, "1", ref total, ref recordSet, ref field, false, out row));
    }

    [Fact]
    public void RestoreWhiteSpaceSpacesOnlyCapitalsThatStartALowercaseWord()
    {
        Assert.Equal("Unified Call List", Form1.RestoreWhiteSpace("UnifiedCallList"));
        Assert.Equal("ASTRO25 TrunkingID", Form1.RestoreWhiteSpace("ASTRO25TrunkingID"));
        Assert.Equal("Unified Call List", Form1.RestoreWhiteSpace("Unified Call List"));
        Assert.Equal("conv_sys", Form1.RestoreWhiteSpace("conv_sys"));
    }
}

/*
 * End-to-end tests that write a PAT export CSV, usually the repository example with extra lines
 * spliced in, run Form1.ConvertExport on it in a fresh folder and query the MACK XML it writes.
 * Insert and Pat build the altered exports, while Values and Recset pick field values out of the
 * XML in document order, so each expected array checks order as well as content. The validation
 * test also reads the static DisplayValReport.ValidReport table that the conversion fills.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using QuareTix;
using Xunit;

public class ConversionTests
{
    /// <summary>
    /// Converts the README's example, or the given export lines, in a folder of its own, as the
    /// Convert button does.
    /// </summary>
    static XDocument ConvertExample(bool validation, bool deleteLogs, out string folder, string[] lines = null)
    {
        // A new folder per call keeps each test's output and Logs folders apart.
        folder = TestFiles.NewFolder();
        string export = Path.Combine(folder, "PAT_Example.csv");
        File.WriteAllLines(export, lines ?? Example());
        // An empty output folder makes ConvertExport write into MACK_XML_CP beside the export; the
        // assert pins that path, with backslashes turned into slashes so the comparison holds on
        // any platform.
        string output = Form1.ConvertExport(export, "", validation, deleteLogs);
        Assert.Equal(Path.Combine(folder, "MACK_XML_CP"), output.Replace('\\', '/'));
        // Single fails the test if the run wrote no matching XML file or more than one.
        return XDocument.Load(Directory.GetFiles(Path.Combine(folder, "MACK_XML_CP"), "PAT_Example*.xml").Single());
    }

    static string[] Example()
    {
        return File.ReadAllLines(TestFiles.Repo("QuareTix/Example/PAT_Example.csv"));
    }

    /// <summary>The lines with the added ones put after the last line that starts with after.</summary>
    static string[] Insert(string[] lines, string after, params string[] added)
    {
        // FindLastIndex gives -1 when no line matches, so at becomes 0 and the added lines go
        // first. Example: lines a, b1, b2, c with after "b" give at = 3, placing the new lines
        // between b2 and c.
        int at = Array.FindLastIndex(lines, line => line.StartsWith(after)) + 1;
        return lines.Take(at).Concat(added).Concat(lines.Skip(at)).ToArray();
    }

    /// <summary>One PAT export line: record set, record number, section, field and value.</summary>
    static string Pat(string recordSet, int record, string section, string field, string value)
    {
        // Example: Pat("Phone List", 4, "General", "Phone Text", "Home Office") gives Phone
        // List"4"General""""Phone Text""Home Office".
        return recordSet + "\"" + record + "\"" + section + "\"\"\"\"" + field + "\"\"" + value + "\"";
    }

    static string[] Values(XContainer xml, string field)
    {
        // Descendants reaches every node below the container, so on a recset this gathers the
        // field from all its nodes in document order; a Field without a Name attribute casts to
        // null and never matches.
        return xml.Descendants("Field").Where(f => (string)f.Attribute("Name") == field).Select(f => f.Value).ToArray();
    }

    static XElement Recset(XDocument xml, string name)
    {
        // Single throws when the recset is missing or repeated, so every lookup also checks that
        // exactly one exists.
        return xml.Descendants("Recset").Single(r => (string)r.Attribute("Name") == name);
    }

    [Fact]
    public void ExampleBecomesUnifiedCallListHotListsAndIDDBRecords()
    {
        string folder;
        XDocument xml = ConvertExample(false, false, out folder);

        // The header ends in VMode:False, matching the validation flag passed in.
        Assert.Equal("XTS_CP_R17.00.00_CCCT_R04.00.00_VMode:False", xml.Root.Element("Header").Value);
        XElement ucl = Recset(xml, "Unified Call List");
        Assert.Equal(new[] { "Alpha", "Bravo", "Delta", "Echo", "Golf", "Foxtrot", "Ph Home Office", "Ph Night Desk" }, Values(ucl, "Contact Name"));
        // With validation off, IDs without a value come through as the literal Unassigned instead
        // of being dropped.
        Assert.Equal(new[] { "101", "101", "Unassigned", "Unassigned" }, Values(ucl, "Individual ID"));
        Assert.Equal(new[] { "5678", "1234" }, Values(ucl, "Primary ID"));
        Assert.Equal(new[] { "00123", "Unassigned", "0456" }, Values(ucl, "Unit ID"));
        Assert.Equal(new[] { "781824", "781824" }, Values(ucl, "RAS WACN ID"));
        Assert.Equal(new[] { "5559876", "5551234" }, Values(ucl, "Number"));
        Assert.Equal(new[] { "MDC CNV-2", "ASTRO CNV-1", "ASTRO CNV-3", "TRK-1", "Type2-2" }, Values(ucl, "System Name").Distinct().ToArray());

        Assert.Equal(new[] { "ASTRO Talkgroups", "ASTRO Talkgroups-D-1" }, Values(Recset(xml, "Astro Call Hot List"), "Hot List Alias"));
        Assert.Equal(new[] { "1-(1-101-Group)", "1-(1-Unassigned-Individual)", "2-(1-101-Group)", "2-(1-Unassigned-Individual)" },
            Values(Recset(xml, "Astro Call Hot List"), "Call ID"));
        Assert.Equal(new[] { "1-(1-1234)", "1-(1-5678)" }, Values(Recset(xml, "MDC Call Hot List"), "Call ID"));
        Assert.Equal(new[] { "1-(781824-418-123)", "1-(781824-418-Unassigned)" }, Values(Recset(xml, "Trunking Call Hot List"), "Call ID"));
        Assert.Equal(new[] { "1-(692-456)" }, Values(Recset(xml, "Trunking TypeII Call List"), "Call ID"));
        // The last call ID, whose number is blank, survives only because validation is off; the
        // validation test expects it gone.
        Assert.Equal(new[] { "1-(Mobile: 5551234)", "Mobile: 5559876", "1-(Mobile:  )" }, Values(Recset(xml, "Phone Hot List"), "Call ID"));

        XElement conventional = Recset(xml, "Conventional Personality");
        Assert.Equal(new[] { "ASTRO Talkgroups", "ASTRO Talkgroups-D-1" }, Values(conventional, "ASTRO Call Hot List"));
        Assert.Equal(new[] { "MDC Units" }, Values(conventional, "Non-ASTRO Call Hot List"));
        Assert.Equal(new[] { "3.5", "3.5", "2", "0.75" }, Values(conventional, "Data Operated Squelch Enable DOS Coast Time"));
        XElement trunking = Recset(xml, "Trunking Personality");
        Assert.Equal(new[] { "Trunked Group", "Type II Group" }, Values(trunking, "Trunking Call Hot List"));
        Assert.Equal(new[] { "Talkaround" }, Values(trunking, "Conventional Frequency Option"));

        Assert.Equal(new[] { "Default", "Field Profile", "Covert Profile" }, Values(Recset(xml, "Radio Profiles"), "Profile Name"));
        Assert.Equal(new[] { "1", "2", "3" }, Values(Recset(xml, "conv_sys"), "index"));
        Assert.Equal(new[] { "1", "2", "3" }, Values(Recset(xml, "zone_ch"), "index"));
        Assert.NotEmpty(Directory.GetFiles(Path.Combine(folder, "Logs"), "Log_PAT_Example*.xml"));
        // Logs are kept because deleteLogs is false, and this example produces no
        // LogMissing_IDs.txt file.
        Assert.False(File.Exists(Path.Combine(folder, "Logs", "LogMissing_IDs.txt")));
    }

    [Fact]
    public void ValidationModeReportsUnassignedIDsAndBlankNumbersAndKeepsThemOutAndLogsCanGo()
    {
        string folder;
        XDocument xml = ConvertExample(true, true, out folder);
        // With deleteLogs true, the whole Logs folder is gone after conversion.
        Assert.False(Directory.Exists(Path.Combine(folder, "Logs")));

        Assert.Equal("XTS_CP_R17.00.00_CCCT_R04.00.00_VMode:True", xml.Root.Element("Header").Value);
        DataRow[] rows = DisplayValReport.ValidReport.Rows.Cast<DataRow>().ToArray();
        // The three groups checked below differ by MACK ID and add up to 4 + 2 + 2 = 8, so the
        // report may hold no other rows.
        Assert.Equal(8, rows.Length);
        Assert.Equal(4, rows.Count(r => (string)r["MACK ID"] == "9577" && (string)r["PAT Value"] == "0"));
        Assert.Equal(2, rows.Count(r => (string)r["MACK ID"] == "7605" && (string)r["PAT Value"] == "Unassigned"));
        Assert.Equal(2, rows.Count(r => (string)r["MACK ID"] == "8573" && (string)r["Record"] == "3" && (string)r["Codeplug"] == "PAT_Example.csv"));

        XElement ucl = Recset(xml, "Unified Call List");
        Assert.Equal(new[] { "101", "101" }, Values(ucl, "Individual ID"));
        Assert.Equal(new[] { "00123", "0456" }, Values(ucl, "Unit ID"));
        Assert.Equal(new[] { "5559876", "5551234" }, Values(ucl, "Number"));
        // In validation mode, an unassigned member's call ID becomes <Unassigned>, where the first
        // test gets 1-(1-Unassigned-Individual).
        Assert.Equal(new[] { "1-(1-101-Group)", "<Unassigned>", "2-(1-101-Group)", "<Unassigned>" }, Values(Recset(xml, "Astro Call Hot List"), "Call ID"));
        Assert.DoesNotContain("1-(Mobile:  )", Values(Recset(xml, "Phone Hot List"), "Call ID"));
    }

    [Fact]
    public void RepeatedAndPunctuatedPhoneTextsJoinTheirContacts()
    {
        // Adds an MDC member named O'Hara. Phone record 5 below reuses that text, record 4 repeats
        // Home Office, and record 6 has a hyphenated name.
        string[] lines = Insert(Example(), "MDC Call List\"1\"Members", Pat("MDC Call List", 1, "Members", "Member Text", "O'Hara"),
            Pat("MDC Call List", 1, "Members", "Member ID", "4321"));
        lines = Insert(lines, "Phone List", Pat("Phone List", 4, "General", "Phone Text", "Home Office"), Pat("Phone List", 4, "General", "Phone Number", "5550000"),
            Pat("Phone List", 5, "General", "Phone Text", "O'Hara"), Pat("Phone List", 5, "General", "Phone Number", "5554444"),
            Pat("Phone List", 6, "General", "Phone Text", "Front-Desk"), Pat("Phone List", 6, "General", "Phone Number", "5557777"));
        string folder;
        XDocument xml = ConvertExample(false, false, out folder, lines);

        XElement ucl = Recset(xml, "Unified Call List");
        string[] contacts = Values(ucl, "Contact Name");
        // Only one contact may mention Hara: the apostrophe is dropped to give OHara, and the
        // phone entry joins that contact instead of adding its own Ph entry.
        Assert.Equal(1, contacts.Count(name => name.Contains("Hara")));
        Assert.Contains("OHara", contacts);
        // Front-Desk loses its hyphen and takes the Ph prefix that phone-only contacts carry.
        Assert.Contains("Ph FrontDesk", contacts);
        Assert.Contains("Ph FrontDesk", Values(Recset(xml, "Phone Hot List"), "Contact"));
        // The repeated Home Office text adds a second number to the existing contact: record 4's
        // 5550000 follows the example's 5551234, with category Work after Mobile.
        XElement homeOffice = ucl.Elements("Node").Single(node => Values(node, "Contact Name").SequenceEqual(new[] { "Ph Home Office" }));
        Assert.Equal(new[] { "Mobile", "Work" }, Values(homeOffice, "Category"));
        Assert.Equal(new[] { "5551234", "5550000" }, Values(homeOffice, "Number"));
    }

    [Fact]
    public void CallListWithATwoDigitNumberSharedOnTwoSystemsGetsItsCopy()
    {
        // Range(2, 9) makes MDC lists 2 to 10, so only list 10 has a two-digit number; its member
        // is Hotel with ID 4310, and each other member ID is 43 followed by its list number.
        string[] lists = Enumerable.Range(2, 9).SelectMany(list => new[] {
            Pat("MDC Call List", list, "General", "List Name", "Talk " + list),
            Pat("MDC Call List", list, "Members", "Member Text", list == 10 ? "Hotel" : "Member " + list),
            Pat("MDC Call List", list, "Members", "Member ID", "43" + list) }).ToArray();
        // Personalities 5 and 6 both pick list 10, but on system numbers 1 and 2, from record - 4.
        string[] personalities = new[] { 5, 6 }.SelectMany(record => new[] {
            Pat("Conventional Personality", record, "General", "Personality Name", "Ten " + record),
            Pat("Conventional Personality", record, "General", "Rx Voice/Signal Type", "Analog"),
            Pat("Conventional Personality", record, "General", "Signaling Type", "MDC"),
            Pat("Conventional Personality", record, "General", "System Number", (record - 4).ToString()),
            Pat("Conventional Personality", record, "General", "MDC Call ID List", "10"),
            Pat("Conventional Personality", record, "General", "DOS Coast Time", "1.00") }).ToArray();
        string folder;
        XDocument xml = ConvertExample(false, false, out folder,
            Insert(Insert(Example(), "MDC Call List", lists), "Conventional Personality", personalities));

        // The list shared by two systems yields Talk 10 plus a copy, Talk 10-D-1, and its member
        // ID 4310 appears twice in the call list.
        Assert.Equal(new[] { "MDC Units", "Talk 10", "Talk 10-D-1" }, Values(Recset(xml, "MDC Call Hot List"), "Hot List Alias"));
        Assert.Equal(2, Values(Recset(xml, "Unified Call List"), "Primary ID").Count(id => id == "4310"));
    }

    [Fact]
    public void PersonalityWithoutACallListGetsNoHotList()
    {
        string folder;
        // Adds a third trunking personality whose call ID list is None.
        XDocument xml = ConvertExample(false, false, out folder, Insert(Example(), "Trunking Personality",
            Pat("Trunking Personality", 3, "General", "Personality Name", "A25 Idle"), Pat("Trunking Personality", 3, "General", "Protocol Type", "ASTRO 25"),
            Pat("Trunking Personality", 3, "General", "System & ID", "1"), Pat("Trunking Personality", 3, "General", "Call ID List", "None")));

        XElement trunking = Recset(xml, "Trunking Personality");
        Assert.Contains("A25 Idle", Values(trunking, "Personality Name"));
        // The hot lists match the example's exactly, so None adds no entry.
        Assert.Equal(new[] { "Trunked Group", "Type II Group" }, Values(trunking, "Trunking Call Hot List"));
    }
}

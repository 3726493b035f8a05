/*
 * Runs XML_Creator on a hand-written MACK_FORM1.txt and reads the XML it writes. The tests check
 * that index fields are renumbered in node order and that Unified Call List phone numbers left
 * blank drop out. Each line follows the tab layout that ConvertExport writes: key, record "outof"
 * total, IDDB name, MACK feature, record set, an empty column, section, field, value and embedded
 * record set.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using QuareTix;
using Xunit;

public class XmlCreatorTests
{
    const string RadioProfile = "30010\t1outof1\tSTRING_RADIO_PROFILE_ALIAS\tRadio Configuration\tRadio Profiles\t\tGeneral\tProfile Name\tField Profile\t";

    /// <summary>
    /// Writes MACK_FORM1.txt beside an export path, sets Form1's statics as a conversion does, and
    /// runs XML_Creator's AddRecord and AddRadioProfiles on it.
    /// </summary>
    static XDocument AddRecords(params string[] lines)
    {
        // Each call gets a fresh folder, so the MACK_XML_CP folder inside it holds just one XML
        // file and Single can find it.
        string folder = TestFiles.NewFolder();
        File.WriteAllLines(Path.Combine(folder, "MACK_FORM1.txt"), lines);
        Directory.CreateDirectory(Path.Combine(folder, "Logs"));
        Form1.buff = Path.Combine(folder, "Small.csv").Replace('/', '\\');
        Form1.myLogFilesLocation = folder.Replace('/', '\\') + "\\Logs";
        // These statics are set the way ConvertExport sets them, since XML_Creator reads them
        // instead of taking arguments.
        Form1.logDirectoryCreated = true;
        Form1.deleteLOG = false;
        XML_Creator creator = new XML_Creator();
        // With an empty output folder before the plus sign, the XML goes to MACK_XML_CP beside the
        // export, which is where the return line looks.
        creator.Location("+" + Form1.buff);
        creator.AddRecord();
        creator.AddRadioProfiles();
        return XDocument.Load(Directory.GetFiles(Path.Combine(folder, "MACK_XML_CP")).Single());
    }

    static string[] Values(XDocument xml, string recset, string field)
    {
        // Picks the single Recset with that Name and returns its matching Field values in document
        // order.
        return xml.Descendants("Recset").Single(r => (string)r.Attribute("Name") == recset)
            .Descendants("Field").Where(f => (string)f.Attribute("Name") == field).Select(f => f.Value).ToArray();
    }

    [Fact]
    public void IndexOfConvSysAndZoneChannelsIsRenumberedInNodeOrder()
    {
        XDocument xml = AddRecords(RadioProfile,
            "30022\t1outof3\tINTEGER_CNV_SYS_INDEX\tConventional Configuration\tconv_sys\t\tGeneral\tindex\t5\t",
            "30022\t2outof3\tINTEGER_CNV_SYS_INDEX\tConventional Configuration\tconv_sys\t\tGeneral\tindex\t9\t",
            "30022\t3outof3\tINTEGER_CNV_SYS_INDEX\tConventional Configuration\tconv_sys\t\tGeneral\tindex\t2\t",
            "30070\t1outof2\tINTEGER_ZONE_CH_INDEX\tZone Configuration\tzone_ch\t\tGeneral\tindex\t7\t",
            "30070\t2outof2\tINTEGER_ZONE_CH_INDEX\tZone Configuration\tzone_ch\t\tGeneral\tindex\t3\t");

        // The PAT values 5, 9 and 2 become 1, 2 and 3, their node positions.
        Assert.Equal(new[] { "1", "2", "3" }, Values(xml, "conv_sys", "index"));
        Assert.Equal(new[] { "1", "2" }, Values(xml, "zone_ch", "index"));
        // The XML carries a Default profile ahead of the one from the file.
        Assert.Equal(new[] { "Default", "Field Profile" }, Values(xml, "Radio Profiles", "Profile Name"));
    }

    [Fact]
    public void PhoneNumberNodesWithABlankNumberAreRemoved()
    {
        XDocument xml = AddRecords(RadioProfile,
            "10133\t1outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tUnified Call List\t\tGeneral\tContact Name\tPh Desk\t",
            "10133\t2outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tUnified Call List\t\tGeneral\tContact Name\tPh Night\t",
            "8573\t1outofTotUCL\tSTRING_PHN_LST_TBL_PATH_PHN_NUM_GUI\tCall List Configuration\tUnified Call List\t\tPhone Number\tNumber\t5551234\tPhone Number",
            "8573\t2outofTotUCL\tSTRING_PHN_LST_TBL_PATH_PHN_NUM_GUI\tCall List Configuration\tUnified Call List\t\tPhone Number\tNumber\t \tPhone Number",
            "11451\t1outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tUnified Call List\t\tPhone Number\tCategory\tMobile\tPhone Number",
            "11451\t2outofTotUCL\tNEW_MACK_FIELD\tCall List Configuration\tUnified Call List\t\tPhone Number\tCategory\tWork\tPhone Number");

        Assert.Equal(new[] { "Ph Desk", "Ph Night" }, Values(xml, "Unified Call List", "Contact Name"));
        // The second contact's number is a single space, so its Phone Number node is removed along
        // with its Work category, while both contact names stay.
        Assert.Equal(new[] { "5551234" }, Values(xml, "Unified Call List", "Number"));
        Assert.Equal(new[] { "Mobile" }, Values(xml, "Unified Call List", "Category"));
    }
}

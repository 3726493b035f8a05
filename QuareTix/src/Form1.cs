using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace QuareTix
{
    /// <summary>
    /// Main window. It converts a PAT export (.csv) into the MACK import XML and holds the statics
    /// that UCL_Creator and XML_Creator read during a conversion.
    /// </summary>
    public partial class Form1 : Form
    {
        public static string exeDir = AppDomain.CurrentDomain.BaseDirectory;
        public static string buff = null;                //the PAT export's path, with backslashes
        public static string CPname = null;
        public static string cpVersionPat = null;
        public static string myLogFilesLocation = null;
        public static string myOutputName = null;        //set by XML_Creator.Location
        public static bool valueValidationMode = false;
        public static bool deleteLOG = false;
        public static bool logDirectoryCreated = false;
        public static string[] myCSTbuffer = null;       //conventional systems, each starting with ASTRO or MDC

        public Form1()
        {
            InitializeComponent();
        }

        private void Browse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "PAT export (*.csv)|*.csv";
                if (dialog.ShowDialog() == DialogResult.OK) ExportPath.Text = dialog.FileName;
            }
        }

        private void ConvertButton_Click(object sender, EventArgs e)
        {
            if (Semasphor.backG1Bussy) return;
            if (ExportPath.Text.Trim() == "")
            {
                MessageBox.Show("Choose a PAT export (.csv) first.", "QuareTix");
                return;
            }
            Semasphor.backG1Bussy = true;
            Status.Text = "Converting " + ExportPath.Text + " ...";
            backgroundWorker1.RunWorkerAsync(new string[] { ExportPath.Text.Trim(), OutputFolder.Text.Trim(),
                ValidationMode.Checked.ToString(), DeleteLogs.Checked.ToString() });
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            string[] job = (string[])e.Argument;
            e.Result = ConvertExport(job[0], job[1], job[2] == "True", job[3] == "True");
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Semasphor.backG1Bussy = false;
            if (e.Error != null)
            {
                Status.Text = "Conversion failed: " + e.Error.Message;
                return;
            }
            Status.Text = "XML written to " + ((string)e.Result).Replace('\\', Path.DirectorySeparatorChar);
            if (valueValidationMode && DisplayValReport.ValidReport.Rows.Count > 0) new DisplayValReport().Show();
        }

        private void HowItWorksButton_Click(object sender, EventArgs e)
        {
            using (ReadMe1 readMe = new ReadMe1())
            {
                readMe.HowItWorks.Text = string.Join(Environment.NewLine, new string[] {
                    "1. Browse for the PAT export (.csv).",
                    "2. Name an output folder, or leave it empty",
                    "   for MACK_XML_CP beside the export.",
                    "3. Value validation mode keeps unassigned IDs",
                    "   and blank phone numbers out of the Unified",
                    "   Call List and lists them in a report.",
                    "4. Delete log files removes the Logs folder",
                    "   beside the export at the end.",
                    "5. Press Convert. The status line tells",
                    "   where the XML went." });
                readMe.ShowDialog(this);
            }
        }

        /// <summary>
        /// One conversion: sets the statics, fills the call list matrix, writes MACK_FORM1.txt
        /// beside the export and turns it into the XML. Returns the folder of the XML.
        /// </summary>
        public static string ConvertExport(string exportPath, string outputFolder, bool validation, bool deleteLog)
        {
            string key = null, total = null, recordSet = null, field = null, value;
            string[] mapRow;
            string fullPath = Path.GetFullPath(exportPath);
            string folder = Path.GetDirectoryName(fullPath);
            valueValidationMode = validation;
            deleteLOG = deleteLog;
            buff = fullPath.Replace('/', '\\');
            CPname = Path.GetFileName(fullPath);
            string logs = buff.Substring(0, buff.LastIndexOf('\\')) + "\\Logs";
            if (logs != myLogFilesLocation) logDirectoryCreated = false;   //another export's folder
            myLogFilesLocation = logs;
            if (!logDirectoryCreated)
            {
                Directory.CreateDirectory(Path.Combine(folder, "Logs"));
                logDirectoryCreated = true;
            }
            cpVersionPat = IDDBtoPatrValue("STRING_CP_VERSION", ref buff, ref key, "1", ref total, ref recordSet, ref field, false, out mapRow);
            MyList systems = new MyList();
            for (int record = 1; (value = IDDBtoPatrValue("LISTINFO_CNV_SYS_TYPE", ref buff, ref key, record.ToString(), ref total, ref recordSet, ref field, false, out mapRow)) != "Default"; record++)
                systems.myList = new string[] { value, IDDBtoPatrValue("STRING_CNV_SYS_ALIAS", ref buff, ref key, record.ToString(), ref total, ref recordSet, ref field, false, out mapRow) };
            myCSTbuffer = systems.myList ?? new string[0];
            DisplayValReport.ValidReport.Clear();

            string[][] matrix = new string[8][];
            for (int i = 0; i < matrix.Length; i++) matrix[i] = new string[1];
            UCL_data data = new UCL_data();
            foreach (string line in File.ReadAllLines(fullPath)) data.PopUCL(ref matrix, line);
            data.Merge(ref matrix);

            using (StreamWriter writer = new StreamWriter(Path.Combine(folder, "MACK_FORM1.txt")))
            {
                foreach (string[] row in IDDBmap())
                {
                    if (row[3] == "") continue;      //no MACK side: the row only feeds the call lists
                    for (int record = 1; (value = IDDBtoPatrValue(row[1] + "_+_" + row[7], ref buff, ref key, record.ToString(), ref total, ref recordSet, ref field, true, out mapRow)) != "Default"; record++)
                        writer.WriteLine(key + "\t" + record + "outof" + total + "\t" + row[1] + "\t" + row[2] + "\t" + row[3] + "\t\t" + row[4] + "\t" + row[5] + "\t" + value + "\t" + row[6]);
                }
                new UCL_Creator(matrix, writer).CreateUCL();
            }

            XML_Creator creator = new XML_Creator();
            string location = creator.Location(outputFolder + "+" + buff);
            creator.AddRecord();
            creator.AddRadioProfiles();
            return location;
        }

        /// <summary>
        /// The IDDB map, one row a MACK field: key, IDDB name, MACK feature, MACK record set,
        /// MACK section, MACK field, MACK embedded record set, PAT record set, PAT field.
        /// The file ships with the program, so it is read once.
        /// </summary>
        private static string[][] IDDBmap()
        {
            if (iddbMapRows != null) return iddbMapRows;
            string[] lines = File.ReadAllLines(Path.Combine(exeDir, "IDDB_Map.txt"));
            string[][] rows = new string[0][];
            foreach (string line in lines)
            {
                if (line.StartsWith("#") || line.Trim() == "") continue;
                Array.Resize(ref rows, rows.Length + 1);
                rows[rows.Length - 1] = line.Split('\t');
            }
            return iddbMapRows = rows;
        }
        private static string[][] iddbMapRows = null;

        /// <summary>
        /// Answers the value of the PAT field that the IDDB map ties to iddbName, in PAT record
        /// `record` of the export at patFile: "Default" when that record does not exist, "Not
        /// Found" when the record or the map lacks the field. iddbName may end in "_+_" and the PAT
        /// record set. key, patRecordSet, patField and mapRow come back with the map row, and total
        /// with the number of records of its PAT record set when countRecords is set.
        /// </summary>
        public static string IDDBtoPatrValue(string iddbName, ref string patFile, ref string key, string record, ref string total,
            ref string patRecordSet, ref string patField, bool countRecords, out string[] mapRow)
        {
            string[] name = iddbName.Split(new string[] { "_+_" }, StringSplitOptions.None);
            mapRow = Array.Find(IDDBmap(), row => row[1] == name[0] && (name.Length == 1 || row[7] == name[1]));
            if (mapRow == null) return "Not Found";
            key = mapRow[0];
            patRecordSet = mapRow[7];
            patField = mapRow[8];
            string value = "Default";
            string[] records = new string[0];
            foreach (string line in File.ReadAllLines(patFile))
            {
                string[] parts = line.Split('"');
                if (parts.Length < 9 || parts[0] != patRecordSet) continue;
                if (Array.IndexOf(records, parts[1]) < 0)
                {
                    Array.Resize(ref records, records.Length + 1);
                    records[records.Length - 1] = parts[1];
                }
                if (parts[1] != record) continue;
                if (value == "Default") value = "Not Found";
                if (parts[6] == patField) value = parts[8];
            }
            if (countRecords) total = records.Length.ToString();
            return value;
        }

        /// <summary>
        /// Puts a space before each capital letter that starts a lowercase word, except at the
        /// start: "UnifiedCallList" gives "Unified Call List".
        /// </summary>
        public static string RestoreWhiteSpace(string name)
        {
            StringBuilder spaced = new StringBuilder();
            for (int i = 0; i < name.Length; i++)
            {
                if (i > 0 && name[i - 1] != ' ' && char.IsUpper(name[i]) && i + 1 < name.Length && char.IsLower(name[i + 1]))
                    spaced.Append(' ');
                spaced.Append(name[i]);
            }
            return spaced.ToString();
        }
    }
}

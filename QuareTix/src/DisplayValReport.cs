/*
 * Holds one static report table of twelve text columns, created on first use of the class, which
 * every DisplayValReport form binds read-only to its grid and AddNewRow fills. Because the table
 * is static, the rows a conversion adds are the ones any form opened later shows.
 */
namespace QuareTix {
    using System.Data;
    using System.Windows.Forms;

    /// <summary>
    /// Value validation report: the values that value validation mode kept out of the XML.
    /// </summary>
    public partial class DisplayValReport : Form {
        public static DataTable ValidReport = NewReport();

        public DisplayValReport() {
            InitializeComponent();
            ReportGrid.DataSource = ValidReport;
        }

        private static DataTable NewReport() {
            DataTable report = new DataTable("ValidReport");
            foreach (string column in new string[] { "MACK ID", "Record", "MACK Field", "Status", "PAT Feature", "PAT Personality",
                "PAT System", "PAT List", "PAT Field", "PAT Value", "Note", "Codeplug" })
                report.Columns.Add(column);
            return report;
        }

        /// <summary>
        /// Rows.Add fills columns by position, so the argument order must follow the column list in
        /// NewReport; report comes before codeplug here, but codeplug is the last column.
        /// </summary>
        public static void AddNewRow(string mackID, string record, string mackField, string status, string patFeature, string patPersonality,
            string patSystem, string patList, string patField, string patValue, string note, DataTable report, string codeplug) {
            report.Rows.Add(mackID, record, mackField, status, patFeature, patPersonality, patSystem, patList, patField, patValue, note, codeplug);
        }
    }
}

// Stand-in for the report viewer component (Microsoft.Reporting.WinForms), which no package
// registry serves. It holds only what ReportViewerCheck calls: the constructor. Whether it
// can be created is all that program checks.
namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer
    {
        public ReportViewer()
        {
        }
    }
}

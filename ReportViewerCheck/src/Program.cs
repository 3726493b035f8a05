using System.IO;
using System.Diagnostics;

using Microsoft.Reporting.WinForms;

namespace ReportViewerCheck
{
    class Program
    {
        /// <summary>
        /// Returns 1 when a report viewer can be created, otherwise -22.
        /// </summary>
        static int Main(string[] args)
        {
            System.IO.DirectoryInfo di;
            Process p = new Process();
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.FileName = "cmd";
            p.StartInfo.Arguments = "/C SET APPDATA";
            p.Start();
            string s = p.StandardOutput.ReadToEnd();
            // Output is "APPDATA=<path>" plus a trailing CRLF; skip the 8-character prefix and
            // drop those 10 characters in total. Example: "APPDATA=C:\X\r\n" (14 chars) gives
            // "C:\X".
            s = s.Substring(8, s.Length - 10);
            di = new System.IO.DirectoryInfo(s);
            s = di.FullName + "\\CCCT";
            System.IO.Directory.CreateDirectory(s);

            Report r;

            System.IO.StreamWriter writeFile;

            try
            {
                // Constructing a ReportViewer fails when the component is not installed, which
                // sends control to the catch block. The delegate keeps that failure inside this
                // try on Mono, which loads Report's field types when it compiles the method that
                // creates it.
                r = ((System.Func<Report>)(() => new Report()))();

                writeFile = new System.IO.StreamWriter(s + "\\Ccct_good.txt");
                writeFile.WriteLine("HKLMM");
                writeFile.Close();
                return 1;  //success
            }
            catch
            {
                writeFile = new System.IO.StreamWriter(s + "\\No_CCCT.txt");
                writeFile.WriteLine("DDMP");
                writeFile.Close();
                // -22 is the failure exit code, 1 the success code.
                return -22; //0xffffffea
            }
        }
        class Report
        {
            public static ReportViewer reportViewer1;
            private ReportViewer reportViewer2;
            public Report()
            {
                reportViewer2 = new ReportViewer();

            }
        }
    }
}

// Stand-in for Microsoft.ReportViewer.WinForms (a report renderer that no registry serves here).
// It holds the report definition and data sources that the screens give it and draws nothing.
using System.Collections.ObjectModel;
using System.Data;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : System.Windows.Forms.Control
    {
        public LocalReport LocalReport { get; } = new LocalReport();
        public int ZoomPercent { get; set; } = 100;

        public void Clear() { LocalReport.DataSources.Clear(); }

        public void RefreshReport() { Invalidate(); }
    }

    public class LocalReport
    {
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();
        public string ReportEmbeddedResource { get; set; }
        public string DisplayName { get; set; }

        public void Refresh() { }

        /// <summary>The stand-in renders no document: it returns an empty array and sets nothing.</summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
            out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            mimeType = encoding = fileNameExtension = null;
            streams = null;
            warnings = null;
            return new byte[0];
        }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource> { }

    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable value) { Name = name; Value = value; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class Warning { }
}

// Stand-in for the suite's Dralaren.GarmeNex.MSPrintReport library: the report and export services.
// The report engine is plain: it writes, for each chosen section of the template, its title and the
// data source's property named by the section key (text, table rows, or a graph's blank box).
// Printing and mail are plain too: a copy into the print folder, an .eml into the e-mail folder.
// Each call returns bool and adds the reason of a failure to the errors list it is given.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Dralaren.GarmeNex.Host;
using Dralaren.GarmeNex.MSInterfaces;
using Dralaren.GarmeNex.Support;

namespace Dralaren.GarmeNex.MSPrintReport
{
    public enum SpectrumExportFormats { custom, jcamp, sp, csv, ascii }
    public enum ResultExportFormats { csv, xls }

    public class PEPDFServiceProvider : ReportServiceProvider
    {
        public PEPDFServiceProvider(IMSTransformUIOutputSupport outputStep, string path, string template, List<string> spectrumIDs)
            : base(outputStep, path, template, spectrumIDs) { }
    }

    public class PERTFServiceProvider : ReportServiceProvider
    {
        public PERTFServiceProvider(IMSTransformUIOutputSupport outputStep, string path, string template, List<string> spectrumIDs)
            : base(outputStep, path, template, spectrumIDs) { }
    }

    /// <summary>One block of a report: a heading, a line of text, a table or an image.</summary>
    public class ReportBlock
    {
        public string Heading;
        public string Text;
        public DataTable Table;
        public Bitmap Image;
    }

    public abstract class ReportServiceProvider
    {
        protected readonly IMSTransformUIOutputSupport outputStep;
        protected readonly string path;
        protected readonly string template;
        protected readonly List<string> spectrumIDs;
        private object dataSource;
        private bool dataSourceAsked;

        protected ReportServiceProvider(IMSTransformUIOutputSupport outputStep, string path, string template, List<string> spectrumIDs)
        {
            this.outputStep = outputStep;
            this.path = path;
            this.template = template;
            this.spectrumIDs = spectrumIDs;
        }

        /// <summary>The report's blocks, once GenerateReport has run.</summary>
        public List<ReportBlock> Blocks { get; } = new List<ReportBlock>();

        private object DataSource
        {
            get
            {
                if (!dataSourceAsked)
                {
                    dataSourceAsked = true;
                    List<NamedIDSet2C1I> spectra = spectrumIDs.Select(id => new NamedIDSet2C1I { dataSetId = id }).ToList();
                    dataSource = outputStep.OutputSupport(spectra, false, outputStep as IMSTransformUI, outputStep.ChainTransformUI);
                }
                return dataSource;
            }
        }

        /// <summary>The step's data source for these spectra is not null.</summary>
        public bool HasDataSource { get { return DataSource != null; } }

        public bool GenerateReport(List<string> errors, ArrayList sections, string logo)
        {
            return Service.Attempt(errors, () =>
            {
                Blocks.Clear();
                if (!string.IsNullOrEmpty(logo))
                    Blocks.Add(new ReportBlock { Image = new Bitmap(FileMgr.GetRootedPath(logo, AppConfigKeys.DefaultLogoFolder)) });
                Blocks.Add(new ReportBlock { Heading = Path.GetFileNameWithoutExtension(path) });
                XmlDocument doc = new XmlDocument { XmlResolver = null };
                doc.Load(template);
                foreach (XmlElement section in doc.SelectNodes("//document/section"))
                {
                    string key = section.GetAttribute("sectionKey");
                    if (!sections.Contains(key))
                        continue;
                    Blocks.Add(new ReportBlock { Heading = section.GetAttribute("sectionTitle") });
                    PropertyInfo property = DataSource.GetType().GetProperty(key, BindingFlags.Public | BindingFlags.Instance);
                    object value = property == null ? null : property.GetValue(DataSource, null);
                    if (value is DataTable)
                        Blocks.Add(new ReportBlock { Table = (DataTable)value });
                    else if (value is GraphOutput)
                        Blocks.Add(new ReportBlock { Text = ((GraphOutput)value).Title, Image = ((GraphOutput)value).Image });
                    else
                        Blocks.Add(new ReportBlock { Text = value == null ? "(no data)" : value.ToString() });
                }
            });
        }

        private bool Secured { get { string ext = Path.GetExtension(path).ToLowerInvariant(); return ext == ".spdf" || ext == ".srtf"; } }
        private bool Pdf { get { string ext = Path.GetExtension(path).ToLowerInvariant(); return ext == ".pdf" || ext == ".spdf"; } }

        private void Write(string file)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            if (Pdf)
                PdfReportWriter.Write(Blocks, file);
            else
                File.WriteAllText(file, RtfReportWriter.Write(Blocks), Encoding.ASCII);
        }

        public bool SaveReport(List<string> errors)
        {
            return Service.Attempt(errors, () =>
            {
                Write(path);
                if (Secured)
                    ESFileSecurity.WriteMD5File(path);
            });
        }

        /// <summary>Plain printer: the report into the print folder set in the settings.</summary>
        public bool PrintReport(List<string> errors)
        {
            return Service.Attempt(errors, () =>
            {
                Write(Path.Combine(Settings.Folder("PrintFolder"), Path.GetFileName(path)));
            });
        }

        /// <summary>Plain mail: an .eml with the report attached, into the e-mail folder set in the settings.</summary>
        public bool EmailReport(List<string> errors, IMSHost host)
        {
            return Service.Attempt(errors, () =>
            {
                if (!SupportMethods.IsEmailConfigured(host))
                    throw new InvalidOperationException("E-mail is not configured.");
                string attachment = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + Path.GetExtension(path));
                Write(attachment);
                string name = Path.GetFileName(path);
                StringBuilder eml = new StringBuilder();
                eml.Append("Subject: Report ").Append(name).Append("\r\nMIME-Version: 1.0\r\n");
                eml.Append("Content-Type: multipart/mixed; boundary=\"report\"\r\n\r\n--report\r\n");
                eml.Append("Content-Type: text/plain\r\n\r\nThe report ").Append(name).Append(" is attached.\r\n--report\r\n");
                eml.Append("Content-Type: application/octet-stream; name=\"").Append(name).Append("\"\r\n");
                eml.Append("Content-Transfer-Encoding: base64\r\nContent-Disposition: attachment; filename=\"").Append(name).Append("\"\r\n\r\n");
                eml.Append(Convert.ToBase64String(File.ReadAllBytes(attachment), Base64FormattingOptions.InsertLineBreaks)).Append("\r\n--report--\r\n");
                File.Delete(attachment);
                string folder = Settings.Folder("EmailFolder");
                Directory.CreateDirectory(folder);
                File.WriteAllText(Path.Combine(folder, Path.GetFileNameWithoutExtension(path) + ".eml"), eml.ToString());
            });
        }
    }

    internal static class Service
    {
        /// <summary>Runs the work; a failure's reason goes into the errors list and gives false.</summary>
        public static bool Attempt(List<string> errors, Action work)
        {
            try
            {
                work();
                return true;
            }
            catch (Exception ex)
            {
                errors.Add(ex.Message);
                return false;
            }
        }
    }

    /// <summary>Finds a sample graph of the host by data set id or by its own id.</summary>
    internal static class Samples
    {
        public static SampleGraph Find(IMSHost host, string id)
        {
            HostApplication app = host as HostApplication;
            SampleGraph graph = app == null ? null : app.FindGraphByDataSet(id) ?? app.FindPlugin(id) as SampleGraph;
            if (graph == null)
                throw new InvalidOperationException("No spectrum " + id);
            return graph;
        }
    }

    /// <summary>An export of the host's samples to a path.</summary>
    public abstract class ExportServiceProvider
    {
        protected readonly IMSHost host;
        protected readonly string path;
        protected readonly List<string> spectrumIDs;
        protected readonly bool overwrite;

        protected ExportServiceProvider(IMSHost host, string path, List<string> spectrumIDs, bool overwrite)
        {
            this.host = host;
            this.path = path;
            this.spectrumIDs = spectrumIDs;
            this.overwrite = overwrite;
        }
    }

    public class PEExportSpectraServiceProvider : ExportServiceProvider
    {
        private readonly SpectrumExportFormats format;

        public PEExportSpectraServiceProvider(IMSHost host, IMSTransformUIOutputSupport step, string path,
            List<string> spectrumIDs, SpectrumExportFormats format, bool overwrite)
            : base(host, path, spectrumIDs, overwrite)
        {
            this.format = format;
        }

        public bool ExportSpectrum(List<string> errors)
        {
            return Service.Attempt(errors, () =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                foreach (string id in spectrumIDs)
                {
                    SampleGraph graph = Samples.Find(host, id);
                    switch (format)
                    {
                        case SpectrumExportFormats.jcamp: File.WriteAllText(path, SpectrumFormats.Jcamp(graph)); break;
                        case SpectrumExportFormats.sp: File.WriteAllBytes(path, SpectrumFormats.Sp(graph)); break;
                        case SpectrumExportFormats.ascii:
                            string lines = SpectrumFormats.Lines(graph, "\t");
                            if (overwrite) File.WriteAllText(path, lines); else File.AppendAllText(path, lines);
                            break;
                        default: File.WriteAllText(path, SpectrumFormats.Lines(graph, ",")); break;
                    }
                }
            });
        }
    }

    public class PEExportResultsServiceProvider : ExportServiceProvider
    {
        private readonly ResultExportFormats format;

        public PEExportResultsServiceProvider(IMSHost host, IMSTransformUIOutputSupport step, string path,
            List<string> spectrumIDs, ResultExportFormats format, bool overwrite)
            : base(host, path, spectrumIDs, overwrite)
        {
            this.format = format;
        }

        private IEnumerable<DataTable> Tables(SampleGraph graph)
        {
            foreach (string process in graph.Processes)
                foreach (DataTable table in graph.ProcessResult(process).Result.Tables)
                    yield return table;
        }

        /// <summary>The sample's result tables into one file: CSV blocks, or an XLS sheet a table.</summary>
        public bool ExportResultToFolder(List<string> errors)
        {
            return Service.Attempt(errors, () =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                foreach (string id in spectrumIDs)
                {
                    List<DataTable> tables = Tables(Samples.Find(host, id)).ToList();
                    if (format == ResultExportFormats.xls)
                    {
                        Xls.Write(path, tables);
                    }
                    else
                    {
                        StringBuilder text = new StringBuilder();
                        foreach (DataTable table in tables)
                        {
                            text.AppendLine("[" + table.TableName + "]");
                            foreach (string[] row in Rows.Of(table, true))
                                text.AppendLine(Csv.Line(row));
                            text.AppendLine();
                        }
                        File.WriteAllText(path, text.ToString());
                    }
                }
            });
        }

        /// <summary>The sample's results added to the one file, a line a value, with the header once;
        /// overwrite starts the file anew.</summary>
        public bool ExportResultToFile(List<string> errors)
        {
            return Service.Attempt(errors, () =>
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (overwrite && File.Exists(path))
                    File.Delete(path);
                DataTable lines = new DataTable("Results");
                foreach (string column in new[] { "Sample", "Table", "Row", "Column", "Value" })
                    lines.Columns.Add(column);
                foreach (string id in spectrumIDs)
                {
                    SampleGraph graph = Samples.Find(host, id);
                    foreach (DataTable table in Tables(graph))
                    {
                        List<string[]> rows = Rows.Of(table, true).ToList();
                        for (int r = 1; r < rows.Count; r++)
                            for (int c = 0; c < rows[0].Length; c++)
                                lines.Rows.Add(graph.DisplayName, table.TableName, r.ToString(CultureInfo.InvariantCulture), rows[0][c], rows[r][c]);
                    }
                }
                Tabular.Append(lines, path, format);
            });
        }
    }

    public class PEExportReadyCheckServiceProvider
    {
        private readonly DataTable table;
        private readonly string fileName;
        private readonly ResultExportFormats format;
        private readonly bool append;

        public PEExportReadyCheckServiceProvider(DataTable table, string fileName, ResultExportFormats format, bool append)
        {
            this.table = table;
            this.fileName = fileName;
            this.format = format;
            this.append = append;
        }

        /// <summary>The table to the file; rows are added to an existing file when append.</summary>
        public bool ExportResultToFolder(List<string> errors)
        {
            return Service.Attempt(errors, () =>
            {
                string folder = Path.GetDirectoryName(Path.GetFullPath(fileName));
                Directory.CreateDirectory(folder);
                if (!append && File.Exists(fileName))
                    File.Delete(fileName);
                Tabular.Append(table, fileName, format);
            });
        }
    }
}

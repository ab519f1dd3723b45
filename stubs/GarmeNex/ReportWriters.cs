// Stand-in for the suite's report engine and file formats (part of MSPrintReport): PDF through
// PDFsharp on Debian's DejaVu fonts, RTF as RTF text, spectra as CSV, ASCII, JCAMP-DX and a plain
// SP stand-in, tables as CSV or as XLS through NPOI.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Dralaren.GarmeNex.Host;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Dralaren.GarmeNex.MSPrintReport
{
    internal static class Rows
    {
        /// <summary>The table's rows as text (the host's GraphID key left out), the header first when asked.</summary>
        public static IEnumerable<string[]> Of(DataTable table, bool header)
        {
            DataColumn[] columns = table.Columns.Cast<DataColumn>().Where(c => c.ColumnName != "GraphID").ToArray();
            if (header)
                yield return columns.Select(c => c.ColumnName).ToArray();
            foreach (DataRow row in table.Rows)
                yield return columns.Select(c => Convert.ToString(row[c], CultureInfo.InvariantCulture)).ToArray();
        }
    }

    internal static class Csv
    {
        public static string Line(IEnumerable<string> fields)
        {
            return string.Join(",", fields.Select(f => f.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + f.Replace("\"", "\"\"") + "\"" : f));
        }
    }

    internal static class Tabular
    {
        /// <summary>Adds the table's rows to the file: the header only when the file (or sheet) is new.</summary>
        public static void Append(DataTable table, string path, ResultExportFormats format)
        {
            bool exists = File.Exists(path);
            if (format == ResultExportFormats.xls)
            {
                HSSFWorkbook book;
                if (exists)
                    using (FileStream fs = File.OpenRead(path)) book = new HSSFWorkbook(fs);
                else
                    book = new HSSFWorkbook();
                ISheet sheet = book.GetSheet(Xls.SheetName(table)) ?? book.CreateSheet(Xls.SheetName(table));
                bool newSheet = sheet.PhysicalNumberOfRows == 0;
                Xls.AddRows(sheet, Rows.Of(table, newSheet));
                using (FileStream fs = File.Create(path)) book.Write(fs);
            }
            else
            {
                StringBuilder text = new StringBuilder();
                foreach (string[] row in Rows.Of(table, !exists))
                    text.AppendLine(Csv.Line(row));
                File.AppendAllText(path, text.ToString());
            }
        }
    }

    internal static class Xls
    {
        public static string SheetName(DataTable table)
        {
            string name = string.IsNullOrEmpty(table.TableName) ? "Results" : table.TableName;
            return name.Length > 31 ? name.Substring(0, 31) : name;
        }

        public static void AddRows(ISheet sheet, IEnumerable<string[]> rows)
        {
            int next = sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.LastRowNum + 1;
            foreach (string[] values in rows)
            {
                IRow row = sheet.CreateRow(next++);
                for (int c = 0; c < values.Length; c++)
                {
                    double number;
                    if (double.TryParse(values[c], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                        row.CreateCell(c).SetCellValue(number);
                    else
                        row.CreateCell(c).SetCellValue(values[c]);
                }
            }
        }

        /// <summary>A workbook with a sheet a table.</summary>
        public static void Write(string path, IEnumerable<DataTable> tables)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            foreach (DataTable table in tables)
                AddRows(book.CreateSheet(SheetName(table)), Rows.Of(table, true));
            using (FileStream fs = File.Create(path)) book.Write(fs);
        }
    }

    internal static class SpectrumFormats
    {
        private static string N(double value) { return value.ToString("R", CultureInfo.InvariantCulture); }

        public static string Lines(SampleGraph graph, string separator)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<double, double> p in graph.Points)
                text.Append(N(p.Key)).Append(separator).Append(N(p.Value)).Append("\r\n");
            return text.ToString();
        }

        /// <summary>JCAMP-DX 4.24 text: evenly spaced points in the (X++(Y..Y)) form, ten Y a line.</summary>
        public static string Jcamp(SampleGraph graph)
        {
            List<KeyValuePair<double, double>> p = graph.Points;
            const double yFactor = 0.000001;
            double deltaX = p.Count > 1 ? (p[p.Count - 1].Key - p[0].Key) / (p.Count - 1) : 0;
            StringBuilder text = new StringBuilder();
            text.Append("##TITLE=").Append(graph.DisplayName).Append("\r\n");
            text.Append("##JCAMP-DX=4.24\r\n##DATA TYPE=INFRARED SPECTRUM\r\n##XUNITS=1/CM\r\n##YUNITS=ABSORBANCE\r\n");
            text.Append("##XFACTOR=1\r\n##YFACTOR=").Append(N(yFactor)).Append("\r\n");
            text.Append("##FIRSTX=").Append(N(p[0].Key)).Append("\r\n##LASTX=").Append(N(p[p.Count - 1].Key)).Append("\r\n");
            text.Append("##DELTAX=").Append(N(deltaX)).Append("\r\n##NPOINTS=").Append(p.Count).Append("\r\n");
            text.Append("##FIRSTY=").Append(N(p[0].Value)).Append("\r\n##XYDATA=(X++(Y..Y))\r\n");
            for (int i = 0; i < p.Count; i += 10)
            {
                text.Append(N(p[i].Key));
                for (int j = i; j < Math.Min(i + 10, p.Count); j++)
                    text.Append(' ').Append(Math.Round(p[j].Value / yFactor).ToString(CultureInfo.InvariantCulture));
                text.Append("\r\n");
            }
            text.Append("##END=\r\n");
            return text.ToString();
        }

        /// <summary>A plain binary stand-in for SP: a text line that says so, the point count, then x and y as doubles.</summary>
        public static byte[] Sp(SampleGraph graph)
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                w.Write(Encoding.ASCII.GetBytes("SP stand-in (plain binary): Int32 point count, then x and y as doubles\n"));
                w.Write(graph.Points.Count);
                foreach (KeyValuePair<double, double> p in graph.Points)
                {
                    w.Write(p.Key);
                    w.Write(p.Value);
                }
                w.Flush();
                return ms.ToArray();
            }
        }
    }

    internal static class RtfReportWriter
    {
        private static string Escape(string text)
        {
            StringBuilder rtf = new StringBuilder();
            foreach (char c in text ?? string.Empty)
            {
                if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c == '\n') rtf.Append("\\line ");
                else if (c > 127) rtf.Append("\\u").Append((short)c).Append('?');
                else rtf.Append(c);
            }
            return rtf.ToString();
        }

        private static void Picture(StringBuilder rtf, Bitmap image)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                image.Save(ms, ImageFormat.Png);
                rtf.Append("{\\pict\\pngblip\\picw").Append(image.Width).Append("\\pich").Append(image.Height)
                   .Append("\\picwgoal").Append(image.Width * 15).Append("\\pichgoal").Append(image.Height * 15).Append("\r\n");
                rtf.Append(BitConverter.ToString(ms.ToArray()).Replace("-", "")).Append("}\\par\r\n");
            }
        }

        public static string Write(List<ReportBlock> blocks)
        {
            StringBuilder rtf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 DejaVu Sans;}}\\fs20\r\n");
            foreach (ReportBlock block in blocks)
            {
                if (block.Heading != null)
                    rtf.Append("{\\b\\fs24 ").Append(Escape(block.Heading)).Append("}\\par\r\n");
                if (block.Text != null)
                    rtf.Append(Escape(block.Text)).Append("\\par\r\n");
                if (block.Image != null)
                    Picture(rtf, block.Image);
                if (block.Table != null)
                    foreach (string[] row in Rows.Of(block.Table, true))
                        rtf.Append(Escape(string.Join("\t", row))).Append("\\par\r\n");
            }
            return rtf.Append("}\r\n").ToString();
        }
    }

    /// <summary>PDFsharp's fonts: Debian's DejaVu Sans (fonts-dejavu-core).</summary>
    internal class DejaVuFontResolver : IFontResolver
    {
        private const string Folder = "/usr/share/fonts/truetype/dejavu/";

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            return new FontResolverInfo(bold ? "DejaVuSans-Bold" : "DejaVuSans");
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(Folder + faceName + ".ttf");
        }
    }

    internal static class PdfReportWriter
    {
        private static readonly object fontLock = new object();
        private const double Margin = 40;

        public static void Write(List<ReportBlock> blocks, string file)
        {
            lock (fontLock)
            {
                if (!(GlobalFontSettings.FontResolver is DejaVuFontResolver))
                    GlobalFontSettings.FontResolver = new DejaVuFontResolver();
            }
            PdfDocument doc = new PdfDocument();
            doc.Info.Title = blocks.Select(b => b.Heading).FirstOrDefault(h => h != null) ?? "Report";
            XFont font = new XFont("DejaVu Sans", 9);
            XFont bold = new XFont("DejaVu Sans", 12, XFontStyleEx.Bold);
            PdfPage page = null;
            XGraphics gfx = null;
            double y = 0;
            Action<double> room = height =>
            {
                if (page == null || y + height > page.Height.Point - Margin)
                {
                    if (gfx != null) gfx.Dispose();
                    page = doc.AddPage();
                    gfx = XGraphics.FromPdfPage(page);
                    y = Margin;
                }
            };
            Action<string, XFont> line = (text, f) =>
            {
                room(f.Size * 1.5);
                gfx.DrawString(text, f, XBrushes.Black, new XRect(Margin, y, page.Width.Point - 2 * Margin, f.Size * 1.5), XStringFormats.TopLeft);
                y += f.Size * 1.5;
            };
            foreach (ReportBlock block in blocks)
            {
                if (block.Heading != null)
                    line(block.Heading, bold);
                if (block.Text != null)
                    line(block.Text, font);
                if (block.Image != null)
                {
                    double width = Math.Min(block.Image.Width * 0.5, 500);
                    double height = block.Image.Height * width / block.Image.Width;
                    room(height + 6);
                    using (MemoryStream ms = new MemoryStream())
                    {
                        block.Image.Save(ms, ImageFormat.Png);
                        ms.Position = 0;
                        using (XImage image = XImage.FromStream(ms))
                            gfx.DrawImage(image, Margin, y, width, height);
                    }
                    y += height + 6;
                }
                if (block.Table != null)
                    foreach (string[] row in Rows.Of(block.Table, true))
                        line(string.Join("   ", row), font);
            }
            if (gfx != null) gfx.Dispose();
            if (doc.PageCount == 0) doc.AddPage();
            doc.Save(file);
        }
    }
}

// Stand-in for the suite's Dralaren.GarmeNex.Support library: string tables, settings, paths,
// audit trail and e-signature (plain), and the base of the report data sources.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Security.Cryptography;
using System.Windows.Forms;
using Dralaren.GarmeNex.MSInterfaces;

namespace Dralaren.GarmeNex.Support
{
    /// <summary>The strings of a module's "Strings" resources, looked up by the id's number.</summary>
    public class ModuleLocalString
    {
        private readonly ResourceManager resources;
        private readonly CultureInfo culture;

        public ModuleLocalString(Module module) : this(module, null) { }

        public ModuleLocalString(Module module, string culture)
        {
            this.culture = culture == null ? CultureInfo.CurrentUICulture : new CultureInfo(culture);
            Assembly assembly = module.Assembly;
            foreach (string name in assembly.GetManifestResourceNames())
            {
                if (name == "Strings.resources" || name.EndsWith(".Strings.resources"))
                {
                    resources = new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly);
                    break;
                }
            }
        }

        public string LString(ValueType id)
        {
            return LString(id, string.Empty);
        }

        public string LString(ValueType id, string defaultText)
        {
            string text = null;
            if (resources != null)
            {
                try
                {
                    text = resources.GetString(Convert.ToInt32(id).ToString(CultureInfo.InvariantCulture), culture);
                }
                catch (MissingManifestResourceException)
                {
                }
            }
            return text ?? defaultText;
        }
    }

    /// <summary>The host program's appSettings; the host may change a value while it runs.</summary>
    public static class Settings
    {
        public static readonly Dictionary<string, string> Changed = new Dictionary<string, string>();

        public static string Get(string key)
        {
            string value;
            if (Changed.TryGetValue(key, out value))
                return value;
            return ConfigurationManager.AppSettings[key] ?? string.Empty;
        }

        public static bool IsOn(string key)
        {
            bool on;
            return bool.TryParse(Get(key), out on) && on;
        }

        /// <summary>The folder configured under the key, rooted in the host program's folder.</summary>
        public static string Folder(string key)
        {
            return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Get(key)));
        }
    }

    public static class PECommandEnabler
    {
        public static bool IsEnhancedSecurity { get { return Settings.IsOn("EnhancedSecurity"); } }

        /// <summary>Plain: the permissions named in the GrantedPermissions setting are granted.</summary>
        public static bool CanRunWithPermission(Permissions permission)
        {
            return Array.IndexOf(Settings.Get("GrantedPermissions").Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries), permission.ToString()) >= 0;
        }
    }

    public static class PEExecutionEnvironment
    {
        public static bool TouchExecution { get { return Settings.IsOn("TouchExecution"); } }
    }

    public static class SupportMethods
    {
        /// <summary>E-mail counts as configured when an e-mail folder is set.</summary>
        public static bool IsEmailConfigured(IMSHost host)
        {
            return Settings.Get("EmailFolder").Length > 0;
        }

        public static void TimeNow(out string localeTimeStamp, out string milliseconds, out DateTime localTimeStamp)
        {
            localTimeStamp = DateTime.Now;
            localeTimeStamp = localTimeStamp.ToString(CultureInfo.CurrentCulture);
            milliseconds = localTimeStamp.Millisecond.ToString("000");
        }
    }

    public static class Locations
    {
        /// <summary>The name in the report-template folder.</summary>
        public static string ReportTemplatePath(string name)
        {
            return Path.Combine(Settings.Folder("ReportTemplateFolder"), name);
        }
    }

    public enum AppConfigKeys
    {
        DefaultOutputFolderReports,
        DefaultOutputFolderSpectra,
        DefaultOutputFolderExport,
        DefaultLogoFolder
    }

    public static class FileMgr
    {
        /// <summary>A relative path is rooted in the folder configured under the key's name, unless it names
        /// that folder or one under it from the host program's folder; "" stays "".</summary>
        public static string GetRootedPath(string path, AppConfigKeys key)
        {
            if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path))
                return path ?? string.Empty;
            string folder = Settings.Folder(key.ToString()), fromHost = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path));
            if ((fromHost + Path.DirectorySeparatorChar).StartsWith(folder + Path.DirectorySeparatorChar))
                return fromHost;
            return Path.Combine(folder, path);
        }

        public static bool GetRootedPath(string path, AppConfigKeys key, ref string rooted)
        {
            try
            {
                rooted = GetRootedPath(path, key);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }

    public enum SignaturePoints { ProcessParameterSigning }
    public enum PESignResult { PE_OK, PE_CANCEL }
    public enum AuditPoint { ParameterSetupWrite, PluginParameterSigning }
    public enum AuditType { TransformCancelled, FileReport }
    public enum Permissions { EditMethod, EditPrintSubset }
    /// <summary>Readers know only 0 (csv) and 1 (xls).</summary>
    public enum ReadyCheckExportResultFormat { Pdf = 0 }

    /// <summary>Plain audit trail and e-signature: the log is a text file, the signer comes from the settings.</summary>
    public static class PEAudit
    {
        public const string NameSeperator = ";";

        public static string trim(string text, string separator)
        {
            return text.EndsWith(separator) ? text.Substring(0, text.Length - separator.Length) : text;
        }

        /// <summary>PE_OK with the signer set in the settings; a cancel where none is set.</summary>
        public static PESignResult Sign(SignaturePoints point, ref string user, ref string reason, ref string comment)
        {
            string signer = Settings.Get("SignerUserID");
            if (signer.Length == 0)
                return PESignResult.PE_CANCEL;
            user = signer;
            reason = Settings.Get("SignReason");
            comment = Settings.Get("SignComment");
            return PESignResult.PE_OK;
        }

        public static string TimeZoneDisplayString(DateTime localTimeStamp, string milliseconds, string localeTimeStamp)
        {
            return localeTimeStamp + "." + milliseconds + " " + TimeZoneInfo.Local.StandardName;
        }

        public static void AuditFileReport(AuditPoint point, string name, string file, string user, string reason,
            string comment, DateTime localTimeStamp, string localeTimeStamp, string milliseconds)
        {
            Append(string.Join("\t", point, name, file, user, reason, comment, localeTimeStamp));
        }

        public static void AuditMacroRun(AuditPoint point, AuditType type, string name, string detail)
        {
            Append(string.Join("\t", point, type, name, detail, DateTime.Now.ToString(CultureInfo.InvariantCulture)));
        }

        private static void Append(string line)
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Settings.Get("AuditLog"));
            Directory.CreateDirectory(Path.GetDirectoryName(log));
            File.AppendAllText(log, line + Environment.NewLine);
        }
    }

    /// <summary>Secured files keep the MD5 of their content in a file beside them (path + ".md5").</summary>
    public class ESFileSecurity
    {
        public static string MD5Of(string path)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream fs = File.OpenRead(path))
                return BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", "");
        }

        public static void WriteMD5File(string path)
        {
            File.WriteAllText(path + ".md5", MD5Of(path));
        }

        /// <summary>Checks the MD5 kept with a secured file and writes a plain copy; returns its path.</summary>
        public string RestoreMD5File(string path)
        {
            if (File.ReadAllText(path + ".md5").Trim() != MD5Of(path))
                throw new IOException("The secured file has been changed: " + path);
            string ext = Path.GetExtension(path).ToLowerInvariant() == ".spdf" ? ".pdf" : ".rtf";
            string plain = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(path) + ext);
            File.Copy(path, plain, true);
            return plain;
        }
    }

    public static class DrawingControl
    {
        public static void SuspendDrawing(Control control) { if (control != null) control.SuspendLayout(); }
        public static void ResumeDrawing(Control control) { if (control != null) control.ResumeLayout(); }
    }

    public static class ProductInfo
    {
        public const string SecurityManagerAppID = "MSOutputProcess";
    }

    public static class ProcessStepParameterIDs
    {
        public const string ProcessID = "ProcessID";
        public const string Name = "Name";
        public const string Value = "Value";
    }

    public static class ProcessChainExecutionErrors
    {
        public const string Table = "ChainExecutionErrors";
        public const string StepIndex = "StepIndex";
        public const string StepName = "StepName";
        public const string Error = "Error";
    }

    public static class ReadyCheckResultIDs
    {
        public const string DataSetName = "ReadyCheckResults";
    }

    /// <summary>Plain (a renderer): a titled blank image of the asked size.</summary>
    public class GraphOutput
    {
        public GraphOutput(string title, int width, int height)
        {
            Title = title;
            Image = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            using (Graphics g = Graphics.FromImage(Image))
            {
                g.Clear(Color.White);
                g.DrawRectangle(Pens.Black, 0, 0, Image.Width - 1, Image.Height - 1);
                g.DrawString(title ?? string.Empty, SystemFonts.DefaultFont, Brushes.Black, 4, 4);
            }
        }

        public string Title { get; }
        public Bitmap Image { get; }

        public override string ToString() { return "[" + Title + "]"; }
    }
}

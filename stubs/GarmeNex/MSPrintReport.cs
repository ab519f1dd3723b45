// Stand-in for the suite's Dralaren.GarmeNex.MSPrintReport library: the report and export services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Dralaren.GarmeNex.MSInterfaces;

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

    public abstract class ReportServiceProvider
    {
        protected readonly IMSTransformUIOutputSupport outputStep;
        protected readonly string path;
        protected readonly string template;
        protected readonly List<string> spectrumIDs;

        protected ReportServiceProvider(IMSTransformUIOutputSupport outputStep, string path, string template, List<string> spectrumIDs)
        {
            this.outputStep = outputStep;
            this.path = path;
            this.template = template;
            this.spectrumIDs = spectrumIDs;
        }

        public bool HasDataSource { get { return false; } }
        public bool GenerateReport(List<string> errors, ArrayList sections, string logo) { return false; }
        public bool SaveReport(List<string> errors) { return false; }
        public bool PrintReport(List<string> errors) { return false; }
        public bool EmailReport(List<string> errors, IMSHost host) { return false; }
    }

    public class PEExportSpectraServiceProvider
    {
        public PEExportSpectraServiceProvider(IMSHost host, IMSTransformUIOutputSupport step, string path,
            List<string> spectrumIDs, SpectrumExportFormats format, bool overwrite) { }

        public bool ExportSpectrum(List<string> errors) { return false; }
    }

    public class PEExportResultsServiceProvider
    {
        public PEExportResultsServiceProvider(IMSHost host, IMSTransformUIOutputSupport step, string path,
            List<string> spectrumIDs, ResultExportFormats format, bool overwrite) { }

        public bool ExportResultToFolder(List<string> errors) { return false; }
        public bool ExportResultToFile(List<string> errors) { return false; }
    }

    public class PEExportReadyCheckServiceProvider
    {
        public PEExportReadyCheckServiceProvider(DataTable table, string fileName, ResultExportFormats format, bool append) { }

        public bool ExportResultToFolder(List<string> errors) { return false; }
    }
}

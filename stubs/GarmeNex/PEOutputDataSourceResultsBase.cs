// Stand-in for the suite's Dralaren.GarmeNex.Support.PEOutputDataSourceResultsBase: the base of the
// data sources that the report engine reads.
using System;
using System.Collections.Generic;
using System.Data;
using AxGSGRAPH32Lib;
using Dralaren.GarmeNex.MSInterfaces;

namespace Dralaren.GarmeNex.Support
{
    public class PEOutputDataSourceResultsBase : IMSOutputSupport
    {
        protected IMSHost host;
        protected IMSGraph parent;
        protected List<NamedIDSet2C1I> spectra;
        protected IMSTransformUI processTransformUI;
        protected IMSTransformUI chainTransformUI;
        protected int width = 600;
        protected int height = 400;
        protected int renderObjectType;
        private readonly string[] sign = new string[5];

        public PEOutputDataSourceResultsBase() { }

        public PEOutputDataSourceResultsBase(IMSHost host, IMSGraph parent, List<NamedIDSet2C1I> spectra,
            IMSTransformUI processTransformUI, IMSTransformUI chainTransformUI, string signerLoginID,
            string signReason, string signComment, string signLocalTime, string signAuditPoint)
        {
            this.host = host;
            this.parent = parent;
            this.spectra = spectra;
            this.processTransformUI = processTransformUI;
            this.chainTransformUI = chainTransformUI;
            sign = new[] { signerLoginID, signReason, signComment, signLocalTime, signAuditPoint };
        }

        /// <summary>The signature values, as the report's signature section shows them.</summary>
        public string Signature
        {
            get { return string.Format("Signed by: {0}; Reason: {1}; Comment: {2}; Time: {3}", sign[0], sign[1], sign[2], sign[3]); }
        }

        public virtual string StepHeader { get { return string.Empty; } }
        public virtual GraphOutput UserGraphOutput { get { return null; } }
        public virtual GraphOutput CompareGraphOutput { get { return null; } }
        public virtual GraphOutput SearchGraphOutput { get { return null; } }
        public virtual GraphOutput PeakTableGraphOutput { get { return null; } }
        public virtual GraphOutput QuantGraphOutput { get { return null; } }
        public virtual GraphOutput QualitativeGraphOutput { get { return null; } }

        /// <summary>The sample's spectrum graph.</summary>
        protected GraphOutput GraphOutput
        {
            get
            {
                IMSGraphProcessResults results = parent as IMSGraphProcessResults;
                return results == null ? null : results.LoadGraphOutput("SpectrumGraph", width, height, renderObjectType) as GraphOutput;
            }
        }

        protected GraphOutput MakeGraphOutput(AxGsgraph32 graph, int width, int height, int renderObjectType)
        {
            return graph == null ? null : new GraphOutput(graph.Name, width, height);
        }

        /// <summary>A new table of the rows that pass the filter, in the sort's order.</summary>
        protected DataTable FilteredTable(DataTable table, string filter, string sort)
        {
            DataTable result = table.Clone();
            foreach (DataRow row in table.Select(filter, sort))
                result.ImportRow(row);
            return result;
        }
    }
}

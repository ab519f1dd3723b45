/*
 * Exposes the parent graph's named process results as DataTables for report output. Each property
 * casts the base class's parent to IMSGraphProcessResults and looks up one result by name:
 * Compare, Search, Quant, Qualitative or PeakTable. It then either returns one of that result's
 * tables or builds a new table from it. The Quant path pivots detail rows into columns and also
 * builds a matching column layout from visibility rules held by a storage plugin on host. The peak
 * table path flattens name-value detail rows into one row per peak. No state is kept between
 * reads, so every get recomputes from parent.
 */
using System;
using System.Collections.Generic;
using Dralaren.GarmeNex.Support;
using Dralaren.GarmeNex.MSInterfaces;
using System.Data;
using Dralaren.GarmeNex.MSQuantProcess;

namespace Dralaren.GarmeNex.MSOutputProcess
{
    /// <summary>
    /// Part of the output process providing data sources.
    /// </summary>
    internal class PEOutputDataSourceReportOutput : PEOutputDataSourceGraphControlsDisplayBase
    {
        #region Constructors

        /// <summary>
        /// Main constructor.
        /// </summary>
        public PEOutputDataSourceReportOutput()
        {
        }
        /// <summary>
        /// Main constructor.
        /// </summary>
        public PEOutputDataSourceReportOutput(IMSHost host, IMSGraph parent, List<NamedIDSet2C1I> spectra
            , IMSTransformUI processTransformUI, IMSTransformUI chainTransformUI
            , string signerLoginID, string signReason, string signComment, string signLocalTime, string signAuditPoint)
            : base(host, parent, spectra, processTransformUI, chainTransformUI, signerLoginID, signReason, signComment, signLocalTime, signAuditPoint)
        {
        }
        #endregion
        /// <summary>
        /// Compare output data.
        /// </summary>
        public DataTable CompareBestHits 
        {
            // Returns the CompareBestHits table of the Compare result. It returns null when parent
            // does not implement IMSGraphProcessResults or has no result under that name.
            get
            {
                DataTable dataTable = null;
                // The as cast yields null instead of throwing when parent is another kind of
                // graph, and the check below turns that into a null return.
                IMSGraphProcessResults graphResults = (parent as IMSGraphProcessResults);
                if (graphResults != null)
                {
                    String name = "Compare";
                    // The process name is the lookup key. Compare serves both CompareBestHits and
                    // CompareDetails, which differ only in the table name they read.
                    IMSProcessResult processResult = graphResults.ProcessResult(name);
                    if (processResult != null)
                    {
                        dataTable = processResult.Result.Tables["CompareBestHits"];
                    }
                }
                return dataTable;
            }
        }
        /// <summary>
        /// Compare output data.
        /// </summary>
        public DataTable CompareDetails
        {
            // Same lookup as CompareBestHits, reading the CompareDetails table of the same Compare
            // result.
            get
            {
                DataTable dataTable = null;
                IMSGraphProcessResults graphResults = (parent as IMSGraphProcessResults);
                if (graphResults != null)
                {
                    String name = "Compare";
                    IMSProcessResult processResult = graphResults.ProcessResult(name);
                    if (processResult != null)
                    {
                        dataTable = processResult.Result.Tables["CompareDetails"];
                    }
                }
                return dataTable;
            }
        }
        /// <summary>
        /// Search output data.
        /// </summary>
        public DataTable SearchBestHits
        {
            // Reads the SearchBestHits table of the result named Search, with null for a missing
            // parent interface or result.
            get
            {
                DataTable dataTable = null;
                IMSGraphProcessResults graphResults = (parent as IMSGraphProcessResults);
                if (graphResults != null)
                {
                    String name = "Search";
                    IMSProcessResult processResult = graphResults.ProcessResult(name);
                    if (processResult != null)
                    {
                        dataTable = processResult.Result.Tables["SearchBestHits"];
                   }
                }
                return dataTable;
            }
        }
        /// <summary>
        /// Search output data.
        /// </summary>
        public DataTable SearchDetails
        {
            // Reads the SearchDetails table from the same Search result that SearchBestHits uses.
            get
            {
                DataTable dataTable = null;
                IMSGraphProcessResults graphResults = (parent as IMSGraphProcessResults);
                if (graphResults != null)
                {
                    String name = "Search";
                    IMSProcessResult processResult = graphResults.ProcessResult(name);
                    if (processResult != null)
                    {
                        dataTable = processResult.Result.Tables["SearchDetails"];
                    }
                }
                return dataTable;
            }
        }
        /// <summary>
        /// Quant output data.
        /// </summary>
        public DataTable QuantResults
        {
            // Pivots the Quant result into one row per QuantResults row. The twelve fixed fields
            // are copied from the result row, and each matching QuantDetails row becomes a column
            // holding its RenderedValue. Unlike the pass-through getters it never returns null.
            // Without a parent result or a Quant result, the table comes back with no columns and
            // no rows.
            get
            {
                // A new table is built on every read, so each get repeats the whole pivot. A
                // caller needing it twice should keep the returned table.
                DataTable tbOutputResults = new DataTable("QuantOutputResultsTable");
                // Any exception ends the build, and the table is returned with the columns and
                // rows added before the failure.
                try
                {
                    IMSGraphProcessResults graphResults = (parent as IMSGraphProcessResults);
                    if (graphResults != null)
                    {
                        String name = "Quant";
                        IMSProcessResult processResult = graphResults.ProcessResult(name);
                        if (processResult != null)
                        {
                            // The caption bases map fixed column names to display captions.
                            // MakeOutputResultColumns applies them only when it creates the fixed
                            // columns.
                            Dictionary<string, string> columnCaptions = processResult.SummaryReportColumnCaptionBases;
                            DataTable tbResults = processResult.Result.Tables["QuantResults"];
                            // Example: take result rows with RowID 4 and 9. If row 4's details map
                            // to column names A and B and row 9's to B and C, the output has two
                            // rows and columns A, B and C, and row 4 holds DBNull in C, which was
                            // added after it.
                            for (int i = 0; i < tbResults.Rows.Count; i++)
                            {
                                DataRow rowResult = tbResults.Rows[i];
                                DataTable tbDetails = processResult.Result.Tables["QuantDetails"];
                                // RowID is unboxed straight to int, so the QuantResults table must
                                // store it as Int32, or the cast throws and the build stops.
                                int rowID = (int)rowResult["RowID"];
                                // The RowID is written unquoted, so the filter compares it as a
                                // number against the details' RowID column.
                                string sFilter = string.Format("RowID = {0}", rowID);
                                DataTable tbDetailsFiltered = FilteredTable(tbDetails, sFilter, string.Empty);
                                // Called once for each result row, but the fixed columns are added
                                // only on the first call. Detail property columns are added when a
                                // row brings a column name not yet in the table.
                                MakeOutputResultColumns(tbDetailsFiltered, tbOutputResults, columnCaptions);
                                // The row is created after the columns are extended, so it already
                                // has every property column this result row needs.
                                DataRow rowOutputResult = tbOutputResults.NewRow();
                                // PopulateResultTable computes column names with the same call as
                                // MakeOutputResultColumns. That shared naming is what puts each
                                // value under the column made for it.
                                PopulateResultTable(rowResult, tbDetailsFiltered, rowOutputResult);
                                tbOutputResults.Rows.Add(rowOutputResult);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

                return tbOutputResults;
            }
        }
        /// <summary>
        /// Quant output data.
        /// </summary>
        public DataTable QuantDetails
        {
            // Returns the unpivoted QuantDetails table, the source that QuantResults filters by
            // RowID, with one row per detail entry.
            get
            {
                DataTable dataTable = null;
                IMSGraphProcessResults graphResults = (parent as IMSGraphProcessResults);
                if (graphResults != null)
                {
                    String name = "Quant";
                    IMSProcessResult processResult = graphResults.ProcessResult(name);
                    if (processResult != null)
                    {
                        dataTable = processResult.Result.Tables["QuantDetails"];
                    }
                }
                return dataTable;
            }
        }
        /// <summary>
        /// Qualitative output data.
        /// </summary>
        public DataTable QualitativeResults
        {
            // Reads the QualitativeResults table of the result named Qualitative, or null when
            // parent or result is missing.
            get
            {
                DataTable dataTable = null;
                IMSGraphProcessResults graphResults = (parent as IMSGraphProcessResults);
                if (graphResults != null)
                {
                    String name = "Qualitative";
                    IMSProcessResult processResult = graphResults.ProcessResult(name);
                    if (processResult != null)
                    {
                        dataTable = processResult.Result.Tables["QualitativeResults"];
                    }
                }
                return dataTable;
            }
        }
        /// <summary>
        /// Qualitative output data.
        /// </summary>
        public DataTable QualitativeDetails
        {
            // Reads the QualitativeDetails table from the same Qualitative result as
            // QualitativeResults.
            get
            {
                DataTable dataTable = null;
                IMSGraphProcessResults graphResults = (parent as IMSGraphProcessResults);
                if (graphResults != null)
                {
                    String name = "Qualitative";
                    IMSProcessResult processResult = graphResults.ProcessResult(name);
                    if (processResult != null)
                    {
                        dataTable = processResult.Result.Tables["QualitativeDetails"];
                    }
                }
                return dataTable;
            }
        }
        /// <summary>
        /// Quant columns.
        /// </summary>
        public DataTable QuantColumns
        {
            // Builds a column layout for the pivoted quant output. For each QuantResults row it
            // adds layout rows for three fixed keys and for each property the visibility rules
            // mark visible for that row's method algorithm. Every layout row is tagged with the
            // row's QuantID.
            get
            {
                DataTable tbLayout = null;
                try
                {
                    // The plugin is cast with as, so a missing plugin or one that is not
                    // IMSDataStorage gives null. The property then returns null rather than an
                    // empty layout.
                    IMSDataStorage dsDataStorage = host.FindPlugin("59e77e29-f9e9-11da-99d7-00142250015e") as IMSDataStorage;
                    if (dsDataStorage != null)
                    {
                        // These twelve columns are the schema AddQuantColumnLayoutRow writes into,
                        // so a column renamed here must be renamed there as well.
                        tbLayout = new DataTable();
                        tbLayout.Columns.Add(new DataColumn("key", typeof(string)));
                        tbLayout.Columns.Add(new DataColumn("name", typeof(string)));
                        tbLayout.Columns.Add(new DataColumn("visible", typeof(bool)));
                        tbLayout.Columns.Add(new DataColumn("width", typeof(int)));
                        tbLayout.Columns.Add(new DataColumn("minWidth", typeof(int)));
                        tbLayout.Columns.Add(new DataColumn("maxWidth", typeof(int)));
                        tbLayout.Columns.Add(new DataColumn("repeat", typeof(bool)));
                        tbLayout.Columns.Add(new DataColumn("postfix", typeof(bool)));
                        tbLayout.Columns.Add(new DataColumn("height", typeof(int)));
                        tbLayout.Columns.Add(new DataColumn("lookup", typeof(bool)));
                        tbLayout.Columns.Add(new DataColumn("multiple", typeof(bool)));
                        tbLayout.Columns.Add(new DataColumn("rowID", typeof(string)));
                        // The visibility rules are filtered per method algorithm in the loop
                        // below. If this call returns null, the Select throws and the catch
                        // returns the layout with only the rows added so far.
                        DataTable tbLayoutRules = dsDataStorage.GetDataTable(QuantsIDs.QuantVisibilityTable);
                        DataTable tbQuantResults = null;
                        IMSGraphProcessResults graphResults = (parent as IMSGraphProcessResults);
                        if (graphResults != null)
                        {
                            String name = "Quant";
                            IMSProcessResult processResult = graphResults.ProcessResult(name);
                            if (processResult != null)
                            {
                                tbQuantResults = processResult.Result.Tables["QuantResults"];
                            }
                        }
                        // Without a Quant result the layout keeps its twelve columns but has no
                        // rows.
                        if (tbQuantResults != null)
                        {
                            // Example: two result rows whose algorithms each have three visible
                            // rules give 2 × (3 + 3) = 12 layout rows. The keys repeat per quant
                            // and are told apart by the rowID column.
                            for (int i = 0; i < tbQuantResults.Rows.Count; i++)
                            {
                                // The layout's rowID column receives the QuantID value, not the
                                // RowID used by QuantResults.
                                string quantID = tbQuantResults.Rows[i]["QuantID"].ToString();
                                AddQuantColumnLayoutRow(tbLayout, "SampleNameID", true, quantID);
                                AddQuantColumnLayoutRow(tbLayout, "MethodName", true, quantID);
                                AddQuantColumnLayoutRow(tbLayout, "PropertyValue", true, quantID);
                                // The last row is the PropertyValue row just added. It is the only
                                // row whose multiple flag ends up true, since
                                // AddQuantColumnLayoutRow always writes false.
                                tbLayout.Rows[tbLayout.Rows.Count - 1]["multiple"] = (bool)true;
                                // Look for the particular Quant Method
                                string methodType = Convert.ToInt32(tbQuantResults.Rows[i]["MethodAlgorithm"]).ToString();
                                // The algorithm is formatted into the filter as its number, with no
                                // quotes, whether the results hold it as a number or as its enum.
                                string sFilter3 = string.Format("MethodAlgorithm = {0}", methodType);
                                // The layout key for each rule is the QuantPropertyID enum name,
                                // which AddQuantColumnLayoutRow also matches against its lookup
                                // list.
                                foreach (DataRow row in tbLayoutRules.Select(sFilter3))
                                {
                                    // Both fields are unboxed directly, so the rules table must
                                    // hold Visibility as a bool and PropertyID as a value that
                                    // unboxes to QuantPropertyID. Otherwise the catch ends the
                                    // build.
                                    bool bVisibility = (bool)row[QuantsIDs.Visibility];
                                    QuantPropertyID stProp = (QuantPropertyID)row[QuantsIDs.PropertyID];
                                    if (bVisibility)
                                    {
                                        // bVisibility is always true at this point, so every rule
                                        // row added is marked visible, and rules set to false add
                                        // nothing.
                                        AddQuantColumnLayoutRow(tbLayout, stProp.ToString(), bVisibility, quantID);
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
                return tbLayout;
            }
        }
        /// <summary>
        /// Returns a data table built from only the 'ProcessID == 1' rows.
        /// </summary>
        public DataTable PeakTableResults
        {
            // Returns a new table with the PeakTable schema, holding copies of the rows whose
            // ProcessID is 1. It returns null, not an empty table, when the result is missing or
            // no row matches.
            get
            {
                DataTable dataTable = null;
                IMSGraphProcessResults graphResults = (parent as IMSGraphProcessResults);
                if (graphResults != null)
                {
                    // this is the LexCode for the Peak Table chart.
                    String name = "PeakTable";
                    IMSProcessResult processResult = graphResults.ProcessResult(name);
                    if (processResult != null)
                    {
                        int ROW_TO_RETURN = 1;
                        // One PeakTable holds both groups. ProcessID 1 rows feed PeakTableDetails
                        // and ProcessID 0 rows feed PeakAreaHeightResults.
                        DataTable tableSource = processResult.Result.Tables["PeakTable"];
                        // The value is quoted, so the filter gives a string literal that the
                        // DataTable expression compares against the ProcessID column.
                        string sFilter = string.Format("{0} = '{1}'", "ProcessID", ROW_TO_RETURN);
                        // grab the rows to return based off the filter.
                        DataRow[] rows = tableSource.Select(sFilter);
                        // only continue if we have rows.
                        if (rows.Length > 0)
                        {
                            // Clone takes the columns and constraints without rows. The loop then
                            // adds new rows through ItemArray, so setting a cell in a returned row
                            // leaves the source row unchanged.
                            dataTable = tableSource.Clone();
                            // add a copy of the desired rows to the return table.
                            for (int i = 0; i < rows.Length; i++)
                            {
                                DataRow insertRow = dataTable.NewRow();
                                insertRow.ItemArray = rows[i].ItemArray;
                                dataTable.Rows.Add(insertRow);
                            }
                        }
                    }
                }
                return dataTable;
            }
        }
        /// <summary>
        /// Returns a data table built from the results of PeakTableResults joined with PeakTableColumns.
        /// </summary>
        public DataTable PeakTableDetails
        {
            // Flattens the ProcessID 1 rows and the PeakTableColumns name-value table into one row
            // per peak. It returns null when PeakTableResults is null.
            get
            {
                DataTable dataTable = null;
                IMSGraphProcessResults graphResults = (parent as IMSGraphProcessResults);
                if (graphResults != null)
                {
                    // this is the LexCode for the Peak Table chart.
                    String name = "PeakTable";
                    IMSProcessResult processResult = graphResults.ProcessResult(name);
                    if (processResult != null)
                    {
                        // Reading PeakTableResults repeats the parent lookup and copies the rows
                        // again. The null check covers both a missing result and the case where no
                        // ProcessID 1 rows exist.
                        DataTable results = PeakTableResults;
                        if (results != null)
                        {
                            DataTable columns = processResult.Result.Tables["PeakTableColumns"];
                            dataTable = MakePeakTableDetails(results, columns);
                        }
                    }
                }
                return dataTable;
            }
        }
        /// <summary>
        /// Returns a data table built from only the 'ProcessID == 0' rows.
        /// </summary>
        public DataTable PeakAreaHeightResults
        {
            // Same copy as PeakTableResults, but it keeps the rows whose ProcessID is 0, again
            // returning null when none match.
            get
            {
                DataTable dataTable = null;
                IMSGraphProcessResults graphResults = (parent as IMSGraphProcessResults);
                if (graphResults != null)
                {
                    // this is the LexCode for the Peak Table chart.
                    String name = "PeakTable";
                    IMSProcessResult processResult = graphResults.ProcessResult(name);
                    if (processResult != null)
                    {
                        int ROW_TO_RETURN = 0;
                        DataTable tableSource = processResult.Result.Tables["PeakTable"];
                        string sFilter = string.Format("{0} = '{1}'", "ProcessID", ROW_TO_RETURN);
                        // grab the rows to return based off the filter.
                        DataRow[] rows = tableSource.Select(sFilter);
                        // only continue if we have rows.
                        if (rows.Length > 0)
                        {
                            dataTable = tableSource.Clone();
                            // add a copy of the desired rows to the return table.
                            for (int i = 0; i < rows.Length; i++)
                            {
                                DataRow insertRow = dataTable.NewRow();
                                insertRow.ItemArray = rows[i].ItemArray;
                                dataTable.Rows.Add(insertRow);
                            }
                        }
                    }
                }
                return dataTable;
            }
        }
        /// <summary>
        /// Returns a data table built from the results of PeakAreaHeightResults joined with PeakTableColumns.
        /// </summary>
        public DataTable PeakAreaHeightDetails
        {
            get
            {
                DataTable dataTable = null;
                IMSGraphProcessResults graphResults = (parent as IMSGraphProcessResults);
                if (graphResults != null)
                {
                    // this is the LexCode for the Peak Table chart.
                    String name = "PeakTable";
                    IMSProcessResult processResult = graphResults.ProcessResult(name);
                    if (processResult != null)
                    {
                        // Like PeakTableDetails, but built on the ProcessID 0 rows, and the output
                        // columns come from the detail names instead of a fixed X and Y pair.
                        DataTable results = PeakAreaHeightResults;
                        if (results != null)
                        {
                            DataTable columns = processResult.Result.Tables["PeakTableColumns"];
                            dataTable = MakePeakAreaHeightDetails(results, columns);
                        }
                    }
                }
                return dataTable;
            }
        }
        #region Private methods
        /// <summary>
        /// Appends one layout row with fixed defaults: empty name, width 20 within 10 to 100,
        /// height 12, repeat off, postfix on and multiple off. Only the lookup flag depends on the
        /// key, while visibility and quantID come from the caller. A failure, such as the table
        /// lacking one of the twelve columns, is caught before Rows.Add, so nothing is added.
        /// </summary>
        private void AddQuantColumnLayoutRow(DataTable tbQuantLayout, string key, bool visibility, string quantID)
        {
            try
            {
                string name = "";
                int width = 20;
                int minWidth = 10;
                int maxWidth = 100;
                bool repeat = false;
                bool postfix = true;
                int height = 12;
                bool lookup = false;
                bool multiple = false;
                // The switch compares the key exactly and case-sensitively. For example,
                // PropertyValue gets lookup true, while SampleNameID and MethodName keep false. An
                // enum name from the visibility rules gets lookup only if it equals one of these
                // labels.
                switch (key)
                {
                    case "RenderedValue":
                    case "MethodRMSError":
                    case "MethodP2PError":
                    case "MethodTotalMDistance":
                    case "MethodResidualRatio":
                    case "MethodFValue":
                    case "MethodPercentVariance":
                    case "PropertyRMSError":
                    case "PropertyP2PError":
                    case "PropertyMDistance":
                    case "PropertyResidualRatio":
                    case "PropertyPredictionError":
                    case "PropertyValue":
                    case "PropertyUnits":
                    case "Pathlength":
                    case "BiasCorrection":
                    case "QuantCFixedValue":
                    case "QuantCUseReferenceCheckState":
                    case "QuantCUseFixedValueCheckState":
                    case "QuantCNormalization":
                    case "MethodResidualSpectrum":
                    case "MethodCalculatedSpectrum":
                    case "PropertyResidualSpectrum":
                    case "PropertyCalculatedSpectrum":
                        lookup = true;
                        break;
                    default:
                        break;
                }
                DataRow tbLayoutRow = tbQuantLayout.NewRow();
                tbLayoutRow["key"] = key;
                tbLayoutRow["name"] = name;
                tbLayoutRow["visible"] = visibility;
                tbLayoutRow["width"] = width;
                tbLayoutRow["minWidth"] = minWidth;
                tbLayoutRow["maxWidth"] = maxWidth;
                tbLayoutRow["repeat"] = repeat;
                tbLayoutRow["postfix"] = postfix;
                tbLayoutRow["height"] = height;
                tbLayoutRow["lookup"] = lookup;
                tbLayoutRow["multiple"] = multiple;
                tbLayoutRow["rowID"] = quantID;
                tbQuantLayout.Rows.Add(tbLayoutRow);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Grows the shared output table in two steps. On the first call it adds twelve fixed
        /// columns, all string except MethodAlgorithm (QuantAlgorithmType) and Order (int). On
        /// every call it adds a string column for each property column name in the given details
        /// that the table does not have yet.
        /// </summary>
        private void MakeOutputResultColumns(DataTable tbDetails, DataTable tbOutputResults, Dictionary<string, string> columnCaptions)
        {
            try
            {
                // An empty column set marks the first call, so the fixed columns and their
                // captions are made once. Later calls go straight to the property columns.
                if(tbOutputResults.Columns.Count == 0)
                {
                    tbOutputResults.Columns.Add("RowID", typeof(string));
                    tbOutputResults.Columns.Add("SampleNameID", typeof(string));
                    tbOutputResults.Columns.Add("SampleDescription", typeof(string));
                    tbOutputResults.Columns.Add("MethodInstanceID", typeof(string));
                    tbOutputResults.Columns.Add("MethodAlgorithm", typeof(QuantAlgorithmType));
                    tbOutputResults.Columns.Add("MethodDescription", typeof(string));
                    tbOutputResults.Columns.Add("MethodFolder", typeof(string));
                    tbOutputResults.Columns.Add("MethodName", typeof(string));
                    tbOutputResults.Columns.Add("ProcessChainID", typeof(string));
                    tbOutputResults.Columns.Add("ProcessChainRunID", typeof(string));
                    tbOutputResults.Columns.Add("Order", typeof(int));
                    tbOutputResults.Columns.Add("ExecutionSummary", typeof(string));
                    // Replaces the default caption with the caption base supplied.
                    for (int i = 0; i < tbOutputResults.Columns.Count; i++)
                    {
                        DataColumn dc = tbOutputResults.Columns[i];
                        // A DataColumn's ToString gives its column name here, which is the caption
                        // lookup key. Names with no entry keep the name itself as caption.
                        string s = tbOutputResults.Columns[i].ToString();
                        string caption = s;
                        if (columnCaptions.ContainsKey(s)) caption = columnCaptions[s];
                        dc.Caption = caption;
                    }
                }
                // Only the first detail row that produces a given column name sets that column's
                // caption. A later row mapping to the same name is skipped, even if its
                // PropertyIDDisplay differs.
                for (int i = 0; i < tbDetails.Rows.Count; i++)
                {
                    DataRow rowDetail = tbDetails.Rows[i];
                    QuantPropertyID propID = (QuantPropertyID)rowDetail["PropertyID"];
                    string prop = (string)rowDetail["Property"];
                    string sLexCode = propID.ToString();
                    // The column name comes from PEQuantResult.PropertyColumnName on the ID and
                    // the property string. PopulateResultTable makes the same call, so both stay
                    // in step.
                    string sColumnName = PEQuantResult.PropertyColumnName(propID, prop);
                    string sColumnCaption = rowDetail["PropertyIDDisplay"].ToString();
                    if (tbOutputResults.Columns.Contains(sColumnName)) continue;
                    DataColumn dc = tbOutputResults.Columns.Add(sColumnName, typeof(string));
                    dc.Caption = sColumnCaption;
                    // The "Lookup" extended property records the property ID name, presumably for
                    // the consumer that renders the value.
                    dc.ExtendedProperties.Add("Lookup", sLexCode);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Fills one output row with the twelve fixed fields taken straight from the result row,
        /// then each detail row's RenderedValue in the column named for its property. When two
        /// detail rows map to one column, the later one wins. An exception stops the filling, but
        /// the caller still adds the row, so it can come out partly filled.
        /// </summary>
        private void PopulateResultTable(DataRow rowResult, DataTable tbDetails, DataRow rowOutputResult)
        {
            try
            {
                rowOutputResult["RowID"] = rowResult["RowID"];
                rowOutputResult["SampleNameID"] = rowResult["SampleNameID"];
                rowOutputResult["SampleDescription"] = rowResult["SampleDescription"];
                rowOutputResult["MethodInstanceID"] = rowResult["MethodInstanceID"];
                rowOutputResult["MethodAlgorithm"] = rowResult["MethodAlgorithm"];
                rowOutputResult["MethodDescription"] = rowResult["MethodDescription"];
                rowOutputResult["MethodFolder"] = rowResult["MethodFolder"];
                rowOutputResult["MethodName"] = rowResult["MethodName"];
                rowOutputResult["ProcessChainID"] = rowResult["ProcessChainID"];
                rowOutputResult["ProcessChainRunID"] = rowResult["ProcessChainRunID"];
                rowOutputResult["Order"] = rowResult["Order"];
                rowOutputResult["ExecutionSummary"] = rowResult["ExecutionSummary"];
                for (int i = 0; i < tbDetails.Rows.Count; i++)
                {
                    DataRow rowDetail = tbDetails.Rows[i];
                    QuantPropertyID propID = (QuantPropertyID)rowDetail["PropertyID"];
                    string prop = (string)rowDetail["Property"];
                    string sLexCode = propID.ToString();
                    string sColumnName = PEQuantResult.PropertyColumnName(propID, prop);
                    string sColumnCaption = rowDetail["PropertyIDDisplay"].ToString();
                    // Add the column value to our property results
                    rowOutputResult[sColumnName] = rowDetail["RenderedValue"];
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Turns PeakTableColumns, rows keyed by TableID, PeakID and ColumnName with a Value, into
        /// one output row per distinct peak of each source row's TableID. Only detail names
        /// matching an output column reach the result, so other names are dropped. The returned
        /// table is new and has no columns when the source is null or empty.
        /// </summary>
        private DataTable MakePeakTableDetails(DataTable tbSource, DataTable tbDetails)
        {
            DataTable target = new DataTable();
            try
            {
                if (tbSource != null && tbSource.Rows.Count>0)
                {
                    string xColumn = tbSource.Rows[tbSource.Rows.Count - 1]["XUnit"].ToString();
                    string yColumn = tbSource.Rows[tbSource.Rows.Count - 1]["YUnit"].ToString();
                    target.Columns.Add(new DataColumn("TableID", typeof(string)));
                    target.Columns.Add(new DataColumn("SpectrumName", typeof(string)));
                    target.Columns.Add(new DataColumn("PeakName", typeof(string)));
                    // X and Y are typed object, so values of any type from the detail Value column
                    // are stored without conversion.
                    target.Columns.Add(new DataColumn("X", typeof(object)));
                    target.Columns.Add(new DataColumn("Y", typeof(object)));
                    for (int i = 0; i < tbSource.Rows.Count; i++)
                    {
                        DataRow rowSource = tbSource.Rows[i];
                        string tableID = rowSource["TableID"].ToString();
                        string sFilter = string.Format("{0} = '{1}'", "TableID", tableID);
                        DataView dv = new DataView(tbDetails);
                        dv.RowFilter = sFilter;
                        // The distinct ToTable keeps one row per PeakID among this TableID's
                        // details, so a peak listed with several column names yields a single
                        // output row.
                        DataTable uniquePeaks = dv.ToTable(true, "PeakID");
                        for (int t = 0; t < uniquePeaks.Rows.Count; t++)
                        {
                            DataRow newRow = target.NewRow();
                            newRow["TableID"] = rowSource["TableID"].ToString();
                            newRow["SpectrumName"] = rowSource["SpectrumName"].ToString();
                            string sPeakID = uniquePeaks.Rows[t][0].ToString();
                            sFilter = string.Format("{0} = '{1}'", "PeakID", sPeakID);
                            // Details are selected by PeakID alone, not with TableID. When the
                            // same PeakID appears under several TableIDs, all of their values are
                            // applied here, and the last one returned for a column wins.
                            DataRow[] rows = tbDetails.Select(sFilter);
                            foreach (DataRow details in rows)
                            {
                                string columnName = details["ColumnName"].ToString();
                                object obValue = details["Value"];
                                // Example: TableID 3 has details for PeakID 5 named PeakName P5, X
                                // 1.2, Y 0.4 and Area 7. That gives one row with 3, the spectrum
                                // name, P5, 1.2 and 0.4, and Area is dropped for lack of a column.
                                if (target.Columns.Contains(columnName))
                                {
                                    newRow[columnName] = obValue;
                                }
                            }
                            target.Rows.Add(newRow);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return target;
        }
        /// <summary>
        /// Like MakePeakTableDetails, but the output columns after TableID and SpectrumName are the
        /// distinct detail names of the source tables carrying the first source row's GraphID.
        /// PeakName is typed int, and the finished table is sorted on it.
        /// </summary>
        private DataTable MakePeakAreaHeightDetails(DataTable tbSource, DataTable tbDetails)
        {
            DataTable target = new DataTable();
            try
            {
                if (tbSource != null && tbSource.Rows.Count > 0)
                {
                    // Only the first source row's GraphID shapes the columns. Rows from other
                    // graphs still produce output rows, but only their names that also occur in
                    // that graph get a column.
                    DataRow sourceRow = tbSource.Rows[0];
                    string graphID = sourceRow["GraphID"].ToString();
                    // The clone collects copies of the detail rows for every source TableID, so
                    // the column set spans all source tables and not just the first.
                    DataTable tbFilteredDetails = tbDetails.Clone();
                    for (int i = 0; i < tbSource.Rows.Count; i++)
                    {
                        string tableID = tbSource.Rows[i]["TableID"].ToString();
                        string sFilter = string.Format("{0} = '{1}'", "TableID", tableID);
                        DataRow[] taRows = tbDetails.Select(sFilter);
                        for (int j = 0; j < taRows.Length;j++)
                        {
                            DataRow newRow = tbFilteredDetails.NewRow();
                            newRow.ItemArray = taRows[j].ItemArray;
                            tbFilteredDetails.Rows.Add(newRow);
                        }
                    }
                    string sFilter2 = string.Format("{0} = '{1}'", "GraphID", graphID);
                    DataView dv = new DataView(tbFilteredDetails);
                    dv.RowFilter = sFilter2;
                    // Example: if the details for that graph are named PeakName, Area and Height,
                    // the columns are TableID, SpectrumName, PeakName, Area and Height.
                    DataTable uniqueColumns = dv.ToTable(true, "ColumnName");
                    target.Columns.Add(new DataColumn("TableID", typeof(string)));
                    target.Columns.Add(new DataColumn("SpectrumName", typeof(string)));
                    for (int c = 0; c < uniqueColumns.Rows.Count;c++ )
                    {
                        string columnName = uniqueColumns.Rows[c][0].ToString();
                        if(columnName=="PeakName")
                        {
                            target.Columns.Add(new DataColumn(columnName, typeof(int)));
                        }
                        else
                        {
                            target.Columns.Add(new DataColumn(columnName, typeof(object)));
                        }
                    }
                    for (int i = 0; i < tbSource.Rows.Count; i++)
                    {
                        sourceRow = tbSource.Rows[i];
                        string tableID = sourceRow["TableID"].ToString();
                        string sFilter = string.Format("{0} = '{1}'", "TableID", tableID);
                        // Replacing RowFilter drops the GraphID condition. The view now selects
                        // the gathered rows by TableID only, to list this table's peaks.
                        dv.RowFilter = sFilter;
                        DataTable uniquePeaks = dv.ToTable(true, "PeakID");
                        for (int t = 0; t < uniquePeaks.Rows.Count; t++)
                        {
                            DataRow newRow = target.NewRow();
                            newRow["TableID"] = sourceRow["TableID"].ToString();
                            newRow["SpectrumName"] = sourceRow["SpectrumName"].ToString();
                            string sPeakID = uniquePeaks.Rows[t][0].ToString();
                            sFilter = string.Format("{0} = '{1}'", "PeakID", sPeakID);
                            // Values are read from the full detail table by PeakID, as in
                            // MakePeakTableDetails, and names without a column are skipped.
                            DataRow[] rows = tbDetails.Select(sFilter);
                            foreach (DataRow details in rows)
                            {
                                string columnName = details["ColumnName"].ToString();
                                object obValue = details["Value"];
                                if (target.Columns.Contains(columnName))
                                {
                                    // convert the PeakName back into an integer, since it is stored as a string.
                                    if (columnName == "PeakName")
                                    {
                                        // Convert.ToInt32 accepts only a value that converts to an
                                        // integer. Otherwise it throws, and the catch returns the
                                        // table built so far, unsorted.
                                        newRow[columnName] = Convert.ToInt32(obValue);
                                    }
                                    else
                                    {
                                        newRow[columnName] = obValue;
                                    }
                                }
                            }
                            target.Rows.Add(newRow);
                        }
                    }
                }
                // The int type of PeakName makes this sort numeric, so names 2, 10 and 9 come out
                // as 2, 9, 10, where a string column would give 10, 2, 9. Sorting also runs for
                // empty input. A table without a PeakName column makes Sort throw, and the catch
                // then returns the unsorted target.
                DataView dvSorted = target.Copy().DefaultView;
                dvSorted.Sort = "PeakName ASC";
                // ToTable writes the view's sorted order into a new table, which replaces target
                // as the return value.
                target = dvSorted.ToTable();
            }
            catch (Exception)
            {
            }
            return target;
        }
        #endregion
    }
}

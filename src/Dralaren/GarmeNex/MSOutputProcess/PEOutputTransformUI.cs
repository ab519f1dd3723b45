/*
 * Provides the user-interface side of the output step in a processing chain, and all its members
 * share one transformParameters collection. Initialize(IMSPlugin, ...) records the plugins and
 * copies the central parameters. Initialize(DataRow[]) then loads the saved chain values and fills
 * in defaults. RunTransformEx may collect an electronic signature, then narrows the chain's source
 * spectra for reporting output. It hands them to PEOutputTransform.RunOutput and keeps the run's
 * errors for ChainExecutionErrors. OutputSupport builds the report or plain data source, passing
 * along the signature fields stored in the same parameters.
 */
using System;
using System.Collections.Generic;
using Dralaren.GarmeNex.MSInterfaces;
using Dralaren.GarmeNex.MSProcessBase;
using Dralaren.GarmeNex.Support;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Reflection;

namespace Dralaren.GarmeNex.MSOutputProcess
{
    /// <summary>
    /// The setup control, the data sources built in OutputSupport, chain persistence and
    /// RunTransformEx all read and write the same transformParameters object.
    /// </summary>
    public class PEOutputTransformUI : IMSTransformUIOutputSupport, IMSTransformUI, IMSTransformExecutionErrors, IMSTransformUIResultsVisibility
    {
        #region IMSTransformUIOutputSupport Members

        /// <summary>
        /// This ID is passed to the host's FindPlugin to reach the data storage plugin that
        /// SetSelectedDatasetsLock uses.
        /// </summary>
        private const string DataStorageAppID = "59e77e29-f9e9-11da-99d7-00142250015e";

        /// <summary>
        /// Set through ChainTransformUI. While it is null, OutputSupport and ChainStepTransformUI
        /// return null, and both chain spectra lists come back empty.
        /// </summary>
        private IMSChainTransformUIOutputSupport chainTransformUI;

        public string GraphPluginID
        {
            get
            {
                // Empty until Initialize records a graph plugin.
                if (graphPlugin != null)
                    return graphPlugin.ID;
                else
                    return String.Empty;
            }
        }

        /// <summary>
        /// Returns null when no chain UI or parent graph is available, and also when any step
        /// throws, because exceptions are swallowed. Example: with spectra in the list, the chain
        /// picks the parent graph; with an empty list, the graph plugin given to Initialize is
        /// used.
        /// </summary>
        public IMSOutputSupport OutputSupport(List<NamedIDSet2C1I> chainGraphSpectra, bool topLevelGraph,
            IMSTransformUI transformUIProcess, IMSTransformUI transformUIChain)
        {
            IMSOutputSupport outputSupport = null;
            try
            {
                if (chainTransformUI != null)
                {
                    IMSGraph parent = null;
                    if (chainGraphSpectra.Count > 0)
                    {
                        parent = chainTransformUI.GraphPlugin(chainGraphSpectra, topLevelGraph);
                    }
                    else
                        parent = graphPlugin as IMSGraph;
                    if (parent != null)
                    {
                        IMSHost host = ((IMSPlugin)parent).HostApplication;
                        String signerLoginID = String.Empty;
                        String signReason = String.Empty;
                        String signComment = String.Empty;
                        String signLocalTime = String.Empty;

                        // Signature fields are copied only under enhanced security and only when
                        // all four keys are present, as RunTransformEx stores them after a
                        // successful sign. Otherwise every field stays empty.
                        if (PECommandEnabler.IsEnhancedSecurity)
                        {
                            if (transformParameters.Contains("signerUserID") && transformParameters.Contains("signReason")
                                && transformParameters.Contains("signComment") && transformParameters.Contains("signLocalTime"))
                            {
                                signerLoginID = (string)transformParameters["signerUserID"];
                                signReason = (string)transformParameters["signReason"];
                                signComment = (string)transformParameters["signComment"];
                                signLocalTime = (string)transformParameters["signLocalTime"];
                            }
                        }
                        // The stored signer value is used as a key into the security manager's
                        // user list and replaced with that user's LoginID. If the login to the
                        // security manager fails, the stored value is kept.
                        if (signerLoginID != String.Empty)
                        {
                            SECURITYLOGINLib.SecurityManager security = new SECURITYLOGINLib.SecurityManagerClass();
                            if (security.Login(ProductInfo.SecurityManagerAppID))
                            {
                                SECURITYLOGINLib.Users users = security.AllUsers;
                                signerLoginID = users[signerLoginID].LoginID;
                                security.Logout();
                            }
                        }
                        // Only the exact string "1" selects the report data source. A missing key
                        // or any other value gives the plain output data source. In both cases the
                        // audit point argument is empty.
                        if (transformParameters.Contains("ReportingOutput") && (string)transformParameters["ReportingOutput"] == "1")
                        {
                            outputSupport = new PEOutputDataSourceReportOutput(host, parent, chainGraphSpectra,
                                transformUIProcess, transformUIChain, signerLoginID, signReason, signComment, 
                                signLocalTime, String.Empty);
                        }
                        else
                        {
                            // PEOutputDataSourceOutput takes the two transform UIs before parent
                            // and spectra, unlike PEOutputDataSourceReportOutput above.
                            outputSupport = new PEOutputDataSourceOutput(host, transformUIProcess, transformUIChain, parent,
                                chainGraphSpectra, signerLoginID, signReason, signComment, signLocalTime, String.Empty);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return outputSupport;
        }

        /// <summary>
        /// Delegates to the chain UI through the ChainTransformUI property. Returns null when no
        /// chain UI is set or when the call throws.
        /// </summary>
        public IMSTransformUI ChainStepTransformUI(int stepIndex)
        {
            IMSTransformUI transformUI = null;
            try
            {
                if (chainTransformUI != null)
                {
                    IMSTransformUIOutputSupport transformUIOS = ChainTransformUI;
                    transformUI = transformUIOS.ChainStepTransformUI(stepIndex);
                }
            }
            catch (Exception)
            {
            }
            return transformUI;
        }
       

        public virtual IMSChainTransformUIOutputSupport ChainTransformUI
        {
            get
            {
                return chainTransformUI;
            }
            set
            {
                chainTransformUI = value;
            }
        }

        public string OutputProcessID
        {
            get
            {
                return "Output";
            }
        }

        /// <summary>
        /// Setting clears the existing collection and refills it with new Parameter objects built
        /// from each incoming name and value. The collection object given to the setup control
        /// therefore stays the same one. Setting requires an earlier Initialize, since the
        /// collection starts as null.
        /// </summary>
        public CollectionBase TransformParameters
        {
            get
            {
                return transformParameters;
            }
            set
            {
                transformParameters.Clear();
                Parameter newParam;
                foreach (Parameter param in value)
                {
                    newParam = new Parameter(param.Name, param.Value);
                    transformParameters.Add(newParam);
                }
            }
        }

        #endregion

        #region IMSTransform Members

        private IMSPlugin graphPlugin = null;
        private IMSPlugin processPlugin = null;
        /// <summary>
        /// Filled only by the non-chain branch of Initialize. The chain branch sets it to null,
        /// which makes SetSelectedDatasetsLock do nothing.
        /// </summary>
        public List<NamedIDSet2C1I> sourceGraphSpectra = null;
        private TransformParameters transformParameters = null;
        protected System.ValueType m_HelpId;
        private ModuleLocalString localString;
        private TransformUIClass uiClass = TransformUIClass.eTransform;

        private string tabID = "";

        private PEOutputSetupDisplay transformControl;

        private bool isProcessing = false;

        // Chain-related data members
        private IMSProcessChain processChain = null;
        private int executionOrder;
        private string processStepID = "";
        protected string processChainRunID = "";
        /// <summary>
        /// Created on the first run's error recording and then reused. Null until RunTransformEx
        /// has completed a run.
        /// </summary>
        private DataTable chainExecutionErrors = null;

        /// <summary>
        /// Loads the string resources of this assembly's first module, which are used later for the
        /// localized step name in the error rows.
        /// </summary>
        public PEOutputTransformUI()
        {
            System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            localString = new ModuleLocalString(executingAssembly.GetModules()[0]);
        }

        /// <summary>
        /// Saves the PrintSections list before the control refreshes its sections from the
        /// parameters, then writes that same list back, so the list held before the refresh is what
        /// stays stored. Initializing is raised while the first two tabs are hidden. This method
        /// needs the setup control that only the chain branch of Initialize creates.
        /// </summary>
        public void ShowReportControl(System.Windows.Forms.Panel panel)
        {
            ArrayList sections = (ArrayList)transformParameters["PrintSections"];
            transformControl.SetupReportUI();

            transformControl.UpdateSectionSelection();
            transformControl.UpdateFromParameters();

            transformParameters["PrintSections"] = (Parameter)sections;
            transformControl.Initializing = true;
            transformControl.ultraTabControl1.Tabs[0].Visible = false;
            transformControl.ultraTabControl1.Tabs[1].Visible = false;
            transformControl.Initializing = false;

            ShowTransformUIChainSetup(panel);
        }

        public List<NamedIDSet2C1I> SourceGraphSpectra
        {
            get// - Not used
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Both branches record the graph, tab and process plugin and build a new
        /// TransformParameters from the central collection. The central collection must be a
        /// TransformParameters, or the cast throws and the exception is swallowed, leaving the
        /// fields partly set. ProcessChain must already be set for the setup control to be built.
        /// Only the non-chain branch keeps the source spectra.
        /// </summary>
        public void Initialize(IMSPlugin pGraph, string tabID, IMSProcess pProcess,
            List<NamedIDSet2C1I> sourceGraphSpectra, CollectionBase centralParameters)
        {
            try
            {
                if (ProcessChain != null)
                {
                    graphPlugin = pGraph;
                    this.tabID = tabID;
                    processPlugin = pProcess as IMSPlugin;
                    this.sourceGraphSpectra = null;
                    // A new collection is built from the central parameters instead of holding the
                    // caller's collection directly.
                    transformParameters = new TransformParameters((TransformParameters)centralParameters);

                    IMSHost host = processPlugin.HostApplication;
                    host.FindPlugin(DataStorageAppID);
                    transformControl = new PEOutputSetupDisplay(transformParameters, processPlugin);
                    transformControl.Initialize(this);
                }
                else  //for non-process chain scenario, to be kept as is.
                {
                    graphPlugin = pGraph;
                    this.tabID = tabID;
                    processPlugin = pProcess as IMSPlugin;
                    this.sourceGraphSpectra = null;
                    transformParameters = new TransformParameters((TransformParameters)centralParameters);
                    this.sourceGraphSpectra = new List<NamedIDSet2C1I>();
                    foreach (NamedIDSet2C1I nds in sourceGraphSpectra)
                    {
                        // Only spectra flagged MSSELECTED are kept; unselected ones are dropped.
                        if (nds.Selected == CurveSelected.MSSELECTED)
                            this.sourceGraphSpectra.Add(NamedIDSet2C1I.DatasetCopy(nds));
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public void ShowTransformUI(Panel tabPanel)
        {
        }

        public bool ParametersValid()
        {
            return true;
        }

        public string DisplayName
        {
            get
            {
                string str = "";
                if (processPlugin != null)
                {
                    str = processPlugin.DisplayName;
                }
                return str;
            }
        }

        public void UpdateGraphs()
        {
        }

        public void CloseTransformUI(DisplayButton Buttonpressed, bool overwrite)
        {
        }

        public TransformUIClass UIClass
        {
            get
            {
                return uiClass;
            }
        }

        public string TabID
        {
            get
            {
                return tabID;
            }
        }

        public IMSProcessResult ProcessResult
        {
            get
            {
                return null;
            }
        }

        #endregion

        public void RunTransformWithNoUI()
        {
        }

        #region "IMSLiveIntermediateProcessResult"

        public void InitializeForLiveIntermediateProcessResult(IMSLiveIntermediateProcessResult liveIntermediateProcessResult)
        {
        }
        public void UpdateLiveDisplayResultsGrid(bool clearResults)
        {
        }

        #endregion

        public bool IsNonUIProcessThreadProcessing()
        {
            return false;
        }

        public bool KillNonUIProcessThreadProcessing()
        {
            return false;
        }

        #region IMSTransformUI Members
        public void RunTransform()
        {
        }

        public void SelectLatestResult(Panel tabPanel)
        {
        }

        /// <summary>
        /// Sets or clears the data storage lock flag on the dataset of each selected spectrum. Does
        /// nothing when sourceGraphSpectra is null, which is the case after a chain-mode
        /// Initialize.
        /// </summary>
        public void SetSelectedDatasetsLock(bool bLock)
        {
            if (sourceGraphSpectra != null)
            {
                IMSPlugin graphPlugin = (IMSPlugin)this.graphPlugin;
                IMSDataStorage dataStorage = (IMSDataStorage)graphPlugin.HostApplication.FindPlugin(DataStorageAppID);
                foreach (NamedIDSet2C1I nds in sourceGraphSpectra)
                {
                    if (nds.Selected == CurveSelected.MSSELECTED)
                    {
                        // dataSetId must be in GUID format; otherwise the Guid constructor throws
                        // FormatException, and nothing in this method catches it.
                        Guid datasetId = new Guid(nds.dataSetId);
                        dataStorage.SetLockFlag(datasetId, bLock);
                    }
                }
            }
        }
        #endregion


        public void SourceGraphRenamed(string aliasOld, string aliasNew)
        {
        }

        public void SourceGraphDeleted(string sourceGraphName)
        {
        }

        public ValueType HelpId
        {
            get
            {
                return m_HelpId;

            }
            set
            {
                m_HelpId = value;
            }
        }

        #region IMSTransformUIChainSupport Members

        public bool IsProcessing
        {
            get
            {
                return this.isProcessing;
            }
            set
            {
                this.isProcessing = value;
            }
        }

        public IMSProcessChain ProcessChain
        {
            get
            {
                return this.processChain;
            }
            set
            {
                this.processChain = value;
            }
        }

        public int ExecutionOrder
        {
            get
            {
                return executionOrder;
            }
            set
            {
                executionOrder = value;
            }
        }

        public string ProcessStepID
        {
            get
            {
                return processStepID;
            }
            set
            {
                processStepID = value;
            }
        }

        /// <summary>
        /// Replaces every parameter with the saved Name/Value rows, each value stored as its
        /// ToString text. It then adds defaults only for keys still missing, so saved values win
        /// over defaults. Requires the collection created by the earlier Initialize call. If the
        /// setup control exists, it is refreshed with Initializing raised around the refresh.
        /// </summary>
        public void Initialize(DataRow[] chainParameters)
        {
            transformParameters.Clear();
            if (chainParameters != null)
            {
                for (int idx = 0; idx < chainParameters.Length; idx++)
                {
                    string name = chainParameters[idx]["Name"].ToString();
                    string value = chainParameters[idx]["Value"].ToString();
                    transformParameters.Add(new Parameter(name, value));
                }
            }

            //These are internal parameters not tied to the UI.
            if (!transformParameters.Contains("AssemblyName"))
                transformParameters.Add("AssemblyName", "MSTouchResultsControl.dll");
            if (!transformParameters.Contains("ControlTypeName"))
                transformParameters.Add("ControlTypeName", "Dralaren.GarmeNex.MSTouchResultsControl.PETouchResultsGridFormatControl");
            if (!transformParameters.Contains("ViewModelTypeName"))
                transformParameters.Add("ViewModelTypeName", "Dralaren.GarmeNex.MSTouchResultsControl.PEResultsViewModel");
            if (!transformParameters.Contains("GUISignalID"))
                transformParameters.Add("GUISignalID", "4");
            if (!transformParameters.Contains("ShowReport"))
                transformParameters.Add("ShowReport", false);  
            // SelectedSpectrum defaults to an empty list. With ReportingOutput set to "1", an
            // empty selection makes RunTransformEx drop every chain spectrum.
            if (!transformParameters.Contains("SelectedSpectrum"))
                transformParameters.Add("SelectedSpectrum", new System.Collections.ArrayList());
            string defaultValue;
            if (!transformParameters.Contains("ReadyCheckExportResultFormat"))
            {
                // The default export format is stored as the Pdf member's integer value written as
                // text.
                defaultValue = ((int)ReadyCheckExportResultFormat.Pdf).ToString();
                transformParameters.Add("ReadyCheckExportResultFormat", defaultValue);
            }
            if (!transformParameters.Contains("ReadyCheckExportResultToFolder"))
            {
                transformParameters.Add("ReadyCheckExportResultToFolder", false);
            }
            if (!transformParameters.Contains("ReadycheckExportResultFolder"))
            {
                // AppSettingsReader.GetValue throws InvalidOperationException when
                // DefaultOutputFolderExport is missing from the configuration, and nothing here
                // catches it.
                System.Configuration.AppSettingsReader settingsReader = new System.Configuration.AppSettingsReader();
                string readCheckExportPath = (string)settingsReader.GetValue("DefaultOutputFolderExport", typeof(string));
                transformParameters.Add("ReadycheckExportResultFolder", readCheckExportPath);
            }
            if (!transformParameters.Contains("ReadyCheckAppendResultToFile"))
            {
                transformParameters.Add("ReadyCheckAppendResultToFile", true);
            }

            if (transformControl != null)
            {
                transformControl.Initializing = true;
                transformControl.UpdateFromParameters();
                transformControl.Initializing = false;
            }
        }

        /// <summary>
        /// Appends one row per parameter, tagged with instanceID. Values go in as stored objects.
        /// If a row fails, the loop stops and the rows added so far remain in the table.
        /// </summary>
        public void GetChainParameters(string instanceID, DataTable table)
        {
            try
            {
                foreach (Parameter param in transformParameters)
                {
                    DataRow row = table.NewRow();
                    row[ProcessStepParameterIDs.ProcessID] = instanceID;
                    row[ProcessStepParameterIDs.Name] = param.Name;
                    row[ProcessStepParameterIDs.Value] = param.Value;
                    table.Rows.Add(row);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Empty until the setup control exists, which only the chain branch of Initialize creates.
        /// </summary>
        public string ParametersSummary
        {
            get
            {
                string strSummary = "";
                if (transformControl != null)
                {
                    strSummary = transformControl.ParametersSummary;
                }
                return strSummary;
            }
        }

        public string ReportingNodes
        {
            get
            {
                string strNodes = "";
                if (transformControl != null)
                {
                    strNodes = transformControl.ReportingNodes;
                }
                return strNodes;
            }
        }

        /// <summary>
        /// The panel is cleared even when no setup control exists, which leaves it empty.
        /// </summary>
        public void ShowTransformUIChainSetup(Panel panel)
        {
            panel.Controls.Clear();
            if (transformControl != null)
            {
                panel.Controls.Add(transformControl);
                transformControl.Dock = DockStyle.Fill;
            }
        }

        public event ProcessSettingsChangedHandler ProcessSettingsChanged;
        public void FireProcessSettingsChanged(object sender, ProcessSettingsChangedEventArgs e)
        {
            // The event is raised only when at least one handler is attached.
            if (ProcessSettingsChanged != null)
            {
                ProcessSettingsChanged(sender, e);
            }
        }

        /// <summary>
        /// Returns true when there is no setup control; otherwise returns the control's Apply
        /// result.
        /// </summary>
        public bool ApplyChainSetup()
        {
            bool success = true;
            if (transformControl != null)
            {
                success = transformControl.Apply();
            }
            return success;
        }
        public void TranslateParameters(string modification, string parameters, out CollectionBase centralParameters)
        {
            // centralParameters is always null on return.
            centralParameters = null;
        }
        public void UpdateParameters(CollectionBase centralParameters)
        {
        }

        /// <summary>
        /// Returns false, running no output, when a required signature is cancelled or fails.
        /// overwrite is always false on return. After a run, resultSpectra is cleared and the
        /// errors table holds only this run's errors. stepIndex is stored as executionOrder and
        /// also passed to RunOutput and the error rows.
        /// </summary>
        public bool RunTransformEx(string processChainID, string instanceID, int stepIndex, string executionSummary,
            ref List<NamedIDSet2C1I> processingSpectra, ref List<NamedIDSet2C1I> resultSpectra, 
            out bool overwrite, bool stepVisibility)
        {
            bool success = true;
            // A signature is requested only when signerUserID is missing or null. Once signed, the
            // four sign keys are stored, so later runs and OutputSupport reuse them without asking
            // again.
            if (PECommandEnabler.IsEnhancedSecurity)
            {
                if (!transformParameters.Contains("signerUserID") || transformParameters["signerUserID"].Value == null)
                {
                    string user = "";
                    string reason = "";
                    string comment = "";
                    PESignResult pass = PEAudit.Sign(SignaturePoints.ProcessParameterSigning, ref user, ref reason, ref comment);
                    if (pass == PESignResult.PE_OK)
                    {
                        transformParameters.Add("signerUserID", user);
                        transformParameters.Add("signReason", reason);
                        transformParameters.Add("signComment", comment);
                        DateTime localTimeStamp;
                        string strLocaleTimeStamp;
                        string strMilliseconds;
                        // TimeNow supplies the locale time text, the milliseconds and the
                        // DateTime. The stored signing time is the time-zone display string built
                        // from all three, and the audit entry gets the same values.
                        SupportMethods.TimeNow(out strLocaleTimeStamp, out strMilliseconds, out localTimeStamp);
                        transformParameters.Add("signLocalTime", 
                            PEAudit.TimeZoneDisplayString(localTimeStamp, strMilliseconds, strLocaleTimeStamp));
                        PEAudit.AuditFileReport(AuditPoint.ParameterSetupWrite, graphPlugin.DisplayName, string.Empty,
                            user, reason, comment, localTimeStamp, strLocaleTimeStamp, strMilliseconds);
                    }
                    else
                    {
                        success = false;
                        PEAudit.AuditMacroRun(AuditPoint.PluginParameterSigning, AuditType.TransformCancelled,
                            String.Empty, String.Empty);
                    }
                }
            }
            overwrite = false;
            if (success)
            {
                // The selected datasets stay locked only while RunOutput runs, and are unlocked
                // straight after it.
                SetSelectedDatasetsLock(true);
                this.executionOrder = stepIndex;
                PEOutputTransform transform = new PEOutputTransform();
                // Both lists are built fresh from the chain's step source spectra, with matching
                // indices, so the name list can be used to filter the ID list.
                List<string> chainSpectraIDs = ChainSourceSpectraIDs;
                List<string> chainSpectraNames = ChainSourceSpectraNames;
                if (transformParameters.Contains("ReportingOutput") && (string)transformParameters["ReportingOutput"] == "1")
                {
                    // Must add an entry for this specturm in the collection.
                    if (!chainSpectraIDs.Contains(graphPlugin.ID))
                    {
                        // Inserting at index 0 in both lists keeps IDs and names aligned. Example:
                        // IDs [a,b] and names [A,B], with graph g named G, become [g,a,b] and
                        // [G,A,B].
                        chainSpectraIDs.Insert(0, graphPlugin.ID);
                        chainSpectraNames.Insert(0, graphPlugin.DisplayName);
                    }
                    // SelectedSpectrum holds display names, not IDs. An ID survives only if the
                    // name at the same index is in that list.
                    ArrayList selectedSpectra = (ArrayList)transformParameters["SelectedSpectrum"];
                    // The loop walks backwards so that RemoveAt does not shift entries still to be
                    // checked. chainSpectraNames is only read here; its indices match the IDs.
                    for (int i = chainSpectraIDs.Count - 1; i >= 0; i--)
                    {
                        // Example: IDs [g,a,b], names [G,A,B] and selection [A] leave [a]. An
                        // empty selection leaves no IDs.
                        if (!selectedSpectra.Contains(chainSpectraNames[i]))
                            chainSpectraIDs.RemoveAt(i);
                    }
                }
                // RunOutput gets the shared parameters, this UI object and the filtered IDs, and
                // its result becomes the method's return value.
                success = transform.RunOutput(graphPlugin, this, chainSpectraIDs, transformParameters, 
                    processChainID, instanceID, stepIndex, executionSummary);
                SetSelectedDatasetsLock(false);
                resultSpectra.Clear();
                // Rows from any previous run are replaced, so ChainExecutionErrors reports only
                // this step's latest errors.
                MakeExecutionErrorsTable(stepIndex, transform.Errors);
            }
            return success;
        }

        #endregion

        #region IMSTransform2 Members
        public bool Transform(bool bSeparateThread)
        {
            return true;
        }

        public void UpdateResultList(ref List<NamedIDSet2C1I> processingSpectra,
            ref List<NamedIDSet2C1I> resultSpectra, bool overwrite)
        {
        }
        #endregion

        #region IMSOutputProcechain

        public string ProcessChainRunID
        {
            get
            {
                return this.processChainRunID;
            }
            set
            {
                processChainRunID = value;
            }
        }
        #endregion IMSOutputProcechain

        #region IMSTransformChainSupport Members

        /// <summary>
        /// Always returns a new, empty dictionary.
        /// </summary>
        public Dictionary<string, double[]> GetChainValuesForEquationVariables()
        {
            Dictionary<string, double[]> var_vals = new Dictionary<string, double[]>();
            return var_vals;
        }

        /// <summary>
        /// Empty when the process plugin is missing or does not implement IMSProcess.
        /// </summary>
        public string ProcessResultID
        {
            get
            {
                string processResultID = "";
                IMSProcess process = processPlugin as IMSProcess;
                if (process != null)
                {
                    processResultID = process.ProcessResultID;
                }
                return processResultID;
            }
        }

        #endregion

        public DataTable ChainExecutionErrors
        {
            get
            {
                return chainExecutionErrors;
            }
        }

        #region private supports
        /// <summary>
        /// Walks every step's source spectra in the dictionary's enumeration order and keeps the
        /// first occurrence of each dataset ID. Returns an empty list when no chain UI is set. If
        /// an exception occurs, it returns the IDs gathered so far.
        /// </summary>
        private List<string> ChainSourceSpectraIDs
        {
            get
            {
                List<string> chainSpectraNames = new List<string>(); 
                try
                {
                    if (ChainTransformUI != null)
                    {
                        Dictionary<int, List<NamedIDSet2C1I>> chainSpectra = ChainTransformUI.StepsSourceSpectra;
                        foreach (int key in chainSpectra.Keys)
                        {
                            List<NamedIDSet2C1I> specra = chainSpectra[key];
                            for (int i = 0; i < specra.Count; i++)
                            {
                                NamedIDSet2C1I nds = specra[i];
                                if (!chainSpectraNames.Contains(nds.dataSetId))
                                    chainSpectraNames.Add(nds.dataSetId);
                            }
                        }
                    }
                }
                catch (Exception)
                { }
                return chainSpectraNames;
            }
        }

        /// <summary>
        /// Lists the display names in step with ChainSourceSpectraIDs: one per distinct ID, so two
        /// spectra with the same name each keep theirs.
        /// </summary>
        private List<string> ChainSourceSpectraNames
        {
            get
            {
                List<string> chainSpectraNames = new List<string>();
                List<string> chainSpectraIDs = new List<string>();
                try
                {
                    if (ChainTransformUI != null)
                    {
                        Dictionary<int, List<NamedIDSet2C1I>> chainSpectra = ChainTransformUI.StepsSourceSpectra;
                        foreach (int key in chainSpectra.Keys)
                        {
                            List<NamedIDSet2C1I> specra = chainSpectra[key];
                            for (int i = 0; i < specra.Count; i++)
                            {
                                NamedIDSet2C1I nds = specra[i];
                                // Example: the spectra (id1,A), (id2,A) and (id1,A) give IDs
                                // [id1,id2] and names [A,A].
                                if (!chainSpectraIDs.Contains(nds.dataSetId))
                                {
                                    chainSpectraIDs.Add(nds.dataSetId);
                                    chainSpectraNames.Add(nds.DisplayName);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                { }
                return chainSpectraNames;
            }
        }

        /// <summary>
        /// Builds the table once, with StepIndex, StepName and Error columns. On each later call it
        /// clears the rows, then adds one row per error, all carrying the same localized process
        /// name. With no errors the table is left empty. Exceptions are swallowed, and whatever
        /// table exists is returned.
        /// </summary>
        private DataTable MakeExecutionErrorsTable(int stepIndex, List<string> errors)
        {
            try
            {
                string stepName = localString.LString((System.ValueType)ResIds.IDS_PROCESS_DISPLAYNAME);
                if (chainExecutionErrors == null)
                {
                    chainExecutionErrors = new DataTable(ProcessChainExecutionErrors.Table);
                    chainExecutionErrors.Columns.Add(new DataColumn(ProcessChainExecutionErrors.StepIndex, typeof(int)));
                    chainExecutionErrors.Columns.Add(new DataColumn(ProcessChainExecutionErrors.StepName, typeof(string)));
                    chainExecutionErrors.Columns.Add(new DataColumn(ProcessChainExecutionErrors.Error, typeof(string)));
                }
                else
                {
                    chainExecutionErrors.Rows.Clear();
                }
                for (int i = 0; i < errors.Count; i++)
                {
                    DataRow newRow = chainExecutionErrors.NewRow(); 
                    // Example: stepIndex 2 is shown as step 3.
                    newRow[ProcessChainExecutionErrors.StepIndex] = stepIndex + 1; // merely bc index is 0 based for display
                    newRow[ProcessChainExecutionErrors.StepName] = stepName;
                    newRow[ProcessChainExecutionErrors.Error] = errors[i];
                    chainExecutionErrors.Rows.Add(newRow);
                }
            }
            catch (Exception)
            { }
            return chainExecutionErrors;
        }
        #endregion private supports

        #region IMSTransformUIResultsVisibility Members

        // Step container cannot be hidden
        public virtual ResultsVisibility ProcessResultsVisibility
        {
            get
            {
                return ResultsVisibility.VISIBLE;
            }
        }

        public virtual void ReEvaluateResultsVisibility()
        {
            // Do nothing
        }

        #endregion
    }

}

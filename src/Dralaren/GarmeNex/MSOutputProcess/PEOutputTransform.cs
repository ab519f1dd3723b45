/*
 * Runs the output stage of a processing chain over a list of spectra: a report for each sample
 * (PDF or RTF, saved, printed, emailed and optionally opened), then spectrum export, then result
 * export to a folder and/or one shared file, and last the ReadyCheck result tables found in the
 * running chain's data cache. RunOutput stores its arguments in fields and calls these stages in
 * that order. Between samples, each stage asks the plugin's macro callback and the chain whether
 * to go on, and keeps the answer in the shared canRun flag, which also gates the later stages.
 * Path builders turn parameter values into full file names, write normalized format numbers back
 * into the parameters and pick unused names. Report and result paths are collected per GUI
 * spectrum ID and stored in the chain cache for the current step; every failure lands in the
 * shared error list behind Errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Data;
using Dralaren.GarmeNex.MSInterfaces;
using Dralaren.GarmeNex.MSProcessBase;
using Dralaren.GarmeNex.Support;
using Dralaren.GarmeNex.MSPrintReport;
namespace Dralaren.GarmeNex.MSOutputProcess
{
	///-------------------------------------------///
	///                PEOutputTransform          ///
	///        Molecular Spectroscopy             ///
	///         Output Process Model              ///
	///-------------------------------------------///
	internal class PEOutputTransform
	{
		/// <summary>
		/// Report pathnames cannot exceed 260 characters.  Containing folder paths should identify it
		/// Having this restriction will insure pathnames of 260 characters or less
		/// </summary>
		const int maxBasePathLength = 240;
		/// <summary>
		/// Data members...
		/// </summary>
		private List<string> errorList;                  // accumulates errors (if any) encountered when running the methods in the class
        /// <summary>
        /// DoReport and the export methods replace this with the UI returned by
        /// ChainStepTransformUI(executionOrder), so from the first sample on, later casts in this
        /// run work on that step UI rather than the one passed to RunOutput.
        /// </summary>
        private IMSTransformUI transformUI;              // current output step transform step UI (if this is a chain run) else chain step transfom step UI
		private IMSPlugin graphPlugin;					 // plugin associated with this UI
        /// <summary>
        /// Sample IDs that DoReports, DoExportSpectra and DoExportResults walk in order; the whole
        /// list is also stored in the chain cache for each newly recorded sample.
        /// </summary>
        private List<string> spectraIDs;                 // GUI destination spectra IDs
		/// <summary>
		/// Named settings read by every stage; the path builders write normalized format numbers
		/// back into it, so a later sample may find "0" or "1" where the first one found a display
		/// label.
		/// </summary>
		private TransformParameters transformParameters; // the data this UI will be using
		/// <summary>
		/// Strings of the current UI culture, used for format labels and for the result file name
		/// pattern.
		/// </summary>
		private ModuleLocalString localString;           // local string util
		/// <summary>
		/// Taken in RunOutput from the output support of the passed UI; its IsProcessing flag is
		/// read after each sample and its ProcessChain at the end of the run.
		/// </summary>
		private IMSTransformUI chainTransformUI;         // the process chain UI
        private string processChainID = "";
        private string processChainRunID = "";
        /// <summary>
        /// Index handed to ChainStepTransformUI to pick this step's UI; it stays -1 until RunOutput
        /// sets it.
        /// </summary>
        private int executionOrder = -1;
        /// <summary>
        /// Copied into the chain cache under "&lt;sample&gt;ExecutionSummary" for each newly
        /// recorded sample.
        /// </summary>
        private string executionSummary = "";

        /// <summary>
        /// Shared stop flag: each stage loop tests it before a sample and resets it after one, and
        /// RunOutput tests it before starting the next stage, so a stop in one stage skips every
        /// stage after it.
        /// </summary>
        private bool canRun                                   = true;
        /// <summary>
        /// Fixed en-US strings, so a format label stored in English still matches when the UI runs
        /// in another language; each label test checks both this table and localString.
        /// </summary>
        private ModuleLocalString enUSStrings                 = new ModuleLocalString(Assembly.GetExecutingAssembly().GetModules()[0], "en-US");
        /// <summary>
        /// GUI spectrum ID of the sample last handled by DoReport or ExportResultToFolder, used as
        /// the key into _sampleOutPutReports.
        /// </summary>
        private string _guiSpectrumID                         = string.Empty;
        //spectrumDisplayName; filename
        private Dictionary<string, string> _sampleOutPutReports;
        #region construction
		/// <summary>
		/// Only the string table and the error list are set up here; every other field is filled by
		/// RunOutput, which has to run before the stage methods can work.
		/// </summary>
		public PEOutputTransform()
		{
			localString = new ModuleLocalString( Assembly.GetExecutingAssembly().GetModules()[0]);
			errorList   = new List<string>();
		}
		#endregion
		/// <summary>
		/// Method Name: RunOutput
        /// Adapted From: DoOutput in OutputTransformationModel.cs; now handles a list of sampleIDs
		/// </summary>
        public bool RunOutput(IMSPlugin graphPlugin, 
            IMSTransformUI transformUI, 
            List<string> spectraIDs, 
            TransformParameters parameters,
            string processChainID,
            string processChainRunID,
            int executionOrder,
            string executionSummary)
		{
			bool ret = false;
            try
            {
                // New map for each run: the key is the GUI spectrum ID, and the value is the
                // report path, with result export paths appended after ";" by
                // ExportResultToFolder.
                _sampleOutPutReports = new Dictionary<string, string>();
                this.graphPlugin = graphPlugin;
                this.transformUI = transformUI;
                this.transformParameters = parameters;
                //AutoProcess parameter
                this.processChainID = processChainID;
                this.processChainRunID = processChainRunID;
                this.executionOrder = executionOrder;
                this.executionSummary = executionSummary;

                // Errors from an earlier run are dropped here, so after this call Errors lists
                // only this run's messages.
                errorList.Clear();
                this.spectraIDs = spectraIDs;
                // When transformUI does not implement IMSTransformUIOutputSupport, the cast yields
                // null and the next line throws; the catch below records the message and the run
                // returns false.
                IMSTransformUIOutputSupport transformUIOutputSupport = transformUI as IMSTransformUIOutputSupport;
                chainTransformUI = transformUIOutputSupport.ChainTransformUI;

                // Reset so that a stop in an earlier run does not block this one.
                canRun = true;

                // Reports always run; spectra, results and ReadyCheck each run only while canRun
                // is still true after the stage before.
                bool retReports   = DoReports();
                // A stage that is skipped keeps false here, so any stop makes ret false.
                bool retExportSp  = false;
                bool retExportRes = false;
                bool retExportReadycheck = false;
                if (canRun)
                {
                    retExportSp  = DoExportSpectra();
                    if (canRun)
                    {
                        retExportRes = DoExportResults();
                        
                    }
                }
                if(canRun)
                    retExportReadycheck = DoReadyCheckExport();

                // ret is true only when all four stages returned true; for example, reports true,
                // spectra true and results false give false, even if ReadyCheck then ran and
                // succeeded.
                ret = !retReports || !retExportSp || !retExportRes || !retExportReadycheck ? false : true;


                //AutoProcess Export Feature
                //save export file name
                if (chainTransformUI.ProcessChain != null)
                {
                    // The cast has no null check: a chain that lacks this interface throws, and
                    // the catch records the message.
                    IMSRunningProcessChainSupport runingProessChainSupport = chainTransformUI.ProcessChain as
                       IMSRunningProcessChainSupport;
                    
                    //add export file for pdf opening
                    if (runingProessChainSupport.RunningChainDataCache != null)
                    {
                        // An entry already stored for this step index is reused and filled in
                        // place; only a newly built one is added to the cache at the end.
                        IMSFlowOutputProcessReportFileNames runningChainOutputReportFileNames = null;
                        bool isExistReports = false;
                        if (runingProessChainSupport.RunningChainDataCache.ContainsKey(runingProessChainSupport.CurrentStepExecutionIndex))
                        {
                            runningChainOutputReportFileNames = runingProessChainSupport.RunningChainDataCache[runingProessChainSupport.CurrentStepExecutionIndex] as IMSFlowOutputProcessReportFileNames;
                        }
                        if (runningChainOutputReportFileNames == null)
                        {
                            runningChainOutputReportFileNames = new OutputProcessReportFileNames();
                        }
                        else
                        {
                            isExistReports = true;
                        }
                        string uiSampleID = string.Empty;
                        IMSTransformUIOutputSupport transformOutputSupport;
                        // Samples already present in the entry are skipped. For a new key such as
                        // "S1", four entries are added: "S1" with its path string,
                        // "S1TransformUI", "S1SpectraIDs" with the whole ID list, and
                        // "S1ExecutionSummary".
                        foreach (KeyValuePair<string, string> sampleReportName in _sampleOutPutReports)
                        {
                            //key=sample name; Value=actual report name
                            if (!runningChainOutputReportFileNames.GetOutputProcessReportFileNameDictionary().ContainsKey(sampleReportName.Key))
                            {
                                runningChainOutputReportFileNames.AddReportFileName(sampleReportName.Key, sampleReportName.Value);
                                uiSampleID = sampleReportName.Key;
                                transformOutputSupport = transformUIOutputSupport;
                                //other info
                                runningChainOutputReportFileNames.AddReportFileName(uiSampleID + "TransformUI", transformOutputSupport);
                                runningChainOutputReportFileNames.AddReportFileName(uiSampleID + "SpectraIDs", spectraIDs);
                                runningChainOutputReportFileNames.AddReportFileName(uiSampleID + "ExecutionSummary", executionSummary);
                            }
                        }
                        // Adding only a newly built entry keeps the same step index from being
                        // added to the cache twice.
                        if (!isExistReports)
                        {
                            runingProessChainSupport.RunningChainDataCache.Add(runingProessChainSupport.CurrentStepExecutionIndex, runningChainOutputReportFileNames);
                        }
                    }
                }
            }
			catch( Exception ex )
			{
				// Only the message is kept; files written by the stages that already ran stay in
				// place.
				errorList.Add( ex.Message );
				ret = false;
			}
			// Any error message makes the run fail, including one added by a stage that still
			// returned true.
			return (errorList.Count == 0 && ret); 
		}
		/// <summary>
		/// Property Errors...
		/// </summary>
		public List<string> Errors
		{
			get{return errorList;}
		}
		#region process
		/// <summary>
		/// Method Name: CanRun
        /// Notes      : Reused from AcquireDataTransform. IMSCallback needs to be obtained for each plugin in case they have changed in the case
        ///              of a chain run where multiple plugins are involved
		/// </summary>
		bool CanRun()
		{
			// Starts true, so a plugin without IMSCallback, a null callback or any exception lets
			// the run go on.
			bool bReturn = true;
			try
			{
				IMSCallback callback;
                
                callback = graphPlugin as IMSCallback;

				if (callback != null)
				{
					// The callback runs on the GUI thread through Send, which waits for it to
					// finish. It receives "MacroContinue" with the current answer in Data, and the
					// value it leaves in Data is read back as the answer.
					System.Threading.SendOrPostCallback pMethod = callback.MacroEventCallback;
					if (pMethod != null)
					{
						SynchronizationContext sc   = graphPlugin.HostApplication.GuiContext;
						SynchEventArgs syncEventArgs= new SynchEventArgs( "MacroContinue", bReturn );
						sc.Send( pMethod, syncEventArgs);
						bReturn = (bool)syncEventArgs.Data;
					}
				}
			}
			catch(Exception)
			{
			}
			return bReturn;
		}
		/// <summary>
		/// Method Name: DoReports
        /// NotesThis method process a list of sample IDs instead of a particular graph
		/// </summary>
		bool DoReports()
		{
			// Each sample is reported in turn; a failed sample makes the stage false, but the loop
			// goes on with the next one.
			bool bReturn = true;
            try
            {
                for (int index = 0; index < spectraIDs.Count && canRun; ++index)
                {
                    bool ret = DoReport(spectraIDs[index]);			// output plugin UI may have changed
                    if (!ret)
                        bReturn = false;

                    // The test comes after each sample, so the sample in progress always finishes
                    // and a stop takes effect before the next one; a stop seen after the last
                    // sample still fails the stage.
                    canRun = CanRun() && chainTransformUI.IsProcessing;

                    GC.Collect();// to aid memory management
                }
                if (!canRun)
                    bReturn = false;
            }
            catch(Exception)
            {
            }
            // Exceptions from the loop itself are swallowed and the value reached so far is
            // returned; per-sample failures have already reached errorList through DoReport.
            return bReturn;
		}
		/// <summary>
		/// Method Name: GetReportBasePathname
		/// </summary>
		string GetReportBasePathname(string graphDisplayName)
		{
			// The name is "<plugin>_<sample>"; for example, plugin "Plot" and sample "S1" give
			// "Plot_S1". When both names are equal, only one is used.
			string legend = graphPlugin.DisplayName + "_" + graphDisplayName;
            if (graphPlugin.DisplayName == graphDisplayName)
                legend = graphDisplayName;
			// ReportFolder is passed with the default report folder key to FileMgr.GetRootedPath,
			// and the result is made absolute before the name is joined.
			string displayFolder = FileMgr.GetRootedPath(
				(string)transformParameters["ReportFolder"],
                AppConfigKeys.DefaultOutputFolderReports) ;

			// The value may be "0", "1" or a display label in the local language or en-US; "0" or
			// the PDF label means PDF, and anything else means RTF.
			string reportFormat  = (string)transformParameters["ReportFormat"];
			int iFormat          = 1;
			string extension     = ".rtf";
            // Under enhanced security the secure variants are used: .spdf when the ES PDF label or
            // "0" is chosen, and .srtf otherwise.
            if (PECommandEnabler.IsEnhancedSecurity)
            {
                extension = '.' + "srtf";
                if (reportFormat == "0" || reportFormat == localString.LString((int)ResIds.IDS_REPORT_ESPDF) || reportFormat == enUSStrings.LString((int)ResIds.IDS_REPORT_ESPDF))
                {
                    extension = '.' + "spdf";
                    iFormat = 0;
                }
            }
            else
			    if( reportFormat == "0" || reportFormat== localString.LString((int)ResIds.IDS_REPORT_PDF) || reportFormat == enUSStrings.LString((int)ResIds.IDS_REPORT_PDF))
			    {
				    extension = '.' + "pdf";
				    iFormat              = 0;
			    }
			
			// The number is written back, so from now on the parameter holds "0" for PDF or "1"
			// for RTF; a label seen on the first sample is a number on the next.
			transformParameters["ReportFormat"] = iFormat.ToString();

            displayFolder = System.IO.Path.GetFullPath(displayFolder);
			string pathName = GetFullPath( displayFolder, legend, extension );
			return pathName;
		}
		/// <summary>
		/// Method Name: GetExportSpectrumBasePathname
		/// </summary>
		string GetExportSpectrumBasePathname(string graphDisplayName)
		{
			// Spectrum files are named after the sample alone, with no plugin prefix.
			string legend = graphDisplayName;
			string displayFolder = FileMgr.GetRootedPath(
				(string)transformParameters["ExportSpectraFolder"],
                AppConfigKeys.DefaultOutputFolderSpectra);

			string spectraFormat = (string)transformParameters["ExportSpectraFormat"];
			string extension     = ".csv";
			int iFormat          = 0;
            // A numeric value is used as it stands. Otherwise the label decides: ASCII gives 4,
            // custom 0, JCAMP 1, SP 2, and any other label 3.
            if (!int.TryParse(spectraFormat, out iFormat))
            {
                if (spectraFormat == localString.LString((int)ResIds.IDS_SPECTRUM_ASCII) || spectraFormat == enUSStrings.LString((int)ResIds.IDS_SPECTRUM_ASCII))
                {
                    iFormat = 4;
                }
                else if (spectraFormat == localString.LString((int)ResIds.IDS_SPECTRUM_CUSTOM) || spectraFormat == enUSStrings.LString((int)ResIds.IDS_SPECTRUM_CUSTOM))
                {
                    iFormat = 0;
                }
                else if (spectraFormat == localString.LString((int)ResIds.IDS_SPECTRUM_JCAMP) || spectraFormat == enUSStrings.LString((int)ResIds.IDS_SPECTRUM_JCAMP))
                {
                    iFormat = 1;
                }
                else if (spectraFormat == localString.LString((int)ResIds.IDS_SPECTRUM_SP) || spectraFormat == enUSStrings.LString((int)ResIds.IDS_SPECTRUM_SP))
                {
                    iFormat = 2;
                }
                else
                {
                    iFormat = 3;
                }
            }

            // Extensions by number: 4 gives ".asc", 0 none, 1 ".dx" and 2 ".sp", while 3 or any
            // other number keeps ".csv"; a stored "7" for sample "S1" gives "S1.csv".
            switch (iFormat)
            {
                case 4:
                    extension = ".asc";
                    break;
                case 0:
                    extension = "";
                    break;
                case 1:
                    extension = ".dx";
                    break;
                case 2:
                    extension = ".sp";
                    break;
            }
			// The normalized number is written back, and SpectrumExportFormat reads it right after
			// this call in DoExportSpectrum.
			transformParameters["ExportSpectraFormat"] = iFormat.ToString();

            displayFolder = System.IO.Path.GetFullPath(displayFolder);
			string pathName = GetFullPath( displayFolder, legend, extension );
			return pathName;
		}
		/// <summary>
		/// Method Name: GetExportResultBasePathname
		/// </summary>
		string GetExportResultBasePathname(string graphDisplayName)
		{
            // "{0}_Result" is the English default root name, kept for compatibility
			string legend        = localString.LString((int)ResIds.IDS_FILENAME_RESULT_FORMAT, "{0}_Result");
            // The pattern puts the sample name into {0}; with the default pattern, sample "S1"
            // gives "S1_Result".
            string displayName   = string.Format(legend, graphDisplayName );
			string displayFolder = (string)transformParameters["ExportResultFolder"];
			string resultFormat  = (string)transformParameters["ExportResultFormat"];
			int iFormat = 0;

            // A numeric value is kept. Otherwise the XLS label in either language gives 1, and
            // every other label gives 0.
            if (!int.TryParse(resultFormat, out iFormat))
            {
                if (resultFormat == localString.LString((int)ResIds.IDS_RESULT_XLS) || resultFormat == enUSStrings.LString((int)ResIds.IDS_RESULT_XLS))
                {
                    iFormat = 1;
                }
                else //csv
                {
                    iFormat = 0;
                }
            }
            // Written back so that ResultExportFormat, read when the provider is built, sees the
            // same number.
            transformParameters["ExportResultFormat"] = iFormat.ToString();

            string extension = ".csv";
            if (iFormat == 1) // Excel
                extension = ".xls";
            // Unlike the report and spectrum folders, this folder is not made absolute here;
            // GetFullPath does that when it joins the name.
            displayFolder = FileMgr.GetRootedPath(displayFolder,
                AppConfigKeys.DefaultOutputFolderExport);
            string pathName = GetFullPath(displayFolder, displayName, extension);
            return pathName;
		}
		/// <summary>
		/// Method Name: GetFullPath
		/// </summary>
		string GetFullPath(string folderPath, string baseNameWithoutExt, string extension )
		{
			// GetFileName of the folder is empty for a drive root such as "C:\", and then the name
			// is appended straight to the root to avoid a doubled separator. A folder that ends
			// with a separator is taken without it.
			string fullPath = Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			// For example, folder "C:\Out\" becomes "C:\Out" with dirName "Out", giving
			// "C:\Out\S1.csv"; folder "C:\" becomes "C:" with an empty dirName, giving
			// "C:\S1.csv".
			string dirName = Path.GetFileName( fullPath );
			string rootName = Path.GetPathRoot(folderPath);
			string pathName;
			if (dirName.Length > 0)
			{
				pathName = fullPath + Path.DirectorySeparatorChar + baseNameWithoutExt + extension;
			}
			else
			{
				pathName = rootName + baseNameWithoutExt + extension;
			}
			return pathName;
		}
        /// <summary>
        /// Method Name: GetActualPathname
        /// </summary>
        string GetActualPathname(string basePathname)
        {
            string pathname = basePathname;
            try
            {
                // Must shorten file name if necessary for report file name length limitations, preserving extension
                string extOfOriginal;
                // A path over 240 characters is cut while keeping its extension: a 250-character
                // path ending in ".pdf" has its 246-character stem cut to 236, and ".pdf" is added
                // back to make 240.
                if (pathname.Length > maxBasePathLength)
                {
                    extOfOriginal = Path.GetExtension(basePathname);
                    pathname = basePathname.Substring(0, pathname.Length - extOfOriginal.Length);
                    pathname = pathname.Substring(0, Math.Min(pathname.Length, maxBasePathLength - extOfOriginal.Length));
                    pathname += extOfOriginal;
                }

                //Keep a copy, if this report exists, want to use DisplayName_i.ext, we need a copy of DisplayName
                string orgPathName = pathname;
                // An existing file gets a numbered name built from the shortened path:
                // "Plot_S1.pdf", then "Plot_S1_1.pdf", "Plot_S1_2.pdf" and so on. Each try starts
                // again from the unnumbered name, so suffixes do not stack.
                int serialNumber = 0;
                while (File.Exists(pathname) && serialNumber < 10000)
                {
                    serialNumber++;
                    string displayName   = Path.GetFileNameWithoutExtension(orgPathName);
                    string displayFolder = Path.GetDirectoryName(orgPathName);
                    string rootName      = Path.GetPathRoot(orgPathName);
                    string extension     = Path.GetExtension(orgPathName);
                    string dname = string.Format("{0}_{1}", displayName, serialNumber.ToString());
                    // For a path with no directory part, the root is put in front of the numbered
                    // name instead.
                    if (displayFolder.Length > 0)
                    {
                        pathname = displayFolder + Path.DirectorySeparatorChar + dname + extension;
                    }
                    else
                    {
                        pathname = rootName + dname + extension;
                    }
                }
                // When the counter reaches 10000, the result is empty, which the callers treat as
                // no usable path and skip that sample's output.
                if (serialNumber >= 10000)
                {
                    pathname = "";
                }
            }
            catch (Exception)
            {
                // Any exception from the path and file calls also gives an empty path.
                pathname = "";
            }
            return pathname;
        }
		#region Reports
		/// <summary>
		/// Method Name: DoReport
        /// </summary>
		bool DoReport(string spectrumID )
		{
			bool bReturn = true;
			try
			{
				// These casts throw when the value is missing or not a bool; the exception is
				// recorded below and fails the sample. Email and show are optional and default
				// to false.
				bool saveReport = (bool)transformParameters["SaveReport"];
				bool printReport= (bool)transformParameters["PrintReport"];
                bool emailReport = transformParameters["EmailReport"] != null ? (bool)transformParameters["EmailReport"] : false;
                bool showReport = transformParameters["ShowReport"] != null ? (bool)transformParameters["ShowReport"] : false;
                // With none of save, print or email set, the sample is skipped and counts as a
                // success; the show flag alone produces nothing.
                if (saveReport || printReport || emailReport)
				{
					bReturn = false; //initial state indicates there was a failure 
					//starting point is output step transform UI, which has the data state with the spectra of interest
					IMSTransformUIOutputSupport transFormUIOutputSupport = transformUI as IMSTransformUIOutputSupport;
					if (transFormUIOutputSupport != null)
					{
						string graphDisplayName = string.Empty;
						IMSChainTransformUIOutputSupport chainTransFormUIOutputSupport = transFormUIOutputSupport.ChainTransformUI;
						if (chainTransFormUIOutputSupport != null)
						{
							// The display name comes from the chain's latest step for this sample,
							// and an empty name means the sample is not known there.
							graphDisplayName = chainTransFormUIOutputSupport.LatestStepSpectrumDisplayName(spectrumID);
							transformUI = chainTransFormUIOutputSupport.ChainStepTransformUI(executionOrder);	// now using step transform UI
                            if (PEExecutionEnvironment.TouchExecution)//For Touch, there is only one step in the process
                                graphDisplayName = chainTransFormUIOutputSupport.StepsSourceSpectra.Values.ElementAt(0)[0].DisplayName;
						}
                        // When ReportingOutput is "1" and the chain gave no name, a sample ID
                        // equal to the plugin's own ID takes the plugin's display name.
                        if (transformParameters.Contains("ReportingOutput") && (string)transformParameters["ReportingOutput"] == "1" && graphDisplayName.Length == 0 && graphPlugin.ID == spectrumID)
                        {
                            graphDisplayName = graphPlugin.DisplayName;
                        }
						// An empty name leaves bReturn false, with no message in errorList.
						if (graphDisplayName.Length > 0)
						{
							// The path is built, shortened and numbered here, and it is recorded
							// below before the report is written, even if generation later fails.
							string pathName = GetActualPathname(GetReportBasePathname(graphDisplayName));
							if (pathName.Length > 0 )
							{
                                // A sample ID that differs from the plugin ID is mapped to its GUI
                                // spectrum ID through the chain UI; otherwise the ID is already
                                // the GUI one.
                                if (graphPlugin.ID != spectrumID) 
                                {
                                    var vt = new NamedIDSet2C1I();
                                    vt.dataSetId = spectrumID;
                                    _guiSpectrumID = chainTransFormUIOutputSupport.GUISpectrumID(vt);

                                }
                                else
                                {
                                    _guiSpectrumID = spectrumID;
                                }

                                // With ReportingOutput "1", the host's active plugin is switched
                                // to the sample's plugin and then back to the one that was active,
                                // between SuspendDrawing and ResumeDrawing on the top panel;
                                // nothing changes when no plugin is found for the GUI ID.
                                if (transformParameters.Contains("ReportingOutput") && (string)transformParameters["ReportingOutput"] == "1")
                                {
                                    IMSHost host = graphPlugin.HostApplication;
                                    IMSPlugin plugin = host.FindPlugin(_guiSpectrumID);
                                    IMSPlugin activePlugin = host.ActivePlugin;
                                    if (plugin != null)
                                    {
                                        IMSHostPanels panels = host as IMSHostPanels;
                                        DrawingControl.SuspendDrawing(panels.TopPanel);
                                        host.ToActivePlugin(plugin.ID);
                                        if (activePlugin != null)
                                        {
                                            host.ToActivePlugin(activePlugin.ID);
                                        }
                                        DrawingControl.ResumeDrawing(panels.TopPanel);
                                    }
                                }

                                // A second report for the same GUI ID replaces the first path.
                                if (_sampleOutPutReports.ContainsKey(_guiSpectrumID))
                                    _sampleOutPutReports[_guiSpectrumID] = pathName;
                                else 
                                    _sampleOutPutReports.Add(_guiSpectrumID,pathName);

								// Reports are produced one sample at a time, so the list holds
								// just this ID.
								List<string> reportIDs = new List<string>();
                                reportIDs.Add(spectrumID);

								string templatePath = (string)transformParameters["PrintReportTemplate"];
								// With an empty template path no report is produced, and the
								// sample fails without a message.
								if (templatePath.Length > 0)
								{
									string actualTempPath;
									// A rooted template path is used as given, made absolute; a
									// relative one is resolved through
									// Locations.ReportTemplatePath.
									if( System.IO.Path.IsPathRooted( templatePath ))
									{
										actualTempPath = System.IO.Path.GetFullPath( templatePath );
									}
									else
									{
										actualTempPath = Locations.ReportTemplatePath(templatePath);
									}

									ArrayList sectionList	= (ArrayList)transformParameters["PrintSections"];
									string logoPath			= (string)transformParameters["PrintReportLogo"];
									// The engine is chosen, case-insensitively, by the extension
									// that GetReportBasePathname picked: .pdf and .spdf go to the
									// PDF provider, and .rtf and .srtf go to the RTF one.
									if (Path.GetExtension(pathName).ToLower() == ".pdf" || Path.GetExtension(pathName).ToLower() == ".spdf")
									{
										bReturn = DoPDFReport(transFormUIOutputSupport,
																pathName,
																actualTempPath,
																reportIDs,
																saveReport,
																printReport,
                                                                emailReport,
																sectionList,
																logoPath);
									}
									else
									{
										bReturn = DoRTFReport(  transFormUIOutputSupport,
																pathName,
																actualTempPath,
																reportIDs,
																saveReport,
																printReport,
                                                                emailReport,
																sectionList,
																logoPath);
									}
									
                                    // touch doesn't have option to show report, it is already shown
                                    if (showReport && File.Exists(pathName))
                                    {
                                        string showFilePath = string.Empty;
                                        // Under enhanced security the saved file is passed through
                                        // RestoreMD5File and the path it returns is opened;
                                        // otherwise the saved path itself is opened.
                                        if (PECommandEnabler.IsEnhancedSecurity)
                                        {
                                            ESFileSecurity ufs = new ESFileSecurity();
                                            showFilePath = ufs.RestoreMD5File(pathName);
                                        }
                                        else
                                        {
                                            showFilePath = pathName.Trim();
                                        }
                                        // The file opens in the program associated with its
                                        // extension; an exception here is caught below and fails
                                        // the sample, although the report was already produced.
                                        System.Diagnostics.Process.Start(showFilePath);
                                    }								
								}
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				bReturn = false;
				errorList.Add(ex.Message);
			}
			return bReturn;
		}
		
		#endregion DoReports
		/// <summary>
		/// Method Name: DoPDFReport
		/// </summary>
		bool DoPDFReport(IMSTransformUIOutputSupport outputStep, 
						string pdfPathname, 
						string templatePathname,
						List<string> spectrumIDs,
						bool saveReport,
						bool printReport,
                        bool emailReport,
						ArrayList sectionList,
						string logo)
		{
			// Returns true without any output when the provider reports no data source.
			bool bReturn = true;
			try
			{
				PEPDFServiceProvider reportService = new PEPDFServiceProvider(  outputStep,
																			pdfPathname,
																			templatePathname,
																			spectrumIDs );
				if( reportService.HasDataSource )
				{
					// Generate runs first, then save, print and email in that order. Each result
					// replaces bReturn, so the value returned is that of the last step that ran,
					// while every step adds its own messages to errorList.
					bReturn = reportService.GenerateReport( errorList, sectionList, logo);
					if( saveReport )
					{
						bReturn = reportService.SaveReport( errorList );
					}
					if( printReport )
					{
						bReturn = reportService.PrintReport( errorList );
					}
					if (emailReport)
					{
						bReturn = reportService.EmailReport(errorList, graphPlugin.HostApplication);
					}
				}
			}
			catch(System.Exception ex)
			{
				bReturn = false;
				errorList.Add(ex.Message);
			}
			return bReturn;
		}
		/// <summary>
		/// Method Name: DoRTFReport
		/// </summary>
		bool DoRTFReport(IMSTransformUIOutputSupport outputStep, 
						string rtfPathname, 
						string templatePathname,
						List<string> spectrumIDs,
						bool saveReport,
						bool printReport,
                        bool emailReport,
						ArrayList sectionList,
						string logo)
		{
			// Same sequence as DoPDFReport with the RTF provider; the value returned is that of
			// the last of generate, save, print and email that ran.
			bool bReturn = true;
			try
			{
				PERTFServiceProvider reportService = new PERTFServiceProvider(  outputStep,
																			rtfPathname,
																			templatePathname,
																			spectrumIDs );
				if( reportService.HasDataSource )
				{
					bReturn = reportService.GenerateReport(errorList, sectionList, logo);
					if( saveReport )
					{
						bReturn = reportService.SaveReport( errorList );
					}
					if( printReport )
					{
						bReturn = reportService.PrintReport( errorList );
					}
					if (emailReport)
					{
						bReturn = reportService.EmailReport(errorList, graphPlugin.HostApplication);
					}
				}
			}
			catch( System.Exception ex)
			{
				bReturn = false;
				errorList.Add(ex.Message);
			}
			return bReturn;
		}
		#region Export Spectra
		/// <summary>
		/// Method Name: DoExportSpectra
		/// </summary>
		private bool DoExportSpectra()
		{
			// Same per-sample loop and stop test as DoReports, without the forced collection.
			bool bReturn = true;
			try
			{
                for (int index = 0; index < spectraIDs.Count && canRun; ++index)
                {
                    bool ret = DoExportSpectrum(spectraIDs[index]);
					
                    if (!ret)
                        bReturn = false;

                    canRun = CanRun() && chainTransformUI.IsProcessing; // no action in menu or User clicked cancel or chain run terminated
                }
                if (!canRun)
                    bReturn = false;
			}
			catch(Exception)
			{
			}
			return bReturn;
		}
        /// <summary>
        /// Reads the number written back by GetExportSpectrumBasePathname; a non-number or a value
        /// not defined in SpectrumExportFormats falls back to csv.
        /// </summary>
        private SpectrumExportFormats SpectrumExportFormat 
        {
            get 
            {
                SpectrumExportFormats format = SpectrumExportFormats.csv;
                int value=0;
                if (Int32.TryParse(((string)transformParameters["ExportSpectraFormat"]), out value) && Enum.IsDefined(typeof(SpectrumExportFormats), value))
                {
                    format = (SpectrumExportFormats)Enum.Parse(typeof(SpectrumExportFormats),value.ToString());
                }
                return format;
            }
        }
        /// <summary>
		/// Method Name: DoExportSpectrum
		/// </summary>
		private bool DoExportSpectrum(string spectrumID)
		{
			bool bReturn = true;
			try
			{
				// With spectrum export off, the sample counts as a success. A missing or non-bool
				// setting throws before bReturn is cleared, so this returns true, but the message
				// in errorList still makes RunOutput fail.
				bool exportSpectra = (bool)transformParameters["ExportSpectra"];
				if (exportSpectra)
				{
					bReturn = false; //initial return indicates there was a failure
					// In overwrite mode no numbered name is chosen; the flag is also passed on to
					// the provider.
					bool overwrite = (bool)transformParameters["OverwriteExportSpectra"];
					IMSTransformUIOutputSupport transFormUIOutputSupport = transformUI as IMSTransformUIOutputSupport;
					if (transFormUIOutputSupport != null)
					{
						string graphDisplayName = string.Empty;
						IMSChainTransformUIOutputSupport chainTransFormUIOutputSupport = transFormUIOutputSupport.ChainTransformUI;
						if (chainTransFormUIOutputSupport != null)
						{
							graphDisplayName      = chainTransFormUIOutputSupport.LatestStepSpectrumDisplayName(spectrumID);
							transformUI		      = chainTransFormUIOutputSupport.ChainStepTransformUI(executionOrder);	// now using correct step transform UI
						}
						if (graphDisplayName.Length > 0)
						{
							string pathName = GetExportSpectrumBasePathname(graphDisplayName);
                            // ASCII exports and overwrite mode keep the base path as it is; any
                            // other format without overwrite gets a shortened, numbered free name,
                            // and an empty result skips the sample.
                            if (SpectrumExportFormat != SpectrumExportFormats.ascii && !overwrite)
							    pathName = GetActualPathname(pathName);
							if (pathName.Length > 0)
							{
                                List<string> spectrumIDs = new List<string>();
                                spectrumIDs.Add(spectrumID);
                                SpectrumExportFormats exportFormat = SpectrumExportFormat;
                                PEExportSpectraServiceProvider exportSpectraService = new PEExportSpectraServiceProvider(graphPlugin.HostApplication,
                                                                                                                            transFormUIOutputSupport,
                                                                                                                            pathName,
                                                                                                                            spectrumIDs,
																							                                exportFormat, 
                                                                                                                            overwrite);
                                if (exportSpectraService != null)
                                {
                                    // The provider writes the file and adds its own messages to
                                    // errorList.
                                    bReturn = exportSpectraService.ExportSpectrum(errorList);
                                }
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
                // bReturn is left as it was, which is false once export was known to be on.
                errorList.Add(ex.Message);
			}
			return bReturn;
		}

		#endregion Export Spectra
		#region Export Results
		/// <summary>
		/// Method Name: DoExportResults
		/// </summary>
		bool DoExportResults()
		{
			// Unlike DoReports and DoExportSpectra, the stop test sits inside the loop; a stop
			// after the last sample still fails the stage.
			bool bReturn = true;
			try
			{
                for (int index = 0; index < spectraIDs.Count && canRun; ++index)
                {
                    bool ret = DoExportResult(spectraIDs[index]);
					
                    if (!ret)
                        bReturn = false;

                    canRun = CanRun() && chainTransformUI.IsProcessing; // no action in menu or User clicked cancel or chain run terminated
					if (!canRun)
						bReturn = false;
				}
			}
			catch(Exception)
			{
			}
			return bReturn;
		}
		/// <summary>
		/// Method Name: DoExportResult
		/// </summary>
		bool DoExportResult(string spectrumID)
		{
			// Starts false, so an exception, recorded below, fails the sample.
			bool bReturn = false;
			try
			{
				bool writeToFolder = (bool)transformParameters["ExportResultToFolder"];
				bool writeToFile   = (bool)transformParameters["ExportResultToFile"];
				bool wFReturn      = true;
				bool wTFReturn     = true;
				if (writeToFolder)
				{
					wFReturn = ExportResultToFolder(spectrumID);
				}
				if (writeToFile)
				{
					wTFReturn = ExportResultToFile(spectrumID);
				}
				// A target that is off keeps true, so with both off the sample succeeds; with both
				// on, either failure fails it.
				bReturn       = (!wFReturn || !wTFReturn ) ? false : true;
			}
			catch(Exception ex)
			{
				errorList.Add(ex.Message);
			}
			return bReturn;
		}
		/// <summary>
		/// Method Name: ExportResultToFolder
		/// </summary>
		bool ExportResultToFolder( string spectrumID )
		{
            // Returns false unless the provider ran and reported success; an empty display name or
            // an empty path also gives false.
            bool exportResultToFolder = false;
            try
            {
                bool overwrite = (bool)transformParameters["OverwriteExportResults"];

                IMSTransformUIOutputSupport transformUIOutputSupport = transformUI as IMSTransformUIOutputSupport;
                
                if( transformUIOutputSupport != null )
                {
                    string graphDisplayName = string.Empty;
                    IMSChainTransformUIOutputSupport chainTransformUIOutputSupport = 
                            transformUIOutputSupport.ChainTransformUI;

                    if( chainTransformUIOutputSupport != null )
                    {
                        graphDisplayName      = chainTransformUIOutputSupport.LatestStepSpectrumDisplayName(spectrumID);
                        transformUI		      = chainTransformUIOutputSupport.ChainStepTransformUI(executionOrder);	// now using correct step transform UI
                    }

                    if( graphDisplayName.Length > 0 )
                    {
                        string pathName = GetExportResultBasePathname(graphDisplayName);
                        
                        // Without overwrite, an existing file gets a numbered free name, for
                        // example "S1_Result_1.csv".
                        if( !overwrite )
                            pathName = GetActualPathname(pathName);

                        if( pathName.Length > 0 )
                        {
                            // On touch, the provider is built and run on the GUI thread through
                            // Send, which waits, so the captured local holds the result once Send
                            // returns; otherwise it runs on the current thread.
                            if (PEExecutionEnvironment.TouchExecution)
                            {
                                SynchronizationContext sc = graphPlugin.HostApplication.GuiContext;
                                SendOrPostCallback OpenHost = delegate(object s)
                                {
                                    List<string> spectrumIDs = new List<string>();
                                    spectrumIDs.Add(spectrumID);
                                    PEExportResultsServiceProvider exportResultsService = new PEExportResultsServiceProvider( 	graphPlugin.HostApplication,
                                                                                                                transformUIOutputSupport,
                                                                                                                pathName, 
                                                                                                                spectrumIDs,
                                                                                                                ResultExportFormat, 
                                                                                                                overwrite);
                                    if( exportResultsService != null )
                                    {
                                        exportResultToFolder = exportResultsService.ExportResultToFolder(errorList);
                                    }
                                };
                                sc.Send(OpenHost, null);
                            }
                            else
                            {
                                List<string> spectrumIDs = new List<string>();
                                spectrumIDs.Add(spectrumID);
                                PEExportResultsServiceProvider exportResultsService = new PEExportResultsServiceProvider( 	graphPlugin.HostApplication,
                                                                                                                transformUIOutputSupport,
                                                                                                                pathName, 
                                                                                                                spectrumIDs,
                                                                                                                ResultExportFormat, 
                                                                                                                overwrite);
                                if( exportResultsService != null )
                                {
                                    exportResultToFolder = exportResultsService.ExportResultToFolder( errorList );
                                }
                            }
                            //the gui spectrum id of this sample, also when it is a batch process
                            {
                                // Recomputed for this sample, so the key never comes from an
                                // earlier sample's report.
                                if (graphPlugin.ID != spectrumID)
                                {
                                    var vt = new NamedIDSet2C1I();
                                    vt.dataSetId = spectrumID;
                                    _guiSpectrumID = chainTransformUIOutputSupport.GUISpectrumID(vt);

                                }
                                else
                                {
                                    _guiSpectrumID = spectrumID;
                                }
                            }
                            // Result paths are appended after ";". With report "C:\R\Plot_S1.pdf"
                            // recorded first, the value becomes
                            // "C:\R\Plot_S1.pdf;C:\E\S1_Result.csv"; without a report it is
                            // ";C:\E\S1_Result.csv". The path is recorded whether or not the
                            // export succeeded.
                            if (_sampleOutPutReports.ContainsKey(_guiSpectrumID))
                                _sampleOutPutReports[_guiSpectrumID] = _sampleOutPutReports[_guiSpectrumID]+";"+pathName;
                            else
                                _sampleOutPutReports.Add(_guiSpectrumID, ";"+pathName);
                        }
                    }
                }
            }
			catch(Exception ex)
			{
				errorList.Add(ex.Message);
			}
			return exportResultToFolder;
		}
		/// <summary>
		/// Method Name: ExportResultToFile
		/// </summary>
		bool ExportResultToFile( string spectrumID )
		{
            bool exportResultToFile = false;
            try
            {
                // Append mode reaches the provider as overwrite false, and no append as overwrite
                // true.
                bool overwrite				 = !(bool)transformParameters["AppendResultToFile"];

                IMSTransformUIOutputSupport transformUIOutputSupport = transformUI as IMSTransformUIOutputSupport;
                if( transformUIOutputSupport != null )
                {
                    string graphDisplayName = string.Empty;
                    IMSChainTransformUIOutputSupport chainTransformUIOutputSupport = 
                            transformUIOutputSupport.ChainTransformUI;

                    if( chainTransformUIOutputSupport != null )
                    {
                        graphDisplayName      = chainTransformUIOutputSupport.LatestStepSpectrumDisplayName(spectrumID);
                        transformUI		      = chainTransformUIOutputSupport.ChainStepTransformUI(executionOrder);	// now using correct step transform UI
                    }

                    // The display name only gates the export. The file name comes from
                    // ExportResultToFilePathname, so every sample targets the same file, which is
                    // never renumbered and is not recorded in _sampleOutPutReports.
                    if( graphDisplayName.Length > 0 )
                    {
                        string exportPathname		 = (string)transformParameters["ExportResultToFilePathname"];
                        string pathName = FileMgr.GetRootedPath( exportPathname,
                            AppConfigKeys.DefaultOutputFolderExport);
                        
                        if( pathName.Length > 0 )
                        {
                            // Same GUI-thread routing through Send as in ExportResultToFolder.
                            if (PEExecutionEnvironment.TouchExecution)
                            {
                                SynchronizationContext sc = graphPlugin.HostApplication.GuiContext;
                                SendOrPostCallback OpenHost = delegate(object s)
                                {
                                    List<string> spectrumIDs = new List<string>();
                                    spectrumIDs.Add(spectrumID);
                                    PEExportResultsServiceProvider exportResultsService = new PEExportResultsServiceProvider( 	graphPlugin.HostApplication,
                                                                                                                transformUIOutputSupport,
                                                                                                                pathName, 
                                                                                                                spectrumIDs,
                                                                                                                ResultExportFormat, 
                                                                                                                overwrite);
                                    if( exportResultsService != null )
                                    {
                                        exportResultToFile = exportResultsService.ExportResultToFile(errorList);
                                    }
                                    return;
                                };
                                sc.Send(OpenHost, null);
                            }
                            else
                            {
                                List<string> spectrumIDs = new List<string>();
                                spectrumIDs.Add(spectrumID);
                                PEExportResultsServiceProvider exportResultsService = new PEExportResultsServiceProvider( 	graphPlugin.HostApplication,
                                                                                                                transformUIOutputSupport,
                                                                                                                pathName, 
                                                                                                                spectrumIDs,
                                                                                                                ResultExportFormat, 
                                                                                                                overwrite);
                                if( exportResultsService != null )
                                {
                                    exportResultToFile = exportResultsService.ExportResultToFile(errorList);
                                }
                            }
                        }
                    }
                }
            }
			catch(Exception ex)
			{
				errorList.Add(ex.Message);
			}
            return exportResultToFile;
		}
		
		#endregion Export Results     
        
        #region ReadyCheck Export
		/// <summary>
		/// Reads the number that GetExportResultBasePathname writes back; a non-number or undefined
		/// value falls back to csv. ExportResultToFile does not call that method, so there it sees
		/// the value as stored, or the number left by a folder export.
		/// </summary>
		private ResultExportFormats ResultExportFormat
		{
			get
			{
				ResultExportFormats result = ResultExportFormats.csv;
				int value;
				if( Int32.TryParse(((string)transformParameters["ExportResultFormat"]), out value) && Enum.IsDefined(typeof(ResultExportFormats), value ) )
				{
					result = (ResultExportFormats)Enum.Parse( typeof(ResultExportFormats), value.ToString() );
				}
				return result;
			}
		}
        /// <summary>
        /// Same csv fallback, read from ReadyCheckExportResultFormat, which nothing here rewrites.
        /// </summary>
        private ResultExportFormats ReadyCheckExportFormat
        {
            get
            {
                ResultExportFormats result = ResultExportFormats.csv;
                int value;
                if (Int32.TryParse(((string)transformParameters["ReadyCheckExportResultFormat"]), out value) && Enum.IsDefined(typeof(ResultExportFormats), value))
                {
                    result = (ResultExportFormats)Enum.Parse(typeof(ResultExportFormats), value.ToString());
                }
                return result;
            }
        }
        /// <summary>
        /// There is no try block here: a missing or non-bool ReadyCheckExportResultToFolder throws
        /// up to RunOutput, whose catch records it.
        /// </summary>
        private bool DoReadyCheckExport()
        {
            bool bReturn = true;
            bool eReturn = false;
            bool exportResultToFolder = (bool)transformParameters["ReadyCheckExportResultToFolder"];
            if (exportResultToFolder)
            {
                // Tables are found by scanning every entry of the running chain's data cache for
                // DataSets named ReadyCheckResultIDs.DataSetName, whatever step stored them.
                IMSRunningProcessChainSupport runingProessChainSupport = chainTransformUI.ProcessChain as
                    IMSRunningProcessChainSupport;
                //retrieve ReadyCheck Results from the report tables 
                IList<DataSet> readyCheckResultDatasets = new List<DataSet>();
                if (runingProessChainSupport.RunningChainDataCache != null)
                {
                    foreach (KeyValuePair<int, object> chainData in runingProessChainSupport.RunningChainDataCache)
                    {
                        DataSet rResultTable = chainData.Value as DataSet;//readycheck result table
                        if (rResultTable != null && rResultTable.DataSetName == ReadyCheckResultIDs.DataSetName)
                        {
                            readyCheckResultDatasets.Add(rResultTable);
                        }
                    }
                }
                //export readycheck results per peak result table
                foreach (DataSet resultDataSet in readyCheckResultDatasets)
                {
                    // Each table is exported on its own. The stop test does not break these loops,
                    // so later tables are still exported and only the result turns false.
                    foreach (DataTable dt in resultDataSet.Tables)
                    {
                        eReturn = ExportReadyCheckResultsToFolder(dt);
                        if (!eReturn)
                            bReturn = false;

                        canRun = CanRun() && chainTransformUI.IsProcessing; // no action in menu or User clicked cancel or chain run terminated
                        if (!canRun)
                            bReturn = false;
                        dt.Clear();//we already exported the result,the table can be reused by other possible results.
                    }
                }
            }
            return bReturn;
        }
        /// <summary>
        /// Method Name: ExportReadyCheckResultsToFolder
        /// </summary>
        bool ExportReadyCheckResultsToFolder(DataTable results)
        {
            bool exportReadyCheckResultsToFolder = false;

            string displayFolder = (string)transformParameters["ReadycheckExportResultFolder"];
            // No numbered name is chosen, so every run targets the same file for each table; the
            // append flag goes to the provider as it is.
            var isAppend = (bool)transformParameters["ReadyCheckAppendResultToFile"];
            string fileName = string.Empty;
            // The name is folder plus table name plus "CheckResults" and the format's extension;
            // for example, "C:\RC" and table "Peak1" give "C:\RC\Peak1CheckResults.csv". A format
            // other than csv or xls leaves the name empty, and it is still handed to the provider.
            if (ReadyCheckExportFormat == ResultExportFormats.csv)
            {
                fileName = Path.Combine(displayFolder, results.TableName) + "CheckResults.csv";
            }
            else if (ReadyCheckExportFormat == ResultExportFormats.xls)
            {
                fileName = Path.Combine(displayFolder, results.TableName) + "CheckResults.xls";
            }
            // On touch, the provider runs on the GUI thread through Send, as in the result
            // exports.
            if (PEExecutionEnvironment.TouchExecution)
            {
                SynchronizationContext sc = graphPlugin.HostApplication.GuiContext;
                SendOrPostCallback OpenHost = delegate(object s)
                {
                    PEExportReadyCheckServiceProvider exportReadyCheckService = new PEExportReadyCheckServiceProvider(results, fileName, ReadyCheckExportFormat, isAppend);
                    exportReadyCheckResultsToFolder = exportReadyCheckService.ExportResultToFolder(errorList);
                    return;
                };
                sc.Send(OpenHost, null);
            }
            else
            {
                PEExportReadyCheckServiceProvider exportReadyCheckService = new PEExportReadyCheckServiceProvider(results, fileName, ReadyCheckExportFormat, isAppend);
                exportReadyCheckResultsToFolder = exportReadyCheckService.ExportResultToFolder(errorList);
            }
            return exportReadyCheckResultsToFolder;
        }
        #endregion ReadyCheck Export

        #endregion process
	}
}

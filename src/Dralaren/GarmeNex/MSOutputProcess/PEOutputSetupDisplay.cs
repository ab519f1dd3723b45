/*
 * Provides the output-processing settings panel. Its five tabs cover results export, spectra
 * export, the report template and its sections, report save, print and email options, and
 * ready-check results export, all kept in a shared TransformParameters bag keyed by strings. The
 * constructor builds three DataTables that back the section and spectra grids, localizes texts and
 * calls SetupControls to copy stored values into the controls. Control handlers write each change
 * back to the bag and call FireProcessSettingsChanged, which reaches the host only after
 * Initialize has supplied an IMSTransformUI. SetupReportUI fills the spectra grids from the active
 * plugin, and Apply runs the validators in a fixed order, stopping at the first failure.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.Xml.XPath;

using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolTip;

using Dralaren.GarmeNex.Support;
using Dralaren.GarmeNex.MSProcessBase;
using Dralaren.GarmeNex.MSInterfaces;


namespace Dralaren.GarmeNex.MSOutputProcess
{
	/// <summary>
	/// Summary description for PEOutputSetupDisplay.
	/// </summary>
	public class PEOutputSetupDisplay : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Parameter bag read by SetupControls and written by the control handlers; format keys
		/// such as "ExportResultFormat" hold combo indexes as strings like "0" or "1", while flags
		/// such as "SaveReport" are read with direct bool casts, so those keys must be present.
		/// </summary>
		private TransformParameters transformParameters;
		/// <summary>
		/// Backs the section grid. Column 0 is the include flag, column 1 the section title and
		/// column 2 the section key, which the grid hides. Columns 0 and 1 get localized names, so
		/// other code reaches them by index or through the same localized lookup.
		/// </summary>
		private DataTable tblSections = new DataTable();
		/// <summary>
		/// Backs the multiple-spectra grid, with the include flag at column 0 and a display name at
		/// column 1; SetupReportUI adds one row to it per call, and only for a top-level plugin.
		/// </summary>
		private DataTable tblMultipleSpectraReport = new DataTable();
		/// <summary>
		/// Backs the single-spectrum grid with the same two columns; its rows are the graph
		/// children of a top-level plugin, or the active plugin itself when that plugin has a
		/// parent.
		/// </summary>
		private DataTable tblSingleSpectrumReports = new DataTable();
        private ModuleLocalString localString;
        /// <summary>
        /// Fixed en-US strings, checked next to localString when matching stored format names, so a
        /// name stored as English text still maps to the right combo index under another UI
        /// language.
        /// </summary>
        private ModuleLocalString enUSStrings         = new ModuleLocalString(
                                                                            System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0],
                                                                            "en-US");
		/// <summary>
		/// Stays null until Initialize is called; FireProcessSettingsChanged does nothing while it
		/// is null, so changes made during construction are not reported to any host.
		/// </summary>
		private IMSTransformUI transformUI;

		/// <summary>
		/// Extensions without the dot; GetExpectedFileExtension adds the "." when it maps a format
		/// display name to one of these.
		/// </summary>
		const string CSV            ="csv";
		const string XLS            ="xls";
		const string DX             ="dx";
		const string SP             ="sp";
		const string ASCII          ="asc";
		const string PDF            ="pdf";
		const string RTF            ="rtf";
		const string XML            ="xml";

		/// <summary>
		/// Names that GetSections reads from a template: it selects section elements under a
		/// document element and reads their sectionKey, sectionTitle and esOnly attributes;
		/// SectionKey also names the hidden key column of tblSections.
		/// </summary>
		const string TableName      ="section";
		const string SectionKey     ="sectionKey";
		const string SectionTitle   ="sectionTitle";
		const string EsOnly         ="esOnly";


		/// <summary>
		/// Starts true and changes only through Initializing; while true, UpdateSectionSelection
		/// keeps the saved PrintSections choice instead of selecting every section of the template.
		/// </summary>
		bool bInitializing          =true;
		/// <summary>
		/// Plugin passed to the constructor; its HostApplication supplies the active plugin for
		/// SetupReportUI, the email configuration check in SetupControls and the synch target used
		/// by EnableReportButton.
		/// </summary>
		private IMSPlugin imsPlugin = null;
        /// <summary>
        /// Designer positions captured once in the constructor, before SetLayout moves anything, so
        /// each SetLayout call starts from the same baseline instead of stacking offsets onto
        /// earlier moves.
        /// </summary>
        private Point defaultSingleSpectraLabelLocation;
        private Point defaultSingleSpectraGridLocation;
        private Point defaultMultipleSpectraLabelLocation;
        private Point defaultMultipleSpectraGridLocation;
        /// <summary>
        /// Y of the email checkbox minus Y of the multiple-spectra label, 153 - 187 = -34 with the
        /// designer coordinates; SetLayout shifts controls by it when the email checkbox is hidden,
        /// moving them up into the freed row.
        /// </summary>
        private Point emailLocationOffset;
        /// <summary>
        /// Designer height of the single-spectrum grid; SetLayout resets the grid to it before
        /// adjusting, so repeated calls do not keep growing or shrinking it.
        /// </summary>
        private int   defaultSpectraGridHeight;

        private System.ComponentModel.IContainer components;
        internal Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        internal Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private System.Windows.Forms.ComboBox comboBox2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor4;
        private Infragistics.Win.Misc.UltraButton ultraButton5;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor5;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private System.Windows.Forms.ComboBox comboBox3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor6;
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox5;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet ultraOptionSet1;
        private Infragistics.Win.Misc.UltraButton ultraButton4;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor5;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
        private Infragistics.Win.Misc.UltraButton ultraButton3;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor3;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridSpectra;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox6;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor6;
        private System.Windows.Forms.ComboBox comboBox1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor1;
        private Infragistics.Win.Misc.UltraButton ultraButton1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckIncludeAll;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridSection;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor8;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor1;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEmail;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor2;
        private Infragistics.Win.Misc.UltraButton ultraButton2;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabelSpectra;
        private Infragistics.Win.Misc.UltraButton ultraButton6;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridMultipleSpectra;
        private Infragistics.Win.Misc.UltraLabel ultraLabelMultipleSpectra;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor9;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxExportOptions;
        private System.Windows.Forms.ComboBox comboBoxExportFormat;
        private Infragistics.Win.Misc.UltraLabel ultraLabelExportFormat;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxFolder;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet ultraOptionSet2;
        private Infragistics.Win.Misc.UltraButton ultraButton7;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor ultraTextEditor7;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor ultraCheckEditor10;


        /// <summary>
        /// Logo extensions accepted by ValidateLogoFilename; the comparison ignores case, so ".JPG"
        /// passes while ".jpeg" or ".png" is rejected.
        /// </summary>
        private readonly string[] extensionExpected = new string[] { ".bmp", ".jpg", ".gif" };
		/// <summary>
		/// Filter for the logo open-file dialog; LocalizeControlsText replaces this default with
		/// the localized IDS_IMAGE_FILTER text.
		/// </summary>
		private string image_filter   = "Image file(*.jpg,*.gif,*.bmp)|*.jpg;*.gif;*.bmp";

		/// <summary>
		/// Lets the owner end the initialization phase; once it is false, a template change in
		/// UpdateSectionSelection selects every section and overwrites PrintSections.
		/// </summary>
		public bool Initializing
		{
			set
			{
				bInitializing=value;
			}

			get
			{
                return bInitializing;
			}
		}

		/// <summary>
		/// Designer constructor: only InitializeComponent runs, so transformParameters, imsPlugin
		/// and localString stay unset.
		/// </summary>
		public PEOutputSetupDisplay()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public PEOutputSetupDisplay(TransformParameters parameters, IMSPlugin plugin)
		{
			transformParameters = parameters;

			imsPlugin = plugin;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Created before LocalizeControlsText and SetTooltips, which read every text through
			// it.
			localString = new ModuleLocalString(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0]);
			LocalizeControlsText();

            SetTooltips();

            // Columns must exist before SetupControls, because its UpdateSectionSelection call
            // adds three-value rows to tblSections; the include and name headers are localized,
            // while the key column uses the fixed SectionKey name so the grid can hide it.
            tblSections.Columns.Add(localString.LString(ResIds.IDS_INCLUDE),typeof(System.Boolean   ));
            tblSections.Columns.Add(localString.LString(ResIds.IDS_SECTIONNAME),typeof(System.String   ));
            tblSections.Columns.Add(SectionKey,typeof(System.String   ));
            tblSingleSpectrumReports.Columns.Add(localString.LString(ResIds.IDS_INCLUDE),typeof(System.Boolean   ));
            tblSingleSpectrumReports.Columns.Add(localString.LString(ResIds.IDS_SPECTRANAME),typeof(System.String   ));
            tblMultipleSpectraReport.Columns.Add(localString.LString(ResIds.IDS_INCLUDE),typeof(System.Boolean   ));
            tblMultipleSpectraReport.Columns.Add(localString.LString(ResIds.IDS_MULTIPLE_SAMPLES_VIEW_NAME), typeof(System.String));
            

            // Captured after InitializeComponent and before any SetLayout call, because SetLayout
            // measures every move from these points.
            defaultSingleSpectraGridLocation = ultraGridSpectra.Location;
            defaultSingleSpectraLabelLocation = ultraLabelSpectra.Location;

            defaultMultipleSpectraGridLocation = ultraGridMultipleSpectra.Location;
            defaultMultipleSpectraLabelLocation = ultraLabelMultipleSpectra.Location;

            // Only the Y difference is kept, so OffsetLocation moves controls vertically and
            // leaves X unchanged.
            emailLocationOffset = new Point(0, ultraCheckEmail.Location.Y - defaultMultipleSpectraLabelLocation.Y);

            defaultSpectraGridHeight = ultraGridSpectra.Height;

			// Assigning control values here raises their change handlers, which write the same
			// values back into transformParameters; FireProcessSettingsChanged stays silent
			// because transformUI is still null.
			SetupControls();
		}
        /// <summary>
        /// After this call each handler's FireProcessSettingsChanged sends the parameter bag and a
        /// fresh summary to the host UI.
        /// </summary>
        public void Initialize(IMSTransformUI transformUI)
        {
            this.transformUI = transformUI;
        }

        /// <summary>
        /// Re-runs SetupControls so the controls reflect parameters changed outside this panel; the
        /// section list is rebuilt from the template as part of it.
        /// </summary>
        public void UpdateFromParameters()
		{
			SetupControls();
		}

        /// <summary>
        /// Fills the spectra tables from the host's active plugin and picks the grid layout. Rows
        /// are appended to the tables; nothing here clears them first. The select-all checkbox is
        /// made visible here, and SetLayout hides it again for a child plugin.
        /// </summary>
        public void SetupReportUI()
        {
            this.ultraCheckEditor9.Visible = true;
            IMSPlugin plugin = imsPlugin.HostApplication.ActivePlugin;
            // An empty ParentID marks a top-level plugin. It gets the two-grid layout, its own
            // name in the multiple-spectra table and one row per child that is an IMSGraph, all
            // included. For example, a parent with two graph children and one other child adds 1 +
            // 2 rows, and SelectedSpectrum receives three names with the parent's name first.
            if (plugin.ParentID == string.Empty)
            {
                SetLayout(true);
                tblMultipleSpectraReport.Rows.Add(new object[] { true, plugin.DisplayName });
                List<IMSPlugin> children = plugin.HostApplication.FindChildPlugins(plugin.ID);

                foreach (IMSPlugin child in children)
                {
                    if (child is IMSGraph)
                    {
                        tblSingleSpectrumReports.Rows.Add(new object[] { true, child.DisplayName });
                    }
                }

                // GetSelectedSpectraNames keeps only included rows, multiple-spectra rows first.
                transformParameters["SelectedSpectrum"] = GetSelectedSpectraNames();
            }
            else
            {
                // A child plugin reports only itself. The multiple-spectra grid and select-all box
                // are hidden, and SelectedSpectrum becomes a one-name list matching the single
                // grid row.
                SetLayout(false);
                ArrayList selections = new ArrayList();
                selections.Add(plugin.DisplayName);
                transformParameters["SelectedSpectrum"] = selections;
                tblSingleSpectrumReports.Rows.Add(new object[] { true, plugin.DisplayName });
            }  
        
        }

		/// <summary>
		/// Rebuilds tblSections from the template named in ultraTextEditor1. A missing or
		/// unreadable file leaves the table empty, which ValidateTemplatefileFormat later reports
		/// when save or print is checked. Any exception ends the rebuild without a message.
		/// </summary>
		public void UpdateSectionSelection()
		{
			tblSections.Clear();

			DataSet	ds = new DataSet();
			try
			{
				string fname=ultraTextEditor1.Text;
				try
				{
					// A name without a root, such as "standard.xml", is resolved through
					// Locations.ReportTemplatePath, and a rooted one through Path.GetFullPath; if
					// either throws, the name is used as typed.
					string root=System.IO.Path.GetPathRoot(fname);
					if (root==string.Empty)
					{
						fname=Locations.ReportTemplatePath(fname);
					}
					else
					{
						fname=Path.GetFullPath(fname);
					}
				}
				catch (Exception ee)
				{
				}


				if (File.Exists(fname))
				{
					// GetSections returns a table that is never null, but it may have no rows.
					DataTable dt=GetSections(fname);
					if (dt!=null)
					{
						ArrayList selections=new ArrayList();
						foreach(DataRow r in dt.Rows)
						{
							string key      =r[PEOutputSetupDisplay.SectionKey] as string;
                            string title    = r[SectionTitle] as string;

							// During initialization each row's include flag follows the saved
							// PrintSections list. For example, template sections A, B, C with
							// saved keys A and C give rows A=true, B=false, C=true, and
							// PrintSections is left as it was.
							if (bInitializing)
							{							
								ArrayList slist=(ArrayList)transformParameters["PrintSections"];
								if (slist.Contains(key))
								{
									tblSections.Rows.Add(new object[]{true,title,key});
								}
								else
								{
									tblSections.Rows.Add(new object[]{false,title,key});
								}
							}
							else
							{
								// After initialization a newly read template includes every
								// section, and its keys are collected to replace PrintSections.
								tblSections.Rows.Add(new object[]{true,title,key});
								selections.Add(key);
							}
						}
						// PrintSections is replaced only when at least one key was collected, so a
						// template without usable sections, or the initializing branch, keeps the
						// stored list.
						if (selections.Count>0)
						{
							transformParameters["PrintSections"]=selections;
						}
					}
				}
			}
			catch (Exception ee)
			{
			}
		}


		/// <summary>
		/// Joins the names of included spectra rows, multiple-spectra first, with
		/// PEAudit.NameSeperator; the loop leaves the separator after every name, including the
		/// last, and the result goes through PEAudit.trim with that separator.
		/// </summary>
		public string ReportingNodes
		{
			get
			{
				string strlist="";
                ArrayList checkedSpectraReports = GetSelectedSpectraNames();
                foreach (string strName in checkedSpectraReports)
                {
                    strlist = "" + strlist + strName + PEAudit.NameSeperator;
                }

				strlist=PEAudit.trim(strlist,PEAudit.NameSeperator);
				return strlist;
			}
		}

		/// <summary>
		/// Builds the localized text that FireProcessSettingsChanged sends to the host. Each output
		/// action yields either the No string or a detail string from IDS_PARAMETER_DETAIL (two
		/// placeholders) or IDS_PARAMETER_DETAIL2 (three). Only pieces that differ from No are
		/// appended after their heading, and the None text is returned when nothing was appended.
		/// An exception anywhere returns an empty string, because summaryText is assigned only at
		/// the end.
		/// </summary>
		public string ParametersSummary
		{
			get
			{
				string summaryText="";
				try
				{
					// The culture's list separator plus a space, for example ", " under en-US.
					string sep = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator+" ";

					string strSummaryNone		=localString.LString(ResIds.IDS_PARAMETER_SUMMARY_NONE);
					string strSummaryYes		=localString.LString(ResIds.IDS_YES);
					string strSummaryNo			=localString.LString(ResIds.IDS_NO);
					string strSummaryOverwrite	=localString.LString(ResIds.IDS_OPTION_OVERWRITE);
					string strParameterDetail	=localString.LString(ResIds.IDS_PARAMETER_DETAIL);
					string strParameterDetail2	=localString.LString(ResIds.IDS_PARAMETER_DETAIL2);

					string strOptionText		="";
					string strDetailText		="";

					string strSummarySaveReport;

					// The save detail lists template, folder and logo, each as a label text, a
					// colon and the stored value, separated by semicolons, then the sections label
					// with the keys comma-joined; keys A and B end it with ":A,B".
					if ((bool)transformParameters["SaveReport"])
					{
						strDetailText=	ultraLabel1.Text+':'+(string)transformParameters["PrintReportTemplate"]+';'+
							ultraLabel3.Text+':'+(string)transformParameters["ReportFolder"]+';'+
							ultraLabel9.Text+':'+(string)transformParameters["PrintReportLogo"]+';'+
							ultraLabel10.Text+':';
						ArrayList slist=(ArrayList)transformParameters["PrintSections"];
						for (int i=0;i<slist.Count;i++)
						{
							strDetailText+=(string)slist[i];
							if (i<slist.Count-1)
								strDetailText+=',';
						}
						strOptionText = GetSaveReportFormat();

						strSummarySaveReport=string.Format(strParameterDetail,strOptionText,strDetailText);
					}
					else
						strSummarySaveReport=strSummaryNo;

					string strSummaryPrintReport=strSummaryNo;
					// PrintReport, EmailReport and ShowReport are checked for presence first, so a
					// bag without these keys yields No for them.
					if ((transformParameters.Contains("PrintReport")) &&
						(bool)transformParameters["PrintReport"])
					{
						strSummaryPrintReport=strSummaryYes;
					}

                    string strSummaryEmailReport = strSummaryNo;
                    if ((transformParameters.Contains("EmailReport")) &&
                        (bool)transformParameters["EmailReport"])
                    {
                        strSummaryEmailReport = strSummaryYes;
                    }
                    
					string strSummaryShowReport=strSummaryNo;
					if ((transformParameters.Contains("ShowReport")) &&
						(bool)transformParameters["ShowReport"])
					{
						strSummaryShowReport=strSummaryYes;
					}

					string strSummaryExportResultFolder=strSummaryNo;
					// With overwrite on, the format name is wrapped with the overwrite text, and
					// that is wrapped with the folder, both through the two-placeholder format, so
					// the folder detail nests one detail inside another.
					if ((bool)transformParameters["ExportResultToFolder"])
					{
						strOptionText = GetExportResultFormat();
						strDetailText = (string)transformParameters["ExportResultFolder"];
						string strOverwrite = strOptionText;
						if ((bool)transformParameters["OverwriteExportResults"])
						{
							strOverwrite=string.Format(strParameterDetail,strOptionText,strSummaryOverwrite);
						}
						strSummaryExportResultFolder=string.Format(strParameterDetail,
							strOverwrite,
							strDetailText);
					}

					string strSummaryExportResultFile=strSummaryNo;
					// Export to file uses the three-placeholder format: append or overwrite text,
					// the format name from GetExportResultFormat and the stored path.
					if ((bool)transformParameters["ExportResultToFile"])
					{
						if ((bool)transformParameters["AppendResultToFile"])
							strOptionText       =localString.LString(ResIds.IDS_PARAMETER_APPEND  );
						else
							strOptionText       =localString.LString(ResIds.IDS_PARAMETER_OVERWRITE);

						string strFileType          =GetExportResultFormat();
						string strFilePathname      =(string)transformParameters["ExportResultToFilePathname"];

						strSummaryExportResultFile=string.Format(strParameterDetail2,
							strOptionText,
							strFileType,
							strFilePathname);
					}

					string strSummaryExportSpectra=strSummaryNo;
					if ((bool)transformParameters["ExportSpectra"])
					{
						strOptionText = GetExportSpectraFormat();
						strDetailText = (string)transformParameters["ExportSpectraFolder"];
						string strOverwrite=strOptionText;
						if ((bool)transformParameters["OverwriteExportSpectra"])
						{
							strOverwrite=string.Format(strParameterDetail,strOptionText,strSummaryOverwrite);
						}
						strSummaryExportSpectra=string.Format(strParameterDetail,
							strOverwrite,
							strDetailText);
					}

					string strSummaryOverwriteSpectra=strSummaryNo;
					if ((bool)transformParameters["OverwriteExportSpectra"])
					{
						strSummaryOverwriteSpectra=strSummaryYes;
					}
					string strSummaryOverwriteExportResults=strSummaryNo;
					if ((bool)transformParameters["OverwriteExportResults"])
					{
						strSummaryOverwriteExportResults=strSummaryYes;
					}

					string strSummaryReadyCheckExportResults=strSummaryNo;
					// The ready-check detail uses the same three-placeholder layout; its format
					// part is empty when the stored index is neither 0 nor 1.
					if ((bool)transformParameters["ReadyCheckExportResultToFolder"])
					{
					    string readyCheckExportResultsFormat  = GetReadyCheckExportResultFormat();
                        
                            strOptionText = ((bool)transformParameters["ReadyCheckAppendResultToFile"]) ?
                            localString.LString(ResIds.IDS_PARAMETER_APPEND) :
                            localString.LString(ResIds.IDS_PARAMETER_OVERWRITE);
                            string readyCheckExportResultsFolder = (string)transformParameters["ReadycheckExportResultFolder"];
                            strSummaryReadyCheckExportResults = string.Format(
                                strParameterDetail2,
                                strOptionText,
                                readyCheckExportResultsFormat,
                                readyCheckExportResultsFolder);
					}

                    string strSummary = localString.LString(ResIds.IDS_PARAMETER_SUMMARY);
					string.Format(strSummary,
						strSummarySaveReport,		sep,
						strSummaryPrintReport,		sep,
						strSummaryShowReport,		sep,
						strSummaryExportResultFile,	sep,
						strSummaryExportResultFolder,sep,
						strSummaryOverwriteExportResults,sep,
						strSummaryExportSpectra,	sep,
						strSummaryOverwriteSpectra,	sep,
						strSummaryEmailReport);

					// The append order fixes the display order: save, print, show, folder export,
					// file export, spectra export, email, ready-check export.
					System.Text.StringBuilder parameterSummary = new System.Text.StringBuilder();
					if (strSummarySaveReport != strSummaryNo)
					{
						parameterSummary.Append(localString.LString(ResIds.IDS_PARAMETER_SAVE_REPORT));
						parameterSummary.Append(strSummarySaveReport);
					}
					if (strSummaryPrintReport != strSummaryNo)
					{
						parameterSummary.Append(localString.LString(ResIds.IDS_PARAMETER_PRINT_REPORT));
						parameterSummary.Append(strSummaryPrintReport);
					}
					if (strSummaryShowReport != strSummaryNo)
					{
						parameterSummary.Append(localString.LString(ResIds.IDS_PARAMETER_SHOW_REPORT));
						parameterSummary.Append(strSummaryShowReport);
					}
					if (strSummaryExportResultFolder != strSummaryNo)
					{
						parameterSummary.Append(localString.LString(ResIds.IDS_PARAMETER_EXPORT_RESULT_TO_FOLDER));
						parameterSummary.Append(strSummaryExportResultFolder);
					}
					if (strSummaryExportResultFile != strSummaryNo)
					{
						parameterSummary.Append(localString.LString(ResIds.IDS_PARAMETER_EXPORT_RESULT_TO_FILE));
						parameterSummary.Append(strSummaryExportResultFile);
					}
					if (strSummaryExportSpectra != strSummaryNo)
					{
						parameterSummary.Append(localString.LString(ResIds.IDS_PARAMETER_EXPORT_SPECTRA));
						parameterSummary.Append(strSummaryExportSpectra);
					}
                    if (strSummaryEmailReport != strSummaryNo)
                    {
                        parameterSummary.Append(localString.LString(ResIds.IDS_PARAMETER_EMAIL_REPORT));
                        parameterSummary.Append(strSummaryEmailReport);
                    }
                    if (strSummaryReadyCheckExportResults != strSummaryNo)
                    {
                        parameterSummary.Append(localString.LString(ResIds.IDS_READY_CHECK_EXPORT_RESULT_TO_FOLDER));
                        parameterSummary.Append(strSummaryReadyCheckExportResults);
                    }
					summaryText = parameterSummary.ToString();
					// Reached when every action compared equal to the No string.
					if (summaryText.Length == 0)
						summaryText = strSummaryNone;

				}		//try
				catch(Exception ee)
				{
				}

				return summaryText;
			}

		}

        /// <summary>
        /// Places the spectra controls for a top-level plugin (both grids) or a child plugin
        /// (single grid only). Each call restores the default positions and height first. When the
        /// email checkbox is hidden, the controls are moved by emailLocationOffset, and its Y is
        /// subtracted from the grid height. With the designer offset of -34, the grid moves up 34
        /// and grows by 34, so its bottom edge stays where it was.
        /// </summary>
        private void SetLayout(bool multipleSpectraNode)
        {
            // Suspending layout applies all moves and resizes as one layout pass at ResumeLayout.
            this.SuspendLayout();
            // Email visibility is decided by SetupControls, so SetupControls must run before this
            // method.
            bool emailReport = ultraCheckEmail.Visible;
            ultraGridSpectra.Height = defaultSpectraGridHeight;

            if (multipleSpectraNode)
            {
                ultraLabelMultipleSpectra.Location = defaultMultipleSpectraLabelLocation;
                ultraGridMultipleSpectra.Location = defaultMultipleSpectraGridLocation;

                ultraLabelSpectra.Location = this.defaultSingleSpectraLabelLocation;
                ultraGridSpectra.Location  = this.defaultSingleSpectraGridLocation;

                if (!emailReport)
                {
                    ultraLabelMultipleSpectra.Location = this.OffsetLocation(ultraLabelMultipleSpectra.Location, emailLocationOffset);
                    ultraGridMultipleSpectra.Location  = this.OffsetLocation(ultraGridMultipleSpectra.Location, emailLocationOffset);

                    this.ultraLabelSpectra.Location    = this.OffsetLocation(this.ultraLabelSpectra.Location, emailLocationOffset);
                    this.ultraCheckEditor9.Location    = this.OffsetLocation(this.ultraCheckEditor9.Location, emailLocationOffset);
                    this.ultraGridSpectra.Location     = this.OffsetLocation(this.ultraGridSpectra.Location, emailLocationOffset);
                    this.ultraGridSpectra.Height      -= emailLocationOffset.Y;
                }

                ultraLabelSpectra.Visible = true;
                ultraGridSpectra.Visible  = true;

                ultraLabelMultipleSpectra.Visible = true;
                ultraGridMultipleSpectra.Visible  = true;

                this.ultraCheckEditor9.Visible = true;
            }
            else
            {
                this.ultraLabelMultipleSpectra.Visible = false;
                this.ultraGridMultipleSpectra.Visible  = false;

                this.ultraCheckEditor9.Visible = false;


                ultraLabelSpectra.Location = this.defaultMultipleSpectraLabelLocation;
                ultraGridSpectra.Location = this.defaultMultipleSpectraGridLocation;

                // The single grid takes over the space of the hidden multiple grid by growing by
                // the gap between their default tops. With designer values that is 313 - 207 =
                // 106, so height 64 becomes 170, and 204 when the email checkbox is also hidden.
                ultraGridSpectra.Height += this.defaultSingleSpectraGridLocation.Y - this.defaultMultipleSpectraGridLocation.Y;

                if (!emailReport)
                {
                    this.ultraLabelSpectra.Location = this.OffsetLocation(this.ultraLabelSpectra.Location, emailLocationOffset);
                    this.ultraCheckEditor9.Location = this.OffsetLocation(this.ultraCheckEditor9.Location, emailLocationOffset);
                    this.ultraGridSpectra.Location  = this.OffsetLocation(this.ultraGridSpectra.Location, emailLocationOffset);
                    this.ultraGridSpectra.Height   -= emailLocationOffset.Y;
                }
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Returns location moved by offset, for example (12,264) with (0,-34) gives (12,230);
        /// Point is a value type, so the argument itself is not changed.
        /// </summary>
        private Point OffsetLocation(Point location, Point offset)
        {
            Point p = location;
            p.Offset(offset);
            return p;
        }

		/// <summary>
		/// Collects the names of included rows, multiple-spectra table first, then single-spectrum
		/// table; columns are read by index because their names are localized.
		/// </summary>
		private ArrayList GetSelectedSpectraNames()
		{
			ArrayList spectraNames = new ArrayList();
            foreach (DataRow r in tblMultipleSpectraReport.Rows)
            {
                if ((bool)r[0])
                {
                    spectraNames.Add((string)r[1]);
                }
            }
            
            foreach (DataRow r in tblSingleSpectrumReports.Rows)
			{
				if ((bool)r[0])
				{
					spectraNames.Add((string)r[1]);
				}
			}
			return spectraNames;
		}

		/// <summary>
		/// Collects the keys (column 2) of included section rows in table order; the result is
		/// stored as PrintSections and counted by EnableReportButton and CheckIncludeAllState.
		/// </summary>
		private ArrayList GetSelectedSectionKeys()
		{
			ArrayList sectionKeys=new ArrayList();
			foreach (DataRow r in tblSections.Rows)
			{
				if ((bool)r[0])
				{
					sectionKeys.Add((string)r[2]);
				}
			}
			return sectionKeys;
		}

		/// <summary>
		/// Reads section descriptors from a template file into a new table of three string columns.
		/// Any load or parse failure is swallowed, and the rows read so far are returned; the
		/// result is never null.
		/// </summary>
		private DataTable GetSections(string templateFilePath)
		{

			DataTable dt=new DataTable();


			try
			{
				dt.Columns.Add(SectionKey   );     //   Key
				dt.Columns.Add(SectionTitle );  //   Titlename
                dt.Columns.Add(EsOnly);  //   esOnly

				XmlDocument doc = new XmlDocument();
				// With no resolver, DTDs and external entities referenced by the template are not
				// fetched.
				doc.XmlResolver = null;
				doc.Load(templateFilePath);

				XPathNavigator navigator=doc.CreateNavigator();
				// Matches section elements whose parent is a document element anywhere in the
				// file.
				XPathNodeIterator xpi = navigator.Select("//document"+"/"+TableName);

				while (xpi.MoveNext())
				{
					string title	=xpi.Current.GetAttribute(SectionTitle,string.Empty);
					string key		=xpi.Current.GetAttribute(SectionKey  ,string.Empty);
					// A missing key falls back to the title, so title-only sections can still be
					// selected; a section with neither is dropped by the exclusion test below.
					if (key==string.Empty)
					{
						key=title;

					}
					string esonly   = xpi.Current.GetAttribute(EsOnly       , string.Empty);                
                    // Sections marked esOnly are kept only in enhanced-security mode; the value is
                    // lowercased first, so "TRUE" counts. For example, key "sig" with esOnly
                    // "True" outside that mode is excluded.
                    bool exclude    =(key.Length == 0) || ( (!PECommandEnabler.IsEnhancedSecurity) && (esonly.ToLower()=="true"));
					if (exclude==false)
					{
						DataRow r=dt.NewRow();
						r[SectionKey    ]=key;
						r[SectionTitle]=title;
						r[EsOnly    ]  =esonly;
						dt.Rows.Add(r);
					}
				}
			}
			catch(Exception ee)
			{
			}
			return dt;
		}

		/// <summary>
		/// Sets localized captions and list items. The insert order of combo items fixes the
		/// meaning of the index strings that SetupControls and the Get...Format methods read back.
		/// One exception stops the remaining assignments, so later controls keep their designer
		/// text.
		/// </summary>
		private void LocalizeControlsText()
		{
            try
            {
                //comboboxes
                comboBox2.Items.Clear();
                // Index 0 is CSV and 1 is XLS; comboBoxExportFormat uses the same order further
                // down.
                comboBox2.Items.Insert(0, localString.LString(ResIds.IDS_RESULT_CSV));
                comboBox2.Items.Insert(1, localString.LString(ResIds.IDS_RESULT_XLS));

                comboBox3.Items.Clear();
                // Spectra formats by index: 0 custom, 1 JCAMP, 2 SP, 3 CSV, 4 ASCII; SetupControls
                // and GetExportSpectraFormat use the same mapping.
                comboBox3.Items.Insert(0, localString.LString(ResIds.IDS_SPECTRUM_CUSTOM));
                comboBox3.Items.Insert(1, localString.LString(ResIds.IDS_SPECTRUM_JCAMP));
                comboBox3.Items.Insert(2, localString.LString(ResIds.IDS_SPECTRUM_SP));
                comboBox3.Items.Insert(3, localString.LString(ResIds.IDS_SPECTRUM_CSV));
                comboBox3.Items.Insert(4, localString.LString(ResIds.IDS_SPECTRUM_ASCII));

                comboBox1.Items.Clear();
                // Enhanced security offers only the ES PDF entry at index 0, which is why
                // SetupControls forces index 0 in that mode.
                if (PECommandEnabler.IsEnhancedSecurity)
                {
                    comboBox1.Items.Insert(0, localString.LString(ResIds.IDS_REPORT_ESPDF));
                }
                else
                {
                    comboBox1.Items.Insert(0, localString.LString(ResIds.IDS_REPORT_PDF));
                    comboBox1.Items.Insert(1, localString.LString(ResIds.IDS_REPORT_RTF));
                }

                //tabcontrol
                this.ultraTabControl1.Tabs[1].Text = localString.LString(ResIds.IDS_TAB_CAPTION_0);

                //ultraGroupBox3
                this.ultraGroupBox3.Text = localString.LString(ResIds.IDS_GROUP_RESULTS_EXPORT);

                //buttons
                this.ultraButton5.Text = localString.LString(ResIds.IDS_BROWSE);

                //checkboxes
                this.ultraCheckEditor4.Text = localString.LString(ResIds.IDS_CHECK_EXPORT_RESULTS_TO_FOLDER);
                this.ultraCheckEditor5.Text = localString.LString(ResIds.IDS_CHECK_EXPORT_RESULTS_TO_FILE);

                //labels
                this.ultraLabel5.Text = localString.LString(ResIds.IDS_FOLDER_FOR_EXPORT_RESULTS);
                this.ultraLabel4.Text = localString.LString(ResIds.IDS_EXPORT_FORMAT_RESULTS);
                this.ultraLabel6.Text = localString.LString(ResIds.IDS_FILENAME);

                //optionset
                this.ultraOptionSet1.Items[0].DisplayText = localString.LString(ResIds.IDS_OPTION_OVERWRITE);
                this.ultraOptionSet1.Items[1].DisplayText = localString.LString(ResIds.IDS_OPTION_APPEND);

                //checkbox
                this.ultraCheckEditor7.Text = localString.LString(ResIds.IDS_OVERWRITE_EXPORT_RESULTS);

                //ultragroupbox
                this.ultraGroupBox4.Text = localString.LString(ResIds.IDS_GROUP_EXPORT_RESULTS_TO_FOLDER);
                this.ultraGroupBox5.Text = localString.LString(ResIds.IDS_GROUP_EXPORT_RESULTS_TO_FILE);

                //tab caption
                this.ultraTabControl1.Tabs[2].Text = localString.LString(ResIds.IDS_TAB_CAPTION_1);

                //ultraGroupBox2
                this.ultraGroupBox2.Text = localString.LString(ResIds.IDS_GROUP_SPECTRA_EXPORT);

                //buttons
                this.ultraButton3.Text = localString.LString(ResIds.IDS_BROWSE);
                this.ultraButton4.Text = localString.LString(ResIds.IDS_BROWSE);

                //checkboxes
                this.ultraCheckEditor6.Text = localString.LString(ResIds.IDS_CHECK_EXPORT_SPECTRA);

                //labels
                this.ultraLabel7.Text = localString.LString(ResIds.IDS_EXPORT_FORMAT_SPECTRA);
                this.ultraLabel8.Text = localString.LString(ResIds.IDS_FOLDER_FOR_EXPORTED_SPECTRA);

                //checkbox
                this.ultraCheckEditor3.Text = localString.LString(ResIds.IDS_OVERWRITE_EXPORT_SPECTRA);

                //tab caption
                this.ultraTabControl1.Tabs[3].Text = localString.LString(ResIds.IDS_TAB_CAPTION_2);

                //ultraGroupBox6
                this.ultraGroupBox6.Text = localString.LString(ResIds.IDS_GROUP_REPORT_TEMPLATE);

                //labels
                this.ultraLabel2.Text = localString.LString(ResIds.IDS_REPORT_FORMAT);
                this.ultraLabel9.Text = localString.LString(ResIds.IDS_LOGOFILE);

                //button
                this.ultraButton6.Text = localString.LString(ResIds.IDS_BROWSE);

                //labels
                this.ultraLabel3.Text = localString.LString(ResIds.IDS_FOLDER_FOR_REPORTS);
                this.ultraLabel1.Text = localString.LString(ResIds.IDS_TEMPLATE_FILENAME);

                //button
                this.ultraButton1.Text = localString.LString(ResIds.IDS_BROWSE);

                //labels

                this.ultraLabel10.Text = localString.LString(ResIds.IDS_SECTIONS);

                //checkbox
                this.ultraCheckIncludeAll.Text = localString.LString(ResIds.IDS_SELECT_ALL);

                //tab captions
                this.ultraTabControl1.Tabs[4].Text = localString.LString(ResIds.IDS_TAB_CAPTION_3);

                //ultraGroupBox1
                this.ultraGroupBox1.Text = localString.LString(ResIds.IDS_GROUP_REPORTS_AND_PRINT);

                //button
                this.ultraButton2.Text = localString.LString(ResIds.IDS_BROWSE);

                //checkboxes
                this.ultraCheckEditor1.Text = localString.LString(ResIds.IDS_CHECK_SAVE_REPORT);
                this.ultraCheckEditor2.Text = localString.LString(ResIds.IDS_CHECK_PRINT_REPORT);
                this.ultraCheckEditor8.Text = localString.LString(ResIds.IDS_CHECK_SHOW_REPORT);

                //labels
                this.ultraLabelMultipleSpectra.Text = localString.LString(ResIds.IDS_MULTIPLE_SPECTRA_REPORT);
                this.ultraLabelSpectra.Text = localString.LString(ResIds.IDS_SELECT_SPECTRA);

                //checkbox
                this.ultraCheckEditor9.Text = localString.LString(ResIds.IDS_SELECT_ALL_SINGLE_SPECTRA);

                //tab caption
                this.ultraTabControl1.Tabs[0].Text = localString.LString(ResIds.IDS_TAB_CAPTION_READYCHECK);

                //ultraGroupBoxExportOptions
                this.ultraGroupBoxExportOptions.Text = localString.LString(ResIds.IDS_GROUP_EXPORT_OPTIONS);
                this.ultraLabelExportFormat.Text = localString.LString(ResIds.IDS_LABEL_EXPORT_FORMAT);

                //ultraGroupBoxFolder
                this.ultraGroupBoxFolder.Text = localString.LString(ResIds.IDS_GROUP_EXPORT_FOLDER);
                this.ultraCheckEditor10.Text = localString.LString(ResIds.IDS_CHECK_EXPORT_FOLDER);

                //labels
                this.ultraLabel2.Text = localString.LString(ResIds.IDS_REPORT_FORMAT);

                //button
                this.ultraButton1.Text = localString.LString(ResIds.IDS_BUTTON_BROWSER);

                //optionset
                this.ultraOptionSet2.Items[0].DisplayText = localString.LString(ResIds.IDS_OPTION_OVERWRITE);
                this.ultraOptionSet2.Items[1].DisplayText = localString.LString(ResIds.IDS_OPTION_APPEND);

                //labels
                this.ultraLabel11.Text = localString.LString(ResIds.IDS_FOLDER_FOR_EXPORT_RESULTS);

                //button
                this.ultraButton7.Text = localString.LString(ResIds.IDS_BROWSE);

                //combobox
                this.comboBoxExportFormat.Items.Clear();
                this.comboBoxExportFormat.Items.Insert(0, localString.LString(ResIds.IDS_RESULT_CSV));
                this.comboBoxExportFormat.Items.Insert(1, localString.LString(ResIds.IDS_RESULT_XLS));

                this.ultraCheckEmail.Text = localString.LString(ResIds.IDS_CHECK_EMAIL_REPORT);

                // Replaces the default logo filter used by the logo browse dialog.
                image_filter = localString.LString(ResIds.IDS_IMAGE_FILTER);
            }
            catch (System.Exception ee)
            {
            }
        }

        /// <summary>
        /// Assigns a localized tooltip to each input control; an exception stops the remaining
        /// assignments.
        /// </summary>
        private void SetTooltips()
        {
            try
            {
                SetTooltip(ultraCheckEditor1, localString.LString(ResIds.IDS_TOOLTIP_SAVE_REPORT));
                SetTooltip(ultraCheckEditor2, localString.LString(ResIds.IDS_TOOLTIP_PRINT_REPORT));
                SetTooltip(ultraCheckEditor8, localString.LString(ResIds.IDS_TOOLTIP_SHOW_REPORT));

                SetTooltip(comboBox1, localString.LString(ResIds.IDS_TOOLTIP_REPORT_FORMAT));
                SetTooltip(ultraTextEditor1, localString.LString(ResIds.IDS_TOOLTIP_TEMPLATE_FILENAME));
                SetTooltip(ultraTextEditor2, localString.LString(ResIds.IDS_TOOLTIP_REPORTS_FOLDER));
                SetTooltip(ultraButton1, localString.LString(ResIds.IDS_TOOLTIP_BROWSE_TEMPLATE_FILE));
                SetTooltip(ultraButton2, localString.LString(ResIds.IDS_TOOLTIP_BROWSE_REPORTS_FOLDER));

                SetTooltip(ultraCheckEditor6, localString.LString(ResIds.IDS_TOOLTIP_EXPORT_SPECTRA));
                SetTooltip(comboBox3, localString.LString(ResIds.IDS_TOOLTIP_EXPORT_SPECTRA_FORMAT));
                SetTooltip(ultraTextEditor5, localString.LString(ResIds.IDS_TOOLTIP_SPECTRA_FOLDER));
                SetTooltip(ultraButton5, localString.LString(ResIds.IDS_TOOLTIP_BROWSE_SPECTRA_FOLDER));
                SetTooltip(ultraCheckEditor3, localString.LString(ResIds.IDS_TOOLTIP_OVERWRITE_EXPORT_SPECTRA));

                SetTooltip(ultraCheckEditor4, localString.LString(ResIds.IDS_TOOLTIP_EXPORT_RESULTS_TO_FOLDER));
                SetTooltip(ultraCheckEditor5, localString.LString(ResIds.IDS_TOOLTIP_EXPORT_RESULTS_TO_FILE));
                SetTooltip(comboBox2, localString.LString(ResIds.IDS_TOOLTIP_EXPORT_RESULT_FORMAT));
                SetTooltip(ultraTextEditor3, localString.LString(ResIds.IDS_TOOLTIP_EXPORT_RESULTS_FOLDER));
                SetTooltip(ultraTextEditor4, localString.LString(ResIds.IDS_TOOLTIP_EXPORT_RESULTS_FILE));
                SetTooltip(ultraOptionSet1, localString.LString(ResIds.IDS_TOOLTIP_OPTIONS_EXPORT_FILE_RESULTS));
                SetTooltip(ultraButton3, localString.LString(ResIds.IDS_TOOLTIP_BROWSE_RESULT_FOLDER));
                SetTooltip(ultraButton4, localString.LString(ResIds.IDS_TOOLTIP_BROWSE_RESULT_FILE));
                SetTooltip(ultraCheckEditor7, localString.LString(ResIds.IDS_TOOLTIP_OVERWRITE_EXPORT_RESULTS));

                SetTooltip(ultraButton6, localString.LString(ResIds.IDS_TOOLTIP_BROWSE_LOGO_FILE));
                SetTooltip(ultraTextEditor6, localString.LString(ResIds.IDS_TOOLTIP_LOGO_FILE));

                SetTooltip(ultraGridSection, localString.LString(ResIds.IDS_TOOLTIP_SECTIONS));
                SetTooltip(ultraGridSpectra, localString.LString(ResIds.IDS_SELECT_SPECTRA_TOOLTIP));
                SetTooltip(ultraCheckIncludeAll, localString.LString(ResIds.IDS_SELECT_ALL_SECTION_NAMES));

                SetTooltip(ultraGridMultipleSpectra, localString.LString(ResIds.IDS_TOOLTIP_MULTIPLE_SPECTRA_REPORT));
                SetTooltip(ultraCheckEditor9, localString.LString(ResIds.IDS_SELECT_ALL_SINGLE_SPECTRA_TOOLTIP));

                //Ready Check Export Results
                SetTooltip(comboBoxExportFormat, localString.LString(ResIds.IDS_TOOLTIP_EXPORT_RESULT_FORMAT));
                SetTooltip(ultraCheckEditor10, localString.LString(ResIds.IDS_TOOLTIP_EXPORT_RESULTS_TO_FOLDER));
                SetTooltip(ultraTextEditor7, localString.LString(ResIds.IDS_TOOLTIP_EXPORT_RESULTS_FOLDER));
                SetTooltip(ultraButton7, localString.LString(ResIds.IDS_TOOLTIP_BROWSE_RESULT_FOLDER));
                SetTooltip(ultraOptionSet2, localString.LString(ResIds.IDS_TOOLTIP_OPTIONS_EXPORT_FILE_RESULTS));
            }
            catch (System.Exception ee)
            {
            }
        }

        /// <summary>
        /// Registers one tooltip with the shared manager; the manager is switched off and on again
        /// after each registration.
        /// </summary>
        private void SetTooltip(System.Windows.Forms.Control control, string tooltipText)
        {
            UltraToolTipInfo info = new UltraToolTipInfo();
            info.ToolTipText = tooltipText;

            this.ultraToolTipManager1.SetUltraToolTip(control, info);
            this.ultraToolTipManager1.Enabled = false;
            this.ultraToolTipManager1.Enabled = true;
        }

		/// <summary>
		/// Copies the parameters into the controls of every tab and rewrites each format entry as
		/// an index string. It then refreshes section rows, select-all states, enabled states and
		/// the ready-check tab. Many assignments raise change handlers that write the same values
		/// back. Bool-cast keys such as "OverwriteExportResults" and "ExportSpectra" must be
		/// present in the bag.
		/// </summary>
		private void SetupControls()
		{

			// Export result controls
			ultraCheckEditor7.Checked   =(bool)transformParameters["OverwriteExportResults"];

			// Export Result format combo box
			int nSelection = 0;
			// A stored format is either an index string or a display name. For example, "1"
			// selects XLS directly. The XLS name in the current or en-US language also gives 1,
			// and any other text, including "", gives 0 (CSV). The resulting index is written back
			// as a string.
			string strSelection =(string)transformParameters["ExportResultFormat"];
			if (false == Int32.TryParse(strSelection, out nSelection))
			{
			    if (strSelection == localString.LString(ResIds.IDS_RESULT_XLS) || strSelection == enUSStrings.LString(ResIds.IDS_RESULT_XLS))
			    {
			        nSelection = 1;
			    }
			    else
			    {
			        nSelection = 0;
			    }
			}
			// The index must be 0 or 1 here; ComboBox throws for an index outside its items, such
			// as a stored "5".
			this.comboBox2.SelectedIndex = nSelection;
			transformParameters["ExportResultFormat"] = nSelection.ToString();

			this.ultraCheckEditor4.Checked = (bool)transformParameters["ExportResultToFolder"];
			this.ultraTextEditor3.Text = (string)transformParameters["ExportResultFolder"];
			this.ultraCheckEditor5.Checked = (bool)transformParameters["ExportResultToFile"];
			this.ultraTextEditor4.Text = (string)transformParameters["ExportResultToFilePathname"];

			// File reports
			bool bAppendToFile = (bool)transformParameters["AppendResultToFile"];
			if (bAppendToFile)
			{
				this.ultraOptionSet1.CheckedIndex = 1;
			}
			else
			{
                this.ultraOptionSet1.CheckedIndex = 0;
			}

			EnableExportResultTabControls();

			// Export Spectra Controls

			// Export spectra format combobox
			nSelection = 0;
			strSelection =(string)transformParameters["ExportSpectraFormat"];
			if (Int32.TryParse(strSelection, out nSelection) == false)
			{
				// Names are matched in the order ASCII, custom, JCAMP, SP; an unmatched name falls
				// through to 3, the CSV entry.
				if (strSelection == localString.LString(ResIds.IDS_SPECTRUM_ASCII) || strSelection == enUSStrings.LString(ResIds.IDS_SPECTRUM_ASCII))
				{
					nSelection = 4;
				}
				else if (strSelection == localString.LString(ResIds.IDS_SPECTRUM_CUSTOM) || strSelection == enUSStrings.LString(ResIds.IDS_SPECTRUM_CUSTOM))
				{
					nSelection = 0;
				}
				else if (strSelection == localString.LString(ResIds.IDS_SPECTRUM_JCAMP) || strSelection == enUSStrings.LString(ResIds.IDS_SPECTRUM_JCAMP))
				{
					nSelection = 1;
				}
				else if (strSelection == localString.LString(ResIds.IDS_SPECTRUM_SP) || strSelection == enUSStrings.LString(ResIds.IDS_SPECTRUM_SP))
				{
					nSelection = 2;
				}
				else
				{
					nSelection = 3;
				}
			}
			this.comboBox3.SelectedIndex = nSelection;
			transformParameters["ExportSpectraFormat"] = nSelection.ToString();


			this.ultraCheckEditor6.Checked = (bool)transformParameters["ExportSpectra"];
			this.ultraTextEditor5.Text = (string)transformParameters["ExportSpectraFolder"];
			this.ultraCheckEditor3.Checked = (bool)transformParameters["OverwriteExportSpectra"];

			EnableExportSpectraTabControls();


			// Report Options Controls
            nSelection = 1;	//Default to RTF
            // ES mode ignores the stored value and takes index 0, the only entry comboBox1 has in
            // that mode.
            if (PECommandEnabler.IsEnhancedSecurity)
            {
                //In ES mode, force to PDF selection...
                nSelection = 0;
            }
            else
            {
                strSelection = transformParameters["ReportFormat"].Value.ToString();
                // Outside ES mode the stored index is used. The PDF name maps to 0, and any other
                // name maps to 1 (RTF).
                if (Int32.TryParse(strSelection, out nSelection) == false)
                {
                    if (strSelection == localString.LString(ResIds.IDS_REPORT_PDF) || strSelection == enUSStrings.LString(ResIds.IDS_REPORT_PDF))
                    {
                        nSelection = 0;
                    }
                    else
                    {
                        nSelection = 1;
                    }
                }
            }

			this.comboBox1.SelectedIndex = nSelection;
			transformParameters["ReportFormat"] = nSelection.ToString();

			this.ultraCheckEditor1.Checked = (bool)transformParameters["SaveReport"];
			this.ultraCheckEditor2.Checked = (bool)transformParameters["PrintReport"];
            // A missing or null ShowReport leaves show-report unchecked; a bool-cast on null would
            // fail.
            if ( !transformParameters.Contains("ShowReport")
                || transformParameters["ShowReport"] == null)
            {
                this.ultraCheckEditor8.Checked = false;
            }
            else
            {				
                this.ultraCheckEditor8.Checked = (bool)transformParameters["ShowReport"];
            }
            this.ultraTextEditor1.Text = (string)transformParameters["PrintReportTemplate"];
			this.ultraTextEditor2.Text = (string)transformParameters["ReportFolder"];
			this.ultraTextEditor6.Text = (string)transformParameters["PrintReportLogo"];

            // The email checkbox is shown only when the host has email configured; otherwise
            // EmailReport is not read and the checkbox keeps its previous state.
            if (SupportMethods.IsEmailConfigured(imsPlugin.HostApplication))
            {
                ultraCheckEmail.Visible = true;
                ultraCheckEmail.Checked = (bool)transformParameters["EmailReport"];
            }
            else
            {
                ultraCheckEmail.Visible = false;
            }
            
			// section selection
			UpdateSectionSelection();
            CheckIncludeAllState();

            CheckIncludeAllSpectraState();

            // Runs after all checkboxes are set, so the enabled states and the report button
            // reflect the final values.
            EnableReportOptionsTabControls();

            SetupReadyCheckControls();
		}

		/// <summary>
		/// Index 1 gives the XLS name; any other value gives the CSV name, including unparsable
		/// text, for which TryParse leaves 0.
		/// </summary>
		private string GetExportResultFormat()
		{
			int format = 0;
			string strFormat = localString.LString(ResIds.IDS_RESULT_CSV);
			Int32.TryParse((string)transformParameters["ExportResultFormat"],out format);
			switch(format)
			{
				case 1: strFormat = localString.LString(ResIds.IDS_RESULT_XLS);break;
			}

			return strFormat;
		}

        /// <summary>
        /// Unlike GetExportResultFormat, returns an empty string for unparsable text or an index
        /// other than 0 and 1.
        /// </summary>
        private string GetReadyCheckExportResultFormat()
        {
            int format = 0;
            string strFormat = string.Empty;
            if (Int32.TryParse((string)transformParameters["ReadyCheckExportResultFormat"], out format))
            {
                switch (format)
                {                   
                    case 1: strFormat = localString.LString(ResIds.IDS_RESULT_XLS); break;
                    case 0: strFormat = localString.LString(ResIds.IDS_RESULT_CSV); break;                
                }
            }
                  
            return strFormat;
        }

		/// <summary>
		/// "0" gives the PDF name and any other value, including "1" or an empty string, gives the
		/// RTF name; ES mode uses the ES variants of both.
		/// </summary>
		private string GetSaveReportFormat()
		{
			string strFormat = (string)transformParameters["ReportFormat"];
			if (PECommandEnabler.IsEnhancedSecurity)
			{
				if (strFormat == "0")
				{
					strFormat = localString.LString(ResIds.IDS_REPORT_ESPDF);
				}
				else
				{
					strFormat = localString.LString(ResIds.IDS_REPORT_ESRTF);
				}
			}
			else
			{
				if (strFormat == "0")
				{
					strFormat = localString.LString(ResIds.IDS_REPORT_PDF);
				}
				else
				{
					strFormat = localString.LString(ResIds.IDS_REPORT_RTF);
				}
			}
			return strFormat;
		}

		/// <summary>
		/// Indexes 0, 1, 2 and 4 map to their names; 3, unknown indexes and unparsable text give
		/// the CSV spectrum name.
		/// </summary>
		private string GetExportSpectraFormat()
		{
			int format = 0;
			string strFormat = localString.LString(ResIds.IDS_SPECTRUM_CSV);
			if (Int32.TryParse((string)transformParameters["ExportSpectraFormat"],out format))
			{
				switch(format)
				{
					case 4: strFormat = localString.LString(ResIds.IDS_SPECTRUM_ASCII);break;
					case 0: strFormat = localString.LString(ResIds.IDS_SPECTRUM_CUSTOM);break;
					case 1: strFormat = localString.LString(ResIds.IDS_SPECTRUM_JCAMP);break;
					case 2: strFormat = localString.LString(ResIds.IDS_SPECTRUM_SP);break;
				}
			}
			return strFormat;
		}

		/// <summary>
		/// The folder editor, its browse button and the overwrite checkbox follow the
		/// export-to-folder checkbox; the file editor, its browse button and the append/overwrite
		/// option follow the export-to-file checkbox.
		/// </summary>
		private void EnableExportResultTabControls()
		{
			bool bEnable;
			bEnable = this.ultraCheckEditor4.Checked;
			this.ultraTextEditor3.Enabled = bEnable;
			this.ultraButton3.Enabled = bEnable;
			this.ultraCheckEditor7.Enabled = bEnable;

			bEnable = this.ultraCheckEditor5.Checked;
			this.ultraTextEditor4.Enabled = bEnable;
			this.ultraButton4.Enabled = bEnable;
			this.ultraOptionSet1.Enabled = bEnable;
		}

		/// <summary>
		/// The spectra folder editor and its browse button follow the export-spectra checkbox.
		/// </summary>
		private void EnableExportSpectraTabControls()
		{
			bool bEnable;
			bEnable =  this.ultraCheckEditor6.Checked;
			this.ultraTextEditor5.Enabled = bEnable;
			this.ultraButton5.Enabled = bEnable;
		}

		/// <summary>
		/// EditMethod permission enables the template panel and the save, print and email
		/// checkboxes. The spectra grids and select-all box also need EditPrintSubset and at least
		/// one of save, print or email checked. The report folder, its browse button and
		/// show-report need save checked plus EditMethod. The report button is then recomputed.
		/// </summary>
		private void EnableReportOptionsTabControls()
		{
			bool bEnable;
            
			// Panel Enable
            bEnable = PECommandEnabler.CanRunWithPermission(Permissions.EditMethod);
			this.panel1.Enabled = bEnable;

            bool bEnableSpectraSelection = PECommandEnabler.CanRunWithPermission(Permissions.EditPrintSubset);

			// Buttons for printing controls
            
			this.ultraCheckEditor1.Enabled = bEnable;
			this.ultraCheckEditor2.Enabled = bEnable;
            this.ultraCheckEmail.Enabled = bEnable;

            bool bPrintEmail = this.ultraCheckEditor1.Checked ||
                                this.ultraCheckEditor2.Checked ||
                                this.ultraCheckEmail.Checked;

            ultraGridSpectra.Enabled           = bPrintEmail && bEnableSpectraSelection;
            ultraCheckEditor9.Enabled          = bPrintEmail && bEnableSpectraSelection;
            ultraGridMultipleSpectra.Enabled = bPrintEmail && bEnableSpectraSelection;

            this.ultraTextEditor2.Enabled = this.ultraCheckEditor1.Checked && bEnable;
            this.ultraButton2.Enabled = this.ultraCheckEditor1.Checked && bEnable;
            this.ultraCheckEditor8.Enabled = this.ultraCheckEditor1.Checked && bEnable;

			EnableReportButton();
		}

		/// <summary>
		/// Sends the live parameter bag and a freshly built summary to the host UI; the summary is
		/// rebuilt on each call, and nothing is sent before Initialize.
		/// </summary>
		private void FireProcessSettingsChanged()
		{
			if (transformUI!=null)
			{
                ProcessSettingsChangedEventArgs psceargs = new ProcessSettingsChangedEventArgs();
				psceargs.Parameters=this.transformParameters;

				psceargs.ParametersSummary=this.ParametersSummary;
				transformUI.FireProcessSettingsChanged(this,psceargs);
			}
		}

		/// <summary>
		/// Compares the path's extension with the one expected for fileType, ignoring case;
		/// "C:\out\res.XLS" against the XLS display name gives ".xls" on both sides and passes.
		/// </summary>
		private bool PathCompatibleWithFileType(string path, string fileType)
		{
			string extension    =System.IO.Path.GetExtension(path);
			string fileExtension=GetExpectedFileExtension(fileType);
			return extension.ToLower()==fileExtension.ToLower();
		}

		/// <summary>
		/// True only when the path resolves to a full path of an existing directory; an invalid
		/// path throws inside and yields false.
		/// </summary>
		private bool DirectoryExists(string path)
		{
			bool exists=false;
			try
			{
				string fullpath=System.IO.Path.GetFullPath(path);
				System.IO.DirectoryInfo d=new System.IO.DirectoryInfo(fullpath);
				exists=d.Exists;
			}
			catch (System.Exception ee)
			{
			}

			return exists;
		}

		/// <summary>
		/// Maps a localized format display name to its extension. The CSV spectrum, custom spectrum
		/// and CSV result names all give ".csv". Any other text is used as the extension itself,
		/// which is how the XML constant "xml" yields ".xml".
		/// </summary>
		private string GetExpectedFileExtension(string fileType)
		{
			string expectedFileExtension;
			string dot=".";
			if (fileType==localString.LString(ResIds.IDS_RESULT_XLS))
			{
				expectedFileExtension=dot+XLS;
			}
			else if (fileType==localString.LString(ResIds.IDS_SPECTRUM_CSV) ||
				fileType==localString.LString(ResIds.IDS_SPECTRUM_CUSTOM) ||
				fileType==localString.LString(ResIds.IDS_RESULT_CSV) )
			{
				expectedFileExtension=dot+CSV;
			}
			else if (fileType==localString.LString(ResIds.IDS_SPECTRUM_JCAMP))
			{
				expectedFileExtension=dot+DX;
			}
			else if (fileType==localString.LString(ResIds.IDS_SPECTRUM_SP))
			{
				expectedFileExtension=dot+SP;
			}
			else if (fileType==localString.LString(ResIds.IDS_SPECTRUM_ASCII))
			{
				expectedFileExtension=dot+ASCII;
			}
			else if (fileType==localString.LString(ResIds.IDS_REPORT_PDF))
			{
				expectedFileExtension=dot+PDF;
			}
			else if (fileType==localString.LString(ResIds.IDS_REPORT_RTF))
			{
				expectedFileExtension=dot+RTF;
			}
			else
			{
				expectedFileExtension=dot+fileType;
			}
			return expectedFileExtension;
		}

		/// <summary>
		/// When export to folder is checked, FileMgr.GetRootedPath resolves the text against the
		/// DefaultOutputFolderExport key into strName. A false result returns false without a
		/// message. A resolved path with an extension selects the results export tab, shows the
		/// error and focuses the editor. Exceptions return false without a message.
		/// </summary>
		private bool ValidateExportResultToFolder()
		{
			bool bOk = true;
			if (this.ultraCheckEditor4.Checked)
			{
				try
				{
					string	strName		= this.ultraTextEditor3.Text;
					string  strNameRaw  = this.ultraTextEditor3.Text;

					bOk = FileMgr.GetRootedPath( strNameRaw,
                                                 AppConfigKeys.DefaultOutputFolderExport,
                                                 ref strName );

					if ( bOk )
					{
						string strErrorReport = "";

						bOk = IsDirectoryString( strName, ref strErrorReport );

						if ( !bOk )
						{
							// switch to the appropriate tab & call it good
							string strCaption = this.ultraLabel5.Text;
							this.ultraTabControl1.Tabs[1].Selected = true;
							MessageBox.Show( strErrorReport, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error );
							this.ultraTextEditor3.Focus();
						}
					}
				}
				catch (System.Exception ee)
				{
					bOk = false;
				}
			}
			return bOk;
		}

        /// <summary>
        /// Same check for the ready-check folder, reporting on tab 0 with the ready-check folder
        /// label as caption.
        /// </summary>
        private bool ValidateExportReadyCheckResultToFolder()
        {
            bool bOk = true;
            if (this.ultraCheckEditor10.Checked)
            {
                try
                {
                    string strName = this.ultraTextEditor7.Text;
                    string strNameRaw = this.ultraTextEditor7.Text;

                    bOk = FileMgr.GetRootedPath(strNameRaw,
                                                 AppConfigKeys.DefaultOutputFolderExport,
                                                 ref strName);

                    if (bOk)
                    {
                        string strErrorReport = "";

                        bOk = IsDirectoryString(strName, ref strErrorReport);

                        if (!bOk)
                        {
                            // switch to the appropriate tab & call it good
                            string strCaption = this.ultraLabel11.Text;
                            this.ultraTabControl1.Tabs[0].Selected = true;
                            MessageBox.Show(strErrorReport, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            this.ultraTextEditor7.Focus();
                        }
                    }
                }
                catch (System.Exception ee)
                {
                    bOk = false;
                }
            }
            return bOk;
        }

		/// <summary>
		/// A path counts as a folder when it has no extension: "C:\out" passes, while
		/// "C:\out\run.1" fails because ".1" is an extension. On failure error receives the
		/// IDS_ERROR_INVALID_DIRECTORY_STRING text.
		/// </summary>
		private bool IsDirectoryString(string path, ref string error)
	    {
		    bool        bOk = false;

            error = "";

		    if ( error.Length == 0 )
		    {
			    bOk = ( ! System.IO.Path.HasExtension( path ) );
			    if ( !bOk )
			    {
				    error = localString.LString(ResIds.IDS_ERROR_INVALID_DIRECTORY_STRING, "Invalid Folder Path");
			    }
		    }

		    return bOk;
	    }

		/// <summary>
		/// When export to file is checked, it resolves the file path, rejects an empty name and
		/// probes that a missing file can be created. It then requires the extension to match the
		/// selected format. Any failure selects the results export tab, shows the collected message
		/// and focuses the file editor.
		/// </summary>
		private bool ValidateExportResultToFile()
		{
			bool bOk = true;
			string strErrors = "";
            

			if (this.ultraCheckEditor5.Checked)
			{
				string	notRooted	= this.ultraTextEditor4.Text;
				string	strFilePath	= this.ultraTextEditor4.Text;

				// notRooted receives the path resolved against DefaultOutputFolderExport;
				// strFilePath keeps the text as typed, which the empty-name and extension checks
				// use.
				bOk = FileMgr.GetRootedPath( strFilePath,
                                             AppConfigKeys.DefaultOutputFolderExport,
                                             ref notRooted );

				if ( bOk )
				{
					string ext=(string)comboBox2.SelectedItem;
					if (strFilePath==string.Empty)
					{
						bOk=false;
						strErrors = localString.LString(ResIds.IDS_ERROR_FILE_NOT_CHOOSE);
					}
					else if (!File.Exists(notRooted))
					{
						FileStream	fs = null;
						try
						{
							string filePath	= System.IO.Path.GetDirectoryName( notRooted );
							System.IO.Directory.CreateDirectory(filePath);
							fs				= File.Open( notRooted, System.IO.FileMode.Create );
						}
						catch (System.IO.PathTooLongException ee)
						{
							bOk = false;
							strErrors = ee.Message;
						}
						catch (System.IO.IOException ee)
						{
							bOk = false;
							strErrors = ee.Message;
						}
						catch (System.UnauthorizedAccessException ee)
						{
							bOk = false;
							strErrors = ee.Message;
						}
						catch (System.NotSupportedException ee)
						{
							bOk = false;
							strErrors = ee.Message;
						}
						catch
						{
							bOk = false;
							// Any other exception is reported with the file-not-exist text
							// formatted with the typed path.
							strErrors = string.Format(localString.LString(ResIds.IDS_ERROR_FILE_NOT_EXIST),strFilePath);
						}
						finally
						{
							if ( fs != null )									fs.Dispose();
							if ( File.Exists( notRooted ) )	File.Delete(  notRooted );
						}
					}
					// The extension must match the selected result format; for example XLS
					// selected with "run.csv" fails with the invalid-extension text.
					if (bOk && !PathCompatibleWithFileType(strFilePath,ext))
					{
						bOk=false;
						strErrors = localString.LString(ResIds.IDS_ERROR_INVALID_FILE_EXTENSION);
					}
				}
				if (!bOk)
				{
					string title=this.ultraLabel6.Text;
					this.ultraTabControl1.Tabs[1].Selected=true;
					MessageBox.Show(strErrors,title,MessageBoxButtons.OK,MessageBoxIcon.Error);
					this.ultraTextEditor4.Focus();
				}
			}
			return bOk;
		}

		/// <summary>
		/// When spectra export is checked, it resolves the folder against
		/// DefaultOutputFolderSpectra and applies IsDirectoryString; on failure it reports on the
		/// spectra export tab (index 2) and focuses the folder editor.
		/// </summary>
		private bool ValidateExportSpectraToFolder()
		{
			bool bOk = true;
			if (this.ultraCheckEditor6.Checked)
			{
				string	strFilePath	= this.ultraTextEditor5.Text;
                string	notRooted	= this.ultraTextEditor5.Text;

				bOk = FileMgr.GetRootedPath( notRooted,
                                             AppConfigKeys.DefaultOutputFolderSpectra,
                                             ref strFilePath );

				if ( bOk )
				{
					string strErrorReport = "";

					bOk = IsDirectoryString( notRooted, ref strErrorReport );

					if ( !bOk )
					{
						// switch to the appropriate tab & call it good
						string strCaption = this.ultraLabel8.Text;
						this.ultraTabControl1.Tabs[2].Selected = true;
						MessageBox.Show( strErrorReport, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error );
						this.ultraTextEditor5.Focus();
					}
				}
			}
			return bOk;
		}

		/// <summary>
		/// Checks the logo only when its text is not empty and save or print is checked. The name
		/// is resolved against DefaultLogoFolder, and the file must exist. The typed name's
		/// extension must be one of extensionExpected, so "logo.PNG" fails. Errors show on the
		/// report template tab (index 3).
		/// </summary>
		private bool ValidateLogoFilename()
		{
			bool bOk = true;
			string strErrors = "";

			string unrootedPath = ultraTextEditor6.Text;
			string filepath     = ultraTextEditor6.Text;
			
			if (unrootedPath	!=	string.Empty)
			{
				if (ultraCheckEditor1.Checked || ultraCheckEditor2.Checked)
				{
					bOk = FileMgr.GetRootedPath( filepath,
                                                 AppConfigKeys.DefaultLogoFolder,
                                                 ref unrootedPath );

					if ( bOk )
					{
						if (!File.Exists(unrootedPath))
						{
							bOk = false;
							string strFormat = localString.LString(ResIds.IDS_ERROR_CANNOT_OPEN_LOGO_FORMAT);
							strErrors = string.Format(strFormat,ultraTextEditor6.Text);
						}
						else
						{
							// Starts false so the loop must find a match to pass.
							bOk = false;
							string ext=System.IO.Path.GetExtension(ultraTextEditor6.Text);
							foreach (string e in this.extensionExpected)
							{
								if (ext.ToLower()==e.ToLower())
								{
									bOk=true;
									break;
								}
							}

							if (!bOk)
							{
								strErrors = localString.LString(ResIds.IDS_ERROR_LOGO_FILE_TYPE);
							}
						}
					}
				}
			}

			if (!bOk)
			{
				string title=this.ultraLabel9.Text;
				this.ultraTabControl1.Tabs[3].Selected=true;
				MessageBox.Show(strErrors,title,MessageBoxButtons.OK,MessageBoxIcon.Error);
				this.ultraTextEditor6.Focus();
			}

			return bOk;
		}

		/// <summary>
		/// Runs when save or print is checked. A relative name is resolved through
		/// Locations.ReportTemplatePath, while a rooted one is only checked for GetFullPath
		/// throwing. The path must end in ".xml" and exist. Errors show on the report template tab
		/// and focus the template editor.
		/// </summary>
		private bool ValidateSavePrintReportTemplate()
		{
			bool bOk = true;	
			string strErrors = "";
			if (this.ultraCheckEditor1.Checked || this.ultraCheckEditor2.Checked)
			{
				string path=this.ultraTextEditor1.Text;
				try
				{
					string root=System.IO.Path.GetPathRoot(path);
					if (root==string.Empty)
					{
						path=Locations.ReportTemplatePath(path);
					}
					else
					{
						System.IO.Path.GetFullPath(path);
					}
				}
				catch (System.Exception ee)
				{
					bOk=false;
					strErrors = ee.Message;
				}

				if (bOk)
				{
					string ext=XML;
					if (!PathCompatibleWithFileType(path,ext))
					{
						bOk=false;
						strErrors = localString.LString(ResIds.IDS_ERROR_INVALID_TEMPLATE_FILE);
					}
					else
					{
						try
						{
							if (!File.Exists(path))
							{
								bOk = false;
								string strFormat			= localString.LString(ResIds.IDS_ERROR_CANNOT_OPEN_TEMPLATE_FORMAT);
								strErrors					= string.Format(strFormat,path);
							}
						}
						catch (System.Exception ee)
						{
						}
					}
				}
				if (!bOk)
				{
					string title=this.ultraLabel1.Text;
					this.ultraTabControl1.Tabs[3].Selected=true;
					MessageBox.Show(strErrors,title,MessageBoxButtons.OK,MessageBoxIcon.Error);
					this.ultraTextEditor1.Focus();
				}
			}
			return bOk;
		}

		/// <summary>
		/// When save report is checked, it resolves the folder against DefaultOutputFolderReports
		/// and applies IsDirectoryString; failures show on the report options tab (index 4).
		/// </summary>
		private bool ValidateSaveReportToFolder()
		{
			bool bOk = true;
			if (this.ultraCheckEditor1.Checked)
			{
				string	strFilePath	= this.ultraTextEditor2.Text;
                string	notRooted	= this.ultraTextEditor2.Text;

				bOk = FileMgr.GetRootedPath( notRooted,
                                             AppConfigKeys.DefaultOutputFolderReports,
                                             ref strFilePath );

				if ( bOk )
				{
					string strErrorReport = "";

					bOk = IsDirectoryString( notRooted, ref strErrorReport );

					if ( !bOk )
					{
						// switch to the appropriate tab & call it good
						string strCaption = this.ultraLabel3.Text;
						this.ultraTabControl1.Tabs[4].Selected = true;
						MessageBox.Show( strErrorReport, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error );
						this.ultraTextEditor2.Focus();
					}
				}
			}
			return bOk;
		}


		/// <summary>
		/// Runs the validators in this order and stops at the first failure, so at most one message
		/// box appears and the first failing check decides which tab is selected. Returns true when
		/// every enabled option passes.
		/// </summary>
		public bool Apply()
		{
			bool bOk = true;

			bOk = ValidateSavePrintReportTemplate();

			if ( bOk )					bOk = ValidateSaveReportToFolder();

			if ( bOk )					bOk = ValidateExportSpectraToFolder();

			if ( bOk )					bOk = ValidateExportResultToFolder();

			if ( bOk )					bOk = ValidateExportResultToFile();

			if ( bOk )					bOk = ValidateLogoFilename();

			if ( bOk )					bOk = ValidateTemplatefileFormat();
            
            if (bOk)                    bOk = ValidateExportReadyCheckResultToFolder();

			return bOk;
		}

		/// <summary>
		/// When save or print is checked, an empty section table fails; UpdateSectionSelection
		/// leaves it empty for a missing or unreadable template or one without usable sections.
		/// </summary>
		private bool ValidateTemplatefileFormat()
		{
			bool bOk = true;
			if (this.ultraCheckEditor1.Checked || this.ultraCheckEditor2.Checked)
            {
                if (this.tblSections.Rows.Count == 0)
                {
                    // switch to the appropriate tab & call it good
                    string strCaption = this.ultraLabel1.Text;
                    this.ultraTabControl1.Tabs[3].Selected = true;
                    MessageBox.Show(this.localString.LString(ResIds.IDS_ERROR_TEMPLATE_FILE), strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.ultraTextEditor1.Focus();
                    bOk = false;
                }
            }
			return bOk;
		}

		/// <summary>
		/// Sets the select-all checkbox from the section rows: none included gives Unchecked, all
		/// gives Checked, otherwise Indeterminate; for example, 2 of 3 gives Indeterminate, and an
		/// empty table gives Unchecked.
		/// </summary>
		private void CheckIncludeAllState()
		{
			ArrayList selection=GetSelectedSectionKeys();

			// The handler is detached while the state is set, so this update does not run
			// ultraCheckIncludeAll_CheckedChanged, which would overwrite every row's flag.
			this.ultraCheckIncludeAll.CheckedChanged-=new EventHandler(this.ultraCheckIncludeAll_CheckedChanged);
			if (selection.Count==0)
			{
				ultraCheckIncludeAll.CheckState=CheckState.Unchecked;
			}
			else if (selection.Count==tblSections.Rows.Count)
			{
				ultraCheckIncludeAll.CheckState=CheckState.Checked;
			}
			else
			{
				ultraCheckIncludeAll.CheckState=CheckState.Indeterminate;
			}
			this.ultraCheckIncludeAll.CheckedChanged+=new EventHandler(this.ultraCheckIncludeAll_CheckedChanged);

		}

        /// <summary>
        /// Same three-state logic for spectra, counting rows of both tables; for example, one
        /// multiple row plus two single rows, all included, gives 3 = 1 + 2 and Checked.
        /// </summary>
        private void CheckIncludeAllSpectraState()
        {
            ArrayList selection = GetSelectedSpectraNames();

            // Detached for the same reason, so the handler does not rewrite the single-spectrum
            // flags.
            this.ultraCheckEditor9.CheckedChanged -= new EventHandler(this.ultraCheckEditor9_CheckedChanged);
            if (selection.Count == 0)
            {
                ultraCheckEditor9.CheckState = CheckState.Unchecked;
            }
            else if (selection.Count == tblSingleSpectrumReports.Rows.Count + tblMultipleSpectraReport.Rows.Count)
            {
                ultraCheckEditor9.CheckState = CheckState.Checked;
            }
            else
            {
                ultraCheckEditor9.CheckState = CheckState.Indeterminate;
            }
            this.ultraCheckEditor9.CheckedChanged += new EventHandler(this.ultraCheckEditor9_CheckedChanged);

        }

		/// <summary>
		/// The report button is enabled only when save, print or email is checked, at least one
		/// spectrum and one section are included, and the template name resolves to an existing
		/// file. The flag goes to the host through its IMSSynch as an "OutputUIEvent"
		/// SynchEventArgs. Exceptions are caught, and nothing is sent then.
		/// </summary>
		private void EnableReportButton()
		{
            try
            {
                bool enableSynchButton = (
                                          (ultraCheckEditor1.Checked || ultraCheckEditor2.Checked || ultraCheckEmail.Checked) &&
                                          GetSelectedSpectraNames().Count > 0 &&
                                          GetSelectedSectionKeys().Count > 0
                                         ) ? true : false;

                // File Check
                string fullname = string.Empty;
                string name = this.ultraTextEditor1.Text;
                if (name.Length > 0)
                {
                    // Rooted names go through Path.GetFullPath and others through
                    // Locations.ReportTemplatePath, as in UpdateSectionSelection.
                    if (Path.IsPathRooted(name))
                    {
                        fullname = Path.GetFullPath(name);
                    }
                    else
                    {
                        fullname = Locations.ReportTemplatePath(name);
                    }
                    if (!File.Exists(fullname))
                    {
                        enableSynchButton = false;
                    }
                }

                // fullname stays empty only when the name is empty, so an empty template name also
                // disables the button.
                if (fullname == string.Empty)
                {
                    enableSynchButton = false;
                }


                if (imsPlugin != null)
                {
                    IMSSynch synch = imsPlugin.HostApplication as IMSSynch;
                    SynchEventArgs sea = new SynchEventArgs("OutputUIEvent", enableSynchButton);
                    synch.FireSynch(this, sea);
                }
            }
            catch (System.Exception ee)
            {
            }
		}


        /// <summary>
        /// Loads the ready-check tab with the same index-or-name rule as the results format: "1" or
        /// an XLS name selects 1, anything else 0. The folder flag, folder path and append flag are
        /// read with direct casts, so those keys must exist; option index 1 means append.
        /// </summary>
        private void SetupReadyCheckControls()
        {
            int nSelection = 0;
            string strSelection = (string)transformParameters["ReadyCheckExportResultFormat"];
            if (false == Int32.TryParse(strSelection, out nSelection))
            {
                if (strSelection == localString.LString(ResIds.IDS_RESULT_XLS) || strSelection == enUSStrings.LString(ResIds.IDS_RESULT_XLS))
                {
                    nSelection = 1;
                }
                else
                {
                    nSelection = 0;
                }
            }
            this.comboBoxExportFormat.SelectedIndex = nSelection;
            
            this.ultraCheckEditor10.Checked = (bool)transformParameters["ReadyCheckExportResultToFolder"];
            this.ultraTextEditor7.Text = (string)transformParameters["ReadycheckExportResultFolder"];

            bool bAppendToFile = (bool)transformParameters["ReadyCheckAppendResultToFile"];
            this.ultraOptionSet2.CheckedIndex = bAppendToFile ? 1 : 0;   			
        }


		#region Lifetime Manamagent
		//	=========================================================
		//	Lifetime Manamagent
		//	=========================================================
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container, which owns the tooltip manager, before the base
			// class releases the control.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }
        #endregion

        #region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraGroupBox5 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraOptionSet1 = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraButton4 = new Infragistics.Win.Misc.UltraButton();
            this.ultraTextEditor4 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraCheckEditor5 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraCheckEditor7 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraButton3 = new Infragistics.Win.Misc.UltraButton();
            this.ultraTextEditor3 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraCheckEditor4 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraCheckEditor3 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraButton5 = new Infragistics.Win.Misc.UltraButton();
            this.ultraTextEditor5 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraCheckEditor6 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox6 = new Infragistics.Win.Misc.UltraGroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraButton6 = new Infragistics.Win.Misc.UltraButton();
            this.ultraCheckIncludeAll = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGridSection = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTextEditor1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTextEditor6 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ultraCheckEditor9 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGridMultipleSpectra = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraLabelMultipleSpectra = new Infragistics.Win.Misc.UltraLabel();
            this.ultraCheckEditor8 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraGridSpectra = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraLabelSpectra = new Infragistics.Win.Misc.UltraLabel();
            this.ultraCheckEditor1 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEmail = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraCheckEditor2 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraButton2 = new Infragistics.Win.Misc.UltraButton();
            this.ultraTextEditor2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraGroupBoxExportOptions = new Infragistics.Win.Misc.UltraGroupBox();
            this.comboBoxExportFormat = new System.Windows.Forms.ComboBox();
            this.ultraLabelExportFormat = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBoxFolder = new Infragistics.Win.Misc.UltraGroupBox();
            this.ultraOptionSet2 = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.ultraButton7 = new Infragistics.Win.Misc.UltraButton();
            this.ultraTextEditor7 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraCheckEditor10 = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).BeginInit();
            this.ultraGroupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraOptionSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor4)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor6)).BeginInit();
            this.ultraTabPageControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).BeginInit();
            this.ultraGroupBox6.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckIncludeAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridSection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor6)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridMultipleSpectra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridSpectra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.ultraTabPageControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxExportOptions)).BeginInit();
            this.ultraGroupBoxExportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFolder)).BeginInit();
            this.ultraGroupBoxFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraOptionSet2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor10)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.ultraGroupBox3);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(566, 405);
            // 
            // ultraGroupBox3
            // 
            this.ultraGroupBox3.Controls.Add(this.ultraGroupBox5);
            this.ultraGroupBox3.Controls.Add(this.ultraGroupBox4);
            this.ultraGroupBox3.Controls.Add(this.comboBox2);
            this.ultraGroupBox3.Controls.Add(this.ultraLabel4);
            this.ultraGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox3.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            this.ultraGroupBox3.Size = new System.Drawing.Size(566, 405);
            this.ultraGroupBox3.TabIndex = 0;
            this.ultraGroupBox3.Text = "Results export";
            // 
            // ultraGroupBox5
            // 
            this.ultraGroupBox5.Controls.Add(this.ultraOptionSet1);
            this.ultraGroupBox5.Controls.Add(this.ultraButton4);
            this.ultraGroupBox5.Controls.Add(this.ultraTextEditor4);
            this.ultraGroupBox5.Controls.Add(this.ultraLabel6);
            this.ultraGroupBox5.Controls.Add(this.ultraCheckEditor5);
            this.ultraGroupBox5.Location = new System.Drawing.Point(6, 182);
            this.ultraGroupBox5.Name = "ultraGroupBox5";
            this.ultraGroupBox5.Size = new System.Drawing.Size(541, 120);
            this.ultraGroupBox5.TabIndex = 13;
            this.ultraGroupBox5.Text = "Export results to file";
            // 
            // ultraOptionSet1
            // 
            this.ultraOptionSet1.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraOptionSet1.CheckedIndex = 1;
            valueListItem1.DataValue = false;
            valueListItem1.DisplayText = "Overwrite";
            valueListItem2.DataValue = true;
            valueListItem2.DisplayText = "Append to File";
            this.ultraOptionSet1.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2});
            this.ultraOptionSet1.ItemSpacingVertical = 12;
            this.ultraOptionSet1.Location = new System.Drawing.Point(179, 85);
            this.ultraOptionSet1.Name = "ultraOptionSet1";
            this.ultraOptionSet1.Size = new System.Drawing.Size(269, 29);
            this.ultraOptionSet1.TabIndex = 16;
            this.ultraOptionSet1.Text = "Append to File";
            this.ultraOptionSet1.ValueChanged += new System.EventHandler(this.ultraOptionSet1_ValueChanged);
            // 
            // ultraButton4
            // 
            this.ultraButton4.Location = new System.Drawing.Point(454, 51);
            this.ultraButton4.Name = "ultraButton4";
            this.ultraButton4.Size = new System.Drawing.Size(75, 23);
            this.ultraButton4.TabIndex = 15;
            this.ultraButton4.Text = "Browse...";
            this.ultraButton4.Click += new System.EventHandler(this.ultraButton4_Click);
            // 
            // ultraTextEditor4
            // 
            this.ultraTextEditor4.Location = new System.Drawing.Point(179, 51);
            this.ultraTextEditor4.Name = "ultraTextEditor4";
            this.ultraTextEditor4.Size = new System.Drawing.Size(269, 21);
            this.ultraTextEditor4.TabIndex = 14;
            this.ultraTextEditor4.Text = "ultraTextEditor4";
            this.ultraTextEditor4.Validated += new System.EventHandler(this.ultraTextEditor4_Validated);
            // 
            // ultraLabel6
            // 
            appearance1.TextVAlignAsString = "Bottom";
            this.ultraLabel6.Appearance = appearance1;
            this.ultraLabel6.Location = new System.Drawing.Point(179, 22);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(350, 23);
            this.ultraLabel6.TabIndex = 13;
            this.ultraLabel6.Text = "Filename";
            // 
            // ultraCheckEditor5
            // 
            this.ultraCheckEditor5.Location = new System.Drawing.Point(13, 51);
            this.ultraCheckEditor5.Name = "ultraCheckEditor5";
            this.ultraCheckEditor5.Size = new System.Drawing.Size(160, 20);
            this.ultraCheckEditor5.TabIndex = 12;
            this.ultraCheckEditor5.Text = "Export to file";
            this.ultraCheckEditor5.CheckedChanged += new System.EventHandler(this.ultraCheckEditor5_CheckedChanged);
            // 
            // ultraGroupBox4
            // 
            this.ultraGroupBox4.Controls.Add(this.ultraCheckEditor7);
            this.ultraGroupBox4.Controls.Add(this.ultraButton3);
            this.ultraGroupBox4.Controls.Add(this.ultraTextEditor3);
            this.ultraGroupBox4.Controls.Add(this.ultraLabel5);
            this.ultraGroupBox4.Controls.Add(this.ultraCheckEditor4);
            this.ultraGroupBox4.Location = new System.Drawing.Point(7, 75);
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            this.ultraGroupBox4.Size = new System.Drawing.Size(541, 101);
            this.ultraGroupBox4.TabIndex = 12;
            this.ultraGroupBox4.Text = "Export results to folder";
            // 
            // ultraCheckEditor7
            // 
            this.ultraCheckEditor7.Location = new System.Drawing.Point(178, 75);
            this.ultraCheckEditor7.Name = "ultraCheckEditor7";
            this.ultraCheckEditor7.Size = new System.Drawing.Size(160, 20);
            this.ultraCheckEditor7.TabIndex = 14;
            this.ultraCheckEditor7.Text = "Overwrite";
            this.ultraCheckEditor7.CheckedChanged += new System.EventHandler(this.ultraCheckEditor7_CheckedChanged);
            // 
            // ultraButton3
            // 
            this.ultraButton3.Location = new System.Drawing.Point(453, 48);
            this.ultraButton3.Name = "ultraButton3";
            this.ultraButton3.Size = new System.Drawing.Size(75, 23);
            this.ultraButton3.TabIndex = 13;
            this.ultraButton3.Text = "Browse...";
            this.ultraButton3.Click += new System.EventHandler(this.ultraButton3_Click);
            // 
            // ultraTextEditor3
            // 
            this.ultraTextEditor3.Location = new System.Drawing.Point(178, 48);
            this.ultraTextEditor3.Name = "ultraTextEditor3";
            this.ultraTextEditor3.Size = new System.Drawing.Size(269, 21);
            this.ultraTextEditor3.TabIndex = 12;
            this.ultraTextEditor3.Text = "ultraTextEditor3";
            this.ultraTextEditor3.Validated += new System.EventHandler(this.ultraTextEditor3_Validated);
            // 
            // ultraLabel5
            // 
            appearance2.TextVAlignAsString = "Bottom";
            this.ultraLabel5.Appearance = appearance2;
            this.ultraLabel5.Location = new System.Drawing.Point(178, 19);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(350, 23);
            this.ultraLabel5.TabIndex = 11;
            this.ultraLabel5.Text = "Folder for exported results";
            // 
            // ultraCheckEditor4
            // 
            this.ultraCheckEditor4.Location = new System.Drawing.Point(12, 48);
            this.ultraCheckEditor4.Name = "ultraCheckEditor4";
            this.ultraCheckEditor4.Size = new System.Drawing.Size(160, 20);
            this.ultraCheckEditor4.TabIndex = 0;
            this.ultraCheckEditor4.Text = "Export to folder";
            this.ultraCheckEditor4.CheckedChanged += new System.EventHandler(this.ultraCheckEditor4_CheckedChanged);
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(7, 48);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(240, 21);
            this.comboBox2.TabIndex = 2;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // ultraLabel4
            // 
            appearance3.TextVAlignAsString = "Bottom";
            this.ultraLabel4.Appearance = appearance3;
            this.ultraLabel4.Location = new System.Drawing.Point(7, 19);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(447, 23);
            this.ultraLabel4.TabIndex = 1;
            this.ultraLabel4.Text = "Export format";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraGroupBox2);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(566, 405);
            // 
            // ultraGroupBox2
            // 
            this.ultraGroupBox2.Controls.Add(this.ultraCheckEditor3);
            this.ultraGroupBox2.Controls.Add(this.ultraButton5);
            this.ultraGroupBox2.Controls.Add(this.ultraTextEditor5);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel8);
            this.ultraGroupBox2.Controls.Add(this.comboBox3);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel7);
            this.ultraGroupBox2.Controls.Add(this.ultraCheckEditor6);
            this.ultraGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox2.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            this.ultraGroupBox2.Size = new System.Drawing.Size(566, 405);
            this.ultraGroupBox2.TabIndex = 0;
            this.ultraGroupBox2.Text = "Spectra export";
            // 
            // ultraCheckEditor3
            // 
            this.ultraCheckEditor3.Location = new System.Drawing.Point(7, 110);
            this.ultraCheckEditor3.Name = "ultraCheckEditor3";
            this.ultraCheckEditor3.Size = new System.Drawing.Size(405, 20);
            this.ultraCheckEditor3.TabIndex = 7;
            this.ultraCheckEditor3.Text = "Overwrite";
            this.ultraCheckEditor3.CheckedChanged += new System.EventHandler(this.ultraCheckEditor3_CheckedChanged);
            // 
            // ultraButton5
            // 
            this.ultraButton5.Location = new System.Drawing.Point(418, 165);
            this.ultraButton5.Name = "ultraButton5";
            this.ultraButton5.Size = new System.Drawing.Size(75, 23);
            this.ultraButton5.TabIndex = 6;
            this.ultraButton5.Text = "Browse...";
            this.ultraButton5.Click += new System.EventHandler(this.ultraButton5_Click);
            // 
            // ultraTextEditor5
            // 
            this.ultraTextEditor5.Location = new System.Drawing.Point(7, 166);
            this.ultraTextEditor5.Name = "ultraTextEditor5";
            this.ultraTextEditor5.Size = new System.Drawing.Size(405, 21);
            this.ultraTextEditor5.TabIndex = 5;
            this.ultraTextEditor5.Text = "ultraTextEditor5";
            this.ultraTextEditor5.Validated += new System.EventHandler(this.ultraTextEditor5_Validated);
            // 
            // ultraLabel8
            // 
            appearance4.TextVAlignAsString = "Bottom";
            this.ultraLabel8.Appearance = appearance4;
            this.ultraLabel8.Location = new System.Drawing.Point(7, 136);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(405, 23);
            this.ultraLabel8.TabIndex = 4;
            this.ultraLabel8.Text = "Folder for exported spectra";
            // 
            // comboBox3
            // 
            this.comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Location = new System.Drawing.Point(7, 45);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(240, 21);
            this.comboBox3.TabIndex = 3;
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox3_SelectedIndexChanged);
            // 
            // ultraLabel7
            // 
            appearance5.TextVAlignAsString = "Bottom";
            this.ultraLabel7.Appearance = appearance5;
            this.ultraLabel7.Location = new System.Drawing.Point(7, 19);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(405, 20);
            this.ultraLabel7.TabIndex = 2;
            this.ultraLabel7.Text = "Export format";
            // 
            // ultraCheckEditor6
            // 
            this.ultraCheckEditor6.Location = new System.Drawing.Point(7, 79);
            this.ultraCheckEditor6.Name = "ultraCheckEditor6";
            this.ultraCheckEditor6.Size = new System.Drawing.Size(405, 20);
            this.ultraCheckEditor6.TabIndex = 1;
            this.ultraCheckEditor6.Text = "Export spectra";
            this.ultraCheckEditor6.CheckedChanged += new System.EventHandler(this.ultraCheckEditor6_CheckedChanged);
            // 
            // ultraTabPageControl4
            // 
            this.ultraTabPageControl4.Controls.Add(this.ultraGroupBox6);
            this.ultraTabPageControl4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl4.Name = "ultraTabPageControl4";
            this.ultraTabPageControl4.Size = new System.Drawing.Size(566, 405);
            // 
            // ultraGroupBox6
            // 
            this.ultraGroupBox6.Controls.Add(this.panel1);
            this.ultraGroupBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox6.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox6.Name = "ultraGroupBox6";
            this.ultraGroupBox6.Size = new System.Drawing.Size(566, 405);
            this.ultraGroupBox6.TabIndex = 0;
            this.ultraGroupBox6.Text = "Report Template";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ultraButton6);
            this.panel1.Controls.Add(this.ultraCheckIncludeAll);
            this.panel1.Controls.Add(this.ultraGridSection);
            this.panel1.Controls.Add(this.ultraLabel10);
            this.panel1.Controls.Add(this.ultraLabel1);
            this.panel1.Controls.Add(this.ultraTextEditor1);
            this.panel1.Controls.Add(this.ultraButton1);
            this.panel1.Controls.Add(this.ultraLabel9);
            this.panel1.Controls.Add(this.ultraTextEditor6);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.ultraLabel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 16);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(560, 386);
            this.panel1.TabIndex = 0;
            // 
            // ultraButton6
            // 
            this.ultraButton6.Location = new System.Drawing.Point(457, 96);
            this.ultraButton6.Name = "ultraButton6";
            this.ultraButton6.Size = new System.Drawing.Size(75, 23);
            this.ultraButton6.TabIndex = 20;
            this.ultraButton6.Text = "Browse...";
            this.ultraButton6.Click += new System.EventHandler(this.ultraButton6_Click);
            // 
            // ultraCheckIncludeAll
            // 
            this.ultraCheckIncludeAll.Location = new System.Drawing.Point(12, 211);
            this.ultraCheckIncludeAll.Name = "ultraCheckIncludeAll";
            this.ultraCheckIncludeAll.Size = new System.Drawing.Size(439, 23);
            this.ultraCheckIncludeAll.TabIndex = 19;
            this.ultraCheckIncludeAll.Text = "(De)Select all";
            this.ultraCheckIncludeAll.CheckedChanged += new System.EventHandler(this.ultraCheckIncludeAll_CheckedChanged);
            // 
            // ultraGridSection
            // 
            this.ultraGridSection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance6.BackColor = System.Drawing.SystemColors.Window;
            appearance6.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridSection.DisplayLayout.Appearance = appearance6;
            this.ultraGridSection.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGridSection.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridSection.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance7.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance7.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance7.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridSection.DisplayLayout.GroupByBox.Appearance = appearance7;
            appearance8.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridSection.DisplayLayout.GroupByBox.BandLabelAppearance = appearance8;
            this.ultraGridSection.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridSection.DisplayLayout.GroupByBox.Hidden = true;
            appearance9.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance9.BackColor2 = System.Drawing.SystemColors.Control;
            appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance9.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridSection.DisplayLayout.GroupByBox.PromptAppearance = appearance9;
            this.ultraGridSection.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridSection.DisplayLayout.MaxRowScrollRegions = 1;
            appearance10.BackColor = System.Drawing.SystemColors.Window;
            appearance10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridSection.DisplayLayout.Override.ActiveCellAppearance = appearance10;
            appearance11.BackColor = System.Drawing.SystemColors.Highlight;
            appearance11.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridSection.DisplayLayout.Override.ActiveRowAppearance = appearance11;
            this.ultraGridSection.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridSection.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance12.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridSection.DisplayLayout.Override.CardAreaAppearance = appearance12;
            appearance13.BorderColor = System.Drawing.Color.Silver;
            appearance13.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridSection.DisplayLayout.Override.CellAppearance = appearance13;
            this.ultraGridSection.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridSection.DisplayLayout.Override.CellPadding = 0;
            appearance14.BackColor = System.Drawing.SystemColors.Control;
            appearance14.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance14.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance14.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridSection.DisplayLayout.Override.GroupByRowAppearance = appearance14;
            appearance15.TextHAlignAsString = "Left";
            this.ultraGridSection.DisplayLayout.Override.HeaderAppearance = appearance15;
            this.ultraGridSection.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ultraGridSection.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance16.BackColor = System.Drawing.SystemColors.Window;
            appearance16.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridSection.DisplayLayout.Override.RowAppearance = appearance16;
            this.ultraGridSection.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance17.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridSection.DisplayLayout.Override.TemplateAddRowAppearance = appearance17;
            this.ultraGridSection.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridSection.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridSection.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridSection.Location = new System.Drawing.Point(12, 240);
            this.ultraGridSection.Name = "ultraGridSection";
            this.ultraGridSection.Size = new System.Drawing.Size(520, 132);
            this.ultraGridSection.TabIndex = 18;
            this.ultraGridSection.Text = "ultraGrid1";
            this.ultraGridSection.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridSection_CellChange);
            this.ultraGridSection.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridSection_InitializeLayout);
            this.ultraGridSection.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridSection_AfterCellUpdate);
            // 
            // ultraLabel10
            // 
            appearance18.TextVAlignAsString = "Bottom";
            this.ultraLabel10.Appearance = appearance18;
            this.ultraLabel10.Location = new System.Drawing.Point(12, 183);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(439, 23);
            this.ultraLabel10.TabIndex = 17;
            this.ultraLabel10.Text = "Sections";
            // 
            // ultraLabel1
            // 
            appearance19.TextVAlignAsString = "Bottom";
            this.ultraLabel1.Appearance = appearance19;
            this.ultraLabel1.Location = new System.Drawing.Point(12, 125);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(439, 25);
            this.ultraLabel1.TabIndex = 14;
            this.ultraLabel1.Text = "Template filename";
            // 
            // ultraTextEditor1
            // 
            this.ultraTextEditor1.Location = new System.Drawing.Point(12, 156);
            this.ultraTextEditor1.Name = "ultraTextEditor1";
            this.ultraTextEditor1.Size = new System.Drawing.Size(439, 21);
            this.ultraTextEditor1.TabIndex = 15;
            this.ultraTextEditor1.ValueChanged += new System.EventHandler(this.ultraTextEditor1_ValueChanged);
            this.ultraTextEditor1.Validated += new System.EventHandler(this.ultraTextEditor1_Validated);
            // 
            // ultraButton1
            // 
            this.ultraButton1.Location = new System.Drawing.Point(457, 155);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Size = new System.Drawing.Size(75, 23);
            this.ultraButton1.TabIndex = 16;
            this.ultraButton1.Text = "Browse...";
            this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // ultraLabel9
            // 
            appearance20.TextVAlignAsString = "Bottom";
            this.ultraLabel9.Appearance = appearance20;
            this.ultraLabel9.Location = new System.Drawing.Point(12, 69);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(439, 23);
            this.ultraLabel9.TabIndex = 13;
            this.ultraLabel9.Text = "Logo filename";
            // 
            // ultraTextEditor6
            // 
            this.ultraTextEditor6.Location = new System.Drawing.Point(12, 98);
            this.ultraTextEditor6.Name = "ultraTextEditor6";
            this.ultraTextEditor6.Size = new System.Drawing.Size(439, 21);
            this.ultraTextEditor6.TabIndex = 12;
            this.ultraTextEditor6.Validated += new System.EventHandler(this.ultraTextEditor6_Validated);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(12, 42);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(240, 21);
            this.comboBox1.TabIndex = 6;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // ultraLabel2
            // 
            appearance21.TextVAlignAsString = "Bottom";
            this.ultraLabel2.Appearance = appearance21;
            this.ultraLabel2.Location = new System.Drawing.Point(12, 13);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(439, 23);
            this.ultraLabel2.TabIndex = 7;
            this.ultraLabel2.Text = "Report format";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.Add(this.ultraGroupBox1);
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(566, 405);
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Controls.Add(this.tableLayoutPanel1);
            this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            this.ultraGroupBox1.Size = new System.Drawing.Size(566, 405);
            this.ultraGroupBox1.TabIndex = 0;
            this.ultraGroupBox1.Text = "Reports storage and printout";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(560, 386);
            this.tableLayoutPanel1.TabIndex = 15;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ultraCheckEditor9);
            this.panel2.Controls.Add(this.ultraGridMultipleSpectra);
            this.panel2.Controls.Add(this.ultraLabelMultipleSpectra);
            this.panel2.Controls.Add(this.ultraCheckEditor8);
            this.panel2.Controls.Add(this.ultraGridSpectra);
            this.panel2.Controls.Add(this.ultraLabelSpectra);
            this.panel2.Controls.Add(this.ultraCheckEditor1);
            this.panel2.Controls.Add(this.ultraCheckEmail);
            this.panel2.Controls.Add(this.ultraCheckEditor2);
            this.panel2.Controls.Add(this.ultraButton2);
            this.panel2.Controls.Add(this.ultraTextEditor2);
            this.panel2.Controls.Add(this.ultraLabel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(554, 380);
            this.panel2.TabIndex = 15;
            // 
            // ultraCheckEditor9
            // 
            this.ultraCheckEditor9.Location = new System.Drawing.Point(12, 284);
            this.ultraCheckEditor9.Name = "ultraCheckEditor9";
            this.ultraCheckEditor9.Size = new System.Drawing.Size(439, 23);
            this.ultraCheckEditor9.TabIndex = 20;
            this.ultraCheckEditor9.Text = "(De)Select all";
            this.ultraCheckEditor9.Visible = false;
            this.ultraCheckEditor9.CheckedChanged += new System.EventHandler(this.ultraCheckEditor9_CheckedChanged);
            // 
            // ultraGridMultipleSpectra
            // 
            this.ultraGridMultipleSpectra.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance22.BackColor = System.Drawing.SystemColors.Window;
            appearance22.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridMultipleSpectra.DisplayLayout.Appearance = appearance22;
            this.ultraGridMultipleSpectra.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGridMultipleSpectra.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridMultipleSpectra.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance23.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance23.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance23.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance23.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridMultipleSpectra.DisplayLayout.GroupByBox.Appearance = appearance23;
            appearance24.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridMultipleSpectra.DisplayLayout.GroupByBox.BandLabelAppearance = appearance24;
            this.ultraGridMultipleSpectra.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridMultipleSpectra.DisplayLayout.GroupByBox.Hidden = true;
            appearance25.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance25.BackColor2 = System.Drawing.SystemColors.Control;
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance25.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridMultipleSpectra.DisplayLayout.GroupByBox.PromptAppearance = appearance25;
            this.ultraGridMultipleSpectra.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridMultipleSpectra.DisplayLayout.MaxRowScrollRegions = 1;
            appearance26.BackColor = System.Drawing.SystemColors.Window;
            appearance26.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridMultipleSpectra.DisplayLayout.Override.ActiveCellAppearance = appearance26;
            appearance27.BackColor = System.Drawing.SystemColors.Highlight;
            appearance27.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridMultipleSpectra.DisplayLayout.Override.ActiveRowAppearance = appearance27;
            this.ultraGridMultipleSpectra.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridMultipleSpectra.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance28.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridMultipleSpectra.DisplayLayout.Override.CardAreaAppearance = appearance28;
            appearance29.BorderColor = System.Drawing.Color.Silver;
            appearance29.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridMultipleSpectra.DisplayLayout.Override.CellAppearance = appearance29;
            this.ultraGridMultipleSpectra.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridMultipleSpectra.DisplayLayout.Override.CellPadding = 0;
            appearance30.BackColor = System.Drawing.SystemColors.Control;
            appearance30.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance30.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance30.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance30.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridMultipleSpectra.DisplayLayout.Override.GroupByRowAppearance = appearance30;
            appearance31.TextHAlignAsString = "Left";
            this.ultraGridMultipleSpectra.DisplayLayout.Override.HeaderAppearance = appearance31;
            this.ultraGridMultipleSpectra.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ultraGridMultipleSpectra.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance32.BackColor = System.Drawing.SystemColors.Window;
            appearance32.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridMultipleSpectra.DisplayLayout.Override.RowAppearance = appearance32;
            this.ultraGridMultipleSpectra.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance33.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridMultipleSpectra.DisplayLayout.Override.TemplateAddRowAppearance = appearance33;
            this.ultraGridMultipleSpectra.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridMultipleSpectra.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridMultipleSpectra.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridMultipleSpectra.Location = new System.Drawing.Point(12, 207);
            this.ultraGridMultipleSpectra.Name = "ultraGridMultipleSpectra";
            this.ultraGridMultipleSpectra.Size = new System.Drawing.Size(518, 40);
            this.ultraGridMultipleSpectra.TabIndex = 19;
            this.ultraGridMultipleSpectra.Text = "ultraGrid1";
            this.ultraGridMultipleSpectra.Visible = false;
            this.ultraGridMultipleSpectra.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridMultipleSpectra_CellChange);
            this.ultraGridMultipleSpectra.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridMultipleSpectra_AfterCellUpdate);
            // 
            // ultraLabelMultipleSpectra
            // 
            appearance34.TextVAlignAsString = "Bottom";
            this.ultraLabelMultipleSpectra.Appearance = appearance34;
            this.ultraLabelMultipleSpectra.Location = new System.Drawing.Point(12, 187);
            this.ultraLabelMultipleSpectra.Name = "ultraLabelMultipleSpectra";
            this.ultraLabelMultipleSpectra.Size = new System.Drawing.Size(441, 14);
            this.ultraLabelMultipleSpectra.TabIndex = 18;
            this.ultraLabelMultipleSpectra.Text = "MultipleSpectraReport";
            this.ultraLabelMultipleSpectra.Visible = false;
            // 
            // ultraCheckEditor8
            // 
            this.ultraCheckEditor8.Location = new System.Drawing.Point(12, 119);
            this.ultraCheckEditor8.Name = "ultraCheckEditor8";
            this.ultraCheckEditor8.Size = new System.Drawing.Size(441, 28);
            this.ultraCheckEditor8.TabIndex = 16;
            this.ultraCheckEditor8.Text = "Show report";
            this.ultraCheckEditor8.CheckedChanged += new System.EventHandler(this.ultraCheckEditor8_CheckedChanged);
            // 
            // ultraGridSpectra
            // 
            this.ultraGridSpectra.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance35.BackColor = System.Drawing.SystemColors.Window;
            appearance35.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ultraGridSpectra.DisplayLayout.Appearance = appearance35;
            this.ultraGridSpectra.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGridSpectra.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridSpectra.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance36.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance36.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance36.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance36.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridSpectra.DisplayLayout.GroupByBox.Appearance = appearance36;
            appearance37.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridSpectra.DisplayLayout.GroupByBox.BandLabelAppearance = appearance37;
            this.ultraGridSpectra.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ultraGridSpectra.DisplayLayout.GroupByBox.Hidden = true;
            appearance38.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance38.BackColor2 = System.Drawing.SystemColors.Control;
            appearance38.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance38.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ultraGridSpectra.DisplayLayout.GroupByBox.PromptAppearance = appearance38;
            this.ultraGridSpectra.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGridSpectra.DisplayLayout.MaxRowScrollRegions = 1;
            appearance39.BackColor = System.Drawing.SystemColors.Window;
            appearance39.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraGridSpectra.DisplayLayout.Override.ActiveCellAppearance = appearance39;
            appearance40.BackColor = System.Drawing.SystemColors.Highlight;
            appearance40.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ultraGridSpectra.DisplayLayout.Override.ActiveRowAppearance = appearance40;
            this.ultraGridSpectra.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ultraGridSpectra.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance41.BackColor = System.Drawing.SystemColors.Window;
            this.ultraGridSpectra.DisplayLayout.Override.CardAreaAppearance = appearance41;
            appearance42.BorderColor = System.Drawing.Color.Silver;
            appearance42.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            this.ultraGridSpectra.DisplayLayout.Override.CellAppearance = appearance42;
            this.ultraGridSpectra.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ultraGridSpectra.DisplayLayout.Override.CellPadding = 0;
            appearance43.BackColor = System.Drawing.SystemColors.Control;
            appearance43.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance43.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance43.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance43.BorderColor = System.Drawing.SystemColors.Window;
            this.ultraGridSpectra.DisplayLayout.Override.GroupByRowAppearance = appearance43;
            appearance44.TextHAlignAsString = "Left";
            this.ultraGridSpectra.DisplayLayout.Override.HeaderAppearance = appearance44;
            this.ultraGridSpectra.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
            this.ultraGridSpectra.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance45.BackColor = System.Drawing.SystemColors.Window;
            appearance45.BorderColor = System.Drawing.Color.Silver;
            this.ultraGridSpectra.DisplayLayout.Override.RowAppearance = appearance45;
            this.ultraGridSpectra.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            appearance46.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ultraGridSpectra.DisplayLayout.Override.TemplateAddRowAppearance = appearance46;
            this.ultraGridSpectra.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.ultraGridSpectra.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridSpectra.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGridSpectra.Location = new System.Drawing.Point(12, 313);
            this.ultraGridSpectra.Name = "ultraGridSpectra";
            this.ultraGridSpectra.Size = new System.Drawing.Size(518, 64);
            this.ultraGridSpectra.TabIndex = 17;
            this.ultraGridSpectra.Text = "ultraGrid1";
            this.ultraGridSpectra.Visible = false;
            this.ultraGridSpectra.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridSpectra_CellChange);
            this.ultraGridSpectra.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGridSpectra_AfterCellUpdate);
            // 
            // ultraLabelSpectra
            // 
            appearance47.TextVAlignAsString = "Bottom";
            this.ultraLabelSpectra.Appearance = appearance47;
            this.ultraLabelSpectra.Location = new System.Drawing.Point(12, 264);
            this.ultraLabelSpectra.Name = "ultraLabelSpectra";
            this.ultraLabelSpectra.Size = new System.Drawing.Size(441, 14);
            this.ultraLabelSpectra.TabIndex = 16;
            this.ultraLabelSpectra.Text = "Spectra to report";
            this.ultraLabelSpectra.Visible = false;
            // 
            // ultraCheckEditor1
            // 
            this.ultraCheckEditor1.Location = new System.Drawing.Point(12, 7);
            this.ultraCheckEditor1.Name = "ultraCheckEditor1";
            this.ultraCheckEditor1.Size = new System.Drawing.Size(441, 28);
            this.ultraCheckEditor1.TabIndex = 3;
            this.ultraCheckEditor1.Text = "Save report";
            this.ultraCheckEditor1.CheckedChanged += new System.EventHandler(this.ultraCheckEditor1_CheckedChanged);
            // 
            // ultraCheckEmail
            // 
            this.ultraCheckEmail.Location = new System.Drawing.Point(12, 153);
            this.ultraCheckEmail.Name = "ultraCheckEmail";
            this.ultraCheckEmail.Size = new System.Drawing.Size(441, 28);
            this.ultraCheckEmail.TabIndex = 15;
            this.ultraCheckEmail.Text = "Email report";
            this.ultraCheckEmail.CheckedChanged += new System.EventHandler(this.ultraCheckEmail_CheckedChanged);
            // 
            // ultraCheckEditor2
            // 
            this.ultraCheckEditor2.Location = new System.Drawing.Point(12, 85);
            this.ultraCheckEditor2.Name = "ultraCheckEditor2";
            this.ultraCheckEditor2.Size = new System.Drawing.Size(441, 28);
            this.ultraCheckEditor2.TabIndex = 9;
            this.ultraCheckEditor2.Text = "Print report";
            this.ultraCheckEditor2.CheckedChanged += new System.EventHandler(this.ultraCheckEditor2_CheckedChanged);
            // 
            // ultraButton2
            // 
            this.ultraButton2.Location = new System.Drawing.Point(459, 56);
            this.ultraButton2.Name = "ultraButton2";
            this.ultraButton2.Size = new System.Drawing.Size(75, 23);
            this.ultraButton2.TabIndex = 8;
            this.ultraButton2.Text = "Browse...";
            this.ultraButton2.Click += new System.EventHandler(this.ultraButton2_Click);
            // 
            // ultraTextEditor2
            // 
            this.ultraTextEditor2.Location = new System.Drawing.Point(12, 58);
            this.ultraTextEditor2.Name = "ultraTextEditor2";
            this.ultraTextEditor2.Size = new System.Drawing.Size(441, 21);
            this.ultraTextEditor2.TabIndex = 6;
            this.ultraTextEditor2.Text = "ultraTextEditor2";
            this.ultraTextEditor2.Validated += new System.EventHandler(this.ultraTextEditor2_Validated);
            // 
            // ultraLabel3
            // 
            appearance48.TextVAlignAsString = "Bottom";
            this.ultraLabel3.Appearance = appearance48;
            this.ultraLabel3.Location = new System.Drawing.Point(12, 29);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(441, 23);
            this.ultraLabel3.TabIndex = 7;
            this.ultraLabel3.Text = "Reports folder";
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl4);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl5);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(570, 431);
            this.ultraTabControl1.TabIndex = 1;
            this.ultraTabControl1.TabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopRight;
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Results export";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Spectra export";
            ultraTab3.TabPage = this.ultraTabPageControl4;
            ultraTab3.Text = "Report Template";
            ultraTab4.TabPage = this.ultraTabPageControl3;
            ultraTab4.Text = "Report Options";
            ultraTab5.TabPage = this.ultraTabPageControl5;
            ultraTab5.Text = "Ready Checks Export";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab5,
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4});
            this.ultraTabControl1.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Standard;
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(566, 405);
            // 
            // ultraToolTipManager1
            // 
            this.ultraToolTipManager1.ContainingControl = this;
            // 
            // ultraTabPageControl5
            // 
            this.ultraTabPageControl5.Controls.Add(this.ultraGroupBoxExportOptions);
            this.ultraTabPageControl5.Location = new System.Drawing.Point(2, 24);
            this.ultraTabPageControl5.Name = "ultraTabPageControl5";
            this.ultraTabPageControl5.Size = new System.Drawing.Size(566, 405);
            // 
            // ultraGroupBoxExportOptions
            // 
            this.ultraGroupBoxExportOptions.Controls.Add(this.comboBoxExportFormat);
            this.ultraGroupBoxExportOptions.Controls.Add(this.ultraLabelExportFormat);
            this.ultraGroupBoxExportOptions.Controls.Add(this.ultraGroupBoxFolder);
            this.ultraGroupBoxExportOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGroupBoxExportOptions.Location = new System.Drawing.Point(0, 0);
            this.ultraGroupBoxExportOptions.Name = "ultraGroupBoxExportOptions";
            this.ultraGroupBoxExportOptions.Size = new System.Drawing.Size(566, 405);
            this.ultraGroupBoxExportOptions.TabIndex = 1;
            this.ultraGroupBoxExportOptions.Text = "Export Options";
            // 
            // comboBoxExportFormat
            // 
            this.comboBoxExportFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExportFormat.FormattingEnabled = true;
            this.comboBoxExportFormat.Location = new System.Drawing.Point(7, 49);
            this.comboBoxExportFormat.Name = "comboBoxExportFormat";
            this.comboBoxExportFormat.Size = new System.Drawing.Size(251, 21);
            this.comboBoxExportFormat.TabIndex = 2;
            this.comboBoxExportFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxExportFormat_SelectedIndexChanged);
            // 
            // ultraLabelExportFormat
            // 
            this.ultraLabelExportFormat.Location = new System.Drawing.Point(7, 20);
            this.ultraLabelExportFormat.Name = "ultraLabelExportFormat";
            this.ultraLabelExportFormat.Size = new System.Drawing.Size(100, 23);
            this.ultraLabelExportFormat.TabIndex = 1;
            this.ultraLabelExportFormat.Text = "Export format";
            // 
            // ultraGroupBoxFolder
            // 
            this.ultraGroupBoxFolder.Controls.Add(this.ultraOptionSet2);
            this.ultraGroupBoxFolder.Controls.Add(this.ultraButton7);
            this.ultraGroupBoxFolder.Controls.Add(this.ultraTextEditor7);
            this.ultraGroupBoxFolder.Controls.Add(this.ultraLabel11);
            this.ultraGroupBoxFolder.Controls.Add(this.ultraCheckEditor10);
            this.ultraGroupBoxFolder.Location = new System.Drawing.Point(7, 76);
            this.ultraGroupBoxFolder.Name = "ultraGroupBoxFolder";
            this.ultraGroupBoxFolder.Size = new System.Drawing.Size(561, 186);
            this.ultraGroupBoxFolder.TabIndex = 0;
            this.ultraGroupBoxFolder.Text = "Export results to folder";
            // 
            // ultraOptionSet2
            // 
            this.ultraOptionSet2.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.ultraOptionSet2.CheckedIndex = 0;
            this.ultraOptionSet2.Enabled = false;
            valueListItem3.DataValue = "Default Item";
            valueListItem3.DisplayText = "Overwrite file";
            valueListItem4.DataValue = "ValueListItem1";
            valueListItem4.DisplayText = "Append to file";
            this.ultraOptionSet2.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem3,
            valueListItem4});
            this.ultraOptionSet2.ItemSpacingVertical = 12;
            this.ultraOptionSet2.Location = new System.Drawing.Point(133, 89);
            this.ultraOptionSet2.Name = "ultraOptionSet2";
            this.ultraOptionSet2.Size = new System.Drawing.Size(292, 32);
            this.ultraOptionSet2.TabIndex = 4;
            this.ultraOptionSet2.Text = "Overwrite file";
            this.ultraOptionSet2.ValueChanged += new System.EventHandler(this.ultraOptionSet2_ValueChanged);
            // 
            // ultraButton7
            // 
            this.ultraButton7.Enabled = false;
            this.ultraButton7.Location = new System.Drawing.Point(470, 61);
            this.ultraButton7.Name = "ultraButton7";
            this.ultraButton7.Size = new System.Drawing.Size(75, 23);
            this.ultraButton7.TabIndex = 3;
            this.ultraButton7.Text = "Browse...";
            this.ultraButton7.Click += new System.EventHandler(this.ultraButton7_Click);
            // 
            // ultraTextEditor7
            // 
            this.ultraTextEditor7.Enabled = false;
            this.ultraTextEditor7.Location = new System.Drawing.Point(133, 62);
            this.ultraTextEditor7.Name = "ultraTextEditor7";
            this.ultraTextEditor7.Size = new System.Drawing.Size(331, 21);
            this.ultraTextEditor7.TabIndex = 2;
            this.ultraTextEditor7.Validated += new System.EventHandler(this.ultraTextEditor7_Validated);
            // 
            // ultraLabel11
            // 
            this.ultraLabel11.Location = new System.Drawing.Point(133, 33);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(314, 23);
            this.ultraLabel11.TabIndex = 1;
            this.ultraLabel11.Text = "Folder for exported results";
            // 
            // ultraCheckEditor10
            // 
            this.ultraCheckEditor10.Location = new System.Drawing.Point(6, 62);
            this.ultraCheckEditor10.Name = "ultraCheckEditor10";
            this.ultraCheckEditor10.Size = new System.Drawing.Size(120, 20);
            this.ultraCheckEditor10.TabIndex = 0;
            this.ultraCheckEditor10.Text = "Export to folder";
            this.ultraCheckEditor10.CheckedChanged += new System.EventHandler(this.ultraCheckEditor10_CheckedChanged);
            // 
            // PEOutputSetupDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraTabControl1);
            this.Name = "PEOutputSetupDisplay";
            this.Size = new System.Drawing.Size(570, 431);
            this.Load += new System.EventHandler(this.PEOutputSetupDisplay_Load);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox5)).EndInit();
            this.ultraGroupBox5.ResumeLayout(false);
            this.ultraGroupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraOptionSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            this.ultraGroupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor4)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.ultraGroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor6)).EndInit();
            this.ultraTabPageControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox6)).EndInit();
            this.ultraGroupBox6.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckIncludeAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridSection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor6)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridMultipleSpectra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridSpectra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.ultraTabPageControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxExportOptions)).EndInit();
            this.ultraGroupBoxExportOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBoxFolder)).EndInit();
            this.ultraGroupBoxFolder.ResumeLayout(false);
            this.ultraGroupBoxFolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraOptionSet2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTextEditor7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraCheckEditor10)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		//	=========================================================
		//	Utilities
		//	=========================================================
		private void ultraGridSection_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			// Hides the key column; it still holds the keys that GetSelectedSectionKeys reads at
			// index 2.
			Infragistics.Win.UltraWinGrid.UltraGridColumn sectionKeyColumn=this.ultraGridSection.Rows.Band.Columns[PEOutputSetupDisplay.SectionKey];
			sectionKeyColumn.Hidden=true;
		}
		/// <summary>
		/// Each checkbox handler below stores its value under its parameter key, refreshes the
		/// dependent enabled states where there are any and notifies the host.
		/// </summary>
		private void ultraCheckEditor4_CheckedChanged(object sender, System.EventArgs e)
		{
			bool value=this.ultraCheckEditor4.Checked;
			transformParameters["ExportResultToFolder"] = value;

			EnableExportResultTabControls();

			FireProcessSettingsChanged();

		}

		/// <summary>
		/// Event handler for "export results to file" checkbox
		/// </summary>
		private void ultraCheckEditor5_CheckedChanged(object sender, System.EventArgs e)
		{
			bool value=this.ultraCheckEditor5.Checked;

			transformParameters["ExportResultToFile"] = value;

			EnableExportResultTabControls();

			FireProcessSettingsChanged();
		}

		private void ultraCheckEditor6_CheckedChanged(object sender, System.EventArgs e)
		{
			bool value=this.ultraCheckEditor6.Checked;

			transformParameters["ExportSpectra"] = value;

			EnableExportSpectraTabControls();

			FireProcessSettingsChanged();
		}

		private void ultraCheckEditor1_CheckedChanged(object sender, System.EventArgs e)
		{
			bool value=this.ultraCheckEditor1.Checked;

			transformParameters["SaveReport"] = value;

			EnableReportOptionsTabControls();

			FireProcessSettingsChanged();
		}

		private void ultraCheckEditor2_CheckedChanged(object sender, System.EventArgs e)
		{
			bool value=this.ultraCheckEditor2.Checked;

			transformParameters["PrintReport"] = value;

			EnableReportOptionsTabControls();

			FireProcessSettingsChanged();
		}

        /// <summary>
        /// ShowReport is written only when the bag already has the key, so a bag without it stays
        /// without it.
        /// </summary>
        private void ultraCheckEditor8_CheckedChanged(object sender, System.EventArgs e)
        {
            bool value = this.ultraCheckEditor8.Checked;
            if (transformParameters.Contains("ShowReport"))
            {
                transformParameters["ShowReport"] = value;
            }
            FireProcessSettingsChanged();
        }

		/// <summary>
		/// The folder dialog starts at the current text; Cancel changes nothing. On OK, both the
		/// editor and the parameter are set here, because the editor's Validated handler runs only
		/// when focus leaves it.
		/// </summary>
		private void ultraButton3_Click(object sender, System.EventArgs e)
		{
			try
			{
				FolderBrowserDialog folderBrowser=new FolderBrowserDialog();
                folderBrowser.Description = localString.LString(ResIds.IDS_FOLDER_EXPORT_RESULTS);
				folderBrowser.SelectedPath=this.ultraTextEditor3.Text;
				folderBrowser.ShowNewFolderButton=true;
				DialogResult dr=folderBrowser.ShowDialog();

				if (DialogResult.OK==dr)
				{
					ultraTextEditor3.Text=folderBrowser.SelectedPath;
					transformParameters["ExportResultFolder"] = folderBrowser.SelectedPath;
					FireProcessSettingsChanged();
				}
			}
			catch (System.Exception ee)
			{
			}
			return;
		}

		private void ultraButton4_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog fileBrowser = new OpenFileDialog();

				fileBrowser.FileName = "";
				// An existing file or folder supplies the start folder through GetDirectoryName,
				// so "C:\out\res.csv" starts in "C:\out" and a folder "C:\out" starts in "C:\";
				// otherwise the process's current directory is used.
				if (File.Exists(this.ultraTextEditor4.Text) ||
					Directory.Exists(this.ultraTextEditor4.Text))
				{
					fileBrowser.InitialDirectory = Path.GetDirectoryName(this.ultraTextEditor4.Text);
				}
				else
				{
					fileBrowser.InitialDirectory = System.Environment.CurrentDirectory;
				}
				fileBrowser.Title=localString.LString(ResIds.IDS_FILE_EXPORT_RESULTS);

				if (fileBrowser.ShowDialog() == DialogResult.OK)
				{
					string path=System.IO.Path.GetFullPath(fileBrowser.FileName);
					string ext=(string)comboBox2.SelectedItem;
					// The chosen file is accepted only when its extension matches the selected
					// result format; otherwise the editor and parameter keep their values and a
					// message is shown.
					if (PathCompatibleWithFileType(path,ext))
					{
						this.ultraTextEditor4.Text = path;
						transformParameters["ExportResultToFilePathname"] = path;
						FireProcessSettingsChanged();
					}
					else
					{
                        string strErrors = localString.LString(ResIds.IDS_ERROR_INVALID_FILE_EXTENSION);
						MessageBox.Show(strErrors);
					}
				}
			}
			catch (System.Exception ee)
			{
			}
		}

		private void ultraButton5_Click(object sender, System.EventArgs e)
		{
			try
			{
				FolderBrowserDialog folderBrowser=new FolderBrowserDialog();
                folderBrowser.Description = localString.LString(ResIds.IDS_FOLDER_EXPORT_SPECTRA);
				folderBrowser.SelectedPath=this.ultraTextEditor5.Text;
				folderBrowser.ShowNewFolderButton=true;
				DialogResult dr=folderBrowser.ShowDialog();

				if (DialogResult.OK==dr)
				{
					this.ultraTextEditor5.Text=folderBrowser.SelectedPath;
					transformParameters["ExportSpectraFolder"] = folderBrowser.SelectedPath;
					FireProcessSettingsChanged();
				}
			}
			catch (System.Exception ee)
			{
			}
		}

		/// <summary>
		/// Opens on the report options tab (index 4) and binds the three tables here. Binding the
		/// section grid raises its InitializeLayout, which hides the key column. Column 1 of each
		/// grid is made read-only, so only the include flags can be edited.
		/// </summary>
		private void PEOutputSetupDisplay_Load(object sender, System.EventArgs e)
		{
			this.ultraTabControl1.SelectedTab=this.ultraTabControl1.Tabs[4];
			this.ultraTabControl1.ActiveTab=this.ultraTabControl1.Tabs[4];

            this.ultraGridMultipleSpectra.DataSource = this.tblMultipleSpectraReport;
            this.ultraGridMultipleSpectra.DisplayLayout.Bands[0].Columns[1].CellActivation = Activation.NoEdit;

			this.ultraGridSection.DataSource=tblSections;
			this.ultraGridSection.DisplayLayout.Bands[0].Columns[1].CellActivation=Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            
			this.ultraGridSpectra.DataSource=tblSingleSpectrumReports;
			this.ultraGridSpectra.DisplayLayout.Bands[0].Columns[1].CellActivation=Infragistics.Win.UltraWinGrid.Activation.NoEdit;
		}


		private void ultraButton1_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog fileBrowser = new OpenFileDialog();

				fileBrowser.FileName = "";
				// Only a rooted template path gives a start folder; for a relative name the dialog
				// uses its default.
				if (Path.IsPathRooted(this.ultraTextEditor1.Text))
				{
					fileBrowser.InitialDirectory =
						System.IO.Path.GetDirectoryName(this.ultraTextEditor1.Text);
				}
				
				fileBrowser.Title=localString.LString(ResIds.IDS_REPORT_SAVE_PRINT_TEMPLATE);
				if (fileBrowser.ShowDialog() == DialogResult.OK)
				{
					string path=System.IO.Path.GetFullPath(fileBrowser.FileName);
					string ext=XML;
					// Only files ending in ".xml" are accepted; the full path is stored, not the
					// typed name.
					if (PathCompatibleWithFileType(path,ext))
					{
						this.ultraTextEditor1.Text=path;
						transformParameters["PrintReportTemplate"] = path;
						FireProcessSettingsChanged();
					}
					else
					{
                        string strErrors = localString.LString(ResIds.IDS_ERROR_INVALID_FILE_TYPE);
						MessageBox.Show(strErrors);
					}
				}
			}
			catch (System.Exception ee)
			{
			}
		}

		private void ultraButton2_Click(object sender, System.EventArgs e)
		{
			try
			{
				FolderBrowserDialog folderBrowser=new FolderBrowserDialog();
                folderBrowser.Description = localString.LString(ResIds.IDS_REPORT_SAVE_FOLDER);
				folderBrowser.SelectedPath=this.ultraTextEditor2.Text;
				folderBrowser.ShowNewFolderButton=true;
				DialogResult dr=folderBrowser.ShowDialog();

				if (DialogResult.OK==dr)
				{
					ultraTextEditor2.Text=folderBrowser.SelectedPath;
					transformParameters["ReportFolder"] = folderBrowser.SelectedPath;
					FireProcessSettingsChanged();
				}
			}
			catch (System.Exception ee)
			{
			}
			return;
		}

		private void ultraOptionSet1_ValueChanged(object sender, System.EventArgs e)
		{
			// Item 1 of the option set is append, so index 1 maps to true and index 0 (overwrite)
			// to false.
			bool bValue=this.ultraOptionSet1.ValueList.SelectedIndex==1;
			transformParameters["AppendResultToFile"] = bValue;

			FireProcessSettingsChanged();
		}

		private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The format is stored as the index string, the form that SetupControls and
			// GetExportResultFormat read back.
			transformParameters["ExportResultFormat"] = comboBox2.SelectedIndex.ToString().Trim();
			FireProcessSettingsChanged();
		}

		private void comboBox3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			transformParameters["ExportSpectraFormat"] = this.comboBox3.SelectedIndex.ToString();
			FireProcessSettingsChanged();
		}

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			transformParameters["ReportFormat"] = this.comboBox1.SelectedIndex.ToString();			
			FireProcessSettingsChanged();
		}

		/// <summary>
		/// The Validated handlers commit typed text to the bag when focus leaves each editor,
		/// rather than on every keystroke.
		/// </summary>
		private void ultraTextEditor1_Validated(object sender, System.EventArgs e)
		{
			transformParameters["PrintReportTemplate"] = this.ultraTextEditor1.Text;			
			FireProcessSettingsChanged();
		}

		private void ultraTextEditor2_Validated(object sender, System.EventArgs e)
		{
			transformParameters["ReportFolder"] = this.ultraTextEditor2.Text;
			FireProcessSettingsChanged();
		}

		private void ultraTextEditor5_Validated(object sender, System.EventArgs e)
		{
			transformParameters["ExportSpectraFolder"] = this.ultraTextEditor5.Text;
			FireProcessSettingsChanged();
		}

		private void ultraTextEditor3_Validated(object sender, System.EventArgs e)
		{
			transformParameters["ExportResultFolder"] = this.ultraTextEditor3.Text;
			FireProcessSettingsChanged();
		}

		private void ultraTextEditor4_Validated(object sender, System.EventArgs e)
		{
			transformParameters["ExportResultToFilePathname"] = this.ultraTextEditor4.Text;
			FireProcessSettingsChanged();
		}

		private void ultraCheckEditor3_CheckedChanged(object sender, System.EventArgs e)
		{
			bool value=this.ultraCheckEditor3.Checked;
			transformParameters["OverwriteExportSpectra"] = value;
			FireProcessSettingsChanged();
		}

		private void ultraCheckEditor7_CheckedChanged(object sender, System.EventArgs e)
		{
			bool value=this.ultraCheckEditor7.Checked;
			transformParameters["OverwriteExportResults"] = value;
			FireProcessSettingsChanged();
		}
		
		/// <summary>
		/// Runs on every text change, including assignments made by SetupControls and the browse
		/// button. It rebuilds the section rows first, then recomputes the report button and the
		/// select-all state from them.
		/// </summary>
		private void ultraTextEditor1_ValueChanged(object sender, System.EventArgs e)
		{
			UpdateSectionSelection();

			EnableReportButton();

			CheckIncludeAllState();
		}

		private void ultraButton6_Click(object sender, System.EventArgs e)
		{
			try
			{
				OpenFileDialog fileBrowser = new OpenFileDialog();

				fileBrowser.FileName = "";
				// The logo text is used as the start folder as it stands, whether it names a file
				// or a folder.
				fileBrowser.InitialDirectory = this.ultraTextEditor6.Text;

				fileBrowser.Title=localString.LString(ResIds.IDS_SELECT_LOGOFILE);
				fileBrowser.Filter=image_filter;
				if (fileBrowser.ShowDialog() == DialogResult.OK)
				{
					this.ultraTextEditor6.Text = fileBrowser.FileName;
					transformParameters["PrintReportLogo"] = fileBrowser.FileName;
					FireProcessSettingsChanged();
				}
			}
			catch (System.Exception ee)
			{
			}
			return;
		}
		private void ultraTextEditor6_Validated(object sender, System.EventArgs e)
		{
			transformParameters["PrintReportLogo"] = this.ultraTextEditor6.Text;
			FireProcessSettingsChanged();
		}

		private void ultraCheckEmail_CheckedChanged(object sender, EventArgs e)
		{
			bool value=this.ultraCheckEmail.Checked;
			transformParameters["EmailReport"] = value;

			EnableReportOptionsTabControls();

			FireProcessSettingsChanged();
		}

		/// <summary>
		/// Sets every section's include flag through the same localized column name used when the
		/// table was built, then stores the included keys as PrintSections.
		/// </summary>
		private void ultraCheckIncludeAll_CheckedChanged(object sender, EventArgs e)
		{
			if (this.ultraCheckIncludeAll.Checked)
			{
				foreach (DataRow r in this.tblSections.Rows)
				{
					r[localString.LString(ResIds.IDS_INCLUDE)] = true;
				}
			}

			else
			{
				foreach (DataRow r in this.tblSections.Rows)
				{
					r[localString.LString(ResIds.IDS_INCLUDE)] = false;
				}
			}

			transformParameters["PrintSections"] = this.GetSelectedSectionKeys();

			EnableReportOptionsTabControls();

			FireProcessSettingsChanged();
		}

        private void ultraGridSpectra_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Column 0 is the include flag; an edit there updates SelectedSpectrum and the
            // select-all state, while any edit recomputes the report button.
            if (e.Cell.Column.Index == 0)
            {
                this.transformParameters["SelectedSpectrum"] = GetSelectedSpectraNames();
                FireProcessSettingsChanged();

                CheckIncludeAllSpectraState();
            }

            EnableReportButton();
        }

        private void ultraGridSpectra_CellChange(object sender, CellEventArgs e)
        {
            // Leaving edit mode commits the clicked checkbox value at once, so AfterCellUpdate
            // runs without waiting for the grid to lose focus.
            this.ultraGridSpectra.PerformAction(UltraGridAction.ExitEditMode);
        }

		private void ultraGridSection_AfterCellUpdate(object sender, CellEventArgs e)
		{
			if (e.Cell.Column.Index==0)
			{
				transformParameters["PrintSections"] = GetSelectedSectionKeys();
				FireProcessSettingsChanged();

                CheckIncludeAllState();
			}

            EnableReportButton();
		}

		private void ultraGridSection_CellChange(object sender, CellEventArgs e)
		{
			this.ultraGridSection.PerformAction(UltraGridAction.ExitEditMode);
		}

        private void ultraGridMultipleSpectra_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Only include-flag edits change SelectedSpectrum; the report button is recomputed for
            // any edit.
            if (e.Cell.Column.Index == 0)
            {
                transformParameters["SelectedSpectrum"] = GetSelectedSpectraNames();
                FireProcessSettingsChanged();
            }

            EnableReportButton();
        }

        private void ultraGridMultipleSpectra_CellChange(object sender, CellEventArgs e)
        {
            this.ultraGridMultipleSpectra.PerformAction(UltraGridAction.ExitEditMode);
        }

        /// <summary>
        /// Sets only the single-spectrum rows; the multiple-spectra row keeps its flag, though
        /// CheckIncludeAllSpectraState counts both tables.
        /// </summary>
        private void ultraCheckEditor9_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ultraCheckEditor9.Checked)
            {
                foreach (DataRow r in this.tblSingleSpectrumReports.Rows)
                {
                    r[localString.LString(ResIds.IDS_INCLUDE)] = true;
                }
            }

            else
            {
                foreach (DataRow r in this.tblSingleSpectrumReports.Rows)
                {
                    r[localString.LString(ResIds.IDS_INCLUDE)] = false;
                }
            }

            this.transformParameters["SelectedSpectrum"] = GetSelectedSpectraNames();

            EnableReportButton();

            FireProcessSettingsChanged();
        }

        private void ultraCheckEditor10_CheckedChanged(object sender, EventArgs e)
        {
            bool checkExportToFolder = false;
            // Only a fully checked state enables the folder controls; Unchecked and Indeterminate
            // both disable them.
            if (this.ultraCheckEditor10.CheckState == CheckState.Checked)
            {
                checkExportToFolder = true;
            }

            this.ultraOptionSet2.Enabled = checkExportToFolder;
            this.ultraTextEditor7.Enabled = checkExportToFolder;
            this.ultraButton7.Enabled = checkExportToFolder;
            this.transformParameters["ReadyCheckExportResultToFolder"] = ultraCheckEditor10.Checked;
            this.FireProcessSettingsChanged();
        }

        private void ultraButton7_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
                // Starts at the current folder text; on OK the editor and the parameter are both
                // set, as in the other folder buttons.
                folderBrowser.SelectedPath = this.ultraTextEditor7.Text;
                folderBrowser.ShowNewFolderButton = true;
                DialogResult dr = folderBrowser.ShowDialog();

                if (DialogResult.OK == dr)
                {
                    ultraTextEditor7.Text = folderBrowser.SelectedPath;
                    transformParameters["ReadycheckExportResultFolder"] = folderBrowser.SelectedPath;
                    FireProcessSettingsChanged();
                }
            }
            catch (System.Exception ee)
            {
            }
            return;
        }

        private void comboBoxExportFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stored as the index string that SetupReadyCheckControls and
            // GetReadyCheckExportResultFormat parse.
            transformParameters["ReadyCheckExportResultFormat"] = comboBoxExportFormat.SelectedIndex.ToString().Trim();
            FireProcessSettingsChanged();
        }

        private void ultraTextEditor7_Validated(object sender, EventArgs e)
        {
            transformParameters["ReadycheckExportResultFolder"] = this.ultraTextEditor7.Text;
            FireProcessSettingsChanged();
        }

        private void ultraOptionSet2_ValueChanged(object sender, EventArgs e)
        {
            bool bValue = this.ultraOptionSet2.ValueList.SelectedIndex == 1;
            // Adds the key when the bag lacks it and otherwise overwrites it; index 1 means
            // append, as in ultraOptionSet1.
            if (!transformParameters.Contains("ReadyCheckAppendResultToFile"))
            {
                transformParameters.Add("ReadyCheckAppendResultToFile", bValue);
            }
            else
            {
                transformParameters["ReadyCheckAppendResultToFile"] = bValue;
            }

            FireProcessSettingsChanged();
        }
		#endregion

	}

}

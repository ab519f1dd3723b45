/*
 * Defines an output-step plugin that fills a shared parameter collection with report,
 * result-export and spectra-export settings, shows a setup panel for them, and hands out copies of
 * those parameters. The constructor reads default folders and a logo file name from application
 * settings. It gets the report template path and the default-checked section keys from two
 * properties that read settings and the template XML, and these properties return empty values on
 * any exception. Activate builds the setup display once, from the same centralTransformParameters
 * and this plugin, then docks it in the panel it is given. A small dictionary wrapper collects
 * report file names by key.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using Dralaren.GarmeNex.Support;
using Dralaren.GarmeNex.MSProcessBase;
using Dralaren.GarmeNex.MSInterfaces;
using Dralaren.GarmeNex.MSOutputProcess;

namespace Dralaren.GarmeNex.MSOutputProcess
{
	public class PEOutputProcessPlugin : PEProcessPluginBase
	{
		private PEOutputSetupDisplay	setupDisplay;

		public override bool AllowCopyrightProcess
		{
			get { return true; }
		}

		public PEOutputProcessPlugin()
			: base()
		{
			m_UILocation = UILocation.LEFT;
			m_strID = "8568787A-71BF-4bfc-A4E0-CE0532DE0EBB";
			m_strInitData = string.Empty;
			m_strDisplayName = LString(ResIds.IDS_PROCESS_DISPLAYNAME);
			iconFile = "Setup_Export.ico";
			this.UIClass = TransformUIClass.Processing;

			// Report format defaults to "1", but enhanced security mode uses "0".
			// GetTransformParametersCopy applies the same override again, so copies handed out
			// carry "0" whatever the collection holds.
			string reportFormat = "1";
			if (PECommandEnabler.IsEnhancedSecurity)
			{
				reportFormat = "0";
			}

			string exportSpectraFormat = "3";
			string exportResultFormat = "0";

			AppSettingsReader configurationItems = new AppSettingsReader();
			// These c:\ literals apply only until the configured values replace them below.
			string defaultOutputFolderReport = @"c:\";
			string defaultOutputFolderSpectra = @"c:\";
			string defaultOutputFolderResult = @"c:\";
			string defaultLogoFileName = null;

			if (configurationItems != null)
			{
				defaultOutputFolderReport = (string)configurationItems.GetValue("DefaultOutputFolderReports", typeof(string));
				defaultOutputFolderSpectra = (string)configurationItems.GetValue("DefaultOutputFolderSpectra", typeof(string));
				defaultOutputFolderResult = (string)configurationItems.GetValue("DefaultOutputFolderExport", typeof(string));
				defaultLogoFileName = (string)configurationItems.GetValue("DefaultLogoFileName", typeof(string));
			}

			// initializable output parameters (as opposed to the stored values from the last run)
			if (centralTransformParameters != null)
			{
				// This path comes from the enhanced-security or normal template setting. It is an
				// empty string if reading the setting or building the path threw.
				centralTransformParameters.Add("PrintReportTemplate", DefaultReportTemplateFilename);

				centralTransformParameters.Add("SaveReport", false);
				centralTransformParameters.Add("ReportFormat", reportFormat);
				centralTransformParameters.Add("ReportFolder", defaultOutputFolderReport);

				centralTransformParameters.Add("PrintReport", false);
				centralTransformParameters.Add("ShowReport", false);

				centralTransformParameters.Add("ExportResultToFolder", false);
				centralTransformParameters.Add("ExportResultToFile", false);

				centralTransformParameters.Add("ExportResultFormat", exportResultFormat);
				centralTransformParameters.Add("ExportResultFolder", defaultOutputFolderResult);
				centralTransformParameters.Add("AppendResultToFile", true);
				centralTransformParameters.Add("ExportResultToFilePathname", string.Empty);

				centralTransformParameters.Add("ExportSpectra", false);
				centralTransformParameters.Add("OverwriteExportSpectra", false);
				centralTransformParameters.Add("ExportSpectraFormat", exportSpectraFormat);
				centralTransformParameters.Add("ExportSpectraFolder", defaultOutputFolderSpectra);
				centralTransformParameters.Add("OverwriteExportResults", false);
				// The template is read once here at construction. GetDefaultTransformParameters
				// reads it again on each call.
				centralTransformParameters.Add("PrintSections", DefaultCheckedSections); // these are strings that match string values in the report template xml file
				// No spectrum is selected at first.
				centralTransformParameters.Add("SelectedSpectrum", new ArrayList());
				centralTransformParameters.Add("PrintReportLogo", defaultLogoFileName);
				centralTransformParameters.Add("EmailReport", false);

				// These assembly and type names are stored as plain strings; nothing in this class
				// loads them.
				centralTransformParameters.Add("AssemblyName", "MSTouchResultsControl.dll");
				centralTransformParameters.Add("ControlTypeName", "Dralaren.GarmeNex.MSTouchResultsControl.PETouchResultsGridFormatControl");
				centralTransformParameters.Add("ViewModelTypeName", "Dralaren.GarmeNex.MSTouchResultsControl.PEResultsViewModel");

				centralTransformParameters.Add("GUISignalID", "4");

				// The ReadyCheck entries start with the same format, folder and append defaults as
				// the normal result export, but they are separate keys and can change on their
				// own.
				centralTransformParameters.Add("ReadyCheckExportResultFormat", exportResultFormat);
				centralTransformParameters.Add("ReadyCheckExportResultToFolder", false);
				centralTransformParameters.Add("ReadycheckExportResultFolder", defaultOutputFolderResult);
				centralTransformParameters.Add("ReadyCheckAppendResultToFile", true);
			}
		}

		/// <summary>
		/// Picks the settings key by security mode and passes the file name to
		/// Locations.ReportTemplatePath. Any exception, for example from a missing setting, is
		/// swallowed and gives "".
		/// </summary>
		private string DefaultReportTemplateFilename
		{
			get
			{
				string defaultTemplateName = "";
				try
				{
					AppSettingsReader configurationItems = new AppSettingsReader();
					if (configurationItems != null)
					{
						string defaultTemplateFileName = null;
						if (PECommandEnabler.IsEnhancedSecurity)
						{
							defaultTemplateFileName = (string)configurationItems.GetValue("DefaultProcessChainReportTemplateES", typeof(string));
						}
						else
						{
							defaultTemplateFileName = (string)configurationItems.GetValue("DefaultProcessChainReportTemplate", typeof(string));
						}

						defaultTemplateName = Locations.ReportTemplatePath(defaultTemplateFileName);
					}
				}
				catch (Exception)
				{
				}

				return defaultTemplateName;
			}
		}

		/// <summary>
		/// Collects the sectionKey of each //document/section element whose defaultChecked parses
		/// as true. Sections with an empty key are skipped, and so are esOnly="true" sections
		/// outside enhanced security. Example: keys A (defaultChecked="true"), B (no
		/// defaultChecked) and C (defaultChecked="yes"). A is added and B is skipped. bool.Parse
		/// throws on C, the catch ends the loop, and the list returned is [A].
		/// </summary>
		private ArrayList DefaultCheckedSections
		{
			get
			{
				ArrayList checkedSectionDefaults = new ArrayList();

				try
				{
					string defaultTemplateFilename = DefaultReportTemplateFilename;
					XmlDocument reportTemplateXmlDoc = new XmlDocument();
					// With no resolver, external DTDs and entities referenced by the template are
					// not fetched.
					reportTemplateXmlDoc.XmlResolver = null;
					// An empty or unreadable template path throws here, so the result is an empty
					// list.
					reportTemplateXmlDoc.Load(defaultTemplateFilename);

					System.Xml.XPath.XPathNavigator psm = reportTemplateXmlDoc.CreateNavigator();
					System.Xml.XPath.XPathNodeIterator sections = psm.Select("//document/section");
					while (sections.MoveNext())
					{
						string sectionKey = sections.Current.GetAttribute("sectionKey", string.Empty);
						string defaultChecked = sections.Current.GetAttribute("defaultChecked", string.Empty);

						// if the attributes do not match then flag them to not be added,
						// at this time just the esOnly is true attribute is taken into consideration
						string esOnly = sections.Current.GetAttribute("esOnly", string.Empty);
						bool doNotAdd = (sectionKey.Length == 0) ||
							                  ((!PECommandEnabler.IsEnhancedSecurity) && (esOnly.ToLower() == "true"));

						if (!doNotAdd)
						{
							if (!string.IsNullOrEmpty(defaultChecked) && bool.Parse(defaultChecked))
							{
								checkedSectionDefaults.Add(sectionKey);
							}
						}

					}
				}
				catch (Exception)
				{
				}

				return checkedSectionDefaults;
			}
		}

		public override bool Initialize(IMSHost host)
		{
			// Repeated calls return at once, so base initialization and the icon loading run only
			// once per instance.
			if (m_bInitialized) return true;

			// common initialization
			base.Initialize(host);

			// plugin specific initialization
			m_strDisplayName = LString(ResIds.IDS_PROCESS_DISPLAYNAME);

			shortcut = Shortcut.None;
			displayCaption = LString(ResIds.IDS_PROCESS_BUTTON_CAPTION);
			displayTooltip = LString(ResIds.IDS_PROCESS_BUTTON_TOOLTIP);
			LoadIcons("Export.ico", "Export.ico");

			return (m_bInitialized = true);
		}

		public override void Activate(Panel parent)
		{
			// The display is built only on the first successful attempt. If construction throws,
			// setupDisplay stays null and the panel is left untouched. The next Activate then
			// tries again.
			if (null == setupDisplay)
			{
				try
				{
					setupDisplay = new PEOutputSetupDisplay(
						centralTransformParameters,
						this);
				}
				catch
				{
					setupDisplay = null;
				}
			}

			if (null != setupDisplay)
			{
				// Clearing first removes whatever control the panel held before, so only this
				// setup display fills it.
				parent.Controls.Clear();
				parent.Controls.Add(setupDisplay);
				setupDisplay.Dock = DockStyle.Fill;
			}
		}

		public override bool CanClose
		{
			get
			{
				bool close = true;
				return close;
			}
		}

		protected override void InitializeFromStorage()
		{
			base.InitializeFromStorage();
		}

		public override void SaveToStorage()
		{
			base.SaveToStorage();
		}

		/// <summary>
		/// Returns a copy of the transform parameters for this plugin.
		/// </summary>
		/// <returns>TransformParameters</returns>
		public override CollectionBase GetTransformParametersCopy()
		{
			// The base copy is cast to TransformParameters so entries can be set by key name.
			TransformParameters parms = (TransformParameters)base.GetTransformParametersCopy();
			if (PECommandEnabler.IsEnhancedSecurity)
			{
				parms["ReportFormat"] = "0";
			}

			return parms;
		}

		/// <summary>
		/// Returns a copy of the transform parameters for this plugin and resets
		/// the print sections to the report template defaults.
		/// </summary>
		/// <returns>TransformParameters</returns>
		public override CollectionBase GetDefaultTransformParameters()
		{
			// This calls the base copy directly, not this class's override, so the
			// enhanced-security ReportFormat override is not applied to the defaults.
			TransformParameters parmsDefault =
				(TransformParameters)base.GetTransformParametersCopy();

			// The section defaults are reread from the template file on every call, so edits to
			// the template's defaultChecked attributes apply here without a restart. The central
			// parameters keep the user's current selection.
			parmsDefault["PrintSections"] = DefaultCheckedSections;

			return parmsDefault;
		}
	}

	public class OutputUIEvent
	{
		/// <summary>
		/// Shared event name string for output UI notifications.
		/// </summary>
		public const string EventName = "OutputUIEvent";
	}

	/// <summary>
	/// Holds report file names keyed by string for the output process.
	/// </summary>
	public class OutputProcessReportFileNames : IMSFlowOutputProcessReportFileNames
	{
		Dictionary<string, object> outputProcessReportFileNameDictionary;

		public OutputProcessReportFileNames()
		{
			outputProcessReportFileNameDictionary = new Dictionary<string, object>();
		}

		public void AddReportFileName(String key, object value)
		{
			// Dictionary.Add throws ArgumentException if the key is already present, so each key
			// can be added only once.
			outputProcessReportFileNameDictionary.Add(key, value);
		}

		public Dictionary<String, object> GetOutputProcessReportFileNameDictionary()
		{
			// Returns the live dictionary, not a copy. Callers that change it change this object's
			// contents.
			return outputProcessReportFileNameDictionary;
		}
	}
}

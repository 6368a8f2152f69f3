/*
 * Exports zone mappings to a CSV file or event-mapping rules to JSON or XML, and imports any of
 * those three formats back, either replacing or merging with the current settings. The host must
 * hand in its collaborators through the Set methods and call SetUI before the buttons are used.
 * Export reads the lists through MainUC and writes one of them into an ImpExSettingsClass file.
 * Import parses the chosen file into an ImpExSettingsClass, then UseNewSettings applies it to
 * _selviRioSettings.ZoneMappings and MainUC.MappedRules, saves the configuration and refreshes the
 * zone mapping view. Two radio-button pairs choose what to export and how an import is applied.
 */
using SelviRio.Common;
using SelviRio.Common.Comms;
using Microsoft.IdentityModel.Tokens;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace SelviRio.Plugins.Admin
{
    public partial class UCImportExport : UserControl
    {
        /// <summary>
        /// Export reads zone mappings and rules through this control, and import writes rules into
        /// its MappedRules list; none of the handlers check it for null, so SetMainUC must run
        /// before either button is clicked.
        /// </summary>
        private SelviRioServerUserControl MainUC = null;
        /// <summary>
        /// Reset on every import click and set by the file extension; in replace mode they decide
        /// which of the two lists gets cleared and refilled.
        /// </summary>
        private bool importedZoneMapping = false;
        private bool importedRuleMapping = false;
        /// <summary>
        /// Target list for imported zone mappings and the source handed to the zone mapping view
        /// after an import.
        /// </summary>
        SelviRioSettings _selviRioSettings = null;
        SelviRioItem _aeroItem = null;
        private UCZoneMappings _ucZoneMappings;
        


        public UCImportExport()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized resource strings overwrite the
            // designer's default texts.
            SetLanguage();
        }

        private void SetLanguage()
        {
            LBL_Desc1.Text = Properties.LangUCGlobal.UCImpExp_LBL_Desc1;
            Lbl_Desc2.Text = Properties.LangUCGlobal.UCImpExp_LBL_Desc2;
            Lbl_ExportSettings.Text = Properties.LangUCGlobal.UCImpExp_Lbl_ExportSettings;
            Lbl_ImportSettings.Text = Properties.LangUCGlobal.UCImpExp_Lbl_ImportSettings;
            RB_ReplaceSettings.Text = Properties.LangUCGlobal.UCImpExp_RB_ReplaceSettings;
            RB_RuleExport.Text = Properties.LangUCGlobal.UCImpExp_RB_RuleExport;
            RB_UpdateSettings.Text = Properties.LangUCGlobal.UCImpExp_RB_UpdateSettings;
            RB_ZoneExport.Text = Properties.LangUCGlobal.UCImpExp_RB_ZoneExport;
            Btn_ExportSettings.Text = Properties.LangUCGlobal.Export;
            Btn_ImportSettings.Text = Properties.LangUCGlobal.Import;
        }

        internal void SetMainUC(SelviRioServerUserControl main)
        {
            this.MainUC = main;
        }

        internal void SetSelviRioSettings(SelviRioSettings settings)
        {
            this._selviRioSettings = settings;
        }

        internal void SetItem(SelviRioItem selviRioItem)
        {
            this._aeroItem = selviRioItem;
        }

        internal void SetUCZoneMappings(UCZoneMappings ucZoneMappings)
        {
            this._ucZoneMappings = ucZoneMappings;
        }

        /// <summary>
        /// Resets the screen to its defaults: both buttons enabled, zone export selected and
        /// replace mode selected. Setting Checked fires the CheckedChanged handlers, which clear
        /// the other button of each pair.
        /// </summary>
        internal void SetUI()
        {
            Btn_ExportSettings.Enabled = true;
            Btn_ImportSettings.Enabled = true;

            RB_ZoneExport.Checked = true;
            RB_ReplaceSettings.Checked = true;
        }




        private void Btn_ExportSettings_Click(object sender, EventArgs e)
        {
            // When neither export button is checked, the click does nothing.
            if (RB_ZoneExport.Checked)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "CSV files (*.csv)|*.csv";
                saveFileDialog.Title = "Save CSV File";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        ImpExSettingsClass settings = new ImpExSettingsClass();
                        // Zone mappings are read from MainUC's settings object, not from
                        // _selviRioSettings, which the import side writes to.
                        settings.ZoneCamMatches = MainUC.selviRioSettings.ZoneMappings;
                        string filePath = saveFileDialog.FileName;
                        // A null or empty mapping list writes no file, yet the code below still
                        // logs and shows the success message.
                        if (!settings.ZoneCamMatches.IsNullOrEmpty())
                        {
                            WriteToCsv(settings, filePath);
                        }

                        Logger.Log("Saved data to disk");
                        System.Windows.Forms.MessageBox.Show(Properties.LangUCGlobal.UCImpExp_SuccessExport);

                        // The audit call has its own try so an audit failure is only logged and
                        // does not turn a completed export into a failure message.
                        try
                        {
                            Logger.Log("Logging to Audit");
                            LogResourceHandler.SendMessageToAudit(LogResourceHandler.MessageID.SelviRioZoneMappingExport);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("Error while saving to Audit: " + ex.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any error from the dialog result onward, including a null MainUC or an
                        // unwritable path, ends up here and shows the localized failure message.
                        Logger.Log("Could not save data: " + ex.Message);
                        System.Windows.Forms.MessageBox.Show(Properties.LangUCGlobal.UCImpExp_FailedExport);
                    }
                }

            }
            else if (RB_RuleExport.Checked)
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "JSON files (*.json)|*.json|XML files (*.xml)|*.xml";
                saveFileDialog.Title = "Save Data";

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        ImpExSettingsClass settings = new ImpExSettingsClass();
                        settings.ServerRules = MainUC.selviRioSettings.EventMappingRules;
                        string filePath = saveFileDialog.FileName;
                        if (!settings.ServerRules.IsNullOrEmpty())
                        {
                            // FilterIndex is 1-based and follows the order of the filter string: 1
                            // is JSON, 2 is XML; any other index writes nothing.
                            if (saveFileDialog.FilterIndex == 1)
                            {
                                SaveToJson(settings, filePath);
                            }
                            else if (saveFileDialog.FilterIndex == 2)
                            {
                                SaveToXml(settings, filePath);
                            }
                        }

                        Logger.Log("Saved data to disk");
                        System.Windows.Forms.MessageBox.Show(Properties.LangUCGlobal.UCImpExp_SuccessExport);

                        try
                        {
                            Logger.Log("Logging to Audit");
                            LogResourceHandler.SendMessageToAudit(LogResourceHandler.MessageID.SelviRioZoneMappingExport);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("Error while saving to Audit: " + ex.Message);
                        }

                    }
                    catch (Exception ex)
                    {
                        Logger.Log("Could not save data: " + ex.Message);
                        System.Windows.Forms.MessageBox.Show(Properties.LangUCGlobal.UCImpExp_FailedExport);
                    }
                }

            }
        }

        /// <summary>
        /// Writes a fixed header row, then one row per mapping taken from ZoneMapping.ToString().
        /// ProcessCsvFile reads columns in this header order, so a round trip only works if
        /// ToString emits the same layout.
        /// </summary>
        private void WriteToCsv(ImpExSettingsClass settings, string filePath)
        {
            // StreamWriter creates or overwrites the file, and the using block flushes and closes
            // it even when a row throws.
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                writer.WriteLine($"ID,ZoneID,ZoneName,Cameras (GUID + Name),XProtect map ID,XProtect map name");
                foreach (ZoneMapping mapping in settings.ZoneCamMatches)
                {
                    writer.WriteLine(mapping.ToString());
                }
            }
        }

        /// <summary>
        /// Serializes the whole ImpExSettingsClass, so the file holds ServerRules plus whatever
        /// ZoneCamMatches holds, which is unset on this path.
        /// </summary>
        private static void SaveToJson(ImpExSettingsClass settings, string filePath)
        {
            string json = JsonConvert.SerializeObject(settings, Newtonsoft.Json.Formatting.Indented);
            File.WriteAllText(filePath, json);
        }

        /// <summary>
        /// Writes the same object as SaveToJson but in XmlSerializer's format, which ProcessXmlFile
        /// reads back with a serializer of the same type.
        /// </summary>
        private static void SaveToXml(ImpExSettingsClass settings, string filePath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ImpExSettingsClass));

            using (TextWriter writer = new StreamWriter(filePath))
            {
                serializer.Serialize(writer, settings);
            }
        }

        private void Btn_ImportSettings_Click(object sender, EventArgs e)
        {
            bool isSuccess = true;
            // Cleared here so flags from a previous import cannot make this import clear a list
            // the new file does not carry.
            importedZoneMapping = false;
            importedRuleMapping = false ;

            if (RB_ReplaceSettings.Checked)
            {
                // In replace mode the user confirms before any file is picked; answering No leaves
                // settings untouched.
                if (MessageBox.Show(Properties.LangUCGlobal.UCImpExp_Warning_OverWrite, "Confirmation", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
                

            OpenFileDialog openFileDialog = new OpenFileDialog
            {
                Filter = "JSON files (*.json)|*.json|XML files (*.xml)|*.xml|CSV files (*.csv)|*.csv",
                Title = "Select the Settings File"
            };

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filePath = openFileDialog.FileName;
                // The format is chosen only by extension, compared case-insensitively, so
                // "RULES.JSON" is read as JSON regardless of the file's content.
                string extension = Path.GetExtension(filePath);

                try
                {
                    if (extension.Equals(".json", StringComparison.OrdinalIgnoreCase))
                    {
                        // JSON and XML only mark the rule list, so in replace mode any zone
                        // mappings inside such a file are not applied, while merge mode applies
                        // both lists.
                        importedRuleMapping = true;
                        ProcessJsonFile(filePath);
                    }
                    else if(extension.Equals(".xml", StringComparison.OrdinalIgnoreCase))
                    {
                        importedRuleMapping = true;
                        ProcessXmlFile(filePath);
                    }
                    else if(extension.Equals(".csv", StringComparison.OrdinalIgnoreCase))
                    {
                        // isSuccess is always true at this point, so a CSV import always sets
                        // importedZoneMapping. These flags tell UseNewSettings which list the file
                        // is allowed to replace.
                        this.importedZoneMapping = importedZoneMapping || isSuccess;
                        ProcessCsvFile(filePath);
                    }
                    else
                    {
                        MessageBox.Show(Properties.LangUCGlobal.UCImpExp_UnsupportedFormat);
                    }
                   
                }
                catch (Exception ex)
                {
                    Logger.Log("Error importing settings: " + ex.Message);
                    MessageBox.Show(Properties.LangUCGlobal.UCImpExp_FailedImport);
                }
            }
        }

        /// <summary>
        /// Reads the whole file and deserializes it with Json.NET; malformed JSON throws before
        /// UseNewSettings runs, so nothing is changed.
        /// </summary>
        private void ProcessJsonFile (string filePath)
        {
            string json = File.ReadAllText(filePath);
            ImpExSettingsClass settings = JsonConvert.DeserializeObject<ImpExSettingsClass>(json);
            Logger.Log("Settings imported succesfully");
            UseNewSettings(settings);

        }

        private void ProcessXmlFile (string filePath)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(ImpExSettingsClass));

            using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            using (XmlReader xmlReader = XmlReader.Create(fileStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                ImpExSettingsClass settings = (ImpExSettingsClass)serializer.Deserialize(xmlReader);
                Logger.Log("Settings imported succesfully");
                UseNewSettings(settings);

            }
        }

        /// <summary>
        /// Builds a complete mapping list before applying anything, so a bad row anywhere throws
        /// before UseNewSettings and leaves current settings unchanged.
        /// </summary>
        private void ProcessCsvFile(string filePath)
        {
            ImpExSettingsClass settings = new ImpExSettingsClass();
            settings.ZoneCamMatches = new List<ZoneMapping>();


            bool isFirstLine = true;

            using (StreamReader reader = new StreamReader(filePath))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // The first line is treated as the header written by WriteToCsv and skipped
                    // without checking its content.
                    if (isFirstLine)
                    {
                        isFirstLine = false;
                    }
                    else
                    {
                        // Example row "5,12,Lobby,g1%Cam A;g2%Cam B,m7,Ground" gives Id 5, ZoneId
                        // 12, ZoneName Lobby, two cameras, MapId m7 and MapName Ground. The map
                        // columns are taken from the end of the row, while name and cameras use
                        // fixed positions 2 and 3.
                        string[] values = line.Split(',');
                        ZoneMapping zoneCamMatch = new ZoneMapping();

                        // Parse each value from the CSV and populate the settings object

                        zoneCamMatch.Id = int.Parse(values[0]);
                        zoneCamMatch.ZoneId = int.Parse(values[1]);
                        zoneCamMatch.ZoneName = values[2];
                        zoneCamMatch.MapId = values[values.Length - 2];
                        zoneCamMatch.MapName = values[values.Length - 1];

                        // Cameras are separated by ';' and each holds an id and a name joined by
                        // '%'.
                        string[] cameraPairs = values[3].Split(';');
                        foreach (var pair in cameraPairs)
                        {
                            string[] cameraParts = pair.Split('%');
                            // A pair that does not split into exactly two parts, such as an empty
                            // string or one with a second '%', is skipped silently.
                            if (cameraParts.Length == 2)
                            {
                                string cameraId = cameraParts[0];
                                string cameraName = cameraParts[1];

                                zoneCamMatch.Cameras.Add(new MilestoneCamera()
                                {
                                    Id = cameraId,
                                    Name = cameraName,
                                });
                            }
                        }

                        settings.ZoneCamMatches.Add(zoneCamMatch);
                    }
                }
            }

            Logger.Log("Settings imported succesfully");
            UseNewSettings(settings);
        }

        /// <summary>
        /// Applies a parsed file according to the selected import mode; the two if blocks are
        /// independent, but the radio handlers keep only one mode checked.
        /// </summary>
        private void UseNewSettings(ImpExSettingsClass newSettings)
        {
            // The import is audited before any change is applied, and an audit failure is only
            // logged.
            try
            {
                Logger.Log("Logging to Audit");
                LogResourceHandler.SendMessageToAudit(LogResourceHandler.MessageID.SelviRioZoneMappingImport);
            }
            catch (Exception ex)
            {
                Logger.Log("Error while saving to Audit: " + ex.Message);
            }

            if (RB_ReplaceSettings.Checked)
            {
                if (importedZoneMapping)
                {
                    // Replace mode clears the current list first, so a file whose list is null
                    // leaves that list empty.
                    _selviRioSettings.ZoneMappings.Clear();
                    if (!(newSettings.ZoneCamMatches == null))
                    {
                        foreach (var zoneMapping in newSettings.ZoneCamMatches)
                        {
                            _selviRioSettings.ZoneMappings.Add(zoneMapping);
                        }
                    }
                }

                if (importedRuleMapping)
                {
                    MainUC.MappedRules.Clear();
                    if (!(newSettings.ServerRules == null))
                    {
                        foreach (var rule in newSettings.ServerRules)
                        {
                            MainUC.MappedRules.Add(rule);
                        }
                    }
                }


                // All list changes so far are in memory; these calls push them through the main
                // control and save the item configuration before the zone view is redrawn from
                // _selviRioSettings.
                MainUC.SetSettings(false);
                _aeroItem.SaveConfig();

                Logger.Log("Settings replaced succesfully");
                _ucZoneMappings.UpdateUserControlFromSettings(_selviRioSettings);

                System.Windows.Forms.MessageBox.Show(Properties.LangUCGlobal.UCImpExp_SuccessImport);
            }

            // Merge mode ignores the import flags and merges whichever lists the file holds, so a
            // JSON or XML file can also bring in zone mappings here.
            if (RB_UpdateSettings.Checked)
            {
                try
                {
                    // The IsNullOrEmpty check skips a list that is absent or empty, which is the
                    // case for ServerRules after a CSV import.
                    if (!(newSettings.ServerRules.IsNullOrEmpty()))
                    {
                        foreach (var newRule in newSettings.ServerRules)
                        {
                            bool isMatching = false;
                            foreach (var currentRule in MainUC.MappedRules)
                            {
                                // Rules are matched by Id; the first match is overwritten field by
                                // field and the loop stops, and a rule with an unknown Id is
                                // appended.
                                if (currentRule.Id == newRule.Id)
                                {
                                    isMatching = true;

                                    currentRule.Conditions = newRule.Conditions;
                                    currentRule.ModifiedAt = newRule.ModifiedAt;
                                    currentRule.XProtectEvents = newRule.XProtectEvents;
                                    currentRule.IsActive = newRule.IsActive;
                                    currentRule.Name = newRule.Name;
                                    break;
                                }
                                    

                            }
                            if (!isMatching)
                            {
                                MainUC.MappedRules.Add(newRule);
                            }
                        }
                    }
                    if (!(newSettings.ZoneCamMatches.IsNullOrEmpty()))
                    {
                        foreach (var newZone in newSettings.ZoneCamMatches)
                        {
                            bool isMatching = false;
                            foreach (var currentZone in _selviRioSettings.ZoneMappings)
                            {
                                // Zones are matched by Id. Cameras are unioned by camera Id, so
                                // current {A} and new {A, B} give {A, B}; existing cameras are
                                // never removed, while map, name and zone id are overwritten.
                                if (currentZone.Id == newZone.Id)
                                {
                                    isMatching = true;

                                    
                                    foreach (var cam in newZone.Cameras)
                                    {
                                        if (!currentZone.Cameras.Any(c => c.Id == cam.Id))
                                        {
                                            currentZone.Cameras.Add(cam);
                                        }
                                    }
                                    currentZone.MapId = newZone.MapId;
                                    currentZone.MapName = newZone.MapName;

                                    currentZone.ZoneName = newZone.ZoneName;
                                    currentZone.ZoneId = newZone.ZoneId;
                                    break;
                                }
                            }
                            // An unmatched zone is appended as a whole, keeping the imported
                            // object itself.
                            if (!isMatching)
                            {
                                _selviRioSettings.ZoneMappings.Add(newZone);
                            }
                        }
                    }

                    MainUC.SetSettings(false);
                    _aeroItem.SaveConfig();
                    _ucZoneMappings.UpdateUserControlFromSettings(_selviRioSettings);
                    Logger.Log("Settings updated succesfully");
                    System.Windows.Forms.MessageBox.Show(Properties.LangUCGlobal.UCImpExp_SuccessImport);
                }
                catch (Exception ex)
                {
                    Logger.Log("Settings update failed " + ex.Message);
                    System.Windows.Forms.MessageBox.Show(Properties.LangUCGlobal.UCImpExp_FailedImport);
                }
            }
        }

        /// <summary>
        /// These handlers keep each pair of radio buttons mutually exclusive; the import pair sits in
        /// its own panel, so checking one pair never clears the other.
        /// </summary>
        private void RB_ZoneExport_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing the other button here fires its handler too, but that handler does nothing
            // because its button is now unchecked.
            if (RB_ZoneExport.Checked)
                RB_RuleExport.Checked = false;
        }

        private void RB_RuleExport_CheckedChanged(object sender, EventArgs e)
        {
            if (RB_RuleExport.Checked)
                RB_ZoneExport.Checked = false;
        }

        private void RB_ReplaceSettings_CheckedChanged(object sender, EventArgs e)
        {
            // Only one import mode stays checked, so UseNewSettings runs exactly one of its two
            // branches.
            if (RB_ReplaceSettings.Checked)
                RB_UpdateSettings.Checked = false;
        }

        private void RB_UpdateSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (RB_UpdateSettings.Checked)
                RB_ReplaceSettings.Checked = false;
        }
    }
}

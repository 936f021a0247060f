/*
 * Declares the application's per-user settings, stored in user.config, as typed properties over
 * the string-keyed indexer of ApplicationSettingsBase. Every property has the same shape: the
 * getter casts whatever the indexer returns to the declared type, and the setter writes the value
 * back under the same key. The key text must match the property name exactly, since the attributes
 * are read from the property while the value is found by the string. One shared instance serves
 * the whole program through Default. Changes stay in memory until Save is called, which first
 * touches every setting and then lets the base class write the file.
 */
using System.Configuration;

namespace PeCODPro.Properties
{
    /// <summary>
    /// User settings (user.config). set_timeEst* are comma lists of "mm:ss" in range order
    /// ADV.BLUE, BLUE, GREEN, YELLOW, RED; set_QCRs / set_passing hold the QC regime and passing
    /// criteria tables ("" = factory defaults).
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Built once, when the type is first used, and wrapped by Synchronized so that reads and
        /// writes through the indexer from different threads are serialized rather than
        /// interleaved.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Returns the same wrapped instance on every call, so a value set anywhere in the program
        /// is seen by every other reader before and after saving.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Mono writes settings that still hold their default value as empty strings, which then
        /// read back as "" (or fail to convert); assigning each value before saving writes them all.
        /// </summary>
        public override void Save()
        {
            // Properties holds one entry per setting declared below, so the loop covers all of
            // them, including any added later with UserScopedSetting.
            foreach (SettingsProperty property in Properties)
            {
                // Reading the indexer yields the stored value, or the default if nothing is
                // stored; writing that same value back marks the setting as assigned, so the
                // provider treats it as changed and writes it out.
                this[property.Name] = this[property.Name];
            }
            // Must run after the loop, or the values just marked would not be part of this write.
            base.Save();
        }

        /// <summary>
        /// Defaults to true, so a new or empty user.config reports true until some caller sets it
        /// false and saves.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool UpgradeRequired
        {
            get { return (bool)this["UpgradeRequired"]; }
            set { this["UpgradeRequired"] = value; }
        }

        /// <summary>
        /// This and the next two integer settings each default to 3 and are stored independently;
        /// changing one does not change the others.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public int set_QCprimeNumA
        {
            get { return (int)this["set_QCprimeNumA"]; }
            set { this["set_QCprimeNumA"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public int set_QCprimeNumB
        {
            get { return (int)this["set_QCprimeNumB"]; }
            set { this["set_QCprimeNumB"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public int set_QCprimeNum
        {
            get { return (int)this["set_QCprimeNum"]; }
            set { this["set_QCprimeNum"] = value; }
        }

        /// <summary>
        /// Defaults to 1 when no value has been stored.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int set_QCRegime
        {
            get { return (int)this["set_QCRegime"]; }
            set { this["set_QCRegime"] = value; }
        }

        /// <summary>
        /// Both auto-save flags default to true, so saving is on until the user turns it off.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool set_autoSaveCal
        {
            get { return (bool)this["set_autoSaveCal"]; }
            set { this["set_autoSaveCal"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool set_autoSaveBatch
        {
            get { return (bool)this["set_autoSaveBatch"]; }
            set { this["set_autoSaveBatch"] = value; }
        }

        /// <summary>
        /// The two curve flags default to false, unlike the auto-save flags above.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool set_QCcurves
        {
            get { return (bool)this["set_QCcurves"]; }
            set { this["set_QCcurves"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool set_SampleCurves
        {
            get { return (bool)this["set_SampleCurves"]; }
            set { this["set_SampleCurves"] = value; }
        }

        /// <summary>
        /// The default "." is a relative path, not a fixed folder, so what it points to depends on
        /// the current directory whenever the path is used; the three path settings that follow
        /// share this default.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue(".")]
        public string set_saveCalPath
        {
            get { return (string)this["set_saveCalPath"]; }
            set { this["set_saveCalPath"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(".")]
        public string set_saveBatchPath
        {
            get { return (string)this["set_saveBatchPath"]; }
            set { this["set_saveBatchPath"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(".")]
        public string set_aqcCurvePath
        {
            get { return (string)this["set_aqcCurvePath"]; }
            set { this["set_aqcCurvePath"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue(".")]
        public string set_sampleCurvePath
        {
            get { return (string)this["set_sampleCurvePath"]; }
            set { this["set_sampleCurvePath"] = value; }
        }

        /// <summary>
        /// Defaults to 0, whereas the similar QC counts above default to 3.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int set_SamplePrimes
        {
            get { return (int)this["set_SamplePrimes"]; }
            set { this["set_SamplePrimes"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int set_SamplePrimesB
        {
            get { return (int)this["set_SamplePrimesB"]; }
            set { this["set_SamplePrimesB"] = value; }
        }

        /// <summary>
        /// Empty by default, and the Save override writes it out even when it is still empty.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string set_Operator
        {
            get { return (string)this["set_Operator"]; }
            set { this["set_Operator"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool set_useSimpleView
        {
            get { return (bool)this["set_useSimpleView"]; }
            set { this["set_useSimpleView"] = value; }
        }

        /// <summary>
        /// Both table-format strings default to empty; this class stores the text as given and does
        /// not check its layout.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string set_sampleTableFormat
        {
            get { return (string)this["set_sampleTableFormat"]; }
            set { this["set_sampleTableFormat"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string set_QCRtableFormat
        {
            get { return (string)this["set_QCRtableFormat"]; }
            set { this["set_QCRtableFormat"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool set_isMax
        {
            get { return (bool)this["set_isMax"]; }
            set { this["set_isMax"] = value; }
        }

        /// <summary>
        /// The cast accepts any stored text, and nothing in this class checks that the table is
        /// well formed.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string set_QCRs
        {
            get { return (string)this["set_QCRs"]; }
            set { this["set_QCRs"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string set_passing
        {
            get { return (string)this["set_passing"]; }
            set { this["set_passing"] = value; }
        }

        /// <summary>
        /// Five entries, one per range in the order given in the class summary; for example, the
        /// third entry "04:20" is the GREEN estimate, 4 × 60 + 20 = 260 seconds.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("03:00,03:00,04:20,09:00,11:00")]
        public string set_timeEstAnalysis
        {
            get { return (string)this["set_timeEstAnalysis"]; }
            set { this["set_timeEstAnalysis"] = value; }
        }

        /// <summary>
        /// Same layout as the analysis list; the first entry "06:40" is 6 × 60 + 40 = 400 seconds,
        /// against 180 seconds for the same range in the analysis list.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("06:40,06:40,09:20,18:40,22:40")]
        public string set_timeEstCalibration
        {
            get { return (string)this["set_timeEstCalibration"]; }
            set { this["set_timeEstCalibration"] = value; }
        }

        /// <summary>
        /// Defaults to false, so the setting has no effect until it is turned on.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool set_neverAskForSensor
        {
            get { return (bool)this["set_neverAskForSensor"]; }
            set { this["set_neverAskForSensor"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool set_livePlotXunitSeconds
        {
            get { return (bool)this["set_livePlotXunitSeconds"]; }
            set { this["set_livePlotXunitSeconds"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool set_update
        {
            get { return (bool)this["set_update"]; }
            set { this["set_update"] = value; }
        }

        /// <summary>
        /// This and the next setting default to empty and are stored verbatim as strings.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string set_prodKey
        {
            get { return (string)this["set_prodKey"]; }
            set { this["set_prodKey"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string set_validation
        {
            get { return (string)this["set_validation"]; }
            set { this["set_validation"] = value; }
        }

        /// <summary>
        /// The mail settings from here down default to empty, except the port, the subject and the
        /// serial flag.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string set_mailServer
        {
            get { return (string)this["set_mailServer"]; }
            set { this["set_mailServer"] = value; }
        }

        /// <summary>
        /// Held as an int, so the getter unboxes it; the default of 587 applies until another port
        /// is saved.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("587")]
        public int set_mailPort
        {
            get { return (int)this["set_mailPort"]; }
            set { this["set_mailPort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string set_mailUser
        {
            get { return (string)this["set_mailUser"]; }
            set { this["set_mailUser"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string set_mailTo
        {
            get { return (string)this["set_mailTo"]; }
            set { this["set_mailTo"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string set_mailFrom
        {
            get { return (string)this["set_mailFrom"]; }
            set { this["set_mailFrom"] = value; }
        }

        /// <summary>
        /// The fixed default text is used as the subject unless the user replaces it.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("PeCODPro alert")]
        public string set_mailSubject
        {
            get { return (string)this["set_mailSubject"]; }
            set { this["set_mailSubject"] = value; }
        }

        /// <summary>
        /// Defaults to true, unlike the alert flags below.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool set_mailSubjectIncludeSerial
        {
            get { return (bool)this["set_mailSubjectIncludeSerial"]; }
            set { this["set_mailSubjectIncludeSerial"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string set_mailPass
        {
            get { return (string)this["set_mailPass"]; }
            set { this["set_mailPass"] = value; }
        }

        /// <summary>
        /// The four alert flags all default to false, so no alert of any kind is enabled until the
        /// user turns it on.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool set_alertsampleDone
        {
            get { return (bool)this["set_alertsampleDone"]; }
            set { this["set_alertsampleDone"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool set_alert_AQCdone
        {
            get { return (bool)this["set_alert_AQCdone"]; }
            set { this["set_alert_AQCdone"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool set_alert_sampleErr
        {
            get { return (bool)this["set_alert_sampleErr"]; }
            set { this["set_alert_sampleErr"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool set_alert_AQCerr
        {
            get { return (bool)this["set_alert_AQCerr"]; }
            set { this["set_alert_AQCerr"] = value; }
        }
    }
}

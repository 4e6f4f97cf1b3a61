/*
 * Checks and acquires a product licence through the licensing library and exposes the result to
 * callers. The licence key, activation key and hardware id are stored as appSettings entries in a
 * config file named by the "configFile" setting beside the executable. checkLicence validates
 * those stored values and sets the registration status. beginActivation starts an asynchronous
 * acquisition whose completion or exception callbacks are marshalled back to the UI thread; on
 * success they save the returned codes and refresh the read-only text boxes. Feature and product
 * queries decode fields of the key held in _licenceKey, which checkLicence and beginActivation
 * assign.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace WebUpdateClient
{
    public class LForm : Form
    {
        /// <summary>
        /// Product ids sent to the licensing service when activating, and matched by getProduct
        /// against the ProductId field decoded from a key.
        /// </summary>
        const int PRODUCT_ID_WEB = 20;
        const int PRODUCT_ID_WEB_ENG = 21;
        /// <summary>
        /// Built-in trial keys; comparing the current key to them selects the trial wording in
        /// status texts and triggers the clock-manipulation check in checkLicence.
        /// </summary>
        const string TRIALKEY_WEB_ENG = "CSAQE-XCCQD-5E76E-VAC92-FLQWM-FTX97";
        const string TRIALKEY_WEB = "CSAJA-8VH3T-RRJEA-ECG5G-XDYDN-C3YXU";
        const string URL = "http://licensing.example/LicensingService";

        /// <summary>
        /// Names of the appSettings entries; all three must be non-empty for checkLicence to
        /// validate anything, and isFirstTime is true only when all three are empty.
        /// </summary>
        const string SETTINGS_PREFIX           = "WEB_";
        const string SETTINGS_LICENCEKEY       = SETTINGS_PREFIX + "LicenceKey";
        const string SETTINGS_ACTIVATIONKEY    = SETTINGS_PREFIX + "ActivationKey";
        const string SETTINGS_HARDWAREID       = SETTINGS_PREFIX + "ActivationHardwareId";

        /// <summary>
        /// Bit positions inside the EnabledFeatures field tested by getEnabledFeature.
        /// </summary>
        const int POS_LPE_CROQUIS = 0;
        const int POS_LPE_INTEGRATED = 1;
        const int POS_LPE_DPE = 2;

        /// <summary>
        /// Client created by the latest beginActivation; OnLicensingCompleteUI reads its HardwareId
        /// and ActivationKey, so it must stay assigned until the callback runs. checkLicence uses
        /// its own local client and leaves this field unchanged.
        /// </summary>
        private SoftActivate.Licensing.LicensingClient licensingClient;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_licenceKey;
        private System.Windows.Forms.Button button_activate;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.TextBox textBox_validationHardwareID;
        private System.Windows.Forms.TextBox textBox_validationActivationKey;
        private System.Windows.Forms.TextBox textBox_validationLicenceKey;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label_licenceType;

        /// <summary>
        /// _isLicenceValid is written only by checkLicence; _isActivated is set true by
        /// OnLicensingComplete and false when an activation starts or fails.
        /// </summary>
        private bool _isLicenceValid = false;
        private bool _isActivated = false;
        private bool _isAutoMode = false;
        private string _registrationStatus = null;
        private string _activationStatus = null;
        private string _licenceKey = null;

        private System.ComponentModel.IContainer components = null;

        public LForm()
        {
            InitializeComponent();
        }

        public bool isActivated { get { return _isActivated; } }
        /// <summary>
        /// Read in LForm_Load, so it must be set before the form loads; when true the form
        /// activates the built-in Web trial key instead of showing and checking the stored codes.
        /// </summary>
        public bool isAutoMode { get { return _isAutoMode; } set { _isAutoMode = value; } }
        public bool isLicenceValid { get { return _isLicenceValid; } }

        /// <summary>
        /// Null until a stored licence has validated or an activation has completed; otherwise it
        /// reports bit 0 of EnabledFeatures.
        /// </summary>
        public bool? isCroquisPourZero
        { 
            get 
            { 
                if (_isLicenceValid || _isActivated )
                    return getEnabledFeature(POS_LPE_CROQUIS); 
                return null; 
            } 
        }
        public bool? isIntegratedModeValid 
        { 
            get 
            { 
                if (_isLicenceValid || _isActivated )
                    return getEnabledFeature(POS_LPE_INTEGRATED); 
                return null; 
            } 
        }
        public bool? isLpeDpe 
        { 
            get 
            {
                if (_isLicenceValid || _isActivated )
                    return getEnabledFeature(POS_LPE_DPE); 
                return null; 
            } 
        }
        /// <summary>
        /// True when getProduct maps the key's ProductId to the ENG product; any unknown product id
        /// yields an empty name and therefore false.
        /// </summary>
        public bool isEngLicence
        {
            get
            {
                return getProduct().Contains("ENG");
            } 
        }
        public string registrationStatus { get { return _registrationStatus; } }
        public string activationStatus { get { return _activationStatus; } }
        public string trialKey_LPE
        {
            get { return TRIALKEY_WEB; }
        }
        public string trialKey_LPE_ENG
        {
            get { return TRIALKEY_WEB_ENG; }
        }
        /// <summary>
        /// Recomputed on every read; a failure yields an error message string instead of an
        /// exception.
        /// </summary>
        public string hardwareID { get { return getHardwareID(); } }

        /// <summary>
        /// The status label first shows any status from an earlier checkLicence call. In auto mode
        /// the trial activation runs asynchronously; otherwise the stored codes are displayed and
        /// checked, unless an earlier check already succeeded. The licence type label then takes
        /// the current registration status, which in auto mode is only what a prior check set.
        /// </summary>
        private void LForm_Load(object sender, EventArgs e)
        {
            toolStripStatusLabel1.Text = _registrationStatus != null ? _registrationStatus : string.Empty;

            if (_isAutoMode)
            {
                toolStripStatusLabel1.Text = "Veuillez patienter pendant l'activation";
                toolStripProgressBar1.Style = ProgressBarStyle.Marquee;

                beginActivation(TRIALKEY_WEB);
            }
            else
            {
                // Each read indexes Settings by name and takes Value, so the three entries are
                // expected to exist in the mapped config file.
                textBox_validationLicenceKey.Text = Config.AppSettings.Settings[SETTINGS_LICENCEKEY].Value;
                textBox_validationActivationKey.Text = Config.AppSettings.Settings[SETTINGS_ACTIVATIONKEY].Value;
                textBox_validationHardwareID.Text = Config.AppSettings.Settings[SETTINGS_HARDWAREID].Value;

                if (!_isLicenceValid)
                    checkLicence();
            }
            label_licenceType.Text = _registrationStatus;
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button_activate_Click(object sender, EventArgs e)
        {
            // Whitespace-only input gets a prompt; any other text is passed exactly as typed,
            // including surrounding spaces.
            if (String.IsNullOrWhiteSpace(textBox_licenceKey.Text) == false)
            {
                toolStripStatusLabel1.Text = "Veuillez patienter pendant l'activation";
                toolStripProgressBar1.Style = ProgressBarStyle.Marquee;

                beginActivation(textBox_licenceKey.Text);
            }
            else
            {
                toolStripStatusLabel1.Text = "Entrez une clé de licence";
            }
        }

        /// <summary>
        /// Raised by the licensing client, which may not be on the UI thread, so state is set here
        /// and control updates go through Invoke. Only the Web trial key gets the trial wording;
        /// the ENG trial key gets the activated wording.
        /// </summary>
        void OnLicensingComplete()
        {
            _isActivated = true;
            _activationStatus = ((_licenceKey == TRIALKEY_WEB) ? "Version d'essais activée" : "Licence activée");
            this.Invoke(new SoftActivate.Licensing.LicensingCompleteEventHandler(OnLicensingCompleteUI));
        }

        /// <summary>
        /// Each SetLicenceCode call reopens and saves the config file. The text boxes are then
        /// refilled by re-reading the file through Config, so they show what was actually stored.
        /// </summary>
        void OnLicensingCompleteUI()
        {
            toolStripProgressBar1.Style = ProgressBarStyle.Blocks;
            toolStripStatusLabel1.Text = _activationStatus;

            this.label_licenceType.Text = "WebUpdate";
            SetLicenceCode(SETTINGS_HARDWAREID, licensingClient.HardwareId);
            SetLicenceCode(SETTINGS_LICENCEKEY, _licenceKey);
            SetLicenceCode(SETTINGS_ACTIVATIONKEY, licensingClient.ActivationKey);

            textBox_validationLicenceKey.Text = Config.AppSettings.Settings[SETTINGS_LICENCEKEY].Value;
            textBox_validationActivationKey.Text = Config.AppSettings.Settings[SETTINGS_ACTIVATIONKEY].Value;
            textBox_validationHardwareID.Text = Config.AppSettings.Settings[SETTINGS_HARDWAREID].Value;
        }

        /// <summary>
        /// Clears the activated flag before handing the exception to the UI thread.
        /// </summary>
        void OnLicensingException(Exception ex)
        {
            _isActivated = false;
            this.Invoke(new SoftActivate.Licensing.LicensingExceptionEventHandler(OnLicensingExceptionUI), new object[] { ex });
        }

        /// <summary>
        /// A message containing "403" is translated from the client's LicenseStatus when the
        /// licence is not valid. Any other message is shown unchanged.
        /// </summary>
        void OnLicensingExceptionUI(Exception ex)
        {
            toolStripProgressBar1.Style = ProgressBarStyle.Blocks;
            var status = ex.Message;
            if (status.Contains("403"))
            {
                if (!licensingClient.IsLicenseValid())
                {
                    switch (licensingClient.LicenseStatus)
                    {
                        case SoftActivate.Licensing.LICENSE_STATUS.INVALID_ACTIVATION_KEY:
                            _activationStatus = "clés d'activation invalide";
                            break;
                        case SoftActivate.Licensing.LICENSE_STATUS.INVALID_HARDWARE_ID:
                            _activationStatus = "identifiant matériel invalide";
                            break;
                        case SoftActivate.Licensing.LICENSE_STATUS.EXPIRED:
                            DateTime date = licensingClient.LicenseExpirationDate;
                            // Day, month and year are joined with slashes, without zero padding.
                            _activationStatus = "license expirée (date d'expiration : " + date.Day + "/" + date.Month + "/" + date.Year + ")";
                            break;
                        default:
                            _activationStatus = "inconnue";
                            break;
                    }
                }
            }
            else
                _activationStatus = status;

            toolStripStatusLabel1.Text = _activationStatus;
        }

        /// <summary>
        /// A partial set of stored entries, for example a licence key without an activation key,
        /// counts as not the first time.
        /// </summary>
        public bool isFirstTime()
        {
            string licenceKey = Config.AppSettings.Settings[SETTINGS_LICENCEKEY].Value;
            string activationKey = Config.AppSettings.Settings[SETTINGS_ACTIVATIONKEY].Value;
            string hardwareId = Config.AppSettings.Settings[SETTINGS_HARDWAREID].Value;

            return String.IsNullOrEmpty(activationKey) && String.IsNullOrEmpty(hardwareId) && String.IsNullOrEmpty(licenceKey);
        }  
        /// <summary>
        /// Validates the stored codes and shows ProgressForm meanwhile; DoEvents lets that window
        /// paint before the blocking work. It sets _licenceKey and _isLicenceValid and returns the
        /// same validity. If any entry is missing, the status stays "Produit non enregistré" and
        /// the result is false.
        /// </summary>
        public bool checkLicence()
        {
            var pF = new ProgressForm();
            pF.Show();
            Application.DoEvents();

            bool _isValid = false;
            _registrationStatus = "Produit non enregistré";

            string licenceKey = Config.AppSettings.Settings[SETTINGS_LICENCEKEY].Value;
            string activationKey = Config.AppSettings.Settings[SETTINGS_ACTIVATIONKEY].Value;
            string hardwareId = Config.AppSettings.Settings[SETTINGS_HARDWAREID].Value;
            // Keeps its default value unless the licence validates; it is only read by the clock
            // check, which runs only for valid trial keys.
            DateTime date = new DateTime();
            _licenceKey = licenceKey;

            if (!String.IsNullOrEmpty(activationKey) && !String.IsNullOrEmpty(hardwareId) && !String.IsNullOrEmpty(licenceKey)) 
            {
                var licensingClient = new SoftActivate.Licensing.LicensingClient(createLicenseKeyTemplateWEB(), licenceKey, null, hardwareId, activationKey);
                // Selects internet access as the time validation method the client uses when
                // judging expiry.
                licensingClient.TimeValidationMethod = SoftActivate.Licensing.TIME_VALIDATION_METHOD.ACCESS_INTERNET;

                if (licensingClient.IsLicenseValid())
                {
                    _isValid = true;
                    date = licensingClient.LicenseExpirationDate;
                    // isEngLicence decodes _licenceKey, assigned above, so it reflects the stored
                    // key. Days left is 1 plus whole days to expiry: an expiry 2.5 days ahead
                    // gives TimeSpan.Days 2, shown as 3, and one a few hours ahead gives 1.
                    if (isEngLicence)
                        _registrationStatus = (licenceKey == TRIALKEY_WEB_ENG) ? "Trial version ( " + ((1 + (date - DateTime.UtcNow).Days)).ToString() + " days left)" : "License activated";
                    else
                        _registrationStatus = (licenceKey == TRIALKEY_WEB) ? "Version d'essais ( " + ((1 + (date - DateTime.UtcNow).Days)).ToString() + " jours restant)" : "Licence enregistrée";
                }
                else
                {
                    // A reason in parentheses, chosen from LicenseStatus, is appended to this
                    // prefix.
                    _registrationStatus = "Licence invalide ";
                    switch (licensingClient.LicenseStatus)
                    {
                        case SoftActivate.Licensing.LICENSE_STATUS.EXPIRED:
                            _registrationStatus += "(expirée le " + licensingClient.LicenseExpirationDate.Day + "/" + licensingClient.LicenseExpirationDate.Month + "/" + licensingClient.LicenseExpirationDate.Year + ")";
                            break;
                        case SoftActivate.Licensing.LICENSE_STATUS.INVALID_ACTIVATION_KEY:
                            _registrationStatus += "(clés d'activation invalide)";
                            break;
                        case SoftActivate.Licensing.LICENSE_STATUS.INVALID_HARDWARE_ID:
                            _registrationStatus += "(identifiant matériel invalide)";
                            break;
                        default:
                            _registrationStatus += "(raison inconnue)";
                            break;
                    }
                }

            }

            // Only a valid trial key is checked for clock tampering, against its expiration date;
            // if tampering is detected, the result becomes invalid and the status is replaced.
            if (_isValid && (licenceKey == TRIALKEY_WEB || licenceKey == TRIALKEY_WEB_ENG))
            {
                if (SoftActivate.Licensing.KeyHelper.DetectClockManipulation(date))
                {
                    _registrationStatus = "Manipulation de l'horloge détectée";
                    _isValid = false;
                }
            }

            _isLicenceValid = _isValid;
            pF.Close();

            return _isValid;
        }

        /// <summary>
        /// Resets the activated flag and stores the key before isEngLicence is read, because
        /// getProduct decodes _licenceKey; the ProductId inside the new key therefore picks which
        /// product id is requested. Both handlers are attached before BeginAcquireLicense starts
        /// the request, and the outcome arrives later through OnLicensingComplete or
        /// OnLicensingException.
        /// </summary>
        private void beginActivation(string licenceKey)
        {
            _isActivated = false;
            _licenceKey = licenceKey;

            int productId = isEngLicence ? PRODUCT_ID_WEB_ENG : PRODUCT_ID_WEB;
            licensingClient = new SoftActivate.Licensing.LicensingClient(URL, createLicenseKeyTemplateWEB(), licenceKey, null, productId);
            licensingClient.OnLicensingException += new SoftActivate.Licensing.LicensingExceptionEventHandler(OnLicensingException);
            licensingClient.OnLicensingComplete += new SoftActivate.Licensing.LicensingCompleteEventHandler(OnLicensingComplete);
            licensingClient.BeginAcquireLicense();
        }
        /// <summary>
        /// Key layout used to read EnabledFeatures: 6 groups of 5 Base32 characters give 30 × 5 =
        /// 150 bits, split into 16 data bits and 134 signature bits. The data holds an 8-bit
        /// ProductId at offset 0 and an 8-bit EnabledFeatures at offset 8. Signatures are checked
        /// with the embedded public key.
        /// </summary>
        private SoftActivate.Licensing.KeyTemplate createLicenseKeyTemplateLPE()
        {
            var template = new SoftActivate.Licensing.KeyTemplate();
            template = new SoftActivate.Licensing.KeyTemplate();

            template.NumberOfGroups = 6;
            template.CharactersPerGroup = 5;

            // Encoding = Base32 in custom alphabet.
            template.Encoding = SoftActivate.Licensing.LicenseKeyEncoding.Base32X;

            // Character '-' will be put between groups when GenerateLicenseKey() method is called.
            template.GroupSeparator = "-";

            template.DataSize = 16;

            template.SignatureSize = 134;

            // Public key involved in checking signatures of license keys.
            template.SetPublicKeyCertificate("AE4cDQEL52NWXYrFhHej3hGSABImlS4F+ZCwPfKf0HuHw1zU3wA=");

            string key = template.SaveXml(true);

            template.AddDataField("ProductId", SoftActivate.Licensing.LicenseKeyFieldType.Integer, 8, 0);
            template.AddDataField("EnabledFeatures", SoftActivate.Licensing.LicenseKeyFieldType.Integer, 8, 8);

            return template;
        }
        /// <summary>
        /// Layout used for validation, activation and product lookup: the same 150 bits split into
        /// 22 data bits and 128 signature bits. The data holds an 8-bit ProductId at offset 0 and a
        /// 14-bit CompanyId at offset 8.
        /// </summary>
        private SoftActivate.Licensing.KeyTemplate createLicenseKeyTemplateWEB()
        {
            var template = new SoftActivate.Licensing.KeyTemplate();
            template = new SoftActivate.Licensing.KeyTemplate();

            template.NumberOfGroups = 6;
            template.CharactersPerGroup = 5;

            // Encoding = Base32 in custom alphabet.
            template.Encoding = SoftActivate.Licensing.LicenseKeyEncoding.Base32X;

            // Character '-' will be put between groups when GenerateLicenseKey() method is called.
            template.GroupSeparator = "-";

            template.DataSize = 22;

            template.SignatureSize = 128;

            // Public key involved in checking signatures of license keys.
            template.SetPublicKeyCertificate("AE4cDQEL52NWXYrFhHej3hGSABImlS4F+ZCwPfKf0HuHw1zU3wA=");

            string key = template.SaveXml(true);

            template.AddDataField("ProductId", SoftActivate.Licensing.LicenseKeyFieldType.Integer, 8, 0);
            template.AddDataField("CompanyId", SoftActivate.Licensing.LicenseKeyFieldType.Integer, 14, 8);

            return template;
        }
        /// <summary>
        /// Catching here keeps the hardwareID property from throwing; the message is returned
        /// inside the string instead.
        /// </summary>
        private string getHardwareID()
        {
            string _hardwareID = String.Empty;
            try
            {
                _hardwareID = SoftActivate.Licensing.KeyHelper.GetCurrentHardwareId();
            }
            catch (Exception e)
            {
                _hardwareID = "Erreur :" + e.Message;
            }

            return _hardwareID;
        }
        /// <summary>
        /// Tests bit pos of the EnabledFeatures value: with a field of 5 (binary 101), positions 0
        /// and 2 give true and position 1 gives false.
        /// </summary>
        private bool getEnabledFeature(int pos)
        {
            var validator = new SoftActivate.Licensing.KeyValidator(createLicenseKeyTemplateLPE());
            validator.SetKey(_licenceKey);

            int field = validator.QueryIntKeyData("EnabledFeatures");
            return ((field & (1 << pos)) == 0) ? false : true;
        }
        /// <summary>
        /// Maps ProductId 20 to "WebUpdate" and 21 to "WebUpdate ENG"; any other value leaves the
        /// empty string.
        /// </summary>
        private string getProduct()
        {
            string product = string.Empty;
            var validator = new SoftActivate.Licensing.KeyValidator(createLicenseKeyTemplateWEB());
            validator.SetKey(_licenceKey);

            int field = validator.QueryIntKeyData("ProductId");
            switch (field)
            {
                case PRODUCT_ID_WEB: product = "WebUpdate"; break;
                case PRODUCT_ID_WEB_ENG: product = "WebUpdate ENG"; break;
            }

            return product;
        }
        /// <summary>
        /// Opens a new Configuration on every access, so reads made after SetLicenceCode see the
        /// saved file. The file name comes from the "configFile" setting of the application's own
        /// config, joined to the startup folder.
        /// </summary>
        public static System.Configuration.Configuration Config
        {
            get
            {
                var fileMap = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(Application.StartupPath, ConfigurationManager.AppSettings["configFile"]) };
                var config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                return config;
            }
        }
        /// <summary>
        /// Updates the entry if present, otherwise adds it, then saves. Any exception while
        /// opening, editing or saving is swallowed, so the caller gets no signal that a write
        /// failed.
        /// </summary>
        public static void SetLicenceCode(string key, string code)
        {
            try
            {
                var fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = Path.Combine(Application.StartupPath, ConfigurationManager.AppSettings["configFile"]);
                System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                var appSettings = config.GetSection("appSettings") as AppSettingsSection;
                if (appSettings.Settings[key] != null)
                {
                    appSettings.Settings[key].Value = code;
                }
                else
                {
                    appSettings.Settings.Add(key, code);
                }
                config.Save();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Works like SetLicenceCode but on an explicit file path; the file is saved even when the
        /// key was absent.
        /// </summary>
        public static void RemoveLicenceCode(string path, string key)
        {
            try
            {
                var fileMap = new ExeConfigurationFileMap();
                fileMap.ExeConfigFilename = path;
                System.Configuration.Configuration config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                var appSettings = config.GetSection("appSettings") as AppSettingsSection;
                if (appSettings.Settings[key] != null)
                {
                    appSettings.Settings.Remove(key);
                }
                config.Save();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the file at the given path directly, without joining it to the startup folder as
        /// Config does.
        /// </summary>
        public static System.Configuration.Configuration GetConfig(string path)
        {
            var fileMap = new ExeConfigurationFileMap { ExeConfigFilename = path };

            var config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
            return config;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_licenceKey = new System.Windows.Forms.TextBox();
            this.button_activate = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.textBox_validationHardwareID = new System.Windows.Forms.TextBox();
            this.textBox_validationActivationKey = new System.Windows.Forms.TextBox();
            this.textBox_validationLicenceKey = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label_licenceType = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(175, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Veuillez entrer votre clé de licence :";
            // 
            // textBox_licenceKey
            // 
            this.textBox_licenceKey.Location = new System.Drawing.Point(15, 25);
            this.textBox_licenceKey.Name = "textBox_licenceKey";
            this.textBox_licenceKey.Size = new System.Drawing.Size(407, 20);
            this.textBox_licenceKey.TabIndex = 1;
            // 
            // button_activate
            // 
            this.button_activate.Location = new System.Drawing.Point(427, 23);
            this.button_activate.Name = "button_activate";
            this.button_activate.Size = new System.Drawing.Size(75, 23);
            this.button_activate.TabIndex = 2;
            this.button_activate.Text = "Activer";
            this.button_activate.UseVisualStyleBackColor = true;
            this.button_activate.Click += new System.EventHandler(this.button_activate_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(427, 145);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "Quitter";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 171);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(514, 22);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(397, 17);
            this.toolStripStatusLabel1.Spring = true;
            this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
            // 
            // textBox_validationHardwareID
            // 
            this.textBox_validationHardwareID.Enabled = false;
            this.textBox_validationHardwareID.Location = new System.Drawing.Point(145, 106);
            this.textBox_validationHardwareID.Name = "textBox_validationHardwareID";
            this.textBox_validationHardwareID.Size = new System.Drawing.Size(357, 20);
            this.textBox_validationHardwareID.TabIndex = 13;
            // 
            // textBox_validationActivationKey
            // 
            this.textBox_validationActivationKey.Enabled = false;
            this.textBox_validationActivationKey.Location = new System.Drawing.Point(145, 80);
            this.textBox_validationActivationKey.Name = "textBox_validationActivationKey";
            this.textBox_validationActivationKey.Size = new System.Drawing.Size(357, 20);
            this.textBox_validationActivationKey.TabIndex = 12;
            // 
            // textBox_validationLicenceKey
            // 
            this.textBox_validationLicenceKey.Enabled = false;
            this.textBox_validationLicenceKey.Location = new System.Drawing.Point(145, 54);
            this.textBox_validationLicenceKey.Name = "textBox_validationLicenceKey";
            this.textBox_validationLicenceKey.Size = new System.Drawing.Size(357, 20);
            this.textBox_validationLicenceKey.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(52, 109);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "HardwareID";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(52, 83);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Activation";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(52, 57);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Licence";
            // 
            // label_licenceType
            // 
            this.label_licenceType.AutoSize = true;
            this.label_licenceType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_licenceType.Location = new System.Drawing.Point(80, 145);
            this.label_licenceType.Name = "label_licenceType";
            this.label_licenceType.Size = new System.Drawing.Size(12, 16);
            this.label_licenceType.TabIndex = 14;
            this.label_licenceType.Text = "l";
            // 
            // LForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 193);
            this.ControlBox = false;
            this.Controls.Add(this.label_licenceType);
            this.Controls.Add(this.textBox_validationHardwareID);
            this.Controls.Add(this.textBox_validationActivationKey);
            this.Controls.Add(this.textBox_validationLicenceKey);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_activate);
            this.Controls.Add(this.textBox_licenceKey);
            this.Controls.Add(this.label1);
            this.Name = "LForm";
            this.Text = "Licence Direct Update";
            this.Load += new System.EventHandler(this.LForm_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

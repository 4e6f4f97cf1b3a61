// Stand-in for the SoftActivate licensing SDK and its licensing server, which cannot be had here.
// It holds only the members that LForm calls. It makes no key, accepts none and never reports a
// licence valid; its licensing server always refuses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace SoftActivate.Licensing
{
    public enum LicenseKeyEncoding { Base32X }
    public enum LicenseKeyFieldType { Integer }
    public enum TIME_VALIDATION_METHOD { ACCESS_INTERNET }
    public enum LICENSE_STATUS { INVALID_ACTIVATION_KEY, INVALID_HARDWARE_ID, EXPIRED }

    public delegate void LicensingCompleteEventHandler();
    public delegate void LicensingExceptionEventHandler(Exception ex);

    public class KeyTemplate
    {
        internal readonly Dictionary<string, int[]> fields = new Dictionary<string, int[]>();
        private string publicKeyCertificate;

        public int NumberOfGroups { get; set; }
        public int CharactersPerGroup { get; set; }
        public LicenseKeyEncoding Encoding { get; set; }
        public string GroupSeparator { get; set; }
        public int DataSize { get; set; }
        public int SignatureSize { get; set; }

        public void SetPublicKeyCertificate(string certificate) { publicKeyCertificate = certificate; }

        public void AddDataField(string name, LicenseKeyFieldType type, int size, int offset)
        {
            fields[name] = new[] { size, offset };
        }

        public string SaveXml(bool indent)
        {
            var xml = new XElement("KeyTemplate",
                new XElement("NumberOfGroups", NumberOfGroups), new XElement("CharactersPerGroup", CharactersPerGroup),
                new XElement("Encoding", Encoding), new XElement("GroupSeparator", GroupSeparator),
                new XElement("DataSize", DataSize), new XElement("SignatureSize", SignatureSize),
                new XElement("PublicKeyCertificate", publicKeyCertificate),
                fields.Select(f => new XElement("DataField", new XAttribute("Name", f.Key), new XAttribute("Size", f.Value[0]), new XAttribute("Offset", f.Value[1]))));
            return xml.ToString(indent ? SaveOptions.None : SaveOptions.DisableFormatting);
        }
    }

    public class KeyValidator
    {
        // The stand-in's own Base32 alphabet: digits and capitals without 0, 1, I and O.
        const string ALPHABET = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";
        private readonly KeyTemplate template;
        private string key;

        public KeyValidator(KeyTemplate template) { this.template = template; }

        public void SetKey(string key) { this.key = key; }

        /// <summary>
        /// Each character gives 5 bits, lowest first; the field's bits are read from its offset on.
        /// Bits past the end of the key read as 0.
        /// </summary>
        public int QueryIntKeyData(string name)
        {
            int[] field;
            if (!template.fields.TryGetValue(name, out field))
                throw new ArgumentException("Unknown key field: " + name);
            string chars = (key ?? "").Replace(template.GroupSeparator ?? "", "").ToUpperInvariant();
            int value = 0;
            for (int i = 0; i < field[0]; i++)
            {
                int bit = field[1] + i;
                if (bit / 5 >= chars.Length)
                    break;
                int digit = ALPHABET.IndexOf(chars[bit / 5]);
                if (digit < 0)
                    throw new FormatException("Invalid character in licence key: " + chars[bit / 5]);
                value |= ((digit >> (bit % 5)) & 1) << i;
            }
            return value;
        }
    }

    public static class KeyHelper
    {
        static readonly string clockFile = Path.Combine(Path.GetTempPath(), "SoftActivate.Licensing.clock");

        public static string GetCurrentHardwareId()
        {
            string machine = Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion;
            using (var sha = SHA1.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(machine)), 0, 10).Replace("-", "");
        }

        /// <summary>
        /// True when this machine's clock is earlier than the time last written in the temp folder;
        /// otherwise the current time is written there.
        /// </summary>
        public static bool DetectClockManipulation(DateTime expirationDate)
        {
            if (File.Exists(clockFile) && DateTime.UtcNow < File.GetLastWriteTimeUtc(clockFile))
                return true;
            File.WriteAllText(clockFile, DateTime.UtcNow.ToString("o"));
            return false;
        }
    }

    public class LicensingClient
    {
        public event LicensingCompleteEventHandler OnLicensingComplete;
        public event LicensingExceptionEventHandler OnLicensingException;

        public TIME_VALIDATION_METHOD TimeValidationMethod { get; set; }
        public string HardwareId { get; private set; }
        public string ActivationKey { get; private set; }
        public DateTime LicenseExpirationDate { get; private set; }

        /// <summary>No activation key can be verified here, so only the hardware id decides the reason.</summary>
        public LICENSE_STATUS LicenseStatus
        {
            get { return HardwareId == KeyHelper.GetCurrentHardwareId() ? LICENSE_STATUS.INVALID_ACTIVATION_KEY : LICENSE_STATUS.INVALID_HARDWARE_ID; }
        }

        public LicensingClient(KeyTemplate template, string key, byte[] validationData, string hardwareId, string activationKey)
        {
            HardwareId = hardwareId;
            ActivationKey = activationKey;
        }

        public LicensingClient(string url, KeyTemplate template, string key, byte[] validationData, int productId)
        {
            HardwareId = KeyHelper.GetCurrentHardwareId();
            ActivationKey = string.Empty;
        }

        public bool IsLicenseValid() { return false; }

        /// <summary>Returns at once; the stand-in's licensing server refuses from a worker thread.</summary>
        public void BeginAcquireLicense()
        {
            new Thread(() =>
            {
                var handler = OnLicensingException;
                if (handler != null)
                    handler(new Exception("The licensing server refused the request: (403) Forbidden."));
            }) { IsBackground = true }.Start();
        }
    }
}

/*
 * Drives LForm through its public fields and methods and its named child controls. Licence values
 * are written with SetLicenceCode so that each case starts from known stored keys. Controls are
 * found by name anywhere in the form's tree. The status-strip label carries activation outcomes.
 * Those outcomes arrive later on the UI thread, so tests that start an activation pump messages
 * until the expected text appears or ten seconds pass.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using WebUpdateClient;
using Xunit;

namespace WebUpdate.Tests
{
    /// <summary>
    /// Uses LForm as a caller does, on the display that the test command provides, with the
    /// example's settings: licence.config beside the runner, emptied before each test.
    /// </summary>
    public class LFormTests : IDisposable
    {
        /// <summary>
        /// The tests expect this key to get as far as the licensing server, whose refusal then
        /// shows as REFUSED.
        /// </summary>
        const string KEY = "CSAJA-8VH3T-RRJEA-ECG5G-XDYDN-C3YXU";
        /// <summary>
        /// This is the text the tests expect on the status label and in activationStatus once the
        /// server refuses.
        /// </summary>
        const string REFUSED = "clés d'activation invalide";
        readonly LForm form = new LForm();

        public LFormTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test. Field
            // initializers run before this body, so the form already exists here. The first theory
            // still expects values stored after construction to show, so the form reads them when
            // it is shown.
            Store("", "", "");
        }

        public void Dispose()
        {
            form.Dispose();
        }

        static void Store(string licenceKey, string activationKey, string hardwareId)
        {
            LForm.SetLicenceCode("WEB_LicenceKey", licenceKey);
            LForm.SetLicenceCode("WEB_ActivationKey", activationKey);
            LForm.SetLicenceCode("WEB_ActivationHardwareId", hardwareId);
        }

        T Find<T>(string name) where T : Control
        {
            // Searches all descendants and takes the first match. A missing name throws on [0],
            // and a control of another type fails the cast.
            return (T)form.Controls.Find(name, true)[0];
        }

        string Status()
        {
            // The label is an item of the strip, not a control, so Controls.Find cannot reach it
            // and it is read through Items.
            return Find<StatusStrip>("statusStrip1").Items["toolStripStatusLabel1"].Text;
        }

        /// <summary>Pumps the UI thread until the licensing answer has come back on it.</summary>
        void WaitForStatus(string expected)
        {
            // The wait gives up after ten seconds without throwing, and the assertion that follows
            // then reports the mismatch.
            var end = DateTime.UtcNow.AddSeconds(10);
            while (Status() != expected && DateTime.UtcNow < end)
            {
                // DoEvents runs queued UI messages, so an answer posted back to this thread can
                // change the label while the test holds it.
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// In each row, a null hardware id stores the form's own hardwareID, which leaves only the
        /// activation key at fault. "OTHER" gives the hardware-id message instead. A licence key
        /// with no activation key still counts as unregistered.
        /// </summary>
        [Theory]
        [InlineData("", "", "", "Produit non enregistré")]
        [InlineData(KEY, "", "OTHER", "Produit non enregistré")]
        [InlineData(KEY, "ACTIVATION", "OTHER", "Licence invalide (identifiant matériel invalide)")]
        [InlineData(KEY, "ACTIVATION", null, "Licence invalide (clés d'activation invalide)")]
        public void ChecksTheStoredLicenceWhenShown(string licenceKey, string activationKey, string hardwareId, string expected)
        {
            Store(licenceKey, activationKey, hardwareId ?? form.hardwareID);

            form.Show();

            Assert.Equal(expected, Find<Label>("label_licenceType").Text);
            Assert.Equal(activationKey, Find<TextBox>("textBox_validationActivationKey").Text);
            Assert.Equal(expected, form.registrationStatus);
            Assert.False(form.isLicenceValid);
            Assert.False(form.checkLicence());
            Assert.Null(form.isCroquisPourZero);
        }

        [Fact]
        public void ActivatesATypedKeyAndShowsTheServersRefusal()
        {
            form.Show();
            var activate = Find<Button>("button_activate");

            // With the key box empty, the prompt is expected at once, without any wait, so this
            // path never reaches the server.
            activate.PerformClick();
            Assert.Equal("Entrez une clé de licence", Status());

            Find<TextBox>("textBox_licenceKey").Text = KEY;
            activate.PerformClick();
            WaitForStatus(REFUSED);

            Assert.Equal(REFUSED, Status());
            Assert.Equal(REFUSED, form.activationStatus);
            Assert.False(form.isActivated);
        }

        [Fact]
        public void AutoModeActivatesTheTrialKeyAtOnce()
        {
            // No click follows, so showing the form in auto mode is expected to start activation
            // by itself.
            form.isAutoMode = true;

            form.Show();
            WaitForStatus(REFUSED);

            Assert.Equal(REFUSED, form.activationStatus);
            Assert.False(form.isActivated);
        }

        [Fact]
        public void IsFirstTimeOnlyWhenAllThreeStoredValuesAreEmpty()
        {
            // The constructor has just emptied all three values. Storing one non-empty value is
            // then enough to make this false.
            Assert.True(form.isFirstTime());
            Store(KEY, "", "OTHER");
            Assert.False(form.isFirstTime());
        }

        [Fact]
        public void SettingsHelpersSaveReadAndRemoveAValue()
        {
            // SetLicenceCode takes no path, so reading back through Config.FilePath checks that it
            // wrote to the file the path helpers use.
            string path = LForm.Config.FilePath;

            LForm.SetLicenceCode("WEB_Extra", "value");
            Assert.Equal("value", LForm.GetConfig(path).AppSettings.Settings["WEB_Extra"].Value);

            LForm.RemoveLicenceCode(path, "WEB_Extra");
            Assert.Null(LForm.Config.AppSettings.Settings["WEB_Extra"]);
        }

        [Fact]
        public void QuitterClosesTheDialog()
        {
            form.Show();

            Find<Button>("button_cancel").PerformClick();

            // Dispose in teardown then runs on a form that is already disposed, which Form allows.
            Assert.True(form.IsDisposed);
        }
    }
}

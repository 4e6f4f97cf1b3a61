/*
 * Shows the licence dialog until it closes and prints the state it leaves behind. Then, only when
 * a version argument is given, it lists that version's files from the update service and downloads
 * the first one.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WebUpdateClient;
using WebUpdateClient.ws_update;

namespace WebUpdateClient.Example
{
    /// <summary>
    /// The caller's part: shows the licence dialog, prints its outcome, then lists a version of the
    /// update service and fetches its first file. Usage: Example.exe [--auto] [version]
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            var form = new LForm();
            // Set before Run so that the mode is already in place when the form is first shown.
            form.isAutoMode = args.Contains("--auto");
            // Run blocks until the form closes, so the lines below read the values the dialog
            // ended with.
            Application.Run(form);

            Console.WriteLine("isLicenceValid: " + form.isLicenceValid);
            Console.WriteLine("isActivated: " + form.isActivated);
            Console.WriteLine("registrationStatus: " + form.registrationStatus);
            Console.WriteLine("activationStatus: " + form.activationStatus);
            Console.WriteLine("hardwareID: " + form.hardwareID);
            Console.WriteLine("isFirstTime: " + form.isFirstTime());

            // The version is the first argument other than --auto, wherever --auto stands: both
            // "--auto 2.1" and "2.1 --auto" give "2.1".
            string version = args.FirstOrDefault(a => a != "--auto");
            if (version == null)
                return;
            var client = new UpdateClient();
            // A null answer becomes an empty array, so the loop and the Length test need no null
            // check.
            var infos = client.GetAllUpdateInfosCompressed(version) ?? new WebUpdate.UpdateInfos[0];
            foreach (var info in infos)
                Console.WriteLine(info.filepath + "  " + info.time.ToString("u"));
            if (infos.Length > 0)
            {
                var file = client.GetFileCompressed(version, infos[0].filepath);
                Console.WriteLine("fetched " + file.filepath + "  " + file.time.ToString("u") + "  " + file.bin.Length + " bytes");
            }
            client.Close();
        }
    }
}

/*
 * Checks the update service over HTTP by listing, fetching and uploading files of one version
 * folder. The constructor creates that folder under WebUpdate/Updates and Dispose deletes it.
 * Listing and fetching go through UpdateClient, and uploads are posted as hand-built SOAP
 * envelopes to the same endpoint address. Answers give paths rooted at the version folder with
 * forward slashes. A request pointing outside Updates is expected to yield null or an "Upload
 * Failed : " message.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using WebUpdateClient.ws_update;
using Xunit;

namespace WebUpdate.Tests
{
    /// <summary>
    /// Runs against the update service that the test command starts (WebUpdate/start.sh),
    /// at the address of the example's App.config, on a version folder made here.
    /// </summary>
    public class ServiceTests : IDisposable
    {
        // The version's text stands in the path above it too (WebUpdate), as a version's text may.
        readonly string version = "WebUpdate";
        readonly string folder;
        readonly UpdateClient client = new UpdateClient();

        public ServiceTests()
        {
            // The path climbs four levels from the runner's output folder, so that output must sit
            // exactly that deep below the folder holding WebUpdate.
            folder = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../WebUpdate/Updates", version));
            // Creating sub also creates the version folder. The two files give one top-level entry
            // and one nested entry.
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "a.txt"), "first");
            File.WriteAllText(Path.Combine(folder, "sub", "b.txt"), "second");
        }

        public void Dispose()
        {
            client.Close();
            // The recursive delete also removes files that tests uploaded, such as sub/new.bin.
            Directory.Delete(folder, true);
        }

        string Soap(string operation, string arguments)
        {
            using (var web = new WebClient())
            {
                web.Headers["Content-Type"] = "text/xml; charset=utf-8";
                web.Headers["SOAPAction"] = "\"http://tempuri.org/" + operation + "\"";
                string answer = web.UploadString(client.Endpoint.Address.Uri, "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><"
                    + operation + " xmlns=\"http://tempuri.org/\">" + arguments + "</" + operation + "></soap:Body></soap:Envelope>");
                // The answer is the text of the operation's Result element in the tempuri
                // namespace. Single throws unless exactly one such element exists.
                return XDocument.Parse(answer).Descendants(XName.Get(operation + "Result", "http://tempuri.org/")).Single().Value;
            }
        }

        string Upload(string version, string fpath, byte[] content)
        {
            // Arguments are pasted in unescaped, so a version or path must not contain characters
            // like < or &. Bytes travel as Base64 text.
            return Soap("UploadFileCompressed", "<version>" + version + "</version><fpath>" + fpath + "</fpath><content>" + Convert.ToBase64String(content) + "</content>");
        }

        [Fact]
        public void ListsEveryFileOfTheVersionWithPathAndTime()
        {
            var infos = client.GetAllUpdateInfosCompressed(version).OrderBy(i => i.filepath).ToArray();

            // Sorting makes the check independent of the order the service lists files in.
            Assert.Equal(new[] { "/a.txt", "/sub/b.txt" }, infos.Select(i => i.filepath));
            // The service's time is converted to UTC before the comparison, so the check does not
            // depend on the kind of DateTime that arrives.
            Assert.Equal(File.GetLastWriteTimeUtc(Path.Combine(folder, "sub", "b.txt")), infos[1].time.ToUniversalTime());
        }

        [Fact]
        public void SendsOneFileWithItsBytesAndNullForAMissingOne()
        {
            // The request path has no leading slash, yet the answer is expected as "/sub/b.txt".
            var info = client.GetFileCompressed(version, "sub/b.txt");

            Assert.Equal("/sub/b.txt", info.filepath);
            Assert.Equal("second", System.Text.Encoding.UTF8.GetString(info.bin));
            Assert.Null(client.GetFileCompressed(version, "missing.txt"));
        }

        [Fact]
        public void StoresAnUploadedFileThatTheNextListShows()
        {
            Assert.Equal("Upload done !", Upload(version, "sub/new.bin", new byte[] { 1, 2, 3 }));
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(folder, "sub", "new.bin")));
            Assert.Contains("/sub/new.bin", client.GetAllUpdateInfosCompressed(version).Select(i => i.filepath));

            // The folder nofolder does not exist, so the upload is expected to fail rather than
            // create it.
            Assert.StartsWith("Upload Failed : ", Upload(version, "nofolder/new.bin", new byte[] { 1 }));
        }

        [Fact]
        public void RefusesVersionsAndPathsThatLeadOutOfUpdates()
        {
            // An empty version would name Updates itself, so it is refused like ".." and "../..".
            Assert.Null(client.GetAllUpdateInfosCompressed("../.."));
            Assert.Null(client.GetAllUpdateInfosCompressed(".."));
            Assert.Null(client.GetAllUpdateInfosCompressed(""));
            Assert.Null(client.GetFileCompressed(version, "../../Update.asmx"));
            Assert.Null(client.GetFileCompressed("..", "Update.asmx"));
            Assert.StartsWith("Upload Failed : ", Upload(version, "../escaped.bin", new byte[] { 1 }));
            Assert.StartsWith("Upload Failed : ", Upload("..", "escaped.bin", new byte[] { 1 }));
        }
    }
}

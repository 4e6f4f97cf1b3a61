/*
 * A SOAP web service that lists, serves and stores update files kept in per-version folders under
 * the application's Updates folder. Each public method first turns the version string into a
 * folder path through GetVersionFolder. Where a relative file path is also given,
 * GetUpdateFilePath turns it into a full path, and both helpers reject any result that is not
 * strictly inside its parent folder. A listing walks the version folder recursively and returns
 * each file's path relative to that folder with its UTC last write time. A fetch also returns the
 * file's bytes, and an upload replaces a file's content. The public methods report errors as a
 * null result or a failure message instead of throwing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using MasterCSharp.WebServices;
using System.IO;

namespace WebUpdate
{
    [SoapDocumentService(RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
    public class Update : System.Web.Services.WebService
    {

        private System.ComponentModel.IContainer components = null;

        public Update()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Resolves Updates/&lt;version&gt;/ to an absolute path that ends in a separator. Both
        /// paths get a trailing separator so the prefix test compares whole folder names. For
        /// example, with base C:\app\Updates\, version "1.0" gives C:\app\Updates\1.0\ and is
        /// accepted, while ".." resolves to C:\app\, which is shorter and is rejected.
        /// </summary>
        private string GetVersionFolder(string version)
        {
            string separator = Path.DirectorySeparatorChar.ToString();
            string baseDir = Path.GetFullPath(Server.MapPath("Updates/"));
            if (!baseDir.EndsWith(separator))
                baseDir += separator;
            string versionDir = Path.GetFullPath(Server.MapPath("Updates/" + version + "/"));
            if (!versionDir.EndsWith(separator))
                versionDir += separator;
            if (versionDir.Length <= baseDir.Length || !versionDir.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid version.");
            return versionDir;
        }
        /// <summary>
        /// Applies the same containment rule one level down: an fpath that climbs out with ".." or
        /// names the version folder itself throws.
        /// </summary>
        private string GetUpdateFilePath(string version, string fpath)
        {
            string versionDir = GetVersionFolder(version);
            string path = Path.GetFullPath(Server.MapPath("Updates/" + version + "/" + fpath));
            if (path.Length <= versionDir.Length || !path.StartsWith(versionDir, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid file path.");
            return path;
        }
        private UpdateInfos GetUpdateInfos(string filepath, string version)
        {
            UpdateInfos infos = new UpdateInfos();
            // Index is the folder length minus one, so the leading separator is kept. With folder
            // C:\app\Updates\1.0\ (19 characters), index 18 turns C:\app\Updates\1.0\bin\a.dll
            // into \bin\a.dll.
            int index = GetVersionFolder(version).Length - 1;
            string path = filepath.Substring(index, filepath.Length - index);
            infos.filepath = path;
            infos.time = File.GetLastWriteTimeUtc(filepath);
            return infos;
        }
        private UpdateInfos GetUpdateInfosAndBinary(string filepath, string version)
        {
            UpdateInfos infos = new UpdateInfos();
            using (FileStream fs = File.OpenRead(filepath))
            {
                int index = GetVersionFolder(version).Length - 1;

                string path = filepath.Substring(index, filepath.Length - index);
                infos.filepath = path;
                // The whole file is read into bin, so the client gets the bytes in the same object
                // as the relative path.
                infos.bin = new byte[fs.Length];
                fs.Read(infos.bin, 0, (int)(fs.Length));
            }

            infos.time = File.GetLastWriteTimeUtc(filepath);

            return infos;
        }
        /// <summary>
        /// Builds the list depth first: a folder's own files come first, then each subfolder's
        /// results in the order Directory.GetDirectories returns them. An empty folder yields an
        /// empty list.
        /// </summary>
        private ArrayList GetUpdateInfosRecursive(string path, string version)
        {
            ArrayList arrayInfos = new ArrayList();
            string[] files = Directory.GetFiles(path);
            string[] directories = Directory.GetDirectories(path);

            foreach (string file in files)
            {
                arrayInfos.Add(GetUpdateInfos(file, version));
            }
            foreach (string directory in directories)
            {
                ArrayList newinfos = GetUpdateInfosRecursive(directory, version);
                foreach (UpdateInfos i in newinfos)
                {
                    arrayInfos.Add(i);
                }
            }
            return arrayInfos;
        }

        [WebMethod]
        [CompressionExtension()]
        public UpdateInfos[] GetAllUpdateInfosCompressed(string version)
        {
            try
            {

                // Called only for its check: an invalid version throws, and the catch returns
                // null.
                GetVersionFolder(version);
                string path = Server.MapPath("Updates/" + version + "/");
                return (UpdateInfos[])GetUpdateInfosRecursive(path, version).ToArray(typeof(UpdateInfos));
            }
            catch
            {
                return null;
            }
        }

        [WebMethod]
        [CompressionExtension()]
        public UpdateInfos GetFileCompressed(string version, string fpath)
        {
            try
            {
                string path = GetUpdateFilePath(version, fpath);

                // A missing file falls through to the final null, the same result as an invalid
                // path.
                if (File.Exists(path))
                    return GetUpdateInfosAndBinary(path, version);
            }
            catch
            {
                return null;
            }
            return null;
        }

        [WebMethod]
        [CompressionExtension()]
        public string UploadFileCompressed(string version, string fpath, byte[] content)
        {
            try
            {
                string path = GetUpdateFilePath(version, fpath);
                // Any existing file is deleted before File.Create writes the new content. If the
                // parent folder is missing, Create throws and the error is returned in the failure
                // message.
                if (File.Exists(path))
                    File.Delete(path);

                using (FileStream newfile = File.Create(path))
                    newfile.Write(content, 0, content.Length);
            }
            catch (Exception e)
            {
                return "Upload Failed : " + e.Message + "\r\n" + e.StackTrace;
            }
            return "Upload done !";
        }
    }
    /// <summary>
    /// Transfer object serialized into SOAP replies: listings fill filepath and time, and fetches
    /// also fill bin.
    /// </summary>
    public class UpdateInfos
    {
        public string softname;
        public string version;
        public string filepath;
        public byte[] bin;
        public DateTime time;
    }
}

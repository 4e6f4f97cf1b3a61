// Replacement for the outside MasterCSharp.WebServices compression extension, which no registry
// serves: a SOAP extension that gzips a web method's response when the request accepts gzip.
using System;
using System.IO;
using System.IO.Compression;
using System.Web;
using System.Web.Services.Protocols;

namespace MasterCSharp.WebServices
{
    [AttributeUsage(AttributeTargets.Method)]
    public class CompressionExtension : SoapExtensionAttribute
    {
        public override Type ExtensionType { get { return typeof(CompressionSoapExtension); } }
        public override int Priority { get; set; }
    }

    public class CompressionSoapExtension : SoapExtension
    {
        private Stream wireStream;
        private MemoryStream bufferStream;

        public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute) { return null; }
        public override object GetInitializer(Type serviceType) { return null; }
        public override void Initialize(object initializer) { }

        public override Stream ChainStream(Stream stream)
        {
            wireStream = stream;
            bufferStream = new MemoryStream();
            return bufferStream;
        }

        public override void ProcessMessage(SoapMessage message)
        {
            if (message.Stage == SoapMessageStage.BeforeDeserialize)
            {
                wireStream.CopyTo(bufferStream);
                bufferStream.Position = 0;
            }
            else if (message.Stage == SoapMessageStage.AfterSerialize)
            {
                bufferStream.Position = 0;
                HttpContext context = HttpContext.Current;
                string accepted = context.Request.Headers["Accept-Encoding"] ?? "";
                if (accepted.IndexOf("gzip", StringComparison.OrdinalIgnoreCase) < 0)
                {
                    bufferStream.CopyTo(wireStream);
                    return;
                }
                context.Response.AppendHeader("Content-Encoding", "gzip");
                using (var gzip = new GZipStream(wireStream, CompressionMode.Compress, true))
                    bufferStream.CopyTo(gzip);
            }
        }
    }
}

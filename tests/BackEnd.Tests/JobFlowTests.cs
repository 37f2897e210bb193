/*
 * Writes scan job flows from ScanInvokeSwA and ScanFileTransferInvoke into memory, loads the
 * output as XML and checks nodes by XPath for devices at several SJFI levels. Written replaces the
 * shared static namespace manager that Text and the tests' own XPath queries use, so each document
 * is queried after its own Written call. Refused builds flows with one bad setting each, and the
 * theory expects WriteTo to throw each one's error code. Levels below 3.0.2 are refused as soon as
 * a flow is constructed.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using TalviTec.AIP.Lib.DevCapDB;
using TalviTec.AIP.Lib.JFCreator;
using Xunit;

namespace BackEnd.Tests
{
    public class JobFlowTests
    {
        private const string Service = "http://127.0.0.1:8080/AP4/";

        /// <summary>
        /// Replaced on every Written call; it maps the jt and ls prefixes.
        /// </summary>
        private static XmlNamespaceManager ns;

        private static XmlDocument Written(Action<Stream> write)
        {
            MemoryStream stream = new MemoryStream();
            write(stream);
            XmlDocument document = new XmlDocument();
            // The trim keeps a byte order mark at the stream's start from reaching LoadXml as
            // text.
            document.LoadXml(Encoding.UTF8.GetString(stream.ToArray()).TrimStart('\uFEFF'));
            ns = new XmlNamespaceManager(document.NameTable);
            ns.AddNamespace("jt", "http://www.talvitec.co.jp/2003/12/ssm/jobTemplate");
            ns.AddNamespace("ls", "http://www.talvitec.co.jp/2007/12/aip/library/linkageService");
            return document;
        }

        private static string Text(XmlDocument document, string xpath)
        {
            XmlNode node = document.SelectSingleNode(xpath, ns);
            return node == null ? null : node.InnerText.Trim();
        }

        private static ScanInvokeSwA SwA(string pcode, string sjfi, FileFormat format)
        {
            // In the output, "7" appears as the CreatedBy identifier and "9" as the profile
            // description identifier.
            return new ScanInvokeSwA(DeviceCapabilityTests.Device(pcode, sjfi),
                new InvokeSwARequiredParameter(format, "7", Service, "9", false, null));
        }

        private static ScanFileTransferInvoke Ftp(string pcode, string sjfi)
        {
            return new ScanFileTransferInvoke(DeviceCapabilityTests.Device(pcode, sjfi),
                new FileTransferInvokeRequiredParameter(FileFormat.TIFF_Multi, "7", "ftp://127.0.0.1/scan/f1", "/srv/ftp/f1", Service, "9", false, null));
        }

        [Fact]
        public void ScanInvokeSwAFlowHoldsTheSetValuesAtTheDeviceLevel()
        {
            ScanInvokeSwA flow = SwA("1006", "3.0.11", FileFormat.OCR_PDF);
            flow.UserString = "Report\nPDF";
            flow.OCRLanguage = OCRLanguage.EN;
            XmlDocument doc = Written(flow.WriteTo);

            Assert.Equal("3.0.11", doc.SelectSingleNode("//jt:JobTemplate/@jt:version", ns).Value);
            Assert.Equal("7", doc.SelectSingleNode("//jt:JobTemplate/jt:CreatedBy/@jt:identifier", ns).Value);
            Assert.Equal("9", doc.SelectSingleNode("//jt:Invoke/jt:Profile/jt:Description/@jt:identifier", ns).Value);
            Assert.Equal(Service + "LinkageService.asmx", Text(doc, "//jt:Invoke/jt:Profile/jt:Target"));
            // The user string is written as the Base64 of its UTF-8 bytes, newline included.
            Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes("Report\nPDF")), Text(doc, "//ls:LinkSwA/ls:param/ls:UserString"));
            // OCR_PDF is written as "PDF" in both the link parameter and the attachment format.
            Assert.Equal("PDF", Text(doc, "//ls:LinkSwA/ls:param/ls:FileFormat"));
            Assert.Equal("PDF", Text(doc, "//jt:Prototype/jt:Attachment/jt:Serialization/jt:Format"));
            Assert.Equal("en", doc.SelectSingleNode("//jt:Transform/jt:OCR/@jt:lang", ns).Value);
            Assert.Equal("JPEG", Text(doc, "//jt:Scanner/jt:Compression/jt:Multilevel"));
            // Mail is off: the message and the invoke result nodes are gone, errors abort.
            Assert.Null(doc.SelectSingleNode("//jt:DocumentProcess/jt:Message", ns));
            Assert.Null(doc.SelectSingleNode("//jt:Assign[@jt:name='InvokeStringToComment']", ns));
            Assert.Equal("AbortProcess", doc.SelectSingleNode("//jt:CatchAll/@jt:action", ns).Value);

            // From 3.0.7 a device takes OCR into the template made for it.
            ScanInvokeSwA at307 = SwA("1004", "3.0.7", FileFormat.OCR_PDF);
            at307.OCRLanguage = OCRLanguage.EN;
            Assert.Equal("en", Written(at307.WriteTo).SelectSingleNode("//jt:Transform/jt:OCR/@jt:lang", ns).Value);

            // At 3.0.3 both identifiers appear as "Creator ID:" and "Service ID:" description
            // text. The Transform and CreateMultiLayers nodes are absent.
            XmlDocument old = Written(SwA("1002", "3.0.3", FileFormat.TIFF_Multi).WriteTo);
            Assert.StartsWith("Creator ID: 7 ", Text(old, "//jt:JobTemplate/jt:Description"));
            Assert.StartsWith("Service ID: 9 ", Text(old, "//jt:Invoke/jt:Profile/jt:Description"));
            Assert.Null(old.SelectSingleNode("//jt:Transform", ns));
            Assert.Null(old.SelectSingleNode("//jt:CreateMultiLayers", ns));
        }

        [Fact]
        public void ScanFileTransferInvokeFlowHoldsTheFtpTargetAndCompressionFrom309()
        {
            ScanFileTransferInvoke flow = Ftp("1005", "3.0.9");
            flow.ScanParameter = new ScanParameter310 { Bilevel = Bilevel.MMR };
            flow.FileTransferOperatorName = "scanner";
            XmlDocument doc = Written(flow.WriteTo);

            Assert.Equal("ftp://127.0.0.1/scan/f1", Text(doc, "//jt:Distribute/jt:Destinations/jt:FileTransfer/jt:Repository"));
            Assert.Equal("scanner", Text(doc, "//jt:FileTransfer/jt:AuthInfo/jt:OperatorName"));
            Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes("/srv/ftp/f1")), Text(doc, "//ls:LinkFileTransfer/ls:param/ls:FtpPhysicalPath"));
            Assert.Equal("TIFF/Multi", Text(doc, "//jt:Distribute/jt:Serialization/jt:Format"));
            // At 3.0.9 the MMR setting is written as given.
            Assert.Equal("MMR", Text(doc, "//jt:Scanner/jt:Compression/jt:Bilevel"));
            Assert.Null(doc.SelectSingleNode("//jt:Assign[@jt:name='FtpStringToWorkspace']", ns));
            Assert.Null(doc.SelectSingleNode("//jt:Workspace[@jt:name='FtpResultString']", ns));

            // 3.0.7 has the OCR level's template but no compression, and no linearize attribute.
            ScanFileTransferInvoke at307 = Ftp("1004", "3.0.7");
            at307.ScanParameter = new ScanParameter310 { Bilevel = Bilevel.MMR };
            XmlDocument old = Written(at307.WriteTo);
            // At 3.0.7 the same MMR setting comes out as "Auto".
            Assert.Equal("Auto", Text(old, "//jt:Scanner/jt:Compression/jt:Bilevel"));
            Assert.Null(old.SelectSingleNode("//jt:Distribute/jt:Serialization/jt:Format/@jt:linearize", ns));
        }

        /// <summary>
        /// The flows are built during data discovery, but the writes run inside the theory, so the
        /// exceptions come from WriteTo and not the constructors.
        /// </summary>
        public static TheoryData<string, Action<Stream>> Refused()
        {
            ScanInvokeSwA ocrOn306 = SwA("1004", "3.0.6", FileFormat.OCR_PDF);
            ScanInvokeSwA xpsWithoutXps = SwA("1004", "3.0.6", FileFormat.XPS);
            ScanInvokeSwA highCompression400 = SwA("1006", "3.0.11", FileFormat.High_Compression_PDF);
            highCompression400.ScanParameter = new ScanParameter310 { Resolution = Resolution.Dpi400x400 };
            ScanInvokeSwA colourOnMono = SwA("1001", "3.0.2", FileFormat.TIFF_Multi);
            colourOnMono.ScanParameter = new ScanParameter310 { ColorMode = ColorMode.FullColor };
            ScanInvokeSwA name = SwA("1006", "3.0.11", FileFormat.TIFF_Multi);
            // A katakana name has its own code, separate from the length codes.
            name.JobFlowName = "スキャン";
            ScanInvokeSwA longName = SwA("1006", "3.0.11", FileFormat.TIFF_Multi);
            // 51 characters is refused for the name, and 17 for the operator name and the
            // password.
            longName.JobFlowName = new string('n', 51);
            ScanInvokeSwA longOperator = SwA("1006", "3.0.11", FileFormat.TIFF_Multi);
            longOperator.InvokeOperatorName = new string('o', 17);
            ScanFileTransferInvoke longPassword = Ftp("1006", "3.0.11");
            longPassword.FileTransferPassword = new string('p', 17);
            ScanInvokeSwA authAt304 = SwA("1002", "3.0.4", FileFormat.TIFF_Multi);
            authAt304.Authenticate = Authenticate.Rfc2617;

            return new TheoryData<string, Action<Stream>>
            {
                { "UnsupportFileFormat", ocrOn306.WriteTo },
                { "UnsupportFileFormat", xpsWithoutXps.WriteTo },
                { "InvalidHighCompressionResolution", highCompression400.WriteTo },
                { "InvalidScannerColorMode", colourOnMono.WriteTo },
                { "InvalidJobFlowName", name.WriteTo },
                { "InvalidJobFlowNameLength", longName.WriteTo },
                { "InvalidOperatorNameLength", longOperator.WriteTo },
                { "InvalidPasswordLength", longPassword.WriteTo },
                { "InvalidAuthenticate", authAt304.WriteTo },
            };
        }

        [Theory]
        [MemberData(nameof(Refused))]
        public void InvalidSettingsThrowWithTheirErrorCode(string code, Action<Stream> write)
        {
            // The stream is thrown away; only the exception matters.
            InvalidParameterException e = Assert.Throws<InvalidParameterException>(() => write(new MemoryStream()));
            Assert.Equal(code, e.ErrorCode.Value);
            Assert.False(string.IsNullOrEmpty(e.Message));
        }

        [Fact]
        public void AuthenticationIsAllowedForFileTransferAt304AndForSwAAfterIt()
        {
            // A file transfer flow takes Rfc2617 at 3.0.4, while the SwA flow at 3.0.4 is refused
            // in Refused and accepted at 3.0.6.
            ScanFileTransferInvoke ftp = Ftp("1002", "3.0.4");
            ftp.Authenticate = Authenticate.Rfc2617;
            ftp.InvokeOperatorName = "user";
            Assert.Equal("user", Text(Written(ftp.WriteTo), "//jt:Invoke/jt:Request/jt:AuthInfo/jt:OperatorName"));

            ScanInvokeSwA swa = SwA("1004", "3.0.6", FileFormat.TIFF_Multi);
            swa.Authenticate = Authenticate.Rfc2617;
            Assert.Equal("Rfc2617", Text(Written(swa.WriteTo), "//jt:Invoke/jt:Request/jt:AuthInfo/jt:Method"));
        }

        [Fact]
        public void DevicesBelow302AreNotSupported()
        {
            // At 3.0.1 both constructors throw before any write happens.
            DeviceInfo device = DeviceCapabilityTests.Device("1001", "3.0.1");
            Assert.Throws<UnsupportedSJFIException>(() => new ScanInvokeSwA(device, new InvokeSwARequiredParameter(FileFormat.TIFF_Multi, "7", Service, "9", false, null)));
            Assert.Throws<UnsupportedSJFIException>(() => new ScanFileTransferInvoke(device, new FileTransferInvokeRequiredParameter(FileFormat.TIFF_Multi, "7", "ftp://h/", "/p", Service, "9", false, null)));
        }
    }
}

/*
 * Checks how DeviceDataManager.GetDeviceInfo turns a User-Agent header into device data. It covers
 * model matching precedence, capability flags that follow the SJFI level and scanner colours, the
 * DConf bits, SJFI ordering, and the exceptions thrown for malformed headers. Device builds the
 * header from its parts, and JobFlowTests reuses it to build devices for job flows.
 */
using System;
using System.Collections.Specialized;
using TalviTec.AIP.Lib.DevCapDB;
using Xunit;

namespace BackEnd.Tests
{
    public class DeviceCapabilityTests
    {
        /// <summary>
        /// The cast to DeviceInfo310 throws InvalidCastException if GetDeviceInfo returns another
        /// DeviceInfo type.
        /// </summary>
        internal static DeviceInfo310 Device(string pcode, string sjfi, string dconf = "33")
        {
            NameValueCollection headers = new NameValueCollection();
            headers.Add("User-Agent", "FX-EWB/5.0 (PCode:" + pcode + ";JFI:" + sjfi + ";IPAddr:127.0.0.1;DConf:" + dconf + ")");
            return (DeviceInfo310)DeviceDataManager.GetDeviceInfo(headers);
        }

        [Fact]
        public void ColourDeviceAt3011GivesItsModelCapabilities()
        {
            DeviceInfo310 info = Device("1006", "3.0.11");

            Assert.Equal("Model 3011 Color", info.ModelName);
            Assert.Equal("1006", info.PCode);
            Assert.Equal("3.0.11", info.SJFI);
            Assert.Equal("5.0", info.EWBVerison);
            Assert.Equal("127.0.0.1", info.IPAddress);
            // Compared as ordered sequences, so the order of the colour modes matters too.
            Assert.Equal(new[] { DeviceColorMode.BlackAndWhite, DeviceColorMode.Grayscale, DeviceColorMode.FullColor }, info.ScanSupportColorMode);
            Assert.True(info.EnableHighCompression);
            Assert.True(info.EnableOCR);
            Assert.True(info.EnableLinearize);
            Assert.True(info.EnableCompressionMultilevel);
            Assert.True(info.EnableJBIG2Compression);
            Assert.True(info.EnableXPS);
            Assert.True(info.IsSupportPrintFileFormat(DeviceFileFormat.XPS));
            Assert.False(info.IsSupportPrintFileFormat(DeviceFileFormat.TIFF_FX));
            Assert.True(info.EnableDownloadPrint);
            Assert.True(info.DADFOption);
        }

        [Theory]
        [InlineData("1004", "3.0.7", "Model 307 Color")]   // product code and SJFI together beat list order
        [InlineData("1004", "3.0.5", "Model 306 Color")]   // product code alone: first in the list
        [InlineData("1003", "3.0.2", "Model 303 Gray")]    // product code before SJFI
        [InlineData("9999", "3.0.9", "Model 309 Color")]   // SJFI alone
        [InlineData("9999", "3.0.5", "Model 302 BW")]      // nothing matches: the first model
        public void ModelIsMatchedInOrderOfPrecedence(string pcode, string sjfi, string model)
        {
            // Each row pins one step of the model lookup order given in its InlineData comment.
            Assert.Equal(model, Device(pcode, sjfi).ModelName);
        }

        [Fact]
        public void CapabilitiesFollowTheSjfiLevelAndScannerColours()
        {
            // At 3.0.2 a black-and-white model has neither compression flag.
            DeviceInfo310 bw302 = Device("1001", "3.0.2");
            Assert.Equal(new[] { DeviceColorMode.BlackAndWhite }, bw302.ScanSupportColorMode);
            Assert.False(bw302.EnableHighCompression);
            Assert.False(bw302.EnableCompression);

            DeviceInfo310 gray = Device("1002", "3.0.4");
            Assert.True(gray.EnableHighCompression);
            // Gray at 3.0.4 gets high compression but neither full colour nor OCR.
            Assert.False(gray.IsSupportScanColorMode(DeviceColorMode.FullColor));
            Assert.False(gray.EnableOCR);

            DeviceInfo310 colour307 = Device("1004", "3.0.7");
            Assert.True(colour307.EnableOCR);
            Assert.False(colour307.EnableLinearize);
            Assert.True(colour307.EnableCompression);
            Assert.False(colour307.EnableThumbnailOnly);

            // This has the same 3.0.11 level as the colour model, yet high compression and
            // multilevel are off and thumbnail-only is on. So the flags depend on the scanner
            // colours as well as the level.
            DeviceInfo310 bw3011 = Device("1007", "3.0.11");
            Assert.False(bw3011.EnableHighCompression);
            Assert.True(bw3011.EnableThumbnailOnly);
            Assert.False(bw3011.EnableCompressionMultilevel);
        }

        [Fact]
        public void SjfiComparesNumberByNumber()
        {
            // Parts compare as numbers: 11 beats 7 even though "3.0.11" sorts before "3.0.7" as
            // text, and "07" equals "7".
            Assert.True(new SJFI("3.0.11") > new SJFI("3.0.7"));
            Assert.True(new SJFI("3.0.07") == new SJFI("3.0.7"));
            Assert.True(new SJFI("3.1.0") >= new SJFI("3.0.11"));
            // Against null, "<" gives false while CompareTo gives -1; both results are pinned as
            // they stand.
            Assert.False(new SJFI("3.0.2") < null);
            Assert.Equal(-1, new SJFI("3.0.2").CompareTo(null));
        }

        /// <summary>
        /// The default "33" is 32 | 1 and sets both flags. Bit 32 alone gives download print and
        /// bit 1 alone gives DADFOption.
        /// </summary>
        [Theory]
        [InlineData("32", true, false)]
        [InlineData("1", false, true)]
        public void DConfBitsGiveDownloadPrintAndDirectPrint(string dconf, bool download, bool direct)
        {
            DeviceInfo310 info = Device("1006", "3.0.11", dconf);
            Assert.Equal(download, info.EnableDownloadPrint);
            Assert.Equal(direct, info.DADFOption);
        }

        [Theory]
        [InlineData("Mozilla/5.0 (Windows NT 10.0)", "ユーザーエージェントは不正です。")]
        [InlineData("FX-EWB/5.0 (PCode:1006;IPAddr:127.0.0.1;DConf:33;X:1)", "ユーザーエージェントは不正です。")]
        [InlineData("FX-EWB/5.0 (PCode:1006;JFI:3.0;IPAddr:127.0.0.1;DConf:33)", "指定された SJFI は不正です。")]
        [InlineData("FX-EWB/5.0 (PCode:1006;JFI:3.a.1;IPAddr:127.0.0.1;DConf:33)", "指定された SJFI は不正です。")]
        [InlineData("FX-EWB/5.0 (PCode:1006;JFI:3.0.11;IPAddr:127.0.0.1;DConf:x)", "指定されたＤＣｏｎｆ不正です。")]
        public void MalformedUserAgentThrowsWithTheResourceMessage(string userAgent, string message)
        {
            NameValueCollection headers = new NameValueCollection();
            headers.Add("User-Agent", userAgent);
            // Assert.Throws needs exactly ArgumentException, not a subclass, and the message is
            // compared in full.
            ArgumentException e = Assert.Throws<ArgumentException>(() => DeviceDataManager.GetDeviceInfo(headers));
            Assert.Equal(message, e.Message);
        }
    }
}

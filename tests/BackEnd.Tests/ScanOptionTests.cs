/*
 * Checks the scan option pages and the lookup tables behind them. AtScan logs in under a given
 * user agent and opens the scan page, which the option pages need first. The user agent decides
 * which compression choices the pages offer. Options lists a dropdown's entries and marks the
 * selected one with a leading "*". ParameterTables and RemoveNBSP are tested directly without the
 * site.
 */
using System.Linq;
using TalviTec.AIP.Lib.JFCreator;
using TalviTec.AIP.Solution.WelsaRix.AP4.Print;
using Xunit;
using Res = Resources.Resource;

namespace BackEnd.Tests
{
    /// <summary>Job 12 (scan option pages) and job 20 (ParameterTables, RemoveNBSP).</summary>
    public class ScanOptionTests
    {
        private static Device AtScan(string userAgent)
        {
            // The user agent is set before login, so every page of the session sees the same
            // device.
            Device device = new Device { UserAgentString = userAgent };
            device.Get("login.aspx").Post("btnSubmit", "txtUN", "jsmith", "txtPwd", "secret");
            // Posting Continue with a fax number opens the scan page, which stores the scan
            // settings the option pages read.
            return device.Post("btnContinue", "txtRecpFax", "5550100");
        }

        [Fact]
        public void OptionChoicesAreSavedAndShownAgain()
        {
            Device device = AtScan(Device.UserAgent).Get("OptionScanParameters.aspx");
            Assert.Contains("*" + Res.Resolution_Dpi200, device.Options("resolutionDropDownList"));

            // Each button is pressed with its rendered label, which holds markup such as "<br>".
            device.Post("ButtonCompressionParameters", "resolutionDropDownList", Res.Resolution_Dpi300);
            device.Post("optionScanParameterButton", "DropDownListCompressionBilevel", Res.Compression_Bilevel_MMR);
            Assert.Contains("*" + Res.Resolution_Dpi300, device.Options("resolutionDropDownList"));
            // The scan button answers with the job flow content type rather than an HTML page.
            Assert.Equal("application/vnd.talvitec.jfi+xml", device.Post("scanButton").Headers["Content-Type"]);

            device.Get("CompressionParameters.aspx");
            Assert.Contains("*" + Res.Compression_Bilevel_MMR, device.Options("DropDownListCompressionBilevel"));
            Assert.Equal("application/vnd.talvitec.jfi+xml", device.Post("scanButton").Headers["Content-Type"]);
            // goToTopButton leads back to the main menu, which holds txtSubject.
            Assert.NotNull(device.Get("OptionScanParameters.aspx").Post("goToTopButton").Value("txtSubject"));
        }

        [Fact]
        public void CompressionMenusFollowTheDevice()
        {
            Device colour = AtScan(Device.UserAgent).Get("CompressionParameters.aspx");
            // The colour device's model text is shown in this label, and its menus offer 6, 3 and
            // 6 choices.
            Assert.Equal("Model 3011 Color", colour.Text("validateErrorMessageLabel"));
            Assert.Equal(6, colour.Options("DropDownListCompressionBilevel").Count);
            Assert.Equal(3, colour.Options("DropDownListMultilevel").Count);
            Assert.Equal(6, colour.Options("DropDownListLossyLevel").Count);

            // A user agent with product code 1002 and JFI 3.0.3 gets a single default choice in
            // two menus and a disabled lossy menu.
            Device old = AtScan("FX-EWB/5.0 (PCode:1002;JFI:3.0.3;IPAddr:127.0.0.1;DConf:33)").Get("CompressionParameters.aspx");
            Assert.Equal(new[] { "*" + Res.Compression_Bilevel_Auto }, old.Options("DropDownListCompressionBilevel"));
            Assert.Equal(new[] { "*" + Res.Compression_Multilevel_Default }, old.Options("DropDownListMultilevel"));
            Assert.Matches("<select[^>]*name=\"DropDownListLossyLevel\"[^>]*aspNetDisabled", old.Html);
        }

        [Fact]
        public void ParameterTablesMapLabelsToJobFlowValues()
        {
            Assert.Same(ColorMode.Grayscale, ParameterTables.ColorModeDictionary[Res.ColorMode_Grayscale]);
            Assert.Same(Duplex.Tumble, ParameterTables.DuplexDictionary[Res.Duplex_Tumble]);
            Assert.Same(FileFormat.High_Compression_OCR_PDF, ParameterTables.FileFormatDictionary[Res.FileFormat_High_Compression_OCR_PDF]);
            Assert.Same(DocumentSize.Letter_SEF, ParameterTables.DocumentSizeDictionary[Res.DocumentSize_Letter_SEF]);
            Assert.Same(Resolution.Dpi600x600, ParameterTables.ResolutionDictionary[Res.Resolution_Dpi600]);
            Assert.Same(Bilevel.JBIG2H, ParameterTables.CompressionBilevelDictionary[Res.Compression_Bilevel_JBIG2H]);
            // Magnification values are compared through ToString, so the entry for the 100 label
            // prints as "100".
            Assert.Equal("100", ParameterTables.MagnificationDictionary[Res.Magnification_100].ToString());
        }

        [Fact]
        public void RemoveNbspDeletesTheEntityInAnyCase()
        {
            // "&nbsp;", "&NBSP;" and "&Nbsp;" are all removed, with nothing put in their place.
            Assert.Equal("Two-SidedA4", RemoveNBSP.Remove("Two-Sided&nbsp;A4&NBSP;&Nbsp;"));
            // A bare "&" that does not start the entity is left as it is.
            Assert.Equal("a & b", RemoveNBSP.Remove("a & b"));
        }
    }
}

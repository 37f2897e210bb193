/*
 * Holds twelve lookup tables that turn localized option labels from the Resource class into the
 * matching JFCreator enum values for colour, image, duplex, darkness, format, resolution, size,
 * magnification, head position and compression. Each table is a public static readonly Dictionary
 * keyed by label text. The static constructor fills all of them once, before the first use of the
 * class, by calling one private builder per table. The keys are whatever strings Resource returns
 * at that moment, so callers must look up with exactly that text, compared case-sensitively.
 * Readonly fixes only the field, not the entries inside it.
 */
using System.Collections.Generic;
using TalviTec.AIP.Lib.JFCreator;
using Resources;

namespace TalviTec.AIP.Solution.WelsaRix.AP4.Print
{
    /// <summary>
    /// Parameter tables
    /// </summary>
    public static class ParameterTables
    {
        /// <summary>
        /// ColorMode Dictionary <seealso cref="ColorMode"/>
        /// </summary>
        public static readonly Dictionary<string, ColorMode> ColorModeDictionary = new Dictionary<string, ColorMode>();

        /// <summary>
        /// ImageMode Dictionary<seealso cref="ImageMode"/>
        /// </summary>
        public static readonly Dictionary<string, ImageMode> ImageModeDictionary = new Dictionary<string, ImageMode>();

        /// <summary>
        /// Duplex Dictionary <seealso cref="Duplex"/>
        /// </summary>
        public static readonly Dictionary<string, Duplex> DuplexDictionary = new Dictionary<string, Duplex>();

        /// <summary>
        /// Darkness Dictionary <seealso cref="Darkness"/>
        /// </summary>
        public static readonly Dictionary<string, Darkness> DarknessDictionary = new Dictionary<string, Darkness>();

        /// <summary>
        /// FileFormat Dictionary <seealso cref="FileFormat"/>
        /// </summary>
        public static readonly Dictionary<string, FileFormat> FileFormatDictionary = new Dictionary<string, FileFormat>();

        /// <summary>
        /// Resolution Dictionary <seealso cref="Resolution"/>
        /// </summary>
        public static readonly Dictionary<string, Resolution> ResolutionDictionary = new Dictionary<string, Resolution>();

        /// <summary>
        /// DocumentSize Dictionary <seealso cref="DocumentSize"/>
        /// </summary>
        public static readonly Dictionary<string, DocumentSize> DocumentSizeDictionary = new Dictionary<string, DocumentSize>();

        /// <summary>
        /// Magnification Dictionary <seealso cref="Magnification"/>
        /// </summary>
        public static readonly Dictionary<string, Magnification> MagnificationDictionary = new Dictionary<string, Magnification>();

        /// <summary>
        /// HeadPosition Dictionary <seealso cref="HeadPosition"/>
        /// </summary>
        public static readonly Dictionary<string, HeadPosition> HeadPositionDictionary = new Dictionary<string, HeadPosition>();

        /// <summary>
        /// CompressionLossyLevel Dictionary <seealso cref="LossyLevel"/>
        /// </summary>
        public static readonly Dictionary<string, LossyLevel> CompressionLossyLevelDictionary = new Dictionary<string, LossyLevel>();

        /// <summary>
        /// Multilevel Dictionary <seealso cref="Multilevel"/>
        /// </summary>
        public static readonly Dictionary<string, Multilevel> CompressionMultilevelDictionary = new Dictionary<string, Multilevel>();

        /// <summary>
        /// Bilevel Dictionary <seealso cref="Bilevel"/>
        /// </summary>
        public static readonly Dictionary<string, Bilevel> CompressionBilevelDictionary = new Dictionary<string, Bilevel>();

        /// <summary>
        /// Static field initializers run before this body, so every dictionary already exists when
        /// the builders add to it. If any Add throws, because two labels in one table resolve to
        /// the same text or a resource string is null, the type fails to initialize. Every later
        /// access to ParameterTables then throws TypeInitializationException.
        /// </summary>
        static ParameterTables()
        {
            // Call order does not change the result, since each builder writes only to its own
            // dictionary.
            createColorModeDictionary();
            createImageModeDictionary();
            createDuplexDictionary();
            createDarknessDictionary();
            createFileFormatDictionary();
            createResolutionDictionary();
            createDocumentSizeDictionary();
            createMagnificationDictionary();
            createHeadPositionDictionary();
            createCompressionLossyLevelDictionary();
            createCompressionMultilevelDictionary();
            // After this last builder returns, all twelve tables are filled, and nothing in this
            // class adds to or removes from them again.
            createCompressionBilevelDictionary();
        }

        /// <summary>
        /// Four colour modes. The keys are read from Resource once, during initialization, so a
        /// later change of UI culture does not relabel this or any other table.
        /// </summary>
        private static void createColorModeDictionary()
        {
            ColorModeDictionary.Add(Resource.ColorMode_Auto, ColorMode.Auto);
            ColorModeDictionary.Add(Resource.ColorMode_BlackAndWhite, ColorMode.BlackAndWhite);
            ColorModeDictionary.Add(Resource.ColorMode_Grayscale, ColorMode.Grayscale);
            ColorModeDictionary.Add(Resource.ColorMode_FullColor, ColorMode.FullColor);
            
        }

        /// <summary>
        /// The indexer throws KeyNotFoundException for a label that is not present, while
        /// TryGetValue returns false; that holds for every table here.
        /// </summary>
        private static void createImageModeDictionary()
        {
            ImageModeDictionary.Add(Resource.ImageMode_Text, ImageMode.Text);
            ImageModeDictionary.Add(Resource.ImageMode_Halftone, ImageMode.Halftone);
            ImageModeDictionary.Add(Resource.ImageMode_Mixed, ImageMode.Mixed);
        }

        /// <summary>
        /// Maps the duplex, simplex and tumble labels, three entries in all.
        /// </summary>
        private static void createDuplexDictionary()
        {
            DuplexDictionary.Add(Resource.Duplex_Duplex, Duplex.duplex);
            DuplexDictionary.Add(Resource.Duplex_Simplex, Duplex.Simplex);
            DuplexDictionary.Add(Resource.Duplex_Tumble, Duplex.Tumble);
        }

        /// <summary>
        /// Eight darkness entries, in this order: Default, L100, L60, L30, Medium, D30, D60, D100.
        /// </summary>
        private static void createDarknessDictionary()
        {
            DarknessDictionary.Add(Resource.Darkness_Default, Darkness.Default);
            DarknessDictionary.Add(Resource.Darkness_L100, Darkness.L100);
            DarknessDictionary.Add(Resource.Darkness_L60, Darkness.L60);
            DarknessDictionary.Add(Resource.Darkness_L30, Darkness.L30);
            DarknessDictionary.Add(Resource.Darkness_Medium, Darkness.Medium);
            DarknessDictionary.Add(Resource.Darkness_D30, Darkness.D30);
            DarknessDictionary.Add(Resource.Darkness_D60, Darkness.D60);
            DarknessDictionary.Add(Resource.Darkness_D100, Darkness.D100);

        }

        /// <summary>
        /// Thirteen formats. If two of these labels resolved to the same text, for instance through
        /// a shared translation, Add would throw and stop initialization.
        /// </summary>
        private static void createFileFormatDictionary()
        {
            FileFormatDictionary.Add(Resource.FileFormat_TIFF_Single, FileFormat.TIFF_Single);
            FileFormatDictionary.Add(Resource.FileFormat_TIFF_Multi, FileFormat.TIFF_Multi);
            FileFormatDictionary.Add(Resource.FileFormat_PDF, FileFormat.PDF);
            FileFormatDictionary.Add(Resource.FileFormat_DocuWorks, FileFormat.DocuWorks);
            FileFormatDictionary.Add(Resource.FileFormat_XPS, FileFormat.XPS);
            FileFormatDictionary.Add(Resource.FileFormat_High_Compression_PDF, FileFormat.High_Compression_PDF);
            FileFormatDictionary.Add(Resource.FileFormat_High_Compression_DocuWorks, FileFormat.High_Compression_DocuWorks);
            FileFormatDictionary.Add(Resource.FileFormat_High_Compression_XPS, FileFormat.High_Compression_XPS);
            FileFormatDictionary.Add(Resource.FileFormat_OCR_PDF, FileFormat.OCR_PDF);
            FileFormatDictionary.Add(Resource.FileFormat_High_Compression_OCR_PDF, FileFormat.High_Compression_OCR_PDF);
            // NotSpecified sits among the other formats rather than at the end. Dictionary does
            // not promise enumeration order, so a list built by enumerating a table should not
            // count on the order written here.
            FileFormatDictionary.Add(Resource.FileFormat_NotSpecified, FileFormat.NotSpecified);
            FileFormatDictionary.Add(Resource.FileFormat_High_Compression_OCR_DocuWorks, FileFormat.High_Compression_OCR_DocuWorks);
            FileFormatDictionary.Add(Resource.FileFormat_OCR_DocuWorks, FileFormat.OCR_DocuWorks);
        }

        /// <summary>
        /// Each label maps to a square resolution: the Dpi200 label gives Dpi200x200, and likewise
        /// for 300, 400 and 600.
        /// </summary>
        private static void createResolutionDictionary()
        {
            ResolutionDictionary.Add(Resource.Resolution_Dpi200, Resolution.Dpi200x200);
            ResolutionDictionary.Add(Resource.Resolution_Dpi300, Resolution.Dpi300x300);
            ResolutionDictionary.Add(Resource.Resolution_Dpi400, Resolution.Dpi400x400);
            ResolutionDictionary.Add(Resource.Resolution_Dpi600, Resolution.Dpi600x600);
        }

        /// <summary>
        /// Twenty-three sizes, from Auto and Mixed through the ISO, JIS, JP, TW, Ledger, Legal and
        /// Letter entries to NotSpecified. Letter appears twice, once as LEF and once as SEF, under
        /// separate labels.
        /// </summary>
        private static void createDocumentSizeDictionary()
        {
            DocumentSizeDictionary.Add(Resource.DocumentSize_Auto, DocumentSize.Auto);
            DocumentSizeDictionary.Add(Resource.DocumentSize_Mixed, DocumentSize.Mixed);
            DocumentSizeDictionary.Add(Resource.DocumentSize_ISO_A3SEF, DocumentSize.ISO_A3SEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_ISO_A4LEF, DocumentSize.ISO_A4LEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_ISO_A4SEF, DocumentSize.ISO_A4SEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_ISO_A5LEF, DocumentSize.ISO_A5LEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_ISO_A5SEF, DocumentSize.ISO_A5SEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_ISO_A6SEF, DocumentSize.ISO_A6SEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_ISO_B4SEF, DocumentSize.ISO_B4SEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_ISO_B5LEF, DocumentSize.ISO_B5LEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_ISO_B5SEF, DocumentSize.ISO_B5SEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_JIS_B4SEF, DocumentSize.JIS_B4SEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_JIS_B5LEF, DocumentSize.JIS_B5LEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_JIS_B5SEF, DocumentSize.JIS_B5SEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_JIS_B6SEF, DocumentSize.JIS_B6SEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_JP_PostCard_SEF, DocumentSize.JP_PostCard_SEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_Ledger_SEF, DocumentSize.Ledger_SEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_Legal_SEF, DocumentSize.Legal_SEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_Letter_LEF, DocumentSize.Letter_LEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_Letter_SEF, DocumentSize.Letter_SEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_TW_16KaiSEF, DocumentSize.TW_16KaiSEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_TW_8KaiSEF, DocumentSize.TW_8KaiSEF);
            DocumentSizeDictionary.Add(Resource.DocumentSize_NotSpecified, DocumentSize.NotSpecified);
        }

        /// <summary>
        /// Only Auto is a named member. The other eight values are built with
        /// Magnification.ToObject from the number in the resource name, so Magnification_81 maps to
        /// ToObject(81).
        /// </summary>
        private static void createMagnificationDictionary()
        {
            // The 100 entry is added before Auto, but as in every table here, insertion order is
            // no promise about enumeration order.
            MagnificationDictionary.Add(Resource.Magnification_100, Magnification.ToObject(100));
            MagnificationDictionary.Add(Resource.Magnification_Auto, Magnification.Auto);
            MagnificationDictionary.Add(Resource.Magnification_50, Magnification.ToObject(50));
            MagnificationDictionary.Add(Resource.Magnification_70, Magnification.ToObject(70));
            MagnificationDictionary.Add(Resource.Magnification_81, Magnification.ToObject(81));
            MagnificationDictionary.Add(Resource.Magnification_86, Magnification.ToObject(86));
            MagnificationDictionary.Add(Resource.Magnification_115, Magnification.ToObject(115));
            MagnificationDictionary.Add(Resource.Magnification_122, Magnification.ToObject(122));
            MagnificationDictionary.Add(Resource.Magnification_141, Magnification.ToObject(141));
        }

        /// <summary>
        /// Two head positions, Left and Top.
        /// </summary>
        private static void createHeadPositionDictionary()
        {
            HeadPositionDictionary.Add(Resource.HeadPosition_Left, HeadPosition.Left);
            HeadPositionDictionary.Add(Resource.HeadPosition_Top, HeadPosition.Top);
        }

        /// <summary>
        /// Labels map to descending levels: High gives L100, SlightlyHigh L70, Medium L50,
        /// SlightlyLow L30 and Low L0, with Default as a sixth entry.
        /// </summary>
        private static void createCompressionLossyLevelDictionary()
        {
            CompressionLossyLevelDictionary.Add(Resource.Compression_LossyLevel_Default, LossyLevel.Default);
            CompressionLossyLevelDictionary.Add(Resource.Compression_LossyLevel_High, LossyLevel.L100);
            CompressionLossyLevelDictionary.Add(Resource.Compression_LossyLevel_SlightlyHigh, LossyLevel.L70);
            CompressionLossyLevelDictionary.Add(Resource.Compression_LossyLevel_Medium, LossyLevel.L50);
            CompressionLossyLevelDictionary.Add(Resource.Compression_LossyLevel_SlightlyLow, LossyLevel.L30);
            CompressionLossyLevelDictionary.Add(Resource.Compression_LossyLevel_Low, LossyLevel.L0);
        }

        /// <summary>
        /// Three multilevel compression choices: Default, JPEG and FLATE_JPEG.
        /// </summary>
        private static void createCompressionMultilevelDictionary()
        {
            CompressionMultilevelDictionary.Add(Resource.Compression_Multilevel_Default, Multilevel.Default);
            CompressionMultilevelDictionary.Add(Resource.Compression_Multilevel_JPEG, Multilevel.JPEG);
            CompressionMultilevelDictionary.Add(Resource.Compression_Multilevel_FLATE_JPEG, Multilevel.FLATE_JPEG);
        }

        /// <summary>
        /// Six bilevel choices. Auto and Default are separate keys, so their labels must resolve to
        /// different text or initialization fails.
        /// </summary>
        private static void createCompressionBilevelDictionary()
        {
            CompressionBilevelDictionary.Add(Resource.Compression_Bilevel_Auto, Bilevel.Auto);
            CompressionBilevelDictionary.Add(Resource.Compression_Bilevel_Default, Bilevel.Default);
            CompressionBilevelDictionary.Add(Resource.Compression_Bilevel_MH, Bilevel.MH);
            CompressionBilevelDictionary.Add(Resource.Compression_Bilevel_MMR, Bilevel.MMR);
            CompressionBilevelDictionary.Add(Resource.Compression_Bilevel_JBIG2A, Bilevel.JBIG2A);
            CompressionBilevelDictionary.Add(Resource.Compression_Bilevel_JBIG2H, Bilevel.JBIG2H);
        }
    }
}

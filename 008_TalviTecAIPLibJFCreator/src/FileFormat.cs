using System;

namespace TalviTec.AIP.Lib.JFCreator
{
    /// <summary>
    /// A closed set of output formats; instances are compared by reference, so only these static
    /// fields are valid.
    /// </summary>
    public class FileFormat
    {
        public static readonly FileFormat NotSpecified = new FileFormat("NotSpecified", "NotSpecified");
        /// <summary>
        /// Output Multi-Page TIFF
        /// </summary>
        public static readonly FileFormat TIFF_Multi = new FileFormat("TIFF/Multi", "TIFF/Multi");
        /// <summary>
        /// Output Single-Page TIFF
        /// </summary>
        public static readonly FileFormat TIFF_Single = new FileFormat("TIFF/Single", "TIFF/Single");
        /// <summary>
        /// Output TIFF-FX
        /// </summary>
        public static readonly FileFormat TIFF_FX = new FileFormat("TIFF/FX", "TIFF/FX");
        /// <summary>
        /// Output PDF
        /// </summary>
        public static readonly FileFormat PDF = new FileFormat("PDF", "PDF");
        /// <summary>
        /// Output High Compression PDF
        /// </summary>
        public static readonly FileFormat High_Compression_PDF = new FileFormat("High_Compression_PDF", "PDF");
        /// <summary>
        /// Output OCR PDF
        /// </summary>
        public static readonly FileFormat OCR_PDF = new FileFormat("OCR_PDF", "PDF");
        /// <summary>
        /// Output High Compression OCR PDF
        /// </summary>
        public static readonly FileFormat High_Compression_OCR_PDF = new FileFormat("High_Compression_OCR_PDF", "PDF");
        /// <summary>
        /// Output DocuWorks
        /// </summary>
        public static readonly FileFormat DocuWorks = new FileFormat("DocuWorks", "DocuWorks");
        /// <summary>
        /// Output High Compression DocuWorks
        /// </summary>
        public static readonly FileFormat High_Compression_DocuWorks = new FileFormat("High_Compression_DocuWorks", "DocuWorks");
        /// <summary>
        /// Output OCR DocuWorks
        /// </summary>
        public static readonly FileFormat OCR_DocuWorks = new FileFormat("OCR_DocuWorks", "DocuWorks");
        /// <summary>
        /// Output High Compression OCR DocuWorks
        /// </summary>
        public static readonly FileFormat High_Compression_OCR_DocuWorks = new FileFormat("High_Compression_OCR_DocuWorks", "DocuWorks");
        /// <summary>
        /// Output XPS
        /// </summary>
        public static readonly FileFormat XPS = new FileFormat("XPS", "XPS");
        /// <summary>
        /// Output High Compression XPS
        /// </summary>
        public static readonly FileFormat High_Compression_XPS = new FileFormat("High_Compression_XPS", "XPS");

        private readonly string stringValue;
        private readonly string jobFlowValue;

        private FileFormat(string stringValue, string jobFlowValue)
        {
            this.stringValue = stringValue;
            this.jobFlowValue = jobFlowValue;
        }

        public override string ToString()
        {
            // Returns the variant name, not the value written to the job flow.
            return stringValue;
        }

        internal string JobFlowValue
        {
            // The value written into the job flow, shared by all variants of the same container
            // type.
            get { return this.jobFlowValue; }
        }

        internal bool IsHighCompressionFormat()
        {
            return (this == FileFormat.High_Compression_XPS) || (this == FileFormat.High_Compression_DocuWorks) || (this == FileFormat.High_Compression_PDF) || (this == FileFormat.High_Compression_OCR_PDF) || (this == FileFormat.High_Compression_OCR_DocuWorks);
        }

        internal bool IsOCRFormat()
        {
            return (this == FileFormat.OCR_PDF) || (this == FileFormat.High_Compression_OCR_PDF) ||
                (this == FileFormat.OCR_DocuWorks) || (this == FileFormat.High_Compression_OCR_DocuWorks);
        }
    }
}

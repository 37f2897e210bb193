/*
 * Writes or removes the OCR settings of a job flow document. Write finds the OCR element under
 * Transform. For OCR formats it sets that element's language and compression attributes from this
 * object's properties. Otherwise it deletes the OCR element's parent, which removes the OCR
 * element along with it. Language and Compression default to JA and None and must be set before
 * Write.
 */
using System.Xml;

namespace TalviTec.AIP.Lib.JFCreator
{
    /// <summary>
    /// JF openエレメント要素のOCR要素を制御する
    /// </summary>
    internal class OCR
    {
        private const string OCR_XPATH = "//jt:ProcessRequest/jt:DocumentProcess/jt:Transform/jt:OCR";
        private readonly FileFormat fileFormat;
        private OCRLanguage language = OCRLanguage.JA;
        private OCRCompression compression = OCRCompression.None;


        /// <summary>
        /// 文字言語取得
        /// </summary>
        internal OCRLanguage Language
        {
            get { return language; }
            set { language = value; }
        }

        /// <summary>
        /// 圧縮方式取得
        /// </summary>
        internal OCRCompression Compression
        {
            get { return compression; }
            set { compression = value; }
        }

        internal OCR(FileFormat fileFormat)
        {
            this.fileFormat = fileFormat;
        }

        /// <summary>
        /// ジョブフローにOCR要素を記入する
        /// </summary>
        /// <param name="document">ジョブフローのXmlDocument</param>
        internal void Write(XmlDocument document)
        {
            // The template must contain this element; a null result makes either branch below
            // throw NullReferenceException.
            XmlNode ocrNode = JFScliptOperator.GetNode(document, OCR_XPATH);

            // 文書ファイル変換(送信処理用)がOCR形式時は必要情報を代入し、それ以外のときには要素ごと排除する
            if (fileFormat.IsOCRFormat())
            {
                WriteLanguage(ocrNode);
                WriteCompression(ocrNode);
            }
            else
            {
                // Removes the whole parent element (Transform in OCR_XPATH) with all of its
                // children, not only the OCR element.
                ocrNode.ParentNode.ParentNode.RemoveChild(ocrNode.ParentNode);
            }
        }

        /// <summary>
        /// ジョブフローのOCR要素のlang属性に文字言語指定を記入する
        /// </summary>
        /// <param name="ocrNode">ジョブフローのOCR要素</param>
        internal void WriteLanguage(XmlNode ocrNode)
        {
            // GetNamedItem matches the qualified name, so the template must spell the attribute
            // with the jt prefix; if the attribute is missing, the cast yields null and the next
            // line throws.
            XmlAttribute lang = (XmlAttribute)ocrNode.Attributes.GetNamedItem("jt:lang");
            lang.Value = language.JobFlowValue;
        }

        /// <summary>
        /// ジョブフローのOCR要素のcompression属性に圧縮方式指定を記入する
        /// </summary>
        /// <param name="ocrNode">ジョブフローのOCR要素</param>
        internal void WriteCompression(XmlNode ocrNode)
        {
            XmlAttribute compression = (XmlAttribute)ocrNode.Attributes.GetNamedItem("jt:compression");

            // DocuWorksのときは圧縮しない
            if (fileFormat == FileFormat.OCR_DocuWorks || fileFormat == FileFormat.High_Compression_OCR_DocuWorks)
            {
                compression.Value = OCRCompression.None.JobFlowValue;
            }
            // DocuWorks以外のときは設定された圧縮指定をいれる
            else
            {
                compression.Value = this.compression.JobFlowValue;
            }
        }
    }
}

/*
 * Fills the Serialization/Format element under a caller-given parent XPath with the file format
 * and, depending on the SJFI version, its jt:linearize attribute. WriteSerialization runs both
 * steps in that order on the same Format node. Linearize starts as Linearize.False and may be set
 * before writing.
 */
namespace TalviTec.AIP.Lib.JFCreator {
  using System.Xml;

  using TalviTec.AIP.Lib.DevCapDB;

  /// <summary>
  /// ジョブフローのSerializationノードへの操作を行います
  /// </summary>
  internal class Serialization {
    private readonly SJFI sjfi;
    private readonly string parentXPath;
    private readonly FileFormat fileFormat;
    private readonly SJFI SJFI_308 = new SJFI("3.0.8");
    private readonly SJFI SJFI_307 = new SJFI("3.0.7");

    /// <summary>
    /// 線形化を行うかどうか
    /// </summary>
    internal Linearize Linearize {
      get { return this.linearize; }
      set { this.linearize = value; }
    }

    private Linearize linearize = Linearize.False; /// <see cref="Linearize"/>;

    /// <summary>
    /// コンストラクタで同期、SerializationのXPathを設定します。
    /// </summary>
    /// <param name="sjfi">対象となるジョブフローのバージョン</param>
    /// <param name="parentXPath">親ノードのXPath</param>
    /// <param name="fileFormat">ファイルフォーマット</param>
    internal Serialization(SJFI sjfi, string parentXPath, FileFormat fileFormat) {
      this.sjfi = sjfi;
      this.parentXPath = parentXPath;
      this.fileFormat = fileFormat;
    }

    /// <summary>
    /// ジョブフロー中のSerializationを設定します。
    /// </summary>
    /// <param name="document">conf.tpのデータを持ったXmlDocument</param>
    internal void WriteSerialization(XmlDocument document) {
      this.WriteFileFormat(document);
      this.WriteLinearize(document);
    }

    /// <summary>
    /// ファイルフォーマットをセットします。
    /// </summary>
    /// <param name="document">Xpathによってノードを捜索する対象ドキュメント</param>
    internal void WriteFileFormat(XmlDocument document) {
      XmlNode formatNode = JFScliptOperator.GetNode(document, this.parentXPath
        + "/jt:Serialization/jt:Format");

      formatNode.InnerText = this.fileFormat.JobFlowValue;
    }

    internal void WriteLinearize(XmlDocument document) {
      // Versions below 3.0.7 leave the attribute untouched. Exactly 3.0.7 removes it from the
      // template, and any later version writes the chosen linearize value into it.
      if(this.sjfi >= SJFI_307) {
        XmlNode formatNode = JFScliptOperator.GetNode(document, this.parentXPath
          + "/jt:Serialization/jt:Format");
        // The attribute is looked up by its qualified name, so for these versions the template
        // must carry jt:linearize on the Format element.
        XmlAttribute linearizeAttr = (XmlAttribute)formatNode.Attributes.GetNamedItem("jt:linearize");


        if(this.sjfi == SJFI_307){
          formatNode.Attributes.Remove(linearizeAttr);
        }else{
          linearizeAttr.Value = this.linearize.JobFlowValue;
        }

      }

    }
  }
}

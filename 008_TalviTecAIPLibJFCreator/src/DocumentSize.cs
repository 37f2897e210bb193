namespace TalviTec.AIP.Lib.JFCreator {
  /// <summary>
  /// JP01 原稿サイズの指定。
  /// </summary>
  public class DocumentSize {
    /// <summary>
    /// 自己検知を指定する。
    /// </summary>
    public readonly static DocumentSize Auto = new DocumentSize("Auto");
    /// <summary>
    /// 異サイズ(LargeSizeのみ想定)。
    /// </summary>
    public readonly static DocumentSize Mixed = new DocumentSize("Mixed");
    /// <summary>
    /// ISO A3SEFを指定する。
    /// </summary>
    public readonly static DocumentSize ISO_A3SEF = new DocumentSize("ISO-A3SEF");
    /// <summary>
    /// ISO A4SEFを指定する。
    /// </summary>
    public readonly static DocumentSize ISO_A4SEF = new DocumentSize("ISO-A4SEF");
    /// <summary>
    /// ISO A4LEFを指定する。
    /// </summary>
    public readonly static DocumentSize ISO_A4LEF = new DocumentSize("ISO-A4LEF");
    /// <summary>
    /// ISO A5SEFを指定する。
    /// </summary>
    public readonly static DocumentSize ISO_A5SEF = new DocumentSize("ISO-A5SEF");
    /// <summary>
    /// ISO A5LEFを指定する。
    /// </summary>
    public readonly static DocumentSize ISO_A5LEF = new DocumentSize("ISO-A5LEF");
    /// <summary>
    /// ISO A6SEFを指定する。
    /// </summary>
    public readonly static DocumentSize ISO_A6SEF = new DocumentSize("ISO-A6SEF");
    /// <summary>
    /// ISO B4SEFを指定する。
    /// </summary>
    public readonly static DocumentSize ISO_B4SEF = new DocumentSize("ISO-B4SEF");
    /// <summary>
    /// JIS B4SEFを指定する。
    /// </summary>
    public readonly static DocumentSize JIS_B4SEF = new DocumentSize("JIS-B4SEF");
    /// <summary>
    /// ISO B5SEFを指定する。
    /// </summary>
    public readonly static DocumentSize ISO_B5SEF = new DocumentSize("ISO-B5SEF");
    /// <summary>
    /// ISO B5LEFを指定する。
    /// </summary>
    public readonly static DocumentSize ISO_B5LEF = new DocumentSize("ISO-B5LEF");
    /// <summary>
    /// JIS B5SEFを指定する。
    /// </summary>
    public readonly static DocumentSize JIS_B5SEF = new DocumentSize("JIS-B5SEF");
    /// <summary>
    /// JIS B5LEFを指定する。
    /// </summary>
    public readonly static DocumentSize JIS_B5LEF = new DocumentSize("JIS-B5LEF");
    /// <summary>
    /// JIS B6SEFを指定する。
    /// </summary>
    public readonly static DocumentSize JIS_B6SEF = new DocumentSize("JIS-B6SEF");
    /// <summary>
    /// JP ハガキSEFを指定する。
    /// </summary>
    public readonly static DocumentSize JP_PostCard_SEF = new DocumentSize("JP-PostCardSEF");
    /// <summary>
    /// TW 八開SEFを指定する。
    /// </summary>
    public readonly static DocumentSize TW_8KaiSEF = new DocumentSize("TW-8KaiSEF");
    /// <summary>
    /// TW 十六開SEFを指定する。
    /// </summary>
    public readonly static DocumentSize TW_16KaiSEF = new DocumentSize("TW-16KaiSEF");
    /// <summary>
    /// Letter-USLetterSEFを指定する。
    /// </summary>
    public readonly static DocumentSize Letter_SEF = new DocumentSize("NA-8.5x11SEF");
    /// <summary>
    /// Letter-USLetterLEFを指定する。
    /// </summary>
    public readonly static DocumentSize Letter_LEF = new DocumentSize("NA-8.5x11LEF");
    /// <summary>
    /// Ledger-USLedgerSEFを指定する。
    /// </summary>
    public readonly static DocumentSize Ledger_SEF = new DocumentSize("NA-11x17SEF");
    /// <summary>
    /// Legal-USLegalSEFを指定する。
    /// </summary>
    public readonly static DocumentSize Legal_SEF = new DocumentSize("NA-8.5x14SEF");
    /// <summary>
    /// 未知のドキュメントサイズ委を意味する。厳格でない伝送機器で実装を落とさないために用意されている。
    /// </summary>
    public readonly static DocumentSize NotSpecified = new DocumentSize("NotSpecified");

    /// <summary>
    /// The stored text is the job flow's size name, such as "ISO-A4SEF" or "NA-8.5x11SEF", which
    /// can differ from the field name.
    /// </summary>
    private readonly string value;

    private DocumentSize(string value) {
      this.value = value;
    }

    public override string ToString() {
      return this.value;
    }

    /// <summary>
    /// ToString returns this same text.
    /// </summary>
    internal string JobFlowValue {
      get {
        return this.value;
      }
    }
  }
}

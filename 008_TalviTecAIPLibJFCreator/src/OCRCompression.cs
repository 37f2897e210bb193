/*
 * Gives the three stain-removal settings as fixed shared instances whose lowercase strings are
 * returned by ToString and by the internal JobFlowValue. The private constructor allows no other
 * values.
 */
namespace TalviTec.AIP.Lib.JFCreator
{
  /// <summary>
  /// 原稿の汚れ除去設定 
  /// </summary>
  public class OCRCompression {

    /// <summary>
    /// 汚れを検出して除去する
    /// </summary>
    public readonly static OCRCompression System = new OCRCompression("system");
    /// <summary>
    /// 汚れを検出しない
    /// </summary>
    public readonly static OCRCompression None = new OCRCompression("none");
    /// <summary>
    /// システムデフォルトによる
    /// </summary>
    public readonly static OCRCompression Default = new OCRCompression("default");

    private readonly string value;

    private OCRCompression(string value)
    {
      this.value = value;
    }

    public override string ToString()
    {
      return this.value;
    }

    internal string JobFlowValue {
      get {
        return this.value;
      }
    }
  }
}

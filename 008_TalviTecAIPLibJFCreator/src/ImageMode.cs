/*
 * Lists the four image-mode values a job flow accepts as shared instances, and the private
 * constructor stops new ones from being made. Each instance's string is returned both by ToString
 * and by the internal JobFlowValue.
 */
namespace TalviTec.AIP.Lib.JFCreator {
  /// <summary>
  /// ジョブフローで規定される画像モード
  /// </summary>
  public class ImageMode {

    /// <summary>
    /// 文字用設定
    /// </summary>
    public readonly static ImageMode Text = new ImageMode("Text");
    /// <summary>
    /// 網点用設定
    /// </summary>
    public readonly static ImageMode Halftone = new ImageMode("Halftone");
    /// <summary>
    /// 文字&amp;網点用設定
    /// </summary>
    public readonly static ImageMode Mixed = new ImageMode("Mixed");
    /// <summary>
    /// IITにより判別
    /// </summary>
    public readonly static ImageMode Default = new ImageMode("Default");

    private readonly string value;

    private ImageMode(string value) {
      this.value = value;
    }

    public override string ToString() {
      return this.value;
    }

    internal string JobFlowValue {
      get {
        return this.value;
      }
    }
  }
}

/*
 * Offers exactly two feed-direction values, Top and Left, as shared instances whose string is
 * exposed through ToString and the internal JobFlowValue. The private constructor prevents any
 * other values.
 */
namespace TalviTec.AIP.Lib.JFCreator {
  /// <summary>
  /// ジョブフローで規定される原稿送り方向
  /// </summary>
  public class HeadPosition {
    /// <summary>
    /// 上向き
    /// </summary>
    public readonly static HeadPosition Top = new HeadPosition("Top");
    /// <summary>
    /// 左向き
    /// </summary>
    public readonly static HeadPosition Left = new HeadPosition("Left");

    private readonly string value;

    private HeadPosition(string value) {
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

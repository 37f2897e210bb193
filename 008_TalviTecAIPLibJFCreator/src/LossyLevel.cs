/*
 * Represents lossy compression quality as five numeric levels plus Default, each a fixed shared
 * instance whose string is what ToString yields.
 */
namespace TalviTec.AIP.Lib.JFCreator {
  /// <summary>
  /// ジョブフローに規定される多値レイヤでの非可逆圧縮の品質レベルを表します。
  /// 使用できるインスタンスは、クラスが持つ各フィールド(まとまり)に限られます。
  /// </summary>
  public class LossyLevel {
    private string level;
    /// <summary>
    /// デフォルト値
    /// </summary>
    public static readonly LossyLevel Default = new LossyLevel("Default");
    /// <summary>
    /// 100 の値
    /// </summary>
    public static readonly LossyLevel L100 = new LossyLevel("100");
    public static readonly LossyLevel L70 = new LossyLevel("70");
    public static readonly LossyLevel L50 = new LossyLevel("50");
    public static readonly LossyLevel L30 = new LossyLevel("30");
    public static readonly LossyLevel L0 = new LossyLevel("0");

    /// <summary>
    /// スタティックファクトリメソッド
    /// </summary>
    /// <param name="l">品質を表す整数</param>
    /// <returns>圧縮率レベル</returns>
    /// <remarks>このメソッドは、ジョブフロー用のメソッドの引数として直接使用しないでください。</remarks>
    public static LossyLevel ValueOf(int l) {
      // Checked from high to low: 95 gives L100, 75 gives L70, 45 gives L50 and 25 gives L30. 20,
      // or any negative value, gives L0. Default is never returned here.
      if (l > 80) {
        return LossyLevel.L100;
      }
      else if (l > 60) {
        return LossyLevel.L70;
      }
      else if (l > 40) {
        return LossyLevel.L50;
      }
      else if (l > 20) {
        return LossyLevel.L30;
      }
      else{
        return LossyLevel.L0;
      }
    }

    private LossyLevel(string level) {
      this.level = level;
    }

    public override string ToString() {
      return this.level;
    }
  }
}

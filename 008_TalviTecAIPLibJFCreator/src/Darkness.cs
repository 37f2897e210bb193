/*
 * Models image darkness as seven fixed levels plus Default, each holding the signed number string
 * written to the job flow. ValueOf snaps any integer to a band, but it never returns Default, so
 * Default must be chosen directly.
 */
namespace TalviTec.AIP.Lib.JFCreator {
  /// <summary>
  /// 画像の明るさ
  /// </summary>
  public class Darkness {

    /// <summary>
    /// デフォルト値
    /// </summary>
    public readonly static Darkness Default = new Darkness("Default");
    /// <summary>
    /// 100 の値
    /// </summary>
    public readonly static Darkness D100 = new Darkness("100");
    /// <summary>
    /// 60 の値
    /// </summary>
    public readonly static Darkness D60 = new Darkness("60");
    /// <summary>
    /// 30 の値
    /// </summary>
    public readonly static Darkness D30 = new Darkness("30");
    /// <summary>
    /// 標準
    /// </summary>
    public readonly static Darkness Medium = new Darkness("0");
    /// <summary>
    /// -30 の値
    /// </summary>
    public readonly static Darkness L30 = new Darkness("-30");
    /// <summary>
    /// -60 の値
    /// </summary>
    public readonly static Darkness L60 = new Darkness("-60");
    /// <summary>
    /// -100 の値
    /// </summary>
    public readonly static Darkness L100 = new Darkness("-100");

    private string value;

    /// <summary>
    /// スタティックファクトリメソッド
    /// </summary>
    /// <param name="d">-100から+100までの整数</param>
    /// <returns>明るさレベル</returns>
    /// <remarks>このメソッドは、ジョブフロー用のメソッドの引数として直接使用しないでください。</remarks>
    public static Darkness ValueOf(int d) {
      // Bands are checked from the top down and the first match wins: 90 gives D100, 50 gives D60,
      // 20 gives D30, and 0, 15 or -15 give Medium. Values outside the documented -100 to 100
      // range still land in D100 or L100.
      if (d > 80) {
        return Darkness.D100;
      }
      else if(d > 45) {
        return Darkness.D60;
      }
      else if(d > 15) {
        return Darkness.D30;
      }
      else if(d >= -15) {
        return Darkness.Medium;
      }
      else if(d >= -45) {
        return Darkness.L30;
      }
      else if(d >= -80) {
        return Darkness.L60;
      }
      else {
        return Darkness.L100;
      }
    }
    private Darkness(string value) {
      this.value = value;
    }

    public override string ToString() {
      return this.value;
    }
  }
}

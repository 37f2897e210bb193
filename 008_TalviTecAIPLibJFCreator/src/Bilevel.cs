/*
 * Models the bilevel-layer compression setting as a closed set of shared instances, each carrying
 * the string that ToString returns for the job flow. The private constructor stops callers from
 * making new values, so instances can be compared by reference. ValueOf maps a text value onto one
 * of these instances.
 */
using System;

namespace TalviTec.AIP.Lib.JFCreator {
  /// <summary>
  /// ジョブフローに規定される2値レイヤでの圧縮方式を表します。
  /// 使用できるインスタンスは、クラスが持つ各フィールド(まとまり)に限られます。
  /// </summary>
  public class Bilevel {

    /// <summary>
    /// 値が指定されていません。デフォルトが使用されます。
    /// </summary>
    public static readonly Bilevel Default = new Bilevel("Default");
    /// <summary>
    /// 自動判別。
    /// </summary>
    public static readonly Bilevel Auto  = new Bilevel("Auto");
    /// <summary>
    /// MH.モード。2値文書のみの使用になります。
    /// </summary>
    public static readonly Bilevel MH = new Bilevel("MH");
    /// <summary>
    /// MMR。2値文書のみの使用になります。標準の圧縮モードです。
    /// </summary>
    public static readonly Bilevel MMR = new Bilevel("MMR");
    /// <summary>
    /// JBIG2 ランダムアクセス。2値文書のみの使用になります。
    /// </summary>
    public static readonly Bilevel JBIG2A = new Bilevel("JBIG2A");
    /// <summary>
    /// JBIG2 順次アクセス。2値文書のみの使用になります。
    /// </summary>
    public static readonly Bilevel JBIG2H = new Bilevel("JBIG2H");

    /// <summary>
    /// Text written to the job flow. It is set once by the constructor and returned unchanged by
    /// ToString.
    /// </summary>
    private string method;

    /// <summary>
    /// スタティックファクトリメソッド
    /// </summary>
    /// <param name="method">VES_Compression_Bilevelの値の文字列表現</param>
    /// <returns>指定された文字列によって値が決定されたインスタンス</returns>
    /// <remarks>このメソッドは、ジョブフロー用のメソッドの引数として直接使用しないでください。</remarks>
    public static Bilevel ValueOf(string method) {
      // Trimming and lowercasing make matching ignore case and surrounding spaces: " MMR " becomes
      // "mmr" and returns MMR. A null argument throws at Trim.
      string m = method.Trim().ToLower();
      if (m == "default") {
        return Bilevel.Default;
      }
      else if (m == "mh") {
        return Bilevel.MH;
      }
      else if (m == "mmr") {
        return Bilevel.MMR;
      }
      else if (m == "jbig2a") {
        return Bilevel.JBIG2A;
      }
      else if (m == "jbig2h") {
        return Bilevel.JBIG2H;
      }
      else {
        // Any text not matched above falls through to Auto, including "auto" itself and the empty
        // string.
        return Bilevel.Auto;
      }
    }

    private Bilevel(string method) {
      this.method = method;
    }

    public override string ToString() {
      return this.method;
    }
  }
}

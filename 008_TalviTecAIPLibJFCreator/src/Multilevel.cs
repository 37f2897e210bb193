/*
 * Represents the multilevel-layer compression choice as three fixed instances, Default, JPEG and
 * FLATE_JPEG, whose strings ToString returns. The private constructor keeps the set closed.
 */
using System;

namespace TalviTec.AIP.Lib.JFCreator {
  /// <summary>
  /// ジョブフローに規定される多値レイヤでの圧縮方式を表します。
  /// 使用できるインスタンスは、クラスが持つ各フィールド(まとまり)に限られます。
  /// </summary>
  public class Multilevel {
    /// <summary>
    /// 値が指定されていません。デフォルトが使用されます。
    /// </summary>
    public static readonly Multilevel Default = new Multilevel("Default");
    /// <summary>
    /// JPEG圧縮手段によって圧縮します。
    /// </summary>
    public static readonly Multilevel JPEG = new Multilevel("JPEG");
    /// <summary>
    /// FLATE、および異なるカラー画像モードの領域で、JPEG圧縮手段を使用します。
    /// </summary>
    public static readonly Multilevel FLATE_JPEG = new Multilevel("FLATE_JPEG");

    private string method;

    /// <summary>
    /// スタティックファクトリメソッド。
    /// </summary>
    /// <param name="method">VES_Compression_MultiLevelPerFaceの値の文字列表現</param>
    /// <returns>指定された文字列によって値が決定されたインスタンス</returns>
    /// <remarks>このメソッドは、ジョブフロー用のメソッドの引数として直接使用しないでください。</remarks>
    public static Multilevel ValueOf(string method) {
      // Input is trimmed and lowercased before matching, so "JPEG " yields JPEG and "Flate_Jpeg"
      // yields FLATE_JPEG. Any other text, the empty string included, gives Default, and null
      // throws at Trim.
      string m = method.Trim().ToLower();
      if (m == "jpeg") {
        return Multilevel.JPEG;
      }
      else if (m == "flate_jpeg") {
        return Multilevel.FLATE_JPEG;
      }
      else {
        return Multilevel.Default;
      }
    }

    private Multilevel(string method) {
      this.method = method;
    }

    public override string ToString() {
      return this.method;
    }
  }
}

using System;

namespace TalviTec.AIP.Lib.JFCreator {
  /// <summary>
  /// 片面／両面のモードを指示する。 
  /// </summary>
  /// <remarks>その意味するとことは、
  /// String|OrientationX　|OrientationY　|
  /// String|Simplex　　　　片面　　／片面　|
  /// String|Duplex　　　　//　　／左右　　|
  /// String|Tumble　　　　//　　／上下　　|
  /// </remarks>
  public class Duplex {
    /// <summary>
    /// 片面読
    /// </summary>
    public readonly static Duplex Simplex = new Duplex("Simplex");
    /// <summary>
    /// 両面読
    /// </summary>
    public readonly static Duplex duplex = new Duplex("Duplex");
    /// <summary>
    /// 両面読 天とじ
    /// </summary>
    public readonly static Duplex Tumble = new Duplex("Tumble");
    /// <summary>
    /// 複合機でデフォルトのModeのTemplateで対応して
    /// default:Simplex
    /// </summary>
    public readonly static Duplex Default = new Duplex("Default");

    /// <summary>
    /// The field for two-sided reading is the lowercase duplex, because a member named Duplex would
    /// clash with the class name.
    /// </summary>
    private readonly string value;

    private Duplex(string value) {
      this.value = value;
    }

    public override string ToString() {
      return this.value;
    }

    /// <summary>
    /// The Pascal-case text, such as "Tumble", is what is written into the job flow.
    /// </summary>
    internal string JobFlowValue {
      get {
        return this.value;
      }
    }
  }
}

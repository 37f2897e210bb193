/*
 * Exception raised when a device's SJFI version is too old for the job flow builder.
 */
using System;

namespace TalviTec.AIP.Lib.JFCreator {
  public class UnsupportedSJFIException : ApplicationException {
    public UnsupportedSJFIException(string msg) : base(msg) { }
    public UnsupportedSJFIException(string msg, Exception innerEx)
      : base(msg, innerEx) { }
  }
}

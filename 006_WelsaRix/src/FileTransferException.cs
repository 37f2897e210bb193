/*
 * Application exception raised when expected transferred files are missing, with an optional inner
 * cause.
 */
using System;
using System.Web.Services.Protocols;

public class FileTransferException : ApplicationException
{
    public FileTransferException(string msg) : base(msg) { }
    public FileTransferException(string msg, Exception innerEx) : base(msg, innerEx) { }

}

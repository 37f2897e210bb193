using System;
using System.Collections.Specialized;
using System.IO;
using TalviTec.AIP.Lib.DevCapDB;
using TalviTec.AIP.Lib.JFCreator;

/// <summary>
/// Example: writes a job flow for the device that a User-Agent names.
/// JFCreatorExample "USER-AGENT" OUTPUT [--service URL] [--ftp FTP-URL PHYSICAL-PATH]
/// Without --ftp it writes a ScanInvokeSwA flow, with it a ScanFileTransferInvoke flow.
/// </summary>
class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: JFCreatorExample \"USER-AGENT\" OUTPUT [--service URL] [--ftp FTP-URL PHYSICAL-PATH]");
            return 2;
        }
        string service = "http://127.0.0.1:8080/AP4/";
        string ftpUrl = null, ftpPath = null;
        for (int i = 2; i < args.Length; i++)
        {
            if (args[i] == "--service") service = args[++i];
            else if (args[i] == "--ftp") { ftpUrl = args[++i]; ftpPath = args[++i]; }
        }

        NameValueCollection headers = new NameValueCollection();
        headers.Add("User-Agent", args[0]);
        DeviceInfo device = DeviceDataManager.GetDeviceInfo(headers);
        FileFormat format = FileFormat.TIFF_Multi;
        string userString = "ScanDocument\n" + format;

        // The flow is built in memory first, so a flow that throws leaves no file behind.
        MemoryStream output = new MemoryStream();
        if (ftpUrl == null)
        {
            ScanInvokeSwA flow = new ScanInvokeSwA(device, new InvokeSwARequiredParameter(format, "1", service, "1", false, null));
            flow.UserString = userString;
            flow.WriteTo(output);
        }
        else
        {
            ScanFileTransferInvoke flow = new ScanFileTransferInvoke(device, new FileTransferInvokeRequiredParameter(format, "1", ftpUrl, ftpPath, service, "1", false, null));
            flow.UserString = userString;
            flow.WriteTo(output);
        }
        File.WriteAllBytes(args[1], output.ToArray());
        Console.WriteLine("Job flow for SJFI " + device.SJFI + " written to " + args[1]);
        return 0;
    }
}

// Stand-in for the multifunction printer (MFP): runs a job flow as the device does. It takes the
// flow from a URL (fetched with the device's browser User-Agent, in the session the URL carries)
// or from a file, "scans" by taking the given TIFF files as the scanned pages, puts them on the
// FTP server when the flow distributes by FTP (the FTP server is a local folder: --ftp-root), then
// sends the flow's Invoke request to its target, with the scan as a SOAP attachment
// (multipart/related) when the flow attaches it, and, when the flow came from the site, follows
// its Return-Path.
//   Mfp FLOW-URL-OR-FILE TIFF [TIFF ...] [--user-agent UA] [--ftp-root DIR]
using System.Net.Http.Headers;
using System.Text;
using System.Xml.Linq;

XNamespace jt = "http://www.talvitec.co.jp/2003/12/ssm/jobTemplate";
string userAgent = "FX-EWB/5.0 (PCode:1006;JFI:3.0.11;IPAddr:127.0.0.1;DConf:33)";
string ftpRoot = "/tmp/welsarix/ftp";
List<string> files = new();
for (int i = 1; i < args.Length; i++)
{
    if (args[i] == "--user-agent") userAgent = args[++i];
    else if (args[i] == "--ftp-root") ftpRoot = args[++i];
    else files.Add(args[i]);
}
if (args.Length < 2 || files.Count == 0)
{
    Console.Error.WriteLine("usage: Mfp FLOW-URL-OR-FILE TIFF [TIFF ...] [--user-agent UA] [--ftp-root DIR]");
    return 2;
}

using HttpClient http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = true });
http.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", userAgent);
http.Timeout = TimeSpan.FromMinutes(3);

string flowText;
Uri returnPath = null;
if (Uri.TryCreate(args[0], UriKind.Absolute, out Uri flowUrl) && flowUrl.Scheme.StartsWith("http"))
{
    HttpResponseMessage flowResponse = await http.GetAsync(flowUrl);
    flowText = await flowResponse.Content.ReadAsStringAsync();
    if (flowResponse.Headers.TryGetValues("Return-Path", out IEnumerable<string> paths))
        returnPath = new Uri(flowResponse.RequestMessage.RequestUri, paths.First());
    Console.WriteLine("Job flow from " + flowResponse.RequestMessage.RequestUri + " (" + flowResponse.Content.Headers.ContentType + ")");
}
else
{
    flowText = File.ReadAllText(args[0]);
}

XDocument flow = XDocument.Parse(flowText);
XElement scanner = flow.Descendants(jt + "Scanner").FirstOrDefault();
if (scanner != null)
    Console.WriteLine("Scan: " + string.Join(", ", scanner.Elements().Select(e => e.Name.LocalName + "=" + e.Value.Trim())));

// The format of the scanned document decides the attachment's content type.
string ContentType(XElement serialization)
{
    string format = serialization?.Element(jt + "Format")?.Value.Trim() ?? "TIFF/Multi";
    return format switch
    {
        "PDF" => "application/pdf",
        "DocuWorks" => "application/vnd.talvitec.docuworks",
        "XPS" => "application/vnd.ms-xpsdocument",
        "JFIF" => "image/jpeg",
        _ => "image/tiff",
    };
}
bool SinglePage(XElement serialization) => (serialization?.Element(jt + "Format")?.Value.Trim() ?? "") is "TIFF/Single" or "NotSpecified";

XElement distribute = flow.Descendants(jt + "Distribute").FirstOrDefault();
if (distribute != null)
{
    // FTP: the repository URL's path below the server names a folder under the FTP root.
    XElement transfer = distribute.Descendants(jt + "FileTransfer").First();
    Uri repository = new Uri(transfer.Element(jt + "Repository").Value.Trim());
    string folder = Path.Combine(ftpRoot, Uri.UnescapeDataString(repository.AbsolutePath).Trim('/'));
    string name = transfer.Element(jt + "DocumentName")?.Value.Trim() ?? "ScanDocument";
    if (SinglePage(distribute.Element(jt + "Serialization")))
    {
        folder = Path.Combine(folder, name);
        Directory.CreateDirectory(folder);
        for (int i = 0; i < files.Count; i++) File.Copy(files[i], Path.Combine(folder, $"{name}{i + 1:D3}.tif"), true);
    }
    else
    {
        Directory.CreateDirectory(folder);
        File.Copy(files[0], Path.Combine(folder, name), true);
    }
    Console.WriteLine("FTP: " + files.Count + " file(s) put on " + repository + " (" + folder + ")");
}

XElement invoke = flow.Descendants(jt + "Invoke").FirstOrDefault();
if (invoke != null)
{
    string target = invoke.Element(jt + "Profile").Element(jt + "Target").Value.Trim();
    XElement request = invoke.Element(jt + "Request");
    string action = request.Element(jt + "SoapAction")?.Value.Trim() ?? "";
    string envelope = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + request.Element(jt + "Prototype").Element(jt + "Message").Elements().First().ToString(SaveOptions.DisableFormatting);
    XElement attachment = request.Element(jt + "Prototype").Element(jt + "Attachment");
    HttpContent content;
    if (attachment == null)
    {
        content = new StringContent(envelope, Encoding.UTF8, "text/xml");
    }
    else
    {
        // SOAP with attachments: the envelope is the root part, each scanned file a part of its own.
        string boundary = "MIMEBoundary" + Guid.NewGuid().ToString("N");
        MemoryStream body = new MemoryStream();
        void Write(string text) => body.Write(Encoding.UTF8.GetBytes(text));
        Write($"\r\n--{boundary}\r\nContent-Type: text/xml; charset=utf-8\r\nContent-ID: <rootpart>\r\n\r\n{envelope}\r\n");
        string type = ContentType(attachment.Element(jt + "Serialization"));
        for (int i = 0; i < files.Count; i++)
        {
            Write($"--{boundary}\r\nContent-Type: {type}\r\nContent-ID: <scan{i + 1}>\r\nContent-Transfer-Encoding: binary\r\n\r\n");
            body.Write(File.ReadAllBytes(files[i]));
            Write("\r\n");
        }
        Write($"--{boundary}--\r\n");
        content = new ByteArrayContent(body.ToArray());
        content.Headers.TryAddWithoutValidation("Content-Type", $"multipart/related; type=\"text/xml\"; start=\"<rootpart>\"; boundary=\"{boundary}\"");
    }
    HttpRequestMessage call = new HttpRequestMessage(HttpMethod.Post, target) { Content = content };
    call.Headers.TryAddWithoutValidation("SOAPAction", "\"" + action + "\"");
    XElement auth = request.Element(jt + "AuthInfo");
    if (auth?.Element(jt + "Method")?.Value.Trim() == "Rfc2617")
        call.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(auth.Element(jt + "OperatorName").Value + ":" + auth.Element(jt + "Password").Value)));
    HttpResponseMessage answer = await http.SendAsync(call);
    string answerText = await answer.Content.ReadAsStringAsync();
    Console.WriteLine("Invoke " + target + ": " + (int)answer.StatusCode);
    if (!answer.IsSuccessStatusCode) Console.WriteLine(answerText);
    if (!answer.IsSuccessStatusCode) return 1;
}

if (returnPath != null)
{
    HttpResponseMessage back = await http.GetAsync(returnPath);
    Console.WriteLine("Return-Path " + back.RequestMessage.RequestUri + ": " + (int)back.StatusCode);
    Console.WriteLine(await back.Content.ReadAsStringAsync());
}
return 0;

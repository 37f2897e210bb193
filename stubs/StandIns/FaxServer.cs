// Stand-in for the fax server's web services, on the same PostgreSQL data as the SQL Server
// stand-in: wfApi (asmx style, http://welsarixserver/services/), wfDispatcher (WCF
// basicHttpBinding: Send, the one operation of 006's FXDIS contract that the program calls) and
// deliveryPage.aspx, whose page renderer is not rebuilt: it answers a blank PNG of the asked width.
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using Npgsql;
using SoapCore;

[ServiceContract(Namespace = "http://welsarixserver/services/")]
public interface IWfApi
{
    [OperationContract(Action = "http://welsarixserver/services/AuthenticateUser")]
    long AuthenticateUser(string user, string password);

    [OperationContract(Action = "http://welsarixserver/services/GetMessageDetails")]
    string GetMessageDetails(string msgID);

    [OperationContract(Action = "http://welsarixserver/services/DownloadMessageByte")]
    string DownloadMessageByte(string msgID, int docIndex, string fileType, int pageNo, out byte[] fileBytes);
}

[ServiceContract(Name = "wfDispatcher", Namespace = "http://tempuri.org/")]
public interface IWfDispatcher
{
    [OperationContract] string Send(string userID, string senderName, string senderCompName, string subject, string note, string billingCode, int priority, string scheduleDate, bool isOnHold, bool mss, bool msf, bool useDefaultNotify, bool useDefaultCP, OBDocument[] documents, OBRecipient[] recipients, TrackRec[] trackings);
}

static class Contracts { public const string Msg = "http://schemas.datacontract.org/2004/07/GARTEVIO3.Entity.Msg"; }

[DataContract(Namespace = Contracts.Msg), KnownType(typeof(TrackRec))]
public class TrackCfg { [DataMember] public string DisplayLabel; }
[DataContract(Namespace = Contracts.Msg)]
public class TrackRec : TrackCfg
{
    [DataMember] public int DictValueID; [DataMember] public long MessageID; [DataMember] public long TrackRecID;
    [DataMember] public string TrackValue; [DataMember] public long UserID;
}
[DataContract(Namespace = Contracts.Msg)] public enum DocTypes { [EnumMember] CoverPage = 0, [EnumMember] MergeDocument = 1 }
[DataContract(Namespace = Contracts.Msg)]
public class OBDocument
{
    [DataMember] public string AttachSourcePath; [DataMember] public DocTypes DocType; [DataMember] public long DocumentID;
    [DataMember] public byte[] FileBytes; [DataMember] public string FileName; [DataMember] public bool IsMerge;
}
[DataContract(Namespace = Contracts.Msg)]
public class OBRecipient
{
    [DataMember] public int AddressType; [DataMember] public string CanonicalAddr; [DataMember] public string CompanyName;
    [DataMember] public int ContactTypeID; [DataMember] public string DisplayAddr; [DataMember] public bool IsRRFOn;
    [DataMember] public bool IsRRSOn; [DataMember] public string Name; [DataMember] public OBNotify[] NotifyList;
}
[DataContract(Namespace = Contracts.Msg)]
public class OBNotify { [DataMember] public int AddressTypeID; [DataMember] public string CanonicalAddress; [DataMember] public string DisplayAddress; }

class FaxServer : IWfApi, IWfDispatcher
{
    public const string Database = "Host=127.0.0.1;Port=5432;Username=welsarix;Password=welsarix;Database=gartevio";
    // The transaction status names the fax server shows for a message; Send stores 5, or 19 for a held fax.
    static readonly Dictionary<int, string> Statuses = new()
    {
        [0] = "Completed", [1] = "Failed", [2] = "Blocked", [3] = "Processing", [4] = "Re-Attempting", [5] = "In Queue",
        [6] = "In Schedule", [7] = "Sending", [8] = "Receiving", [9] = "Rendering", [19] = "On Hold - Message",
    };

    public static void Map(WebApplication app)
    {
        ((IApplicationBuilder)app).UseSoapEndpoint<IWfApi>("/wfApi.asmx", new SoapEncoderOptions(), SoapSerializer.XmlSerializer);
        ((IApplicationBuilder)app).UseSoapEndpoint<IWfDispatcher>("/wfDispatcher.svc", new SoapEncoderOptions(), SoapSerializer.DataContractSerializer);
        app.MapGet("/deliveryPage.aspx", (int id, int page, int width) =>
        {
            object found = Scalar("SELECT 1 FROM dbo.fxtb_Messages m WHERE m.xMessageID = @id AND @page >= 0 AND @page < COALESCE(dbo.fxfn_Msg_TopXsactPageCount_get(m.xMessageID), 0)", ("id", id), ("page", page));
            return found == null ? Results.NotFound() : Results.Bytes(BlankPng(Math.Clamp(width, 1, 4000), Math.Clamp(width * 1414 / 1000, 1, 6000)), "image/png");
        });
    }

    static object Scalar(string sql, params (string, object)[] values)
    {
        using NpgsqlConnection c = new NpgsqlConnection(Database);
        c.Open();
        using NpgsqlCommand command = new NpgsqlCommand(sql, c);
        foreach ((string name, object value) in values) command.Parameters.AddWithValue(name, value ?? DBNull.Value);
        object result = command.ExecuteScalar();
        return result is DBNull ? null : result;
    }

    public long AuthenticateUser(string user, string password) =>
        (long?)Scalar("SELECT xUserID FROM dbo.fxtb_Users WHERE xUserName = @u AND xPassword = @p", ("u", user ?? ""), ("p", password ?? "")) ?? 0;

    public string GetMessageDetails(string msgID)
    {
        using NpgsqlConnection c = new NpgsqlConnection(Database);
        c.Open();
        using NpgsqlCommand command = new NpgsqlCommand(@"SELECT m.xMsgNo, t.xTransactStatus, m.xSubject, m.xCrDate,
              dbo.fxfn_XmitPageCount_get_byXsact(t.xMsgTransactID), dbo.fxfn_XmitRemoteCSID_get_byXsact(t.xMsgTransactID),
              (SELECT string_agg(xBarcodeValue, ', ') FROM dbo.fxtb_messages_barcodes b WHERE b.xMessageID = m.xMessageID),
              dbo.fxfn_Msg_Tracking_Concat(m.xMessageID)
            FROM dbo.fxtb_Messages m LEFT JOIN dbo.fxtb_Messages_Transacts t ON t.xMsgTransactID = dbo.fxfn_Msg_TopXsact_get(m.xMessageID)
            WHERE m.xMessageID = @id", c);
        command.Parameters.AddWithValue("id", long.TryParse(msgID, out long id) ? id : -1);
        using NpgsqlDataReader r = command.ExecuteReader();
        if (!r.Read()) return "";
        string Text(int i) => r.IsDBNull(i) ? "" : Convert.ToString(r.GetValue(i), System.Globalization.CultureInfo.InvariantCulture);
        string status = r.IsDBNull(1) ? "" : Statuses.TryGetValue(r.GetInt32(1), out string name) ? name : r.GetInt32(1).ToString();
        return new XElement("Message",
            new XElement("MessageNo", Text(0)), new XElement("Status", status), new XElement("Subject", Text(2)),
            new XElement("CreatedDate", r.GetDateTime(3).ToString("yyyy-MM-dd HH:mm:ss")), new XElement("PageCount", r.IsDBNull(4) ? "0" : Text(4)),
            new XElement("RemoteCSID", Text(5)), new XElement("BarCodes", Text(6)), new XElement("Tracking", Text(7))).ToString(SaveOptions.DisableFormatting);
    }

    public string DownloadMessageByte(string msgID, int docIndex, string fileType, int pageNo, out byte[] fileBytes)
    {
        fileBytes = (byte[])Scalar(@"SELECT d.xFileBytes FROM dbo.fxtb_Messages_Docs md JOIN dbo.fxtb_Documents d ON d.xDocumentID = md.xDocumentID
            WHERE md.xMessageID = @id AND d.xFileBytes IS NOT NULL ORDER BY md.xDocSeq LIMIT 1", ("id", long.TryParse(msgID, out long id) ? id : -1));
        return fileBytes == null ? "Message " + msgID + " has no document to download." : "";
    }

    public string Send(string userID, string senderName, string senderCompName, string subject, string note, string billingCode, int priority, string scheduleDate, bool isOnHold, bool mss, bool msf, bool useDefaultNotify, bool useDefaultCP, OBDocument[] documents, OBRecipient[] recipients, TrackRec[] trackings)
    {
        using NpgsqlConnection c = new NpgsqlConnection(Database);
        c.Open();
        using NpgsqlTransaction tx = c.BeginTransaction();
        object Run(string sql, params (string, object)[] values)
        {
            using NpgsqlCommand command = new NpgsqlCommand(sql, c, tx);
            foreach ((string name, object value) in values) command.Parameters.AddWithValue(name, value ?? DBNull.Value);
            return command.ExecuteScalar();
        }
        long user = long.Parse(userID);
        DateTime? schedule = DateTime.TryParse(scheduleDate, out DateTime d) ? d : null;
        long id = (long)Run(@"INSERT INTO dbo.fxtb_Messages (xMsgTypeID, xUserID, xDomainID, xScheduleDate, xSubject, xNote, xSenderName, xSenderCompName,
              xBillingCode, xPriority, xIsOnHold, xNotifyOnSuccess, xNotifyOnFail)
            VALUES (1, @u, dbo.fxfn_DomainID_get(@u), @s, @subject, @note, @name, @comp, @billing, @priority, @hold, @mss, @msf) RETURNING xMessageID",
            ("u", user), ("s", schedule), ("subject", subject), ("note", note), ("name", senderName), ("comp", senderCompName),
            ("billing", billingCode), ("priority", priority), ("hold", isOnHold), ("mss", mss), ("msf", msf));
        Run("UPDATE dbo.fxtb_Messages SET xMsgNo = xMessageID WHERE xMessageID = @id", ("id", id));
        int seq = 1;
        foreach (OBRecipient r in recipients ?? new OBRecipient[0])
        {
            long transact = (long)Run(@"INSERT INTO dbo.fxtb_Messages_Transacts (xMessageID, xMsgTransactSeq, xTransactStatus, xTransactAsTypeID,
                  xRecpCompName, xRecpName, xMsgDisplayAddr, xAddressTypeID, xFaxDialString)
                VALUES (@id, @seq, @status, 1, @comp, @name, @addr, @type, @dial) RETURNING xMsgTransactID",
                ("id", id), ("seq", seq++), ("status", isOnHold ? 19 : 5), ("comp", r.CompanyName), ("name", r.Name),
                ("addr", r.DisplayAddr), ("type", r.AddressType), ("dial", r.CanonicalAddr));
            foreach (OBNotify n in r.NotifyList ?? new OBNotify[0])
                Run("INSERT INTO dbo.fxtb_Messages_Transacts_Notify VALUES (@t, @type, @addr)", ("t", transact), ("type", n.AddressTypeID), ("addr", n.DisplayAddress));
        }
        int docSeq = 1;
        foreach (OBDocument doc in documents ?? new OBDocument[0])
        {
            // A document sent without its bytes is read from its path, which the site shares with this host.
            long documentID = doc.IsMerge ? doc.DocumentID : (long)Run(@"INSERT INTO dbo.fxtb_Documents (xDocTypeID, xUserID, xDomainID, xDocName, xFileBytes)
                VALUES (1, @u, dbo.fxfn_DomainID_get(@u), @name, @bytes) RETURNING xDocumentID", ("u", user), ("name", doc.FileName),
                ("bytes", doc.FileBytes ?? File.ReadAllBytes(doc.AttachSourcePath)));
            Run("INSERT INTO dbo.fxtb_Messages_Docs VALUES (@id, @doc, @seq, @merge)", ("id", id), ("doc", documentID), ("seq", docSeq++), ("merge", doc.IsMerge));
        }
        foreach (TrackRec t in trackings ?? new TrackRec[0])
            Run("INSERT INTO dbo.fxtb_Messages_Tracking VALUES (@id, @label, @value)", ("id", id), ("label", t.DisplayLabel), ("value", t.TrackValue ?? ""));
        tx.Commit();
        return id.ToString();
    }

    // A white PNG: greyscale, 8 bits, stored (uncompressed) deflate blocks.
    static byte[] BlankPng(int width, int height)
    {
        MemoryStream raw = new MemoryStream();
        byte[] row = new byte[width + 1];
        Array.Fill(row, (byte)255);
        row[0] = 0;
        for (int y = 0; y < height; y++) raw.Write(row);
        byte[] data = raw.ToArray();
        MemoryStream z = new MemoryStream();
        z.WriteByte(0x78); z.WriteByte(0x01);
        for (int at = 0; at < data.Length || at == 0; at += 65535)
        {
            int n = Math.Min(65535, data.Length - at);
            z.WriteByte((byte)(at + n >= data.Length ? 1 : 0));
            z.Write(BitConverter.GetBytes((ushort)n)); z.Write(BitConverter.GetBytes((ushort)~n));
            z.Write(data, at, n);
        }
        uint a = 1, b = 0;
        foreach (byte x in data) { a = (a + x) % 65521; b = (b + a) % 65521; }
        z.Write(BigEndian((b << 16) | a));
        MemoryStream png = new MemoryStream();
        png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
        Chunk(png, "IHDR", [.. BigEndian((uint)width), .. BigEndian((uint)height), 8, 0, 0, 0, 0]);
        Chunk(png, "IDAT", z.ToArray());
        Chunk(png, "IEND", []);
        return png.ToArray();
    }

    static byte[] BigEndian(uint v) => [(byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v];

    static void Chunk(Stream s, string type, byte[] data)
    {
        byte[] typed = [.. Encoding.ASCII.GetBytes(type), .. data];
        s.Write(BigEndian((uint)data.Length));
        s.Write(typed);
        uint crc = 0xFFFFFFFF;
        foreach (byte x in typed)
        {
            crc ^= x;
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
        }
        s.Write(BigEndian(~crc));
    }
}

/*
 * Submits faxes to WelsaRix and reads back their status. Each Send overload turns the caller's
 * recipient and attachment lists into OBRecipient and OBDocument arrays. It adds one tracking
 * record labelled TrackingKey and passes everything to a wfDispatcherClient opened for that call,
 * returning the message number it gives back. GetMsgNo asks wfApi for a message's details as XML
 * and copies the MessageNo and Status elements into a readable sentence. The overloads differ in
 * notification handling and in whether non-merge files go as bytes or as a path.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Web;

using WelsaRix.AP4.LORVALIN;
using FXDIS;
using TalviTec.AIP.Solution.WelsaRix.AP4.Print;

public class FXFax
{
    /// <summary>
    /// Returns a sentence, not the bare number. If either element is missing from the XML, its slot
    /// in the text stays empty; if one repeats, the last occurrence wins.
    /// </summary>
    public string GetMsgNo (string msgID)
    {
        string BroadcastMsgNo = string.Empty, Status = string.Empty;

        wfApi _wfApi = new wfApi();
        string messageDetails = _wfApi.GetMessageDetails(msgID);

        // Only one leading character is dropped. An empty reply throws here, because StartsWith
        // returns false on an empty string and Remove(0, 1) then needs a character that is not
        // there.
        if (!messageDetails.StartsWith("<"))
        {
            messageDetails = messageDetails.Remove(0, 1);
        }

        using (XmlReader XmlRead = XmlReader.Create(new StringReader(messageDetails)))
        {
            // The first Read puts the reader on the first node. Each branch of the loop then moves
            // forward, either by reading an element's content or by a plain Read, so the loop
            // reaches EOF.
            XmlRead.Read();
            while (!XmlRead.EOF)
            {
                switch (XmlRead.Name)
                {
                    case "MessageNo":
                        // ReadElementContentAsString moves the reader past the element, onto the
                        // node that follows it, so that node is not read past.
                        BroadcastMsgNo = XmlRead.ReadElementContentAsString();
                        break;
                    case "Status":
                        Status = XmlRead.ReadElementContentAsString();
                        break;
                    default:
                        XmlRead.Read();
                        break;
                }
            }
        }

        return String.Format("Message submitted to WelsaRix. Message No: {0} -- Status: {1}", BroadcastMsgNo, Status);
    }

    public string Send(string uid, string senderName, string senderCompany, string subject, string note, string billing, int priority, string schedule, bool onHold, bool mss, bool msf, bool defaultNotification, bool defaultCP, List<AttachDoc> documents, List<FXRecipient> recipients, string tracking)
    {
        string msgNumber = string.Empty;

        List<OBDocument> docs = new List<OBDocument>();
        List<OBRecipient> recip = new List<OBRecipient>();
        List<TrackRec> trackData = new List<TrackRec>();
        TrackRec trData = new TrackRec();
        trData.DisplayLabel = "TrackingKey";
        trData.TrackValue = tracking;
        trackData.Add(trData);
        
        foreach (FXRecipient re in recipients)
        {
            OBRecipient recipient = new OBRecipient();
            recipient.CanonicalAddr = recipient.DisplayAddr = re.RecipientFax;

            // IsRaw selects address type 9 and anything else gets 2; no other value is produced
            // here.
            if (re.IsRaw)
            {
                recipient.AddressType = 9;
            }
            else
            {
                recipient.AddressType = 2;
            }

            recipient.CompanyName = re.RecipientCompany;
            recipient.Name = re.RecipientName;
            recipient.ContactTypeID = 1;
            // Each recipient gets an empty array rather than a null, so this overload attaches no
            // per-recipient notify addresses.
            recipient.NotifyList = new OBNotify[0];
            recip.Add(recipient);
        }

        foreach (AttachDoc doc in documents)
        {
            OBDocument docTemp = new OBDocument();

            docTemp.FileName = doc.CoverPageName;
            docTemp.AttachSourcePath = doc.CoverPagePath;

            docTemp.IsMerge = doc.IsMergeDoc;

            if (docTemp.IsMerge)
            {
                docTemp.FileBytes = null;
                docTemp.DocType = DocTypes.MergeDocument;
                // CoverPageID must parse as a 64-bit integer. The default empty string, or any
                // non-numeric text, makes Convert.ToInt64 throw before anything is sent.
                docTemp.DocumentID = Convert.ToInt64(doc.CoverPageID);
            }
            else
            {
                using (FileStream FS = new FileStream(doc.CoverPagePath, FileMode.Open, FileAccess.Read))
                {
                    BinaryReader BR = new BinaryReader(FS);
                    // Convert.ToInt32 throws OverflowException for a file longer than int.MaxValue
                    // bytes. A path that does not exist fails earlier, in the FileStream
                    // constructor.
                    int fileLength = Convert.ToInt32(FS.Length);
                    docTemp.FileBytes = BR.ReadBytes(fileLength);
                    BR.Close();
                }
                // Once the bytes are loaded the source path is cleared, so the dispatcher receives
                // the content and not a location.
                docTemp.AttachSourcePath = string.Empty;
                docTemp.DocType = DocTypes.CoverPage;
            }
            docs.Add(docTemp);

        }

        // A new client is created for each call. If Send throws, the channel is aborted.
        wfDispatcherClient dispatch = new wfDispatcherClient();

        dispatch.Open();
        try
        {
            msgNumber = dispatch.Send(uid, senderName, senderCompany, subject, note, billing, priority, schedule, onHold, mss, msf, defaultNotification, defaultCP, docs.ToArray(), recip.ToArray(), trackData.ToArray());
            dispatch.Close();
        }
        catch
        {
            dispatch.Abort();
            throw;
        }

        return msgNumber;
    }

    /// <summary>
    /// Works like the first Send with two differences. A non-empty notifyEmail is attached to every
    /// recipient, and non-merge documents are sent by AttachSourcePath without any file being read.
    /// </summary>
    public string Send(string uid, string senderName, string senderCompany, string subject, string note, string billing, int priority, string schedule, bool onHold, bool mss, bool msf, bool defaultNotification, bool defaultCP, List<AttachDoc> documents, List<FXRecipient> recipients,  string tracking, string notifyEmail)
    {
        string msgNumber = string.Empty;

        List<OBDocument> docs = new List<OBDocument>();
        List<OBRecipient> recip = new List<OBRecipient>();
        List<TrackRec> trackData = new List<TrackRec>();
        TrackRec trData = new TrackRec();
        trData.DisplayLabel = "TrackingKey";
        trData.TrackValue = tracking;
        trackData.Add(trData);

        foreach (FXRecipient re in recipients)
        {
            OBRecipient recipient = new OBRecipient();
            recipient.CanonicalAddr = recipient.DisplayAddr = re.RecipientFax;

            if (re.IsRaw)
            {
                recipient.AddressType = 9;
            }
            else
            {
                recipient.AddressType = 2;
            }

            recipient.CompanyName = re.RecipientCompany;
            recipient.Name = re.RecipientName;

            // When notifyEmail is null or empty, neither the RRF/RRS flags nor NotifyList is
            // assigned, and they keep OBRecipient's own defaults. ContactTypeID is not set
            // anywhere in this overload.
            if (!string.IsNullOrEmpty(notifyEmail))
            {
                recipient.IsRRFOn = true;
                recipient.IsRRSOn = true;

                List<OBNotify> notifyList = new List<OBNotify>();
                OBNotify notify = new OBNotify();

                // Each recipient gets its own OBNotify object with address type 1, carrying the
                // same email in both address fields.
                notify.AddressTypeID = 1;
                notify.CanonicalAddress = notify.DisplayAddress = notifyEmail;

                notifyList.Add(notify);
                recipient.NotifyList = notifyList.ToArray();
            }            

            recip.Add(recipient);
        }

        foreach (AttachDoc doc in documents)
        {
            OBDocument docTemp = new OBDocument();

            docTemp.FileName = doc.CoverPageName;
            docTemp.AttachSourcePath = doc.CoverPagePath;
            docTemp.IsMerge = doc.IsMergeDoc;

            // Bytes stay null for every document, so a cover page travels only as the path kept in
            // AttachSourcePath, and no file is opened here.
            docTemp.FileBytes = null;

            if (docTemp.IsMerge)
            {
                docTemp.DocType = DocTypes.MergeDocument;
                docTemp.DocumentID = Convert.ToInt64(doc.CoverPageID);                
            }
            else
            {
                docTemp.DocType = DocTypes.CoverPage;
            }

            docs.Add(docTemp);
        }
        wfDispatcherClient dispatch = new wfDispatcherClient();

        dispatch.Open();
        try
        {
            msgNumber = dispatch.Send(uid, senderName, senderCompany, subject, note, billing, priority, schedule, onHold, mss, msf, defaultNotification, defaultCP, docs.ToArray(), recip.ToArray(), trackData.ToArray());
            dispatch.Close();
        }
        catch
        {
            dispatch.Abort();
            throw;
        }

        return msgNumber;
    }
}

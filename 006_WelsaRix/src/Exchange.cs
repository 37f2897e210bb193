using System;
using TalviTec.AIP.Solution.WelsaRix.AP4.Print;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Xml;
using System.IO;

/// <summary>
/// Summary description for Exchange
/// </summary>
public class Exchange
{
    public Exchange()
    {
    }

    /// <summary>
    /// Picks forms-based login or Negotiate/Basic credentials. Both paths run the same contact
    /// search and return the same list shape.
    /// </summary>
    public List<FXRecipient> LoadExContacts(string user, string pass, bool fbaEnabled, string url, string domain)
    {
        List<FXRecipient> res = new List<FXRecipient>();
        
        if(fbaEnabled)
            res = LoadContactsFBA(user, pass, domain, url);
        else
            res = LoadContactsNFBA(user, pass, domain, url);

        return res;
    }

    /// <summary>
    /// Logs in through the OWA forms page first so the session cookie lands in the shared
    /// container. The WebDAV SEARCH then sends that cookie.
    /// </summary>
    private List<FXRecipient> LoadContactsFBA(string user, string pass, string domain, string url)
    {
        bool error = false;
        List<FXRecipient> ret = new List<FXRecipient>();

        HttpWebRequest req = null;
        HttpWebResponse res = null;

        // Base URL plus user name plus a trailing slash, so url must end with "/". For example, a
        // base of .../exchange/ and user jdoe give .../exchange/jdoe/.
        string userMailbox = url + user + "/";

        string cdoUrl = url;
        string domainUrl = cdoUrl.Substring(0, cdoUrl.IndexOf("/", 8));
        string authUrl = domainUrl + @"/exchweb/bin/auth/owaauth.dll";

        string username = user;
        string password = pass;
        string _domain = domain;

        string xmlSearch = "";

        //Fill in the byte structures
        byte[] mailboxBytes = null;
        byte[] authBytes = null;
        //Set up streams. These are used to points to the resultant data stream, both in return from AUTH and information from Exchange.
        Stream snd = null;
        Stream stream = null;

        XmlDocument xmlDoc = null;
        XmlNodeList fnNode = null;
        XmlNodeList lnNode = null;
        XmlNodeList faxNode = null;
        XmlNodeList compNode = null;

        try
        {
            // Selects given name, surname, fax number and organisation from every folder under the
            // mailbox, limited to contacts that have a fax number.
            xmlSearch = "<?xml version=\"1.0\"?>"
                        + "<D:searchrequest xmlns:D = \"DAV:\" >"
                        + "<D:sql>"
                        + "SELECT \"urn:schemas:contacts:givenName\", \"urn:schemas:contacts:sn\", \"urn:schemas:contacts:facsimiletelephonenumber\", \"urn:schemas:contacts:o\" "
                        + " FROM SCOPE ('DEEP TRAVERSAL OF \"" + userMailbox + "\"')"
                        + "WHERE \"urn:schemas:contacts:facsimiletelephonenumber\" is not null"
                        + "</D:sql>"
                        + "</D:searchrequest>";

            //Need a cookie container for this session
            CookieContainer cookies = new CookieContainer(); //we use this so we can carry the FBA cookie straight into the webdav request for data

            // =========================================================================
            // Create the request
            // =========================================================================
            //instantiate a new webrequest object to authenticate with
            req = (HttpWebRequest)WebRequest.Create(new System.Uri(authUrl));
            //Setup how the request formats
            req.CookieContainer = cookies;
            req.Method = "POST";
            req.KeepAlive = false;
            req.ContentType = @"application/x-www-form-urlencoded";

            //Populate the byte array with our authentication string the username and password
            authBytes = System.Text.Encoding.UTF8.GetBytes(string.Format("destination={0}&username={1}\\{2}&password={3}",
                System.Web.HttpUtility.UrlEncode(cdoUrl), System.Web.HttpUtility.UrlEncode(_domain),
                System.Web.HttpUtility.UrlEncode(username), System.Web.HttpUtility.UrlEncode(password)));
            //Set the content length for the authenticate request. The return data can be any size so we don't need to worry there.
            req.ContentLength = authBytes.Length;
            //Populate the request stream and close it
            snd = req.GetRequestStream();
            snd.Write(authBytes, 0, authBytes.Length);
            snd.Close();

            // Getting the response is what brings the server's cookie into the container. Without
            // this step the SEARCH below would carry no session.
            res = (HttpWebResponse)req.GetResponse();
            // The authentication cookie is in the container; the response is done with.
            res.Close();

            // =========================================================================
            // Create the second request for WebDav method
            // =========================================================================
            //instantiate a new webrequest object to WebDav to
            req = (HttpWebRequest)WebRequest.Create(new System.Uri(userMailbox));

            //Setup how the request formats. We KEEP the cookie container open so we perform a sweet FBA request
            req.CookieContainer = cookies;
            // SEARCH is the WebDAV verb that runs the SQL-style query in the body.
            req.Method = "SEARCH";
            req.KeepAlive = false;
            req.ContentType = "text/xml";

            //Populate the request byte array with our XMLSearch text and populate the request stream and close it
            mailboxBytes = System.Text.Encoding.UTF8.GetBytes(xmlSearch);
            //Set the content length for the authenticate request. The return data can be any size so we don't need to worry there.
            req.ContentLength = mailboxBytes.Length;

            snd = req.GetRequestStream();
            snd.Write(mailboxBytes, 0, mailboxBytes.Length);
            snd.Close();

            res = (HttpWebResponse)req.GetResponse();

            // =========================================================================
            // Process the results
            // =========================================================================
            //Read the returned stream (will be our XML result)
            stream = res.GetResponseStream();
            //Setup a new Xml Document to store the returned stream
            xmlDoc = new XmlDocument();
            xmlDoc.Load(stream); //load XML

            // Tag names include the "d:" prefix as it appears in the response. GetContactXML pairs
            // these lists by position, so they only line up when every result carries all four
            // elements.
            fnNode = xmlDoc.GetElementsByTagName("d:givenName");
            lnNode = xmlDoc.GetElementsByTagName("d:sn");
            faxNode = xmlDoc.GetElementsByTagName("d:facsimiletelephonenumber");
            compNode = xmlDoc.GetElementsByTagName("d:o");

            ret = GetContactXML(fnNode, lnNode, faxNode, compNode);

            stream.Close();
            res.Close();
            snd.Close();
            req.Abort();
        }
        catch (Exception e)
        {
            error = true;

            throw new Exception(e.Message, e.InnerException);
        }
        finally
        {
            if (!error)
            {
                //All streams must be closed and all objects should be aborted to prevent memory leaks!
                stream.Close();
                res.Close();
                snd.Close();
                req.Abort();
            }
        }
        
        return ret;
    }

    /// <summary>
    /// Sends the SEARCH straight to the mailbox with Negotiate and Basic credentials. The scheme
    /// the server challenges with decides which one is used.
    /// </summary>
    private List<FXRecipient> LoadContactsNFBA(string user, string pass, string domain, string url)
    {
        bool error = false;
        List<FXRecipient> ret = new List<FXRecipient>();

        HttpWebRequest req = null;
        HttpWebResponse res = null;

        string userMailbox = url + user + "/";

        string username = user;
        string password = pass;
        string _domain = domain;

        string xmlSearch = "";

        //Fill in the byte structures
        byte[] mailboxBytes = null;
        //Set up streams. These are used to points to the resultant data stream, both in return from AUTH and information from Exchange.
        Stream snd = null;
        Stream stream = null;

        XmlDocument xmlDoc = null;
        XmlNodeList fnNode = null;
        XmlNodeList lnNode = null;
        XmlNodeList faxNode = null;
        XmlNodeList compNode = null;
        
        try
        {
            xmlSearch = "<?xml version=\"1.0\"?>"
                        + "<D:searchrequest xmlns:D = \"DAV:\" >"
                        + "<D:sql>"
                        + "SELECT \"urn:schemas:contacts:givenName\", \"urn:schemas:contacts:sn\", \"urn:schemas:contacts:facsimiletelephonenumber\", \"urn:schemas:contacts:o\" "
                        + " FROM SCOPE ('DEEP TRAVERSAL OF \"" + userMailbox + "\"')"
                        + "WHERE \"urn:schemas:contacts:facsimiletelephonenumber\" is not null"
                        + "</D:sql>"
                        + "</D:searchrequest>";
            //I need to use credential cache here to capture both negotiate against the local server AND off to the internet for when forms authentication kicks in
            CredentialCache cache = new CredentialCache();
            // Both entries are keyed by the same URI and differ only by authentication scheme.
            cache.Add(new System.Uri(userMailbox), "Negotiate", new NetworkCredential(username, password, _domain));
            cache.Add(new System.Uri(userMailbox), "Basic", new NetworkCredential(username, password, _domain));

            //Create a new webrequest to the mentioned URL.
            req = (HttpWebRequest)WebRequest.Create(userMailbox);

            req.Credentials = cache;
            req.Method = "SEARCH";
            // Negotiate can need several round trips on one connection, which keep-alive allows.
            req.KeepAlive = true;
            req.ContentType = "text/xml";

            //set search parameters
            mailboxBytes = System.Text.Encoding.UTF8.GetBytes(xmlSearch);
            req.ContentLength = mailboxBytes.Length;
            //write request
            snd = req.GetRequestStream();
            snd.Write(mailboxBytes, 0, mailboxBytes.Length);
            snd.Close();

            res = (HttpWebResponse)req.GetResponse();

            //Get the response (should yield XML)
            stream = res.GetResponseStream();

            xmlDoc = new XmlDocument();
            xmlDoc.Load(stream); //load XML

            lnNode = xmlDoc.GetElementsByTagName("d:sn");
            fnNode = xmlDoc.GetElementsByTagName("d:givenName");
            faxNode = xmlDoc.GetElementsByTagName("d:facsimiletelephonenumber");
            compNode = xmlDoc.GetElementsByTagName("d:o");

            ret = GetContactXML(fnNode, lnNode, faxNode, compNode);

            stream.Close();
            res.Close();
            snd.Close();
            req.Abort();
        }
        catch (Exception e)
        {
            error = true;

            throw new Exception(e.Message, e.InnerException);
        }
        finally
        {
            if (!error)
            {
                snd.Close();
                req.Abort();
                res.Close();
                stream.Close();
            }
        }

        return ret;
    }

    /// <summary>
    /// Builds one recipient per given-name element, taking the i-th element of each list. The
    /// display name is "given surname", so "Ann" and "Lee" give "Ann Lee". If another list is
    /// shorter, Item returns null and reading InnerText throws.
    /// </summary>
    private List<FXRecipient> GetContactXML(XmlNodeList fnNode, XmlNodeList lnNode, XmlNodeList faxNode, XmlNodeList compNode)
    { 
        List<FXRecipient> recipList = new List<FXRecipient>();

        for (int i = 0; i < fnNode.Count; i++)
        {
            string fname = fnNode.Item(i).InnerText;
            string lname = lnNode.Item(i).InnerText;
            string fax = faxNode.Item(i).InnerText;
            string comp = compNode.Item(i).InnerText;
            
            FXRecipient recip = new FXRecipient(fname + " " + lname, comp, fax, "", "", false);

            recipList.Add(recip);
        }

        return recipList;
    }
}

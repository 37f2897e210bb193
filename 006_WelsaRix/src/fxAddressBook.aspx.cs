/*
 * Lets a signed-in user pick fax recipients from one of two address books and appends the picks to
 * the session's recipient list. One book is the company contacts queried from SQL Server by domain
 * and visibility; the other is the user's contacts fetched from the mail server. Each book is
 * loaded into the session (AB or EAB), and DataBindGrid binds the active one, chosen by a
 * ViewState flag, to a paged grid and sets up the pager. Ticked rows are tracked by AddressID in a
 * ViewState list, which each paging handler and the save update from the current page's checkboxes
 * before they act. Saving turns the kept ids into recipients of the active book and returns to the
 * main menu.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Configuration;
using TalviTec.AIP.Solution.WelsaRix.AP4.Print;

public partial class fxAddressBook : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Only the connection string is read from this field; LoadWelsaRixAB opens a separate
    /// connection built from it for each query.
    /// </summary>
    private SqlConnection sqlConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["WelsaRix"].ToString());
    private Log logger;
    /// <summary>
    /// A new list on every request. It is filled by the loaders, stored into the session, and then
    /// reassigned by DataBindGrid and btnSave_Click to the session lists themselves.
    /// </summary>
    private List<FXRecipient> recipients = new List<FXRecipient>();
    /// <summary>
    /// Collects the recipients matched during one save before they are appended to the session
    /// list.
    /// </summary>
    private List<FXRecipient> sendRecipients = new List<FXRecipient>();
    private List<FXRecipient> manualAddRecp = new List<FXRecipient>();
    private List<FXRecipient> exchRecp = new List<FXRecipient>();

    private string UID = string.Empty;

    /// <summary>
    /// Zero-based. DataBindGrid shows it plus one in the pager label and uses it to enable Previous
    /// and Next.
    /// </summary>
    private int _currentPageNo = 0;

    /// <summary>
    /// Kept in ViewState so the active book survives postbacks. "FX" selects the database book in
    /// Session["AB"] and "EX" the mail-server book in Session["EAB"]; any unset state falls back to
    /// "FX".
    /// </summary>
    private string _currentAB
    {
        get { return ViewState["CURRENT_AB"] as string ?? "FX"; }
        set { ViewState["CURRENT_AB"] = value; }
    }

    /// <summary>
    /// Expects the session to already hold uid, UID and enEx; a missing entry throws when it is
    /// converted or cast.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Created first on every request because the click, paging and load handlers all log
        // through it.
        logger = new Log(Server.MapPath(""));
        logger.DebugLog(Session["uid"].ToString());
        logger.DebugLog("view state: " + this.IsViewStateEnabled);
        if (Page.IsPostBack)
        {
            // On postbacks the recipient button is refreshed from the session list, so a count
            // changed on another page shows here; an empty or absent list hides it.
            if (Session["recipients"] == null)
            {
                btnRecipientList.Visible = false;
            }
            else
            {
                btnRecipientList.Visible = true;
                if (((List<FXRecipient>)Session["recipients"]).Count > 0)
                {
                    int recipientCount = ((List<FXRecipient>)Session["recipients"]).Count;
                    btnRecipientList.Text = "Recipient [" + recipientCount.ToString() + "]";
                }
                else
                {
                    btnRecipientList.Visible = false;
                }
            }
        }
        if (!IsPostBack)
        {
            btnManualEntry.Visible = true;
            btnFXAB.Visible = false;
            // The mail-server book button is offered only when the session flag enEx is true. The
            // cast throws if the flag was never set.
            if ((Boolean)Session["enEx"] == true)
            {
                btnEXAB.Visible = true;
            }
           else
            {
                btnEXAB.Visible = false;
            }

            if (Session["recipients"] == null || ((List<FXRecipient>)Session["recipients"]).Count == 0)
            {
                btnRecipientList.Visible = false;
            }
            else
            {
                btnRecipientList.Visible = true;
                if (((List<FXRecipient>)Session["recipients"]).Count > 0)
                {
                    int recipientCount = ((List<FXRecipient>)Session["recipients"]).Count;
                    btnRecipientList.Text = "Recipients [" + recipientCount.ToString() + "]";
                }
                else
                {
                    btnRecipientList.Visible = false;
                }
            }

            // On the first load the search box is empty, and an empty search term matches every
            // row with an address, so the whole company book is loaded and bound.
            LoadWelsaRixAB(Session["UID"].ToString(), txtSearch.Text.Trim());

            DataBindGrid();
        }
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Leaves without saving. Picks kept in this page's ViewState are lost, and
        // Session["recipients"] is left unchanged.
        Response.RedirectPermanent("fxMainMenu.aspx");
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        // This is the same list object held in ViewState, so the row scan below still updates it
        // before it is read.
        List<string> selectContact = SelectedContactItem;
        // Only the active book's cached list is matched. Session["AB"] or Session["EAB"] must
        // already be loaded, or recList is null and the count log throws.
        List<FXRecipient> recList = _currentAB == "FX" ? Session["AB"] as List<FXRecipient> : Session["EAB"] as List<FXRecipient>;
        logger.DebugLog("selected contact and recp list loaded");
        logger.DebugLog("Selected contact item: " + recList.Count);
        try
        {
            // Ticks on the page currently shown are folded into the kept ids here; other pages
            // were folded in when the user paged away from them.
            foreach (GridViewRow row in grdAB.Rows)
            {
                logger.DebugLog("scanning grid rows");

                CheckBox cbSelect = row.FindControl("chkSelect") as CheckBox;
                string AddressID = grdAB.DataKeys[row.RowIndex].Value.ToString();    
                if (cbSelect.Checked == true)
                {
                    PersistRowContact(AddressID.ToString());                   
                }
                else
                {
                    RemoveRowContact(AddressID.ToString());
                }
            }
            logger.DebugLog("adding selected recp to send recp");
            logger.DebugLog("Selected contact item: " + selectContact.Count);
            // Keeps the book's order, not the order of ticking. A kept id absent from this book's
            // list adds nothing.
            foreach (FXRecipient r in recList) 
            {
                logger.DebugLog("addrname: " + r.RecipientName);
                logger.DebugLog("addrid: " + r.AddressID);
                if (selectContact.Contains(r.AddressID))
                {
                   logger.DebugLog(string.Format("Adding recipient {0}, fax {1}, format: {2}", r.RecipientName,  r.RecipientFax, r.IsRaw));
                   sendRecipients.Add(r);
                }
            }
            logger.DebugLog("selected recp added to send recp obj");

            // New picks are appended to the session's recipient list, or start it; picking the
            // same contact twice on separate visits adds it twice.
            if (Session["recipients"] != null)
            {
                logger.DebugLog("recipients session not null");
                recipients = Session["recipients"] as List<FXRecipient>;
            }
            // recipients is an empty new list unless the session already had one, so this either
            // starts the list or extends the session's own list in place.
            recipients.AddRange(sendRecipients);
            Session["recipients"] = recipients;
            // Go back to main menu
            Response.RedirectPermanent("fxMainMenu.aspx");
        }
        catch (Exception exp)
        {
            logger.SysLog("Save AB error: " + exp.ToString()) ;
        }
    }

    public void btnRecipientList_Click(object sender, EventArgs e)
    {
        Response.RedirectPermanent("fxRecipient.aspx");
    }

    public void btnEXAB_Click(object sender, EventArgs e)
    {
        txtSearch.Text = string.Empty;

        btnFXAB.Visible = true;
        btnEXAB.Visible = false;
        _currentAB = "EX";
        grdAB.PageIndex = 0;
        LoadExchange2007AB();
        DataBindGrid(true);
    }

    public void btnFXAB_Click(object sender, EventArgs e)
    {
        txtSearch.Text = string.Empty;

        btnFXAB.Visible = false;
        btnEXAB.Visible = true;
        _currentAB = "FX";
        grdAB.PageIndex = 0;
        LoadWelsaRixAB(Session["UID"].ToString(), "");
        DataBindGrid();
    }

    public void btnManualEntry_Click(object sender, EventArgs e)
    {
        Response.RedirectPermanent("fxmanualentry.aspx");
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        bool exAB = false;
        grdAB.PageIndex = 0;
        if (_currentAB == "FX")
        {
            LoadWelsaRixAB(Session["UID"].ToString(), txtSearch.Text.Trim());
        }
        else if (_currentAB == "EX")
        {
            // Searching the mail-server book filters the cached session list in memory when it is
            // bound, with no new query; the company book is queried again in the database.
            exAB = true;
        }

        if (exAB)
        {
            DataBindGrid(true);
        }
        else
        {
            DataBindGrid();
        }
        ldgAB.Text = "Search Result";
    }
    /// <summary>
    /// Handles the custom Previous and Next buttons. It reads the current page from the label
    /// DataBindGrid wrote, because _currentPageNo is back to 0 on each request.
    /// </summary>
    protected void ChangePage(object sender, CommandEventArgs e)
    {
        // The label has the form "current/total". For example, "2/3" gives index 1, so "next"
        // gives 2 and "previous" gives 0. Any other command name leaves _currentPageNo at 0.
        int currentPageNo = Int32.Parse(lblPager.Text.Split('/')[0]) - 1;
        switch (e.CommandName)
        {
            case "next":
                _currentPageNo = currentPageNo + 1;
                break;
            case "previous":
                _currentPageNo = currentPageNo - 1;
                break;
        }

        // Ticks are saved before rebinding because the bind replaces the rows and their
        // checkboxes.
        foreach (GridViewRow row in grdAB.Rows)
        {
            CheckBox cbSelect = row.FindControl("chkSelect") as CheckBox;
            string AddressID = grdAB.DataKeys[row.RowIndex].Value.ToString();
            if (cbSelect.Checked == true)
            {
                PersistRowContact(AddressID.ToString());
            }
            else
            {
                RemoveRowContact(AddressID.ToString());
            }
        }
        // _currentPageNo is not kept between requests, so only the paging handlers show a page
        // number other than 1 in the label.
        grdAB.PageIndex = _currentPageNo;
        if (_currentAB == "FX")
        {
            DataBindGrid();
        }
        else
        {
            DataBindGrid(true);
        }
    }
    /// <summary>
    /// Divides by 8 and rounds up. For example, 17 rows gives Ceiling(2.125) = 3 pages, 16 rows
    /// gives 2, and 0 rows gives 0.
    /// </summary>
    private int CalculateTotalPages(double totalRows)
    {
        int totalPages = (int)Math.Ceiling(totalRows / 8);
        return totalPages;
    }

    //Handle paging
    protected void grdAB_OnPageIndexChanging(object sender, GridViewPageEventArgs args)
    {
        // Same save-before-rebind step as ChangePage, for the grid's own pager event.
        foreach (GridViewRow row in grdAB.Rows)
        {
            CheckBox cbSelect = row.FindControl("chkSelect") as CheckBox;
            string AddressID = grdAB.DataKeys[row.RowIndex].Value.ToString();
            if (cbSelect.Checked == true)
            {
                PersistRowContact(AddressID.ToString());
            }
            else
            {
                RemoveRowContact(AddressID.ToString());
            }
        }
        grdAB.PageIndex = args.NewPageIndex;
        // Stored as well so DataBindGrid shows the new page in the label and sets the buttons for
        // it.
        _currentPageNo = args.NewPageIndex;
        if (_currentAB == "FX")
        {
            DataBindGrid();
        }
        else
        {
            DataBindGrid(true);
        }
    }

    /// <summary>
    /// Selections are kept by AddressID, which restores checkboxes and picks the recipients on
    /// save.
    /// </summary>
    private void PersistRowContact(string id)
    {
        // The Exists check keeps each id once, so ticking a row again on a later visit to its page
        // adds nothing.
        if (!SelectedContactItem.Exists(i => i == id))
        {
            SelectedContactItem.Add(id);
        }
    }

    private void RemoveRowContact(string id)
    {
        // Removing an id that was never kept does nothing. This is how unticking a row drops a
        // pick.
        SelectedContactItem.Remove(id);
    }

    /// <summary>
    /// Created on first use and kept in ViewState. Because the getter returns the stored object,
    /// Add and Remove on it change the ViewState entry directly. Picks survive postbacks of this
    /// page but not navigation away from it.
    /// </summary>
    private List<string> SelectedContactItem
    {
        get
        {
            if (ViewState["SELECTED_CONTACT_ITEM"] == null)
            {
                ViewState["SELECTED_CONTACT_ITEM"] = new List<string>();
            }
            return (List<string>)ViewState["SELECTED_CONTACT_ITEM"];
        }
    }

    /// <summary>
    /// Only sets ticks and never clears them; it relies on the fresh bind starting with every box
    /// unticked. The match is by AddressID, so a tick stays on the contact that was ticked.
    /// </summary>
    private void RePopulateCheckBoxes()
    {
        foreach (GridViewRow row in grdAB.Rows)
        {
            CheckBox cbSelect = row.FindControl("chkSelect") as CheckBox;
            if (SelectedContactItem.Contains(grdAB.DataKeys[row.RowIndex].Value.ToString()))
            {
                cbSelect.Checked = true;
            }
        }
    }

    /// <summary>
    /// Binds twenty generated sample entries with ids "0" to "19" straight to the grid. It bypasses
    /// the session lists, the pager and the checkbox restore.
    /// </summary>
    private void LoadAB()
    {
        List<FXRecipient> lstRecp = new List<FXRecipient>();
        for (int i = 0; i < 20; i++)
        {
            FXRecipient r = new FXRecipient();
            r.AddressID = i.ToString();
            r.IsRaw = false;

            if (i == 0)
            {
                r.RecipientCompany = "Sample Trading Company";
            }
            else
            {
                r.RecipientCompany = "Company " + i.ToString();
            }
            r.RecipientEmail = "Email A" + i.ToString();
            if (i == 0)
            {
                r.RecipientFax = "+1 555 0100";
            }
            else
            {
                r.RecipientFax = "123" + i.ToString();
            }
            if (i == 0)
            {
                r.RecipientName = "Sample Contact";
            }
            else
            {
                r.RecipientName = "Rep Name " + i.ToString();
            }
            r.RecipientNotifyEmail = "Notfy email " + i.ToString();
            lstRecp.Add(r);
        }
        grdAB.DataSource = lstRecp;
        grdAB.DataBind();
    }

    private void LoadWelsaRixAB(string uid, string searchString)
    {
        // Returns the domain's non-self contacts whose address type is 2 or 9. Rows with
        // visibility 2 or 3 are returned for anyone; rows with visibility 1 only when their
        // xUserID equals @uid. An empty search term makes each LIKE pattern "%%", which matches
        // any non-null value, so all such rows are returned.
        string sqlExpression = "SELECT xDisplayName, xCompName, xDisplayAddress, xAddressTypeID, xAddressID, C.xContactID AS xContactID\r\n" +
                                    "FROM dbo.fxtb_Contacts C\r\n" +
                                    "LEFT JOIN fxtb_Contact_Addresses CA on C.xContactID = CA.xContactID\r\n" +
                                    "where xIsSelfContact <> 1\r\n" +
                                    "AND xDomainID = dbo.fxfn_DomainID_get(@uid)\r\n" + 
                                    "AND xDisplayAddress IS NOT NULL\r\n" + 
                                    "AND xAddressTypeID IN (2,9)\r\n" +
                                    "AND (xVisibilityID IN (2,3) OR (xVisibilityID = 1 AND xUserID = @uid))\r\n" +
                                    "AND (xDisplayName like '%' + @search + '%' OR xDisplayAddress like '%' + @search + '%' OR xCompName like '%' + @search + '%')\r\n" +
                                    "ORDER BY xDisplayName";

        // A new connection is built for each call from the field's connection string and closed in
        // finally, even when the read fails.
        System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(this.sqlConnection.ConnectionString);
        System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sqlExpression, sqlConnection);
        // Both values go in as parameters, so the search text is matched as a LIKE operand and is
        // not spliced into the SQL.
        command.Parameters.AddWithValue("@uid", (object)uid ?? DBNull.Value);
        command.Parameters.AddWithValue("@search", (object)searchString ?? DBNull.Value);
        try
        {
            //reycle the prev welsarix AB
            recipients.Clear();

            sqlConnection.Open();
            IDataReader reader = command.ExecuteReader();
            while (reader.Read()) // построчно считываем данные
            {
                bool IsRaw = false;
                // Rows whose address type (column 3) is 9 are flagged IsRaw; type 2 rows are not.
                if (reader.GetValue(3).ToString().Equals("9"))
                {
                    IsRaw = true;
                }

                FXRecipient r = new FXRecipient();
                // Columns are read by position, so the ordinals here must follow the SELECT list.
                // Column 2, the display address, becomes the fax number, and column 5 is not read.
                r.RecipientName = reader.GetValue(0).ToString();
                r.RecipientCompany = reader.GetValue(1).ToString();
                r.RecipientFax = reader.GetValue(2).ToString();
                r.IsRaw = IsRaw;
                r.AddressID = reader.GetValue(4).ToString();
                recipients.Add(r);
            }
            reader.Close();
            sqlConnection.Close();
            // The fresh list replaces the cached company book, which DataBindGrid and
            // btnSave_Click read back from the session.
            Session.Remove("AB");
            Session["AB"] = recipients;
            ldgAB.Text = "WelsaRix Address Book";

        }
        catch (Exception exp)
        {
            logger.SysLog("Retrieve address book: " + exp.Message);
            // The failure is logged and then rethrown, so the request fails instead of binding
            // stale data.
            throw exp;
        }
        finally
        {
            sqlConnection.Close();
        }
    }

    /// <summary>
    /// Binds the active book from the session and computes the pager; for example _currentPageNo 0
    /// with 3 pages shows "1/3", with Previous disabled and Next enabled. The mail-server book is
    /// bound with the search text applied, so paging keeps a search result.
    /// </summary>
    private void DataBindGrid()
    {
        //lets try the set the datasource for now only (did not do any cliend side validation)
        recipients = _currentAB == "FX" ? Session["AB"] as List<FXRecipient> : (Session["EAB"] as List<FXRecipient>).FindAll(ExchangeItemSearch);

        grdAB.DataSource = recipients;
        grdAB.DataBind();

        // With zero rows, totalPages is 0 and the label reads "1/0"; on page index 0, Previous and
        // Next are both disabled.
        double totalRows = recipients.Count;
        int totalPages = CalculateTotalPages(totalRows);
        string strTotalPages = totalPages.ToString();
        lblPager.Text = string.Format("{0}/{1}", _currentPageNo + 1, strTotalPages);

        if (_currentPageNo == 0)
        {
            btnPrevious.Enabled = false;
            if (Int32.Parse(strTotalPages) > 1)
            {
                btnNext.Enabled = true;
            }
            else
            {
                btnNext.Enabled = false;
            }
        }
        else
        {
            btnPrevious.Enabled = true;
            // Next is disabled only on the last page. For example, _currentPageNo 2 of 3 pages
            // gives 3 == 3, so Next is off and Previous is on.
            if ((_currentPageNo + 1) == Int32.Parse(strTotalPages))
            {
                btnNext.Enabled = false;
            }
            else
            {
                btnNext.Enabled = true;
            }
        }

        // Runs after DataBindGrid because the bind recreates every checkbox unticked.
        RePopulateCheckBoxes();
    }

    /// <summary>
    /// The parameter only selects this overload; the mail-server book binds with the pager as the
    /// company book does.
    /// </summary>
    private void DataBindGrid(bool exchange)
    {
        DataBindGrid();
    }

    /// <summary>
    /// Fetches the user's contacts from the mail server and caches them as the mail-server book. It
    /// needs the session's sender credentials, ExchangeAddr and ExDomain; if any is missing, the
    /// call throws.
    /// </summary>
    private void LoadExchange2007AB()
    {
        Sender sender = Session["sender"] as Sender;
        recipients.Clear();
        ExchangeWS.EWS exchEws = new ExchangeWS.EWS(Session["ExchangeAddr"].ToString(), Session["ExDomain"].ToString(), sender.SenderUN, sender.SenderPWD);
        exchEws.TestConnection();
        List<ExchangeWS.EWSContact> contacts = new List<ExchangeWS.EWSContact>();
        // Only the first contact folder returned is read. An empty folder list makes the indexer
        // throw.
        contacts = exchEws.GetFolderContacts(exchEws.GetUserCFolder()[0].FolderID, false);
        foreach (ExchangeWS.EWSContact exContact in contacts)
        {
            FXRecipient r = new FXRecipient();
            r.IsRaw = false;
            r.RecipientCompany = exContact.CompanyName;
            r.RecipientEmail = exContact.NotifyAddress;
            // The contact's Address becomes the fax number and its NotifyAddress the email. None
            // of these entries are flagged IsRaw.
            r.RecipientFax = exContact.Address;
            r.RecipientName = exContact.DisplayName;
            r.AddressID = exContact.AddressID;
            recipients.Add(r);
        }

        // Stored as a whole list; searches on this book later filter it in memory through
        // ExchangeItemSearch.
        Session["EAB"] = recipients;
        ldgAB.Text = "Outlook Address Book";
    }

    /// <summary>
    /// Predicate for FindAll on the mail-server book. It matches when company, fax or name contains
    /// the search box text, ignoring case; email is not searched.
    /// </summary>
    private Boolean ExchangeItemSearch(FXRecipient item)
    {
        bool match = false;
        string recpComp = string.Empty;
        string recpFax = string.Empty;
        string recpName = string.Empty;
        // Read from the box on every call, so the filter always follows the current search text.
        string searchCri = txtSearch.Text.Trim().ToUpper();

        // Null or empty fields become empty strings, so an entry with missing fields still goes
        // through the same Contains test.
        if (!string.IsNullOrEmpty(item.RecipientName))
        {
            recpName = item.RecipientName.Trim();
        }
        if(!string.IsNullOrEmpty(item.RecipientFax))
        {
            recpFax = item.RecipientFax;
        }
        if(!string.IsNullOrEmpty(item.RecipientCompany))
        {
            recpComp = item.RecipientCompany;
        }

        // Both sides are uppercased. For example, search " co " becomes "CO" and matches company
        // "Company 3". An empty search is contained in any string, so every entry matches.
        if(recpComp.ToUpper().Contains(searchCri) || recpFax.ToUpper().Contains(searchCri) || recpName.ToUpper().Contains(searchCri))
        {
            match = true;
        }

        return match;
    }

}

/*
 * Shows the signed-in user's messages from folder "1001" in a paged grid, with an optional search
 * filter. A LoadInbox overload queries SQL Server and caches the resulting DataTable in session
 * under inboxDT. DataBindGrid binds that cached table, counts pages at 8 rows per page, and sets
 * the "n/m" pager label and the Previous and Next buttons. The paging handlers only change the
 * page index and rebind from the cache, so the database is queried only on first load and on
 * search. Preview sends the browser to a detail page for the message key of the clicked row.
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
using System.Web.Services;

public class fxInbox : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// This field holds only the connection string. Each query builds and opens its own connection
    /// from it.
    /// </summary>
    private SqlConnection sqlConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["WelsaRix"].ToString());
    private Log logger;

    /// <summary>
    /// The page number is zero-based and lasts only one request, because a new page object serves
    /// each request. ChangePage rebuilds it from the pager label.
    /// </summary>
    private int _currentPageNo;

    protected System.Web.UI.WebControls.Button btnBack;
    protected System.Web.UI.WebControls.Label ldgAB;
    protected System.Web.UI.WebControls.Button btnSearch;
    protected System.Web.UI.WebControls.TextBox txtSearch;
    protected System.Web.UI.WebControls.GridView grdInbox;
    protected System.Web.UI.WebControls.Button btnNext;
    protected System.Web.UI.WebControls.Label lblPager;
    protected System.Web.UI.WebControls.Button btnPrevious;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        logger = new Log(Server.MapPath(""));

        if (!this.Page.IsPostBack)
        {
            // Session["uid"] must already be set; calling ToString on a missing entry throws.
            LoadInbox(Session["uid"].ToString(),"1001");
            if (Session["inboxDT"] != null)
            {
                DataBindGrid();
            }
        }
    }
    public void btnSearch_Click(object sender, EventArgs e)
    {
        // Search results start on the first page. _currentPageNo is already 0 on this new page
        // object, so the label reads "1/m".
        grdInbox.PageIndex = 0;
        LoadInbox(Session["uid"].ToString(), "1001", txtSearch.Text.Trim());
        if (Session["inboxDT"] != null)
        {
            DataBindGrid();
        }
    }
    public void btnBack_Click(object sender, EventArgs e)
    {
        Response.RedirectPermanent("fxMainMenu.aspx");
    }
    /// <summary>
    /// The button sits in a cell inside the row, so two Parent steps reach the GridViewRow. The
    /// row's DataKeys entry supplies the message ID. RedirectPermanent answers with a 301.
    /// </summary>
    public void btnPreview_Click(object sender, EventArgs e)
    {
        Button btn = sender as Button;
        GridViewRow row = (GridViewRow)btn.Parent.Parent;
        string ID = grdInbox.DataKeys[row.RowIndex].Value.ToString();
        string nextPageStr = string.Format("fxPreviewInbox.aspx?MessageID={0}", ID.ToString());
        Response.RedirectPermanent(nextPageStr);
    }
    public void ChangePage(Object sender, CommandEventArgs e)
    {
        // Example: the label "3/7" gives index 2. "next" makes it 3, and the rebind shows "4/7".
        int currentPageSelected = int.Parse(lblPager.Text.Split('/')[0])-1;

        // Any other command name leaves _currentPageNo at its default 0, which goes to the first
        // page.
        switch (e.CommandName)
        {
            case "next":
                _currentPageNo = currentPageSelected + 1;
                break;

            case "previous":
                _currentPageNo = currentPageSelected - 1;
                break;
        }

        grdInbox.PageIndex = _currentPageNo;
        DataBindGrid();
    }

    /// <summary>
    /// Used by the grid's built-in pager. It keeps _currentPageNo in step so the label matches.
    /// </summary>
    public void grdInbox_OnPageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        grdInbox.PageIndex = e.NewPageIndex;
        _currentPageNo = e.NewPageIndex;
        DataBindGrid();
    }

    private int CalculateTotalPages(double totalRows)
    {
        // Math.Ceiling rounds partial pages up. For example, 17 rows gives 2.125, so 3 pages, and
        // 0 rows gives 0 pages.
        int totalPages = (int)Math.Ceiling((totalRows / 8));
        return totalPages;
    }


    private void LoadInbox(string uid, string folderID)
    {
        // The first load keeps only the 100 rows with the highest owner message IDs. The LEFT JOIN
        // keeps owner rows even when no message row matches.
        string strSQL = @"SELECT TOP 100 o.xUserMsgID
      ,o.xMessageID 
      ,m.xMsgNo 
      ,ISNULL(m.xCompleteDate,m.xScheduleDate) xCrDate 
      ,dbo.fxfn_Msg_Tracking_Concat(m.xMessageID) xTrackValue 
      ,m.xSenderName 
      ,dbo.fxfn_msg_LSS_info_get(m.xMessageID,o.xUserMsgID) xMsgStatus 
      ,dbo.fxfn_Msg_TopXsactPageCount_get(m.xMessageID) xPageCount 
      ,dbo.fxfn_Msg_LSS_ErrInfo_get(m.xMessageID,o.xUserMsgID) xMsgStatusErrInfo 
      ,dbo.fxfn_XmitCallerID_get_byMsg(m.xMessageID) xCallerID 
FROM dbo.fxtb_Messages_Owners o WITH (NOLOCK) 
       LEFT JOIN dbo.fxtb_Messages m WITH (NOLOCK) ON (o.xMessageID = m.xMessageID) 
WHERE o.xUserID = @uid AND o.xFolderID = @folderID
            AND o.xIsDeleted = 0 ORDER BY o.xUserMsgID DESC";

        SqlConnection conn = new SqlConnection(sqlConnection.ConnectionString);
        SqlCommand command = new SqlCommand(strSQL, conn);
        command.Parameters.AddWithValue("@uid", uid);
        command.Parameters.AddWithValue("@folderID", folderID);
        try
        {
            conn.Open();
            SqlDataAdapter sqlda = new SqlDataAdapter(command);
            DataSet ds = new DataSet();

            sqlda.Fill(ds);
            Session["inboxDT"] = ds.Tables[0];
        }
        catch (Exception ex)
        {
            // On failure the session entry is left as it was, so the caller's null check decides
            // whether an older table is bound.
            logger.SysLog("Error loading inbox: " + ex.InnerException);
        }
        finally
        {
            conn.Close();
        }
    }

    private void LoadInbox(string uid, string folderID,string searchString)
    {
        // Unlike the first load, there is no TOP limit. The text matches anywhere in the message
        // number, sender name, message ID or caller ID, because of the wildcards on both sides.
        string strSQL = @"SELECT o.xUserMsgID
      ,o.xMessageID 
      ,m.xMsgNo 
      ,ISNULL(m.xCompleteDate,m.xScheduleDate) xCrDate 
      ,dbo.fxfn_Msg_Tracking_Concat(m.xMessageID) xTrackValue 
      ,m.xSenderName 
      ,dbo.fxfn_msg_LSS_info_get(m.xMessageID,o.xUserMsgID) xMsgStatus 
      ,dbo.fxfn_Msg_TopXsactPageCount_get(m.xMessageID) xPageCount 
      ,dbo.fxfn_Msg_LSS_ErrInfo_get(m.xMessageID,o.xUserMsgID) xMsgStatusErrInfo 
      ,dbo.fxfn_XmitCallerID_get_byMsg(m.xMessageID) xCallerID 
FROM dbo.fxtb_Messages_Owners o WITH (NOLOCK) 
       LEFT JOIN dbo.fxtb_Messages m WITH (NOLOCK) ON (o.xMessageID = m.xMessageID) 
WHERE o.xUserID = @uid AND o.xFolderID = @folderID
            AND o.xIsDeleted = 0 
   AND (m.xMsgNo like '%' + @search + '%' OR m.xSenderName  like '%' + @search + '%' OR o.xMessageID like '%' + @search + '%' OR 
dbo.fxfn_XmitCallerID_get_byMsg(m.xMessageID) like '%' + @search + '%') 
ORDER BY o.xUserMsgID DESC";

        SqlConnection conn = new SqlConnection(sqlConnection.ConnectionString);
        SqlCommand command = new SqlCommand(strSQL, conn);
        command.Parameters.AddWithValue("@uid", uid);
        command.Parameters.AddWithValue("@folderID", folderID);
        command.Parameters.AddWithValue("@search", searchString);
        // Allows 120 seconds, since the LIKE filters and per-row functions can be slow.
        command.CommandTimeout = 120;
        try
        {
            conn.Open();
            SqlDataAdapter sqlda = new SqlDataAdapter(command);
            DataSet ds = new DataSet();

            sqlda.Fill(ds);
            Session["inboxDT"] = ds.Tables[0];

        }
        catch (Exception ex)
        {
            logger.SysLog("Load inbox search: " + ex.Message);
        }
        finally
        {
            conn.Close();
        }
    }

    private void DataBindGrid()
    {
        DataTable dt = Session["inboxDT"] as DataTable;
        grdInbox.DataSource = dt;
        grdInbox.DataBind();

        // With 0 rows the label reads "1/0", and Next stays disabled because 0 is not greater than
        // 1.
        double dataCount = dt.Rows.Count;
        int totalPageCount = CalculateTotalPages(dataCount);

        string totalPages = totalPageCount.ToString();
        lblPager.Text = string.Format("{0}/{1}", _currentPageNo + 1, totalPages);

        if (_currentPageNo == 0)
        {
            btnPrevious.Enabled = false;
            if (int.Parse(totalPages) > 1)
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

            // Next is disabled only when the one-based page equals the page count exactly.
            if ((_currentPageNo + 1) == int.Parse(totalPages))
            {
                btnNext.Enabled = false;
            }
            else
            {
                btnNext.Enabled = true;
            }
        }
    }
}

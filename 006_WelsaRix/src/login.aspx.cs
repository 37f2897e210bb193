/*
 * Authenticates a user through the API, then fills the session with values used later. These are
 * the user ID, empty recipient and attachment lists, optional Exchange settings, a Sender record
 * loaded from the user's own contact, and the typed credentials. A cardID taken from the "id"
 * request parameter makes Page_Load show the SSO label, and after a successful login UpdateCardID
 * stores that ID on the user's row. Each database helper opens its own connection from the shared
 * connection string and logs errors instead of rethrowing them.
 */
using System;
using TalviTec.AIP.Solution.WelsaRix.AP4.Print;
using System.Data;
using System.Configuration;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public class Login : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    SqlConnection sqlConnection = new SqlConnection(ConfigurationManager.ConnectionStrings["WelsaRix"].ToString());
    private Log logger;
        
    /// <summary>
    /// This is read on every load, including postbacks, so btnSubmit_Click sees it.
    /// </summary>
    private string cardID = string.Empty;

    protected System.Web.UI.WebControls.Label lblUN;
    protected System.Web.UI.WebControls.TextBox txtUN;
    protected System.Web.UI.WebControls.Label lblPwd;
    protected System.Web.UI.WebControls.TextBox txtPwd;
    protected System.Web.UI.WebControls.Button btnSubmit;
    protected System.Web.UI.WebControls.Button btnRequestPwd;
    protected System.Web.UI.WebControls.Label lblSSO;
    protected System.Web.UI.WebControls.Label lblError;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Request.Params searches the query string, form, cookies and server variables.
        cardID = Request.Params["id"];
        logger = new Log(Server.MapPath(""));

        lblError.Text = string.Empty;
        lblSSO.Visible = false;
        if (!String.IsNullOrEmpty(cardID))
        {
            lblSSO.Visible = true;
        }

        logger.DebugLog("Login SSO Reg: " + cardID);
    }

    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        string err = string.Empty;

        // Both fields are trimmed, and a blank one is rejected before the API is called.
        if (String.IsNullOrEmpty(txtPwd.Text.Trim()) || String.IsNullOrEmpty(txtUN.Text.Trim()))
        {
            err = "Missing username or password. Please try again";
        }
        else
        {
            Int64 userID = 0;
            WelsaRix.AP4.LORVALIN.wfApi objFXAPI = new WelsaRix.AP4.LORVALIN.wfApi();
            userID = objFXAPI.AuthenticateUser(txtUN.Text.Trim(), txtPwd.Text.Trim());

            // Only a returned ID greater than 4 counts as success. Any other value, including 0,
            // shows "Login Failed!".
            if (userID > 4)
            {
                Session["UID"] = userID;
                List<FXRecipient> r = new List<FXRecipient>();
                Session["recipients"] = r;
                Session["attachDocs"] = new List<AttachDoc>();

                // Convert.ToBoolean returns false for a null string, so a missing setting turns
                // Exchange off. Text that is not a boolean throws.
                bool enEx = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings.Get("EnableExchange"));
                Session["enEx"] = enEx;
                if (enEx)
                {
                    // These settings are read only when Exchange is on. A missing EX2007 or
                    // ExchangeAddress entry throws on ToString.
                    Session["EX2007"] = System.Configuration.ConfigurationManager.AppSettings["EX2007"].ToString();
                    Session["ExchangeAddr"] = System.Configuration.ConfigurationManager.AppSettings["ExchangeAddress"].ToString();
                    Session["ExchangeFBA"] = Convert.ToBoolean(System.Configuration.ConfigurationManager.AppSettings.Get("ExchangeFBA"));
                    Session["ExDomain"] = System.Configuration.ConfigurationManager.AppSettings.Get("ExchangeDomain");
                }

                if (!String.IsNullOrEmpty(cardID))
                {
                    UpdateCardID(cardID, userID.ToString());
                }
                RetrieveUserInfo(userID.ToString(), "");

                FXObject fxObj = new FXObject();
                fxObj.Username = txtUN.Text.Trim();
                fxObj.Password = txtPwd.Text.Trim();

                Session["faxObj"] = fxObj;
                // Response.Redirect ends the response with a ThreadAbortException. The lblError
                // assignment below therefore runs only on the failure paths.
                Response.Redirect("fxmainmenu.aspx");
            }
            else
            {
                err = "Login Failed!";
            }
        }

        lblError.Text = err;
    }

    /// <summary>
    /// Columns are read by position: 0 is the display name, 1 is the company, and 2, 3 and 4 are
    /// the email, fax and phone joins.
    /// </summary>
    private void RetrieveUserInfo(string uid,string server)
    {
        string strSQL = @"SELECT c.xDisplayName
      ,dbo.fxfn_User_Cfg_get(c.xUserID, N'COMPANY.NAME') AS xCompName 
      ,ISNULL(email.xDisplayAddress,N'') 
      ,ISNULL(fax.xDisplayAddress,N'')
      ,ISNULL(phone.xDisplayAddress,N'')
FROM dbo.fxtb_Contacts c
      LEFT JOIN dbo.fxtb_Contact_Addresses email ON (c.xContactID = email.xContactID AND email.xAddressTypeID = 1 AND email.xIsPrimary = 1)
      LEFT JOIN dbo.fxtb_Contact_Addresses fax ON (c.xContactID = fax.xContactID AND fax.xAddressTypeID = 2 AND fax.xIsPrimary = 1)
      LEFT JOIN dbo.fxtb_Contact_Addresses phone ON (c.xContactID = phone.xContactID AND phone.xAddressTypeID = 10 AND phone.xIsPrimary = 1)
WHERE c.xUserID = @uid AND c.xIsSelfContact = 1;";

        SqlConnection conn = new SqlConnection(sqlConnection.ConnectionString);
        SqlCommand command = new SqlCommand(strSQL, conn);
        command.Parameters.AddWithValue("@uid", uid);
        try
        {
            conn.Open();
            IDataReader idr = command.ExecuteReader();

            // If several rows match, the last Sender stays in session. If none match, the
            // session's sender entry is left untouched.
            while (idr.Read())
            {
                Sender s = new Sender();
                s.SenderPWD = txtPwd.Text.Trim();
                s.SenderUN = txtUN.Text.Trim();
                s.SenderCompany = idr[1].ToString();
                // ISNULL turns a missing address into an empty string, so GetString never sees
                // DBNull.
                s.SenderEmail = idr.GetString(2);
                s.SenderFax = idr.GetString(3);
                s.SenderName = idr[0].ToString();
                s.SenderPhone = idr.GetString(4);

                Session["sender"] = s;

            }

            conn.Close();
        }
        catch (Exception ex)
        {
            logger.SysLog("Retrieve user info: " + ex.Message);
        }
        finally
        {
            conn.Close();
        }
    }

    #region CAP Auth

    /// <summary>
    /// Writes the card ID into xMfpSyncID on the matching user row.
    /// </summary>
    private void UpdateCardID(string cID, string uID)
    {
        string strSQL = @"UPDATE [gartevio].[dbo].[fxtb_Users]
   SET[xMfpSyncID] = @cardID WHERE xuserid=@userID";

        SqlConnection conn = new SqlConnection(sqlConnection.ConnectionString);
        SqlCommand command = new SqlCommand(strSQL, conn);
        command.Parameters.AddWithValue("@cardID", cID);
        command.Parameters.AddWithValue("@userID", uID);
        try
        {
            conn.Open();

            // The logged row count is 0 when no user matches.
            int rows = command.ExecuteNonQuery();
            logger.DebugLog(String.Format("Upd user {0}: {1}",uID,rows));
            conn.Close();
        }
        catch (Exception ex)
        {
            logger.SysLog("Upd error: " + ex.Message);
        }
        finally
        {
            conn.Close();
        }
    }

    #endregion
}

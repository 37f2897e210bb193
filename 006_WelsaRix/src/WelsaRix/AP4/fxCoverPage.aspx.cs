/*
 * Lets the signed-in user pick one cover page from the documents they are allowed to see. On first
 * load, LoadCoverPage queries the documents for the user id in Session["UID"] and keeps the same
 * list in Session["cpList"]. Page_Load then binds that list to the radio list and preselects the
 * entry held in Session["CP"]. Postbacks do not reload the list, so saving looks the chosen radio
 * value up in Session["cpList"], stores the matching entry in Session["CP"] and returns to the
 * main menu.
 */
namespace WelsaRix.AP4
{
    using System;
    using TalviTec.AIP.Solution.WelsaRix.AP4.Print;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public partial class fxCoverPage : System.Web.UI.Page
    {
        /// <summary>
        /// Only its connection string is used; each query builds, opens and closes its own
        /// connection from it.
        /// </summary>
        private SqlConnection sqlConnection = new SqlConnection((ConfigurationManager.ConnectionStrings["WelsaRix"]).ToString());
        private List<AttachDoc> coverpages = new List<AttachDoc>();
        private Log logger;

        protected void Page_Load(object sender, EventArgs e)
        {
            logger = new Log(Server.MapPath(""));

            lblInfo.Text = string.Empty;

            if (!this.Page.IsPostBack)
            {

                // Session["UID"] must already be set; a missing entry throws here.
                LoadCoverPage(Session["UID"].ToString());

                rbtCoverPage.DataSource = coverpages;
                rbtCoverPage.DataBind();

                if (Session["CP"] != null)
                {
                    AttachDoc cDET = new AttachDoc();
                    cDET = Session["CP"] as AttachDoc;
                    // A chosen cover page that is no longer listed is not preselected.
                    ListItem chosen = rbtCoverPage.Items.FindByValue(cDET.CoverPageID);
                    if (chosen != null)
                    {
                        chosen.Selected = true;
                    }
                }

            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.RedirectPermanent("fxMainmenu.aspx");
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no radio button is checked, which keeps the user on this
            // page with a prompt.
            if (rbtCoverPage.SelectedIndex != -1)
            {
                string cpID = rbtCoverPage.SelectedItem.Value;
                AttachDoc ad = new AttachDoc();

                coverpages = Session["cpList"] as List<AttachDoc>;

                // Matching is by id string; if no entry matches, Session["CP"] keeps its earlier
                // value and the redirect still happens.
                foreach (AttachDoc d in coverpages)
                {
                    if (d.CoverPageID == cpID)
                    {
                        ad = d;
                        Session["CP"] = ad;
                        break;
                    }
                }

                Response.RedirectPermanent("fxMainMenu.aspx");
            }
            else
            {
                lblInfo.Text = "Please select a cover page to continue or press [Back] to cancel";
            }




        }

        private void LoadCoverPage(string uid)
        {
            // A document qualifies in three ways: it belongs to the user, it is in the user's
            // domain with visibility 2, or it has visibility 3; rows are sorted by name for the
            // list.
            string strSQL = @"SELECT xDocumentID, xDocName, xUploadPath, xDocFileExt, xIsMerge 
               FROM dbo.fxtb_Documents WITH (NOLOCK)
               WHERE xDocTypeID = 2 AND ((xUserID = @UserID) 
               OR (xDomainID = dbo.fxfn_DomainID_get(@UserID) AND xVisibilityID = 2) OR (xVisibilityID = 3)) 
               ORDER BY xDocName ";

            SqlConnection sqlConn = new SqlConnection(sqlConnection.ConnectionString);
            SqlCommand cmd = new SqlCommand(strSQL, sqlConn);
            cmd.Parameters.AddWithValue("@UserID", uid);

            try
            {
                sqlConn.Open();
                System.Data.IDataReader rd = cmd.ExecuteReader();

                while (rd.Read())
                {
                    AttachDoc cp = new AttachDoc();

                    // The id is kept as a string so it can be compared with the radio list's item
                    // values, as FindByValue and the save handler do.
                    cp.CoverPageID = rd.GetValue(0).ToString();
                    cp.CoverPageName = rd.GetString(1);
                    cp.CoverPagePath = string.Empty;
                    cp.IsMergeDoc = (bool)rd.GetValue(4);

                    coverpages.Add(cp);
                }

                rd.Close();
                sqlConn.Close();

            }
            catch (Exception exc)
            {
                // Errors are logged and not rethrown, so the page shows whatever rows were read
                // before the failure.
                logger.SysLog("Load cover page: " + exc.Message);
            }

            finally
            {
                // The list that is shown is the one a save picks from, even when loading stopped.
                Session["cpList"] = coverpages;
                sqlConn.Close();
            }


        }
    }
}

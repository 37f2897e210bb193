/*
 * Shows the session's recipient list in a paged grid with a checkbox on each row, and removes the
 * ticked recipients. Ticks are remembered by AddressID in a view-state list, so they survive page
 * changes. Before the grid leaves a page, the current rows' checkbox states are merged into that
 * list. After each bind, the matching rows are ticked again. Removal rebuilds the session list
 * without the ticked IDs and returns to the main menu.
 */
using WelsaRix.AP4;
using System;
using TalviTec.AIP.Solution.WelsaRix.AP4.Print;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class fxRecipient : System.Web.UI.Page
{
    private List<FXRecipient> recipients = null;
    private Log logger = null;

    protected void Page_Load(object sender, EventArgs e)
    {
        logger = new Log(this.Server.MapPath(""));

        // The grid is bound only on the first request, and only when a list is in session.
        // Postbacks rely on the grid's own view state.
        if (!IsPostBack && Session["recipients"] != null)
        {
            DatabindGrid();
        }
    }

    public void grdAB_OnPageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        // The visible rows must be merged before PageIndex changes, because after the rebind the
        // rows belong to the new page.
        foreach (GridViewRow row in grdAB.Rows)
        {
            CheckBox chkSelected = row.FindControl("chkSelect") as CheckBox;
            object addressID = grdAB.DataKeys[row.RowIndex].Value;

            if (chkSelected.Checked)
            {
                PersistRowContact(addressID.ToString());
            }
            else
            {
                RemoveRowContact(addressID.ToString());
            }
        }
        grdAB.PageIndex = e.NewPageIndex;
        DatabindGrid();
    }

    public void btnRemove_Click(object sender, EventArgs e)
    {
        // This is the same view-state list object that the merge loop below updates, so it already
        // holds this page's ticks when the filter runs.
        List<string> selectedRecipients = SelectedContactItem;
        List<FXRecipient> rRecipients = Session["recipients"] as List<FXRecipient>;

        recipients = new List<FXRecipient>();

        foreach (GridViewRow row in grdAB.Rows)
        {
            CheckBox chkSelected = row.FindControl("chkSelect") as CheckBox;
            object addressID = grdAB.DataKeys[row.RowIndex].Value;

            if (chkSelected.Checked)
            {
                PersistRowContact(addressID.ToString());
            }
            else
            {
                RemoveRowContact(addressID.ToString());
            }
        }

        // A recipient is dropped when its AddressID is ticked, so every entry sharing that ID is
        // removed together.
        foreach (FXRecipient rec in rRecipients)
        {
            if (!selectedRecipients.Contains(rec.AddressID))
            {
                recipients.Add(rec);
            }
        }

        Session["recipients"] = recipients;
        Response.RedirectPermanent("fxMainMenu.aspx");
    }

    public void btnCancel_Click(object sender, EventArgs e)
    {
        Response.RedirectPermanent("fxMainMenu.aspx");
    }

    private void DatabindGrid()
    {
        // Selected rows are restored by AddressID, so entries sharing an ID are ticked together.
        recipients = Session["recipients"] as List<FXRecipient>;
        grdAB.DataSource = recipients;
        grdAB.DataBind();
        RePopulateCheckBoxes();
    }

    private void RePopulateCheckBoxes()
    {
        foreach (GridViewRow row in grdAB.Rows)
        {
            CheckBox chkSelected = row.FindControl("chkSelect") as CheckBox;
            if (SelectedContactItem.Contains(grdAB.DataKeys[row.RowIndex].Value.ToString())) { chkSelected.Checked = true; }
        }
    }

    private List<string> SelectedContactItem
    {
        get
        {
            // The list is created on first use in view state, so it lasts across this page's
            // postbacks.
            if (ViewState["SELECTED_CONTACT_ITEM"] == null) { ViewState["SELECTED_CONTACT_ITEM"] = new List<string>(); }
            return (List<string>)ViewState["SELECTED_CONTACT_ITEM"];
        }
    }

    private void PersistRowContact(string id)
    {
        // IDs already present are skipped, so each ID appears at most once and the single Remove
        // in RemoveRowContact clears it fully.
        if (!SelectedContactItem.Exists(i => i == id))
        {
            SelectedContactItem.Add(id);
        }
    }

    private void RemoveRowContact(string id)
    {
        SelectedContactItem.Remove(id);
    }
}

/*
 * Page with no behaviour of its own; its load handler is empty.
 */
using System;
using System.Web;
using System.Web.UI;

public partial class fxAddressBook1 : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}

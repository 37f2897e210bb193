using System;
using System.Web.UI;

/// <summary>
/// Error 
/// </summary>
public partial class Error : System.Web.UI.Page
{
    /// <summary>
    /// Go to top button Click.
    /// </summary>
    /// <param name="sender">Event source object</param>
    /// <param name="e">Event data</param>
    public void goToTopButton_Click(Object sender, EventArgs e)
    {    
        Server.Transfer("login.aspx");
    }

    /// <summary>
    /// Page Load Event
    /// </summary>
    /// <param name="sender">Event source object</param>
    /// <param name="e">Event data</param>
    protected void Page_Load(Object sender, EventArgs e)
    {      
        // Initialize when it is loaded first
        if (!this.IsPostBack)
        {
            Title = Resources.Resource.Title;
            titleLabel.Text = Resources.Resource.ErrorTitle;
            goToTopButton.Text = Resources.Resource.GoToTopButtonLabel;

            // Shows whatever message was stored under "ErrorMessageKey"; an empty entry leaves the
            // label blank.
            messageLabel.Text = (string)Session["ErrorMessageKey"];
        }
    }

}

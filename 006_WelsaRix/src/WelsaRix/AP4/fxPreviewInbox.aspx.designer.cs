namespace WelsaRix.AP4
{

    public partial class fxPreviewInbox
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected global::System.Web.UI.WebControls.Button btnPrint;
        protected global::System.Web.UI.WebControls.Label ldgAB;
        protected global::System.Web.UI.WebControls.Label lblState;
        protected global::System.Web.UI.WebControls.Button btnPrev;
        protected global::System.Web.UI.WebControls.Image imgFax;
        protected global::System.Web.UI.WebControls.Button btnNext;
        protected global::System.Web.UI.WebControls.Label lblMsgNo;
        protected global::System.Web.UI.WebControls.TextBox txtMsgNo;
        protected global::System.Web.UI.WebControls.Label lblPageCount;
        protected global::System.Web.UI.WebControls.TextBox txtPageCount;
        protected global::System.Web.UI.WebControls.Label lblRemoteCSID;
        protected global::System.Web.UI.WebControls.TextBox txtRemoteCSID;
        protected global::System.Web.UI.WebControls.Label lblStatus;
        protected global::System.Web.UI.WebControls.TextBox txtStatus;
        protected global::System.Web.UI.WebControls.Label lblCrDate;
        protected global::System.Web.UI.WebControls.TextBox txtCrDate;
        protected global::System.Web.UI.WebControls.Label lblBarcode;
        protected global::System.Web.UI.WebControls.TextBox txtBarcode;
        protected global::System.Web.UI.WebControls.Label lblSubject;
        protected global::System.Web.UI.WebControls.TextBox txtSubject;
        protected global::System.Web.UI.WebControls.Label lblCurrentPage;
        protected global::System.Web.UI.WebControls.Label lblPage;
        protected global::System.Web.UI.WebControls.TextBox txtMessageID;
    }
}

/*
 * Login page code that forwards the incoming ReturnUrl to the registration link.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SylaFen.Account
{
    public partial class Login : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The value is URL-encoded so that it stays a single ReturnUrl parameter on
            // Register.aspx.
            RegisterHyperLink.NavigateUrl = "Register.aspx?ReturnUrl=" + HttpUtility.UrlEncode(Request.QueryString["ReturnUrl"]);
        }
    }
}

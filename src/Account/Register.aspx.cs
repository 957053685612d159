/*
 * Registration page that forwards a local ReturnUrl, signs the new user in with a non-persistent
 * cookie, and then redirects.
 */
using System;
using System.Web.Security;
using System.Web.UI;

namespace SylaFen.Account
{
    public partial class Register : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string returnUrl = Request.QueryString["ReturnUrl"];
            // Only local URLs are kept; any other value leaves the continue URL null.
            RegisterUser.ContinueDestinationPageUrl = IsLocalUrl(returnUrl) ? returnUrl : null;
        }

        private static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return false;
            if (url.StartsWith("~/", StringComparison.Ordinal))
                return true;
            // A single '/' is local, but '//' or '/\' is not, because browsers treat those as
            // links to another host.
            if (url[0] == '/')
                return url.Length == 1 || (url[1] != '/' && url[1] != '\\');
            return false;
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            FormsAuthentication.SetAuthCookie(RegisterUser.UserName, createPersistentCookie: false);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;
            if (string.IsNullOrEmpty(continueUrl))
            {
                // If there is no local ReturnUrl, the user goes to the site root.
                continueUrl = "~/";
            }
            Response.Redirect(continueUrl);
        }
    }
}

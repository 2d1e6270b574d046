/*
 * Handles sign-up. On load, a local ReturnUrl becomes the CreateUserWizard's continue page. Once a
 * user is created, it sets a non-persistent forms authentication cookie for that user name. It
 * then redirects to the continue page, or to the site root if that page is empty or not local.
 * IsLocalUrl decides locality at both steps.
 */
namespace WebApplication2.Account
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;

    public partial class Register : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string returnUrl = Request.QueryString["ReturnUrl"];
            if (IsLocalUrl(returnUrl)) {
                RegisterUser.ContinueDestinationPageUrl = returnUrl;
            }
        }

        protected void RegisterUser_CreatedUser(object sender, EventArgs e)
        {
            FormsAuthentication.SetAuthCookie(RegisterUser.UserName, false /* createPersistentCookie */);

            string continueUrl = RegisterUser.ContinueDestinationPageUrl;
            if (String.IsNullOrEmpty(continueUrl) || !IsLocalUrl(continueUrl)) {
                continueUrl = "~/";
            }
            Response.Redirect(continueUrl);
        }

        private static bool IsLocalUrl(string url)
        {
            if (String.IsNullOrEmpty(url)) {
                return false;
            }
            foreach (char c in url) {
                if (Char.IsControl(c)) {
                    return false;
                }
            }
            if (url.StartsWith("~/", StringComparison.Ordinal)) {
                url = url.Substring(1);
            }
            // For example, "~/a" becomes "/a" and passes, "/" alone passes, and "//host" or
            // "/\host" fail because a second slash or backslash follows the first.
            return url[0] == '/' && (url.Length == 1 || (url[1] != '/' && url[1] != '\\'));
        }
    }
}

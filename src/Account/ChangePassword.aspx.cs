/*
 * Code-behind for the password change page, with an empty load handler.
 */
namespace WebApplication2.Account
{
    using System;
    using System.Web;
    using System.Web.UI;

    public partial class ChangePassword : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

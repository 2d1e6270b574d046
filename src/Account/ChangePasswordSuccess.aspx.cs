/*
 * Code-behind page class ChangePasswordSuccess, whose load handler does nothing at all.
 */
namespace WebApplication2.Account
{
    using System;
    using System.Web;
    using System.Web.UI;

    public partial class ChangePasswordSuccess : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

/*
 * Code-behind for the site master page; its load handler does nothing.
 */
namespace WebApplication2
{
    using System;
    using System.Web;
    using System.Web.UI;

    public partial class SiteMaster : MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

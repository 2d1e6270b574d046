/*
 * Code-behind for the About page; its load handler does nothing.
 */
namespace WebApplication2
{
    using System;
    using System.Web;
    using System.Web.UI;

    public partial class About : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

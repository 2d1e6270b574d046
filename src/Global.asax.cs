/*
 * Application and session lifecycle handlers that ASP.NET binds by name; every handler is empty,
 * so nothing custom runs on start, end, errors or sessions.
 */
namespace WebApplication2
{
    using System;
    using System.Web;
    
    public class Global : HttpApplication
    {
        void Application_Start(object sender, EventArgs e) 
        {

        }

        void Application_End(object sender, EventArgs e) 
        {

        }
        
        void Application_Error(object sender, EventArgs e) 
        {

        }

        void Session_Start(object sender, EventArgs e) 
        {

        }

        void Session_End(object sender, EventArgs e) 
        {

        }
    }
}

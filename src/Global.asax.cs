/*
 * Keeps the latest unhandled error and its request URI in application-wide state, overwriting
 * earlier values.
 */
namespace InfoPortal.Branding {
using System;
using System.Web;

public class Global : System.Web.HttpApplication {
  protected void Application_Error(object sender, EventArgs e) {
    Application["LastException"] = Server.GetLastError();
    Application["AbsoluteUri"] = Request.Url.AbsoluteUri;
  }
}
}

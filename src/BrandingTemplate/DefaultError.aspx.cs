/*
 * Writes the exception kept in application state under "LastException", preceded by the stored
 * "AbsoluteUri", into the response as HTML comments, so the details show only in the page source.
 * When no exception is stored, nothing is written.
 */
namespace InfoPortal.Branding.BrandingTemplate {
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class DefaultError : System.Web.UI.Page {
    protected System.Web.UI.WebControls.Label labelError;

    private void Page_Load(object sender, System.EventArgs e) {
      System.Exception ex = HttpContext.Current.Application["LastException"] as System.Exception;
      string exceptionMessage;
      string commentedException;
      // Convert.ToString turns a missing entry into an empty string, so the RawUrl line is written
      // blank rather than failing.
      string absoluteUri = Convert.ToString(HttpContext.Current.Application["AbsoluteUri"]);
      if(ex != null){
        commentedException = "<!-- An Exception occured while trying to evaluate the last Request -->";
        commentedException += "<!-- Exception Details: ******************************************* -->";
        exceptionMessage = "RawUrl: " + absoluteUri + "\r\n" + ex.ToString();
        // HtmlEncode turns ">" into "&gt;", so "-->" inside the message cannot close the HTML
        // comment early.
        exceptionMessage = HttpUtility.HtmlEncode(exceptionMessage);
        commentedException += "<!--" + exceptionMessage + "-->";
        this.Page.Response.Write(commentedException);
      }
    }

    override protected void OnInit(EventArgs e) {
      InitializeComponent();
      base.OnInit(e);
    }
    
    private void InitializeComponent() { 
      this.Load += new System.EventHandler(this.Page_Load);
    }
}
}

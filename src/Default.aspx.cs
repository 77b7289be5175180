/*
 * Applies query-string commands to the associations control on each page load, with the Load
 * handler wired up during OnInit.
 */
namespace InfoPortal.Branding {
using System;
using System.Web;
using System.Web.UI;
using InfoPortal.Branding.Navigation;

public class DefaultPage : System.Web.UI.Page {
  protected Associations associations;

  private void Page_Load(object sender, System.EventArgs e) {
    // Clearing runs before adding, so a request carrying both parameters clears first and then
    // adds the new entry.
    if (Request.QueryString["clear"] != null) {
      associations.ClearAssociations();
    }
    if (Request.QueryString["label"] != null) {
      associations.AddAssociation(Request.QueryString["label"], Request.QueryString["url"], Request.QueryString["default"] == "1");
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

/*
 * Renders one menu link whose CSS class shows whether its target is the page now being served. On
 * Load the control evaluates its own bindings, builds the URL with createHref, picks the active or
 * inactive class with isSamePage, then sets the link text. When QueryParameter is set, its value
 * comes from the request or else from session state, so a chosen value follows the user across
 * menu pages.
 */
namespace InfoPortal.Branding.BrandingTemplate {
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class MenuItem : System.Web.UI.UserControl {
  private string queryParameter = null;
 
  protected string text = null;
  protected string menuItemActiveClass = "MenuItemActive";
  protected string menuItemInactiveClass = "MenuItemInactive";
  protected string href= "";

  protected System.Web.UI.WebControls.HyperLink HyperLinkControl;
  
  #region Properties
  [Bindable(true)]
    public string Text {
      get {
        return text;
      }
      set {
        text = value;
      }
    }

  [Bindable(true)]
    public string MenuItemActiveClass {
      get {
        return menuItemActiveClass;
      }
      set {
        menuItemActiveClass = value;
      }
    }
  
  [Bindable(true)]
    public string MenuItemInactiveClass {
      get {
        return menuItemInactiveClass;
      }
      set {
        menuItemInactiveClass = value;
      }
    }

  [Bindable(true)]
    public string Href {
      get {
        return href;
      }
      set {
        href = value;
      }
    }

  [Bindable(true)]
    public string QueryParameter {
      get {
        return queryParameter;
      }
      set {
        queryParameter = value;
      }
    }
  #endregion Properties

  private void Page_Load(object sender, System.EventArgs e) {
    // Raises this control's DataBinding event so any binding expressions on its properties are
    // evaluated before Href, Text and the class names are read below.
    base.OnDataBinding(EventArgs.Empty);
    HyperLinkControl.NavigateUrl = createHref();
    if(isSamePage(  )) {
      HyperLinkControl.CssClass = menuItemActiveClass;
    } else {
      HyperLinkControl.CssClass = menuItemInactiveClass;
    }
    HyperLinkControl.Text = text;
  }

  private bool isSamePage() {
    string file;
    string thisFile = this.ResolveUrl(href);
    file = this.Context.Request.FilePath;
    if (this.Context.Session.IsCookieless) {
      // we remove the session token from the file 
      int startIndex = this.Context.Request.ApplicationPath.TrimEnd('/').Length;
      // In cookieless mode the resolved path is expected to look like "/app/(token)/page.aspx".
      // With an application path of "/app" (length 4) the next "/" is searched from index 5, and
      // the removal leaves "/app/page.aspx". A path without the token, such as "/page.aspx" or
      // "http://host/", is kept as it is.
      if (thisFile.IndexOf("/(") == startIndex) {
        int index = thisFile.IndexOf("/",startIndex + 1);
        thisFile = thisFile.Remove(startIndex, index - startIndex);
      }
    }
    // FilePath carries no query string while ResolveUrl keeps one, so an href such as
    // "page.aspx?x=1" never counts as the same page. The case-insensitive compare treats
    // "/App/Page.aspx" and "/app/page.aspx" as equal.
    if (thisFile.ToLower() == file.ToLower()) {
      return true;
    }
    return false;
  }

  private string createHref() {
    string createdHref = href;
    if (QueryParameter == null  || QueryParameter == ""){
      // no query parameter set
      return createdHref;
    }
    // With href "list.aspx?a=1" and QueryParameter "id" this yields "list.aspx?a=1&id="; with href
    // "list.aspx" it yields "list.aspx?id=".
    if (createdHref.IndexOf("?") >= 0) {
      // href alreay has parameter
      createdHref = createdHref + "&" + QueryParameter + "=";
    } else {
      createdHref = createdHref + "?" + QueryParameter + "=";
    }

    // A request value wins and is saved in session under the parameter name, so later pages
    // without it reuse it. With neither source set, the link ends in "id=" with no value.
    if(this.Page.Request[QueryParameter] != null ){
      createdHref += this.Context.Server.UrlEncode(this.Page.Request[QueryParameter]);
      this.Page.Session[QueryParameter] = this.Page.Request[QueryParameter];
    } else if(this.Page.Session[QueryParameter] != null) {
      createdHref += this.Context.Server.UrlEncode((string)this.Page.Session[QueryParameter]);
    }
    return createdHref;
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

/*
 * Keeps a list of label and URL pairs in session state under "AccountAssociation" and, on each
 * load, renders them as a one-column table of links in list order. AddAssociation and Page_Load do
 * nothing when session state is off.
 */
namespace InfoPortal.Branding.Navigation {
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class Associations : System.Web.UI.UserControl {
  /// <summary>
  /// Stored in an ArrayList, so each entry is boxed on add and read back with a cast.
  /// </summary>
  private struct LabelUrl {
    public string Label;
    public string Url;
    public bool IsDefault;
  }

  #region Own Methods
  public void ClearAssociations() {
    Session["AccountAssociation"] = null;
  }

  public void AddAssociation(string label, string url, bool isDefault) {
    if (this.Session.Mode == SessionStateMode.Off) {
      return;
    }
    // The list is created on the first add and lives as long as the session.
    if (Session["AccountAssociation"] == null) {
      Session["AccountAssociation"] = new System.Collections.ArrayList();
    } 
    System.Collections.ArrayList labelUrls = (System.Collections.ArrayList)Session["AccountAssociation"];
    LabelUrl item = new LabelUrl();
    item.Url = url;
    item.Label = label;
    item.IsDefault = isDefault;
    // Default entries go to the front: adding A (default), B, then C (default) gives C, A, B.
    if(isDefault) {
      labelUrls.Insert(0, item);
    } else {
      labelUrls.Add(item);
    }
  }
  #endregion Own Methods

  private void Page_Load(object sender, System.EventArgs e) {
    if (this.Session.Mode == SessionStateMode.Off) {
      return;
    }
    LabelUrl label;
    System.Collections.ArrayList labels = (System.Collections.ArrayList)Session["AccountAssociation"];
    // When the list is missing or empty no table is added, so the control renders nothing.
    if(labels == null || labels.Count == 0) {
      return;
    }
    Table table = new Table();
    Controls.Add(table);
    
    TableRow row;
    TableCell cell;
    HyperLink link;
    for(int i = 0; i < labels.Count; i++) {
      label = (LabelUrl)labels[i];
      row = new TableRow();
      table.Rows.Add(row);
      cell = new TableCell();
      row.Cells.Add(cell);
      link = new HyperLink();
      cell.Controls.Add(link);
      link.NavigateUrl = label.Url;
      link.Text = label.Label;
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

// Stands in for the larger program's sign-in: it checks no password and no user store.
using System;

public partial class frmlogin : System.Web.UI.Page
{
    protected void btnLogin_Click(object sender, EventArgs e)
    {
        this.Session["UserId"] = txtUserName.Text;
        this.Session["UserName"] = txtUserName.Text;
        this.Session["UserRole"] = ddlRole.SelectedValue;
        Response.Redirect("~/Default.aspx");
    }
}

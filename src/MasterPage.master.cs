/*
 * Shared master-page code-behind that turns away requests lacking login state, builds the
 * navigation menu from the session role, and handles sign-out. Page_Load sends requests missing
 * UserId or UserRole to the login page, then calls AddRolewiseMenu to fill LIMSMenus and writes
 * the welcome label. Menu items with no NavigateUrl post back instead of navigating, which raises
 * LIMSMenus_MenuItemClick; that handler acts only on the item whose text is "Sign Out".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Net.Mime;
using System.Data.OleDb;

public partial class MasterPage : System.Web.UI.MasterPage
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // Convert.ToString turns a null session value into an empty string, so each half of this
        // test is true only when that value is null.
        if ((this.Session["UserId"] == null && Convert.ToString(this.Session["UserId"]) == "") || (this.Session["UserRole"] == null && Convert.ToString(this.Session["UserRole"]) == ""))
        {
            // The one-argument Redirect ends the response, so the menu and label code below does
            // not run for such a request.
            Response.Redirect("~/frmlogin.aspx");
        }

        AddRolewiseMenu();
        // For example, UserName "lab1 " and UserRole "Admin" give "Welcome , lab1   (  Admin  ) ",
        // with the name trimmed but the role shown as stored.
        lblwelcome.Text = "Welcome , " + this.Session["UserName"].ToString().Trim() + "   (  " + Convert.ToString(this.Session["UserRole"]) + "  ) ";
    }

    private void AddRolewiseMenu()
    {
       // The role match is exact except for the first letter's case, so "ADMIN" falls through to
       // the next test. A role matching neither branch leaves LIMSMenus with whatever items it
       // already had.
       if (Convert.ToString(this.Session["UserRole"]) == "admin" || Convert.ToString( this.Session["UserRole"] ) == "Admin")
       {
           // Clearing first means each load, postbacks included, ends with only the items built
           // below.
           LIMSMenus.Items.Clear();
           // The Master heading has no NavigateUrl of its own and serves as the parent for the
           // thirteen entries added under it.
           MenuItem mnuTitle0 = new MenuItem();
           mnuTitle0.Text = "Master";

           MenuItem subCat = new MenuItem();
           subCat.Text = "Customer Master";
           subCat.NavigateUrl = "~/MasterForms/frmCustomerMaster.aspx";         
           mnuTitle0.ChildItems.Add(subCat);

           MenuItem subCat1 = new MenuItem();
           subCat1.Text = "Department Master";
           subCat1.NavigateUrl = "~/MasterForms/frmDepartmentMaster.aspx";      
           mnuTitle0.ChildItems.Add(subCat1);

           MenuItem subCat2 = new MenuItem();
           subCat2.Text = "Role Master";
           subCat2.NavigateUrl = "~/MasterForms/frmRoleMaster.aspx";           
           mnuTitle0.ChildItems.Add(subCat2);

           MenuItem subCat3 = new MenuItem();
           subCat3.Text = "Data Type Master";
           subCat3.NavigateUrl = "~/MasterForms/frmDataTypeMaster.aspx";           
           mnuTitle0.ChildItems.Add(subCat3);

           MenuItem subCat4 = new MenuItem();
           subCat4.Text = "Test Category Master";
           subCat4.NavigateUrl = "~/MasterForms/frmTestCategory.aspx";           
           mnuTitle0.ChildItems.Add(subCat4);

           MenuItem subCat5 = new MenuItem();
           subCat5.Text = "Test Type Master";
           subCat5.NavigateUrl = "~/MasterForms/frmTestTypeMaster.aspx";          
           mnuTitle0.ChildItems.Add(subCat5);

           MenuItem subCat6 = new MenuItem();
           subCat6.Text = "Test Para Master";
           subCat6.NavigateUrl = "~/MasterForms/frmTestParaMaster.aspx";          
           mnuTitle0.ChildItems.Add(subCat6);

           MenuItem subCat7 = new MenuItem();
           subCat7.Text = "Test Method Master";
           subCat7.NavigateUrl = "~/MasterForms/frmTestMethodMaster.aspx";           
           mnuTitle0.ChildItems.Add(subCat7);

            MenuItem subCat8 = new MenuItem();
            subCat8.Text = "User Master";
            subCat8.NavigateUrl = "~/MasterForms/frmUserMaster.aspx";
            mnuTitle0.ChildItems.Add(subCat8);

            MenuItem subCat9 = new MenuItem();
            subCat9.Text = "Specification Master";
            subCat9.NavigateUrl = "~/MasterForms/frmSpecification.aspx";
            mnuTitle0.ChildItems.Add(subCat9);

            MenuItem subCat10 = new MenuItem();
            subCat10.Text = "Grade Master";
            subCat10.NavigateUrl = "~/MasterForms/frmRVDetails.aspx";
            mnuTitle0.ChildItems.Add(subCat10);

            MenuItem subCat11 = new MenuItem();
            subCat11.Text = "Specimen Master";
            subCat11.NavigateUrl = "~/MasterForms/frmSpecimenMaster.aspx";
            mnuTitle0.ChildItems.Add(subCat11);

            MenuItem subCat12 = new MenuItem();
            subCat12.Text = "Unit Master";
            subCat12.NavigateUrl = "~/MasterForms/frmUnitMaster.aspx";
            mnuTitle0.ChildItems.Add(subCat12);

           LIMSMenus.Items.Add(mnuTitle0);

        

           MenuItem mnuTitle1 = new MenuItem();
           mnuTitle1.Text = "Reports";
                                                                      

           MenuItem subCat1a = new MenuItem();
           subCat1a.Text = "Customerwise Sample Statistic Report";
           subCat1a.NavigateUrl = "~/MasterForms/Report_MIS_Customer.aspx"; 
           mnuTitle1.ChildItems.Add(subCat1a);

           MenuItem subCat2a = new MenuItem();
           subCat2a.Text = "Testwise Sample Statistic Report";
           subCat2a.NavigateUrl = "~/Report_MIS_SampleTested.aspx"; 
           mnuTitle1.ChildItems.Add(subCat2a);

           MenuItem subCat3a = new MenuItem();
           subCat3a.Text = "Invoice Collection Report";
           subCat3a.NavigateUrl = "~/Report_MIS_Invoice.aspx";
           mnuTitle1.ChildItems.Add(subCat3a);

           MenuItem subCat4a = new MenuItem();
           subCat4a.Text = "Sample Status Report";
           subCat4a.NavigateUrl = "~/Report_MIS_SampleStatus.aspx";
           mnuTitle1.ChildItems.Add(subCat4a);

           MenuItem subCat5a = new MenuItem();
           subCat5a.Text = "Dash Board Report ";
           subCat5a.NavigateUrl = "~/Report_Mis_Dashboard.aspx";
           mnuTitle1.ChildItems.Add(subCat5a);


           // This entry and the next have no NavigateUrl, so clicking them posts back to
           // LIMSMenus_MenuItemClick, which does nothing for them because their text is not "Sign
           // Out".
           MenuItem subCat6a = new MenuItem();
           subCat6a.Text = "Tester Throughput Analysis Report";
           mnuTitle1.ChildItems.Add(subCat6a);

           MenuItem subCat7a = new MenuItem();
           subCat7a.Text = "Process Throughput Analysis Report";
           mnuTitle1.ChildItems.Add(subCat7a);

          

           LIMSMenus.Items.Add(mnuTitle1);

           // Sign Out also has no NavigateUrl, so clicking it posts back, and its Text must stay
           // exactly "Sign Out" for the click handler to recognise it.
           MenuItem mnuSignOut = new MenuItem();
           mnuSignOut.Text = "Sign Out";
           LIMSMenus.Items.Add(mnuSignOut);
        }
        else if (Convert.ToString(this.Session["UserRole"]) == "Sample Receiver" || Convert.ToString(this.Session["UserRole"]) == "Reviewing Officer" || Convert.ToString(this.Session["UserRole"]) == "Testing Personnel" || Convert.ToString(this.Session["UserRole"]) == "Office Staff")
        {
            // The four roles named in the test above get only a Home Page link and Sign Out, and
            // each name is matched exactly, case included.
            LIMSMenus.Items.Clear();

            MenuItem subCat33 = new MenuItem();
            subCat33.Text = "Home Page";
            subCat33.NavigateUrl = "~/MasterForms/Receivedchallan.aspx";
            LIMSMenus.Items.Add(subCat33);
          
           MenuItem mnuSignOut = new MenuItem();
           mnuSignOut.Text = "Sign Out";
           LIMSMenus.Items.Add(mnuSignOut);
       
        
        }
    }

    /// <summary>
    /// Items are recognised by their display text, so changing the "Sign Out" label in either menu
    /// branch stops this handler from signing the user out.
    /// </summary>
    protected void LIMSMenus_MenuItemClick(object sender, MenuEventArgs e)
    {
        if (e.Item.Text == "Sign Out")
        {
            // Abandoning the session drops UserId and UserRole, so later requests fail the
            // Page_Load check until the user logs in again.
            Session.Abandon();
            Response.Redirect("~/frmlogin.aspx");
        }
    }
}

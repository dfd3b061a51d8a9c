/*
 * Shows a grid of contacts for the customer whose id comes in the CustId query string. As each row
 * binds, the Status column's True/False text is replaced with Active/Inactive.
 */
using System;
using System.Web;
using DTO;
using Telerik.Web.UI;
using Helper;
using BusinessLayer;

namespace BriroTec.Controls
{
    public partial class ViewContacts : PageBase
    {

        ContactManager ContM = new ContactManager();


        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["UserInfo"] == null)
            {
                RadAjaxManager2.ResponseScripts.Add(string.Format("RefreshParentPage();", DateTime.Now.ToLongTimeString()));
            }

            if (!IsPostBack)
            {
                this.Page.Title = "DALVITIA - VIEW CONTACTS";
            }
        }

        protected void Grid_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            Grid.DataSource = null;
            // CustId must be present and numeric, or the conversion throws before the grid gets
            // any data.
            Grid.DataSource = ContM.GetCustomerContacts(Convert.ToInt32(Request.QueryString["CustId"].ToString()));
        }

        protected void Grid_ItemDataBound(object sender, GridItemEventArgs e)
        {
            if (e.Item is GridDataItem)
            {
                GridDataItem gdt = (GridDataItem)e.Item;
                
                // Any text other than exactly "True", including an empty cell, is shown as
                // Inactive.
                if (gdt["Status"].Text == "True")
                    gdt["Status"].Text = "Active";
                else
                    gdt["Status"].Text = "Inactive";
            }
            
        }
    }
}

/*
 * Lists customers for the signed-in user in a Telerik RadGrid, filtered by the text in
 * txtCustomer. It also wires client-side buttons that open popup windows for adding a customer,
 * editing one and viewing its contacts. The grid pulls its rows through Grid_NeedDataSource, so
 * the Go button only calls Rebind and the filter text is read fresh at each bind.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BriroTec.Admin
{
    public partial class Customer : PageBase
    {
        BusinessLayer.CustomerManager CustM = new BusinessLayer.CustomerManager();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                PageTitle = "DALVITIA- ADMIN - CUSTOMERS";
                // Set only on first load, since a button's OnClientClick is kept in view state
                // across postbacks; the empty CustId is what separates adding from editing.
                btnAdd.OnClientClick = @"openRadWin('../Controls/EditCustomer.aspx?CustId=','AddCustomer'); return false;";
            }
        }

        #region RadGrid NeedDataSource
        protected void Grid_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            Grid.DataSource = CustM.GetCustomerLocationRegionCountry(UserID, txtCustomer.Text);
        }
        #endregion

        #region RadGrid ItemDataBound
        protected void Grid_ItemDataBound(object sender, Telerik.Web.UI.GridItemEventArgs e)
        {
            if (e.Item is Telerik.Web.UI.GridDataItem)
            {
                Telerik.Web.UI.GridDataItem Item = (Telerik.Web.UI.GridDataItem)e.Item;
                // Controls[1] and Controls[3] are picked by position inside the Edit template
                // cell, so reordering that cell's markup breaks these casts.
                Button btnEdit = (Button)Item["Edit"].Controls[1];
                btnEdit.OnClientClick = @"openRadWin('../Controls/EditCustomer.aspx?CustId=" + Item["Customer_Id"].Text + @"','EditCustomer'); return false;";

                btnEdit = (Button)Item["Edit"].Controls[3];
                btnEdit.OnClientClick = @"openRadWin('../Controls/ViewContacts.aspx?CustId=" + Item["Customer_Id"].Text + @"','ViewContacts'); return false;";

                // The status column renders the boolean as the text True or False; any other text,
                // an empty cell included, shows In-active.
                if (Item["Customer_Status"].Text == "True")
                {
                    Item["Customer_Status"].Text = "Active";
                }
                else
                {
                    Item["Customer_Status"].Text = "In-active";
                }
            }
        }
        #endregion

        #region Search Events
        protected void btnGo_Click(object sender, EventArgs e)
        {
            Grid.Rebind();
        }
        #endregion
    }
}

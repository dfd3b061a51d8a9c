/*
 * The site header. Setting MenuDataSource binds a list of role rights to the RadMenu as a tree,
 * linking items by MenuId and MenuParentId, and sets the welcome label from the session user's
 * name. Each bound menu item's text is replaced by a global resource looked up by its MenuName.
 * Logging out ends the session and forms sign-in.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;


using Telerik.Web.UI;
using DTO;
using System.Collections.Generic;
using Resources;
namespace UI.Controls
{
    public partial class Header : System.Web.UI.UserControl
    {
        #region Properties

        public IList<RoleRightsDTO> MenuDataSource
        {
            set
            {
                headerRadMenu.DataSource = value;
                headerRadMenu.DataTextField = "MenuName";
                headerRadMenu.DataNavigateUrlField = "PageUrl";
                headerRadMenu.DataFieldID = "MenuId";
                headerRadMenu.DataFieldParentID = "MenuParentId";
                headerRadMenu.DataBind();
                // The setter expects Session["UserInfo"] to hold a UserDTO when it runs.
                UserDTO objUser = (UserDTO)Session["UserInfo"];
                lblWelcomeText.Text = (string)GetGlobalResourceObject("Res", "Welcome") + " " + objUser.Name;
            }
        }
        #endregion

        protected void LoginStatus1_LoggedOut(object sender, EventArgs e)
        {
            Session.Abandon();
            FormsAuthentication.SignOut();
        }
        protected void headerRadMenu_ItemDataBound(object sender, RadMenuEventArgs e)
        {
            RoleRightsDTO dr = (RoleRightsDTO)e.Item.DataItem;
            // This runs for each item during the DataBind in MenuDataSource. MenuName must be a
            // key in the Res resources, because the lookup result is converted to text.
            e.Item.Text = GetGlobalResourceObject("Res", dr.MenuName).ToString();
        }
    }
}

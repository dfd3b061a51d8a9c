/*
 * Master page code that, on first load only, gives the header control the role rights list held in
 * session as its menu source.
 */
using System;
using System.Web.Configuration;
using System.Web.Security;
using Telerik.Web.UI;
using System.Web.SessionState;
using BusinessLayer;
using Helper;

namespace UI
{
    public partial class SiteMaster : System.Web.UI.MasterPage
    {
        UserManager UM = new UserManager();
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing RoleRights session entry casts to null, so the header then gets null.
            if (!IsPostBack)
            {
                // select roles of role
                headerUserControl.MenuDataSource = (System.Collections.Generic.IList<DTO.RoleRightsDTO>)Session["RoleRights"];                             
            }
        }
    }
}

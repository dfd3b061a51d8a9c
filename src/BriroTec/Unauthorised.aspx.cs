/*
 * Code-behind for a page whose load handler runs no code.
 */
using System;

namespace BriroTec
{
    public partial class Unauthorised : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}

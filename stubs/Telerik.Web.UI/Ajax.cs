// This project's stand-in for Telerik UI for ASP.NET AJAX: script, AJAX and window controls.
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    // Renders nothing: the pages post back normally and open their windows with their own script.
    public abstract class HiddenControl : WebControl
    {
        protected override void Render(HtmlTextWriter writer)
        {
        }
    }

    public class RadScriptManager : HiddenControl
    {
    }

    public class RadAjaxLoadingPanel : HiddenControl
    {
    }

    public class RadWindow : HiddenControl
    {
    }

    // Renders the scripts added during the request at its place in the page.
    public class RadAjaxManager : WebControl
    {
        private readonly List<string> responseScripts = new List<string>();

        public List<string> ResponseScripts
        {
            get { return responseScripts; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            foreach (string script in responseScripts)
            {
                writer.Write("<script type=\"text/javascript\">" + script + "</script>");
            }
        }
    }

    // A plain <div> around its content.
    public class RadAjaxPanel : Panel
    {
    }

    // Renders its content (may hold <%= %> code blocks).
    public class RadCodeBlock : Control
    {
    }

    public class RadWindowCollection : System.Collections.ObjectModel.Collection<RadWindow>
    {
        private readonly Control owner;

        public RadWindowCollection(Control owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, RadWindow item)
        {
            base.InsertItem(index, item);
            owner.Controls.Add(item);
        }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadWindowManager : HiddenControl
    {
        private readonly RadWindowCollection windows;

        public RadWindowManager()
        {
            windows = new RadWindowCollection(this);
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadWindowCollection Windows
        {
            get { return windows; }
        }
    }
}

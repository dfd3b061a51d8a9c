// This project's stand-in for Telerik UI for ASP.NET AJAX: a menu rendered as nested lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public delegate void RadMenuEventHandler(object sender, RadMenuEventArgs e);

    public class RadMenuEventArgs : EventArgs
    {
        public RadMenuEventArgs(RadMenuItem item)
        {
            Item = item;
        }

        public RadMenuItem Item { get; private set; }
    }

    public class RadMenuItem
    {
        private readonly List<RadMenuItem> items = new List<RadMenuItem>();

        public string Text { get; set; }

        public string NavigateUrl { get; set; }

        public object DataItem { get; set; }

        public List<RadMenuItem> Items
        {
            get { return items; }
        }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadMenu : WebControl
    {
        private readonly List<RadMenuItem> items = new List<RadMenuItem>();

        public event RadMenuEventHandler ItemDataBound;

        public List<RadMenuItem> Items
        {
            get { return items; }
        }

        public object DataSource { get; set; }

        public string DataTextField { get; set; }

        public string DataNavigateUrlField { get; set; }

        public string DataFieldID { get; set; }

        public string DataFieldParentID { get; set; }

        // Builds the item tree: rows whose parent id is empty, 0 or unknown are top level.
        public override void DataBind()
        {
            base.DataBind();
            items.Clear();
            Dictionary<string, RadMenuItem> byId = new Dictionary<string, RadMenuItem>();
            List<KeyValuePair<string, RadMenuItem>> all = new List<KeyValuePair<string, RadMenuItem>>();
            IEnumerable data = DataSource as IEnumerable;
            if (data == null)
            {
                return;
            }
            foreach (object row in data)
            {
                RadMenuItem item = new RadMenuItem();
                item.DataItem = row;
                item.Text = Field(row, DataTextField);
                item.NavigateUrl = Field(row, DataNavigateUrlField);
                string id = Field(row, DataFieldID);
                if (id.Length > 0)
                {
                    byId[id] = item;
                }
                all.Add(new KeyValuePair<string, RadMenuItem>(Field(row, DataFieldParentID), item));
            }
            foreach (KeyValuePair<string, RadMenuItem> pair in all)
            {
                RadMenuItem parent;
                if (pair.Key != "0" && byId.TryGetValue(pair.Key, out parent) && parent != pair.Value)
                {
                    parent.Items.Add(pair.Value);
                }
                else
                {
                    items.Add(pair.Value);
                }
                if (ItemDataBound != null)
                {
                    ItemDataBound(this, new RadMenuEventArgs(pair.Value));
                }
            }
        }

        private static string Field(object row, string field)
        {
            return string.IsNullOrEmpty(field) ? "" : Convert.ToString(DataBinder.GetPropertyValue(row, field));
        }

        protected override object SaveViewState()
        {
            return new Pair(base.SaveViewState(), SaveItems(items));
        }

        protected override void LoadViewState(object savedState)
        {
            Pair pair = (Pair)savedState;
            base.LoadViewState(pair.First);
            items.Clear();
            LoadItems(items, (object[])pair.Second);
        }

        private static object[] SaveItems(List<RadMenuItem> list)
        {
            object[] state = new object[list.Count];
            for (int i = 0; i < state.Length; i++)
            {
                state[i] = new Triplet(list[i].Text, list[i].NavigateUrl, SaveItems(list[i].Items));
            }
            return state;
        }

        private static void LoadItems(List<RadMenuItem> list, object[] state)
        {
            foreach (Triplet triplet in state)
            {
                RadMenuItem item = new RadMenuItem();
                item.Text = (string)triplet.First;
                item.NavigateUrl = (string)triplet.Second;
                LoadItems(item.Items, (object[])triplet.Third);
                list.Add(item);
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            AddAttributesToRender(writer);
            RenderList(writer, items);
        }

        private void RenderList(HtmlTextWriter writer, List<RadMenuItem> list)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (RadMenuItem item in list)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                // An item without NavigateUrl becomes a span that posts nothing back; Telerik's
                // RadMenu can post such an item back and raise ItemClick on the server.
                if (!string.IsNullOrEmpty(item.NavigateUrl))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Href, ResolveUrl(item.NavigateUrl));
                    writer.RenderBeginTag(HtmlTextWriterTag.A);
                }
                else
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Span);
                }
                writer.WriteEncodedText(item.Text ?? "");
                writer.RenderEndTag();
                if (item.Items.Count > 0)
                {
                    RenderList(writer, item.Items);
                }
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }
}

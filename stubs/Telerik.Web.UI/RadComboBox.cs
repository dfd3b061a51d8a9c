// This project's stand-in for Telerik UI for ASP.NET AJAX: a combo box rendered as a <select>.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public delegate void RadComboBoxSelectedIndexChangedEventHandler(object sender, RadComboBoxSelectedIndexChangedEventArgs e);
    public delegate void RadComboBoxItemsRequestedEventHandler(object sender, RadComboBoxItemsRequestedEventArgs e);
    public delegate void RadComboBoxItemEventHandler(object sender, RadComboBoxItemEventArgs e);

    /// <summary>
    /// Carries only the new Text and Value; Telerik's arguments also carry OldText and OldValue.
    /// </summary>
    public class RadComboBoxSelectedIndexChangedEventArgs : EventArgs
    {
        public RadComboBoxSelectedIndexChangedEventArgs(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; private set; }

        public string Value { get; private set; }
    }

    /// <summary>
    /// Carries only the typed text; Telerik's arguments also carry NumberOfItems, EndOfItems and
    /// Message for load on demand.
    /// </summary>
    public class RadComboBoxItemsRequestedEventArgs : EventArgs
    {
        public RadComboBoxItemsRequestedEventArgs(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    public class RadComboBoxItemEventArgs : EventArgs
    {
        public RadComboBoxItemEventArgs(RadComboBoxItem item)
        {
            Item = item;
        }

        public RadComboBoxItem Item { get; private set; }
    }

    public class RadComboBoxItem
    {
        private readonly NameValueCollection attributes = new NameValueCollection();

        public RadComboBoxItem()
            : this("", "")
        {
        }

        public RadComboBoxItem(string text, string value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; set; }

        public string Value { get; set; }

        public bool Selected { get; set; }

        public object DataItem { get; set; }

        // Custom attributes; rendered as attributes of the <option>.
        public NameValueCollection Attributes
        {
            get { return attributes; }
        }
    }

    /// <summary>
    /// Adds nothing to Collection; Telerik's item collection also offers FindItemByText and
    /// FindItemByValue.
    /// </summary>
    public class RadComboBoxItemCollection : Collection<RadComboBoxItem>
    {
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadComboBox : WebControl, IPostBackDataHandler
    {
        private readonly RadComboBoxItemCollection items = new RadComboBoxItemCollection();
        private string oldValue;
        private bool itemsRequested;

        public event RadComboBoxSelectedIndexChangedEventHandler SelectedIndexChanged;
        public event RadComboBoxItemsRequestedEventHandler ItemsRequested;
        public event RadComboBoxItemEventHandler ItemDataBound;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RadComboBoxItemCollection Items
        {
            get { return items; }
        }

        public object DataSource { get; set; }

        public string DataTextField { get; set; }

        public string DataValueField { get; set; }

        public bool AutoPostBack { get; set; }

        public bool EnableLoadOnDemand { get; set; }

        public bool AllowCustomText { get; set; }

        private bool IsCustom
        {
            get { return AllowCustomText || EnableLoadOnDemand; }
        }

        // A plain combo shows (and posts) its first item when none is selected.
        public RadComboBoxItem SelectedItem
        {
            get
            {
                foreach (RadComboBoxItem item in items)
                {
                    if (item.Selected)
                    {
                        return item;
                    }
                }
                return IsCustom || items.Count == 0 ? null : items[0];
            }
        }

        public string SelectedValue
        {
            get
            {
                RadComboBoxItem item = SelectedItem;
                return item == null ? "" : item.Value;
            }
            set
            {
                Select(FindItem(value, false));
            }
        }

        public string Text
        {
            get
            {
                string text = ViewState["Text"] as string;
                RadComboBoxItem item = SelectedItem;
                return IsCustom && text != null ? text : item == null ? "" : item.Text;
            }
            set
            {
                if (IsCustom)
                {
                    ViewState["Text"] = value;
                }
                else
                {
                    Select(FindItem(value, true));
                }
            }
        }

        private RadComboBoxItem FindItem(string key, bool byText)
        {
            foreach (RadComboBoxItem item in items)
            {
                if ((byText ? item.Text : item.Value) == key)
                {
                    return item;
                }
            }
            return null;
        }

        private void Select(RadComboBoxItem item)
        {
            if (item != null)
            {
                foreach (RadComboBoxItem other in items)
                {
                    other.Selected = other == item;
                }
                ViewState["Text"] = item.Text;
            }
        }

        private void ClearSelection()
        {
            foreach (RadComboBoxItem item in items)
            {
                item.Selected = false;
            }
        }

        // Replaces the items with one per data row.
        public override void DataBind()
        {
            base.DataBind();
            items.Clear();
            IEnumerable data = DataSource is IListSource ? ((IListSource)DataSource).GetList() : DataSource as IEnumerable;
            if (data == null)
            {
                return;
            }
            foreach (object row in data)
            {
                RadComboBoxItem item = new RadComboBoxItem(FieldText(row, DataTextField), FieldText(row, DataValueField));
                item.DataItem = row;
                items.Add(item);
                if (ItemDataBound != null)
                {
                    ItemDataBound(this, new RadComboBoxItemEventArgs(item));
                }
            }
        }

        private static string FieldText(object row, string field)
        {
            return Convert.ToString(string.IsNullOrEmpty(field) ? row : DataBinder.GetPropertyValue(row, field));
        }

        protected override object SaveViewState()
        {
            object[] state = new object[items.Count];
            for (int i = 0; i < state.Length; i++)
            {
                RadComboBoxItem item = items[i];
                string[] fields = new string[3 + 2 * item.Attributes.Count];
                fields[0] = item.Text;
                fields[1] = item.Value;
                fields[2] = item.Selected ? "1" : "";
                for (int a = 0; a < item.Attributes.Count; a++)
                {
                    fields[3 + 2 * a] = item.Attributes.GetKey(a);
                    fields[4 + 2 * a] = item.Attributes[a];
                }
                state[i] = fields;
            }
            return new Pair(base.SaveViewState(), state);
        }

        protected override void LoadViewState(object savedState)
        {
            Pair pair = (Pair)savedState;
            base.LoadViewState(pair.First);
            items.Clear();
            foreach (string[] fields in (object[])pair.Second)
            {
                RadComboBoxItem item = new RadComboBoxItem(fields[0], fields[1]);
                item.Selected = fields[2] == "1";
                for (int a = 3; a + 1 < fields.Length; a += 2)
                {
                    item.Attributes[fields[a]] = fields[a + 1];
                }
                items.Add(item);
            }
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            oldValue = SelectedValue;
            string value = postCollection[postDataKey];
            RadComboBoxItem item = FindItem(value, false);
            if (!IsCustom)
            {
                Select(item);
            }
            else
            {
                string text = postCollection[postDataKey + "_text"] ?? "";
                if (text != Text && !(item != null && item.Text == text))
                {
                    ClearSelection();
                    ViewState["Text"] = text;
                    // ItemsRequested is raised here from an ordinary postback once the typed text
                    // has changed; Telerik raises it in a client callback as the user types,
                    // without a full page postback.
                    itemsRequested = EnableLoadOnDemand;
                }
                else if (item != null)
                {
                    Select(item);
                }
                else
                {
                    ClearSelection();
                    ViewState["Text"] = text;
                }
            }
            return itemsRequested || oldValue != SelectedValue;
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            if (itemsRequested && ItemsRequested != null)
            {
                ItemsRequested(this, new RadComboBoxItemsRequestedEventArgs(Text));
            }
            if (oldValue != SelectedValue && SelectedIndexChanged != null)
            {
                SelectedIndexChanged(this, new RadComboBoxSelectedIndexChangedEventArgs(Text, SelectedValue));
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            string postBack = AutoPostBack && Page != null ? Page.ClientScript.GetPostBackEventReference(this, "") : null;
            if (IsCustom)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
                writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID + "_text");
                writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID + "_text");
                writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
                AddCommonAttributes(writer, postBack);
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            AddCommonAttributes(writer, postBack);
            writer.RenderBeginTag(HtmlTextWriterTag.Select);
            if (IsCustom)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, "");
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.RenderEndTag();
            }
            RadComboBoxItem selected = SelectedItem;
            foreach (RadComboBoxItem item in items)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Value, item.Value);
                if (item == selected)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Selected, "selected");
                }
                foreach (string key in item.Attributes.AllKeys)
                {
                    writer.AddAttribute(key, item.Attributes[key]);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Option);
                writer.WriteEncodedText(item.Text ?? "");
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }

        private void AddCommonAttributes(HtmlTextWriter writer, string postBack)
        {
            if (!IsEnabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            }
            if (!string.IsNullOrEmpty(CssClass))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
            }
            if (postBack != null)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Onchange, postBack);
            }
        }
    }
}

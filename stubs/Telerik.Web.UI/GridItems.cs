// This project's stand-in for Telerik UI for ASP.NET AJAX: grid columns and rows.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public abstract class GridColumn
    {
        private string uniqueName;

        protected GridColumn()
        {
            Display = true;
        }

        public string UniqueName
        {
            get { return uniqueName ?? DefaultUniqueName; }
            set { uniqueName = value; }
        }

        public string HeaderText { get; set; }

        // Hidden columns are not rendered, but their cells keep their texts on the server.
        public bool Display { get; set; }

        internal virtual string DefaultUniqueName
        {
            get { return ""; }
        }
    }

    public class GridBoundColumn : GridColumn
    {
        public string DataField { get; set; }

        public string DataFormatString { get; set; }

        internal override string DefaultUniqueName
        {
            get { return DataField ?? ""; }
        }

        internal string FormatValue(object value)
        {
            if (value == null || value == DBNull.Value || value.ToString().Length == 0)
            {
                return "&nbsp;";
            }
            return string.Format(string.IsNullOrEmpty(DataFormatString) ? "{0}" : DataFormatString, value);
        }
    }

    public class GridTemplateColumn : GridColumn
    {
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(GridDataItem))]
        public ITemplate ItemTemplate { get; set; }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
    }

    public class GridDataItemCollection : ReadOnlyCollection<GridDataItem>
    {
        public GridDataItemCollection(IList<GridDataItem> items)
            : base(items)
        {
        }
    }

    public abstract class GridItem : TableRow, INamingContainer
    {
        protected GridItem(RadGrid owner, int itemIndex)
        {
            OwnerGrid = owner;
            ItemIndex = itemIndex;
        }

        public RadGrid OwnerGrid { get; private set; }

        public int ItemIndex { get; private set; }

        // Turns commands of buttons inside the item into the grid's ItemCommand.
        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            CommandEventArgs command = args as CommandEventArgs;
            if (command == null || command is GridCommandEventArgs || string.IsNullOrEmpty(command.CommandName))
            {
                return false;
            }
            RaiseBubbleEvent(this, new GridCommandEventArgs(this, source, command));
            return true;
        }

        // Renders only the cells of displayed columns.
        protected override void RenderContents(HtmlTextWriter writer)
        {
            for (int i = 0; i < Cells.Count; i++)
            {
                if (i >= OwnerGrid.MasterTableView.Columns.Count || OwnerGrid.MasterTableView.Columns[i].Display)
                {
                    Cells[i].RenderControl(writer);
                }
            }
        }
    }

    public class GridCommandItem : GridItem
    {
        public GridCommandItem(RadGrid owner)
            : base(owner, -1)
        {
        }

        /// <summary>
        /// Writes a div holding only the first cell's controls, unlike Telerik's RadGrid, which
        /// renders the command item as a row of the grid table.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            foreach (Control control in Cells[0].Controls)
            {
                control.RenderControl(writer);
            }
            writer.RenderEndTag();
        }
    }

    public class GridEditableItem : GridItem
    {
        public GridEditableItem(RadGrid owner, int itemIndex)
            : base(owner, itemIndex)
        {
        }

        public TableCell this[string columnUniqueName]
        {
            get
            {
                int index = OwnerGrid.MasterTableView.IndexOf(columnUniqueName);
                if (index < 0 || index >= Cells.Count)
                {
                    throw new ArgumentException("No grid cell for column '" + columnUniqueName + "'.");
                }
                return Cells[index];
            }
        }
    }

    public class GridDataItem : GridEditableItem, IDataItemContainer
    {
        public GridDataItem(RadGrid owner, int itemIndex)
            : base(owner, itemIndex)
        {
        }

        // The bound row; set only while binding (null for items rebuilt on postback).
        public object DataItem { get; set; }

        int IDataItemContainer.DataItemIndex
        {
            get { return ItemIndex; }
        }

        int IDataItemContainer.DisplayIndex
        {
            get { return ItemIndex; }
        }
    }
}

// This project's stand-in for Telerik UI for ASP.NET AJAX: a plain HTML data grid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);
    public delegate void GridItemEventHandler(object sender, GridItemEventArgs e);
    public delegate void GridCommandEventHandler(object sender, GridCommandEventArgs e);
    public delegate void OnGridExportingEventHandler(object source, GridExportingArgs e);

    public enum ExportType
    {
        Excel,
        Word,
        Csv,
        Pdf
    }

    /// <summary>
    /// Empty in this stub, so handlers get no RebindReason. Telerik's GridNeedDataSourceEventArgs
    /// carries the reason the grid is rebinding.
    /// </summary>
    public class GridNeedDataSourceEventArgs : EventArgs
    {
    }

    public class GridItemEventArgs : EventArgs
    {
        public GridItemEventArgs(GridItem item)
        {
            Item = item;
        }

        public GridItem Item { get; private set; }
    }

    public class GridCommandEventArgs : CommandEventArgs
    {
        public GridCommandEventArgs(GridItem item, object commandSource, CommandEventArgs e)
            : base(e)
        {
            Item = item;
            CommandSource = commandSource;
        }

        public GridItem Item { get; private set; }

        public object CommandSource { get; private set; }

        // Set by a handler to stop the command, an export among them.
        public bool Canceled { get; set; }
    }

    public class GridExportingArgs : EventArgs
    {
        public GridExportingArgs(ExportType exportType, string exportOutput)
        {
            ExportType = exportType;
            ExportOutput = exportOutput;
        }

        public ExportType ExportType { get; private set; }

        public string ExportOutput { get; set; }
    }

    public class GridExportSettings
    {
        public string FileName { get; set; }
    }

    [ParseChildren(true)]
    public class GridTableView
    {
        private readonly GridColumnCollection columns = new GridColumnCollection();

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridColumnCollection Columns
        {
            get { return columns; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TemplateContainer(typeof(GridCommandItem))]
        public ITemplate CommandItemTemplate { get; set; }

        public GridColumn GetColumn(string columnUniqueName)
        {
            int index = IndexOf(columnUniqueName);
            if (index < 0)
            {
                throw new ArgumentException("No grid column with UniqueName '" + columnUniqueName + "'.");
            }
            return columns[index];
        }

        internal int IndexOf(string columnUniqueName)
        {
            for (int i = 0; i < columns.Count; i++)
            {
                if (columns[i].UniqueName == columnUniqueName)
                {
                    return i;
                }
            }
            return -1;
        }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class RadGrid : WebControl, INamingContainer
    {
        public const string ExportToExcelCommandName = "ExportToExcel";

        private readonly GridTableView masterTableView = new GridTableView();
        private readonly GridExportSettings exportSettings = new GridExportSettings();
        private readonly List<GridDataItem> items = new List<GridDataItem>();
        private bool exportPending;

        public event GridNeedDataSourceEventHandler NeedDataSource;
        public event GridItemEventHandler ItemDataBound;
        public event GridCommandEventHandler ItemCommand;
        public event OnGridExportingEventHandler GridExporting;

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableView MasterTableView
        {
            get { return masterTableView; }
        }

        public GridExportSettings ExportSettings
        {
            get { return exportSettings; }
        }

        public bool AutoGenerateColumns { get; set; }

        public object DataSource { get; set; }

        public GridDataItemCollection Items
        {
            get
            {
                EnsureChildControls();
                return new GridDataItemCollection(items);
            }
        }

        internal GridColumnCollection Columns
        {
            get { return masterTableView.Columns; }
        }

        // Raises NeedDataSource and rebuilds the items from the data source at once.
        public void Rebind()
        {
            if (NeedDataSource != null)
            {
                NeedDataSource(this, new GridNeedDataSourceEventArgs());
            }
            Controls.Clear();
            ClearChildViewState();
            items.Clear();
            int count = 0;
            IEnumerable data = DataSource as IEnumerable;
            if (DataSource is IListSource)
            {
                data = ((IListSource)DataSource).GetList();
            }
            AddCommandItem();
            if (data != null)
            {
                foreach (object row in data)
                {
                    GridDataItem item = AddDataItem(count++);
                    item.DataItem = row;
                    for (int i = 0; i < Columns.Count; i++)
                    {
                        GridBoundColumn bound = Columns[i] as GridBoundColumn;
                        if (bound != null)
                        {
                            item.Cells[i].Text = bound.FormatValue(DataBinder.GetPropertyValue(row, bound.DataField));
                        }
                    }
                    item.DataBind();
                    if (ItemDataBound != null)
                    {
                        ItemDataBound(this, new GridItemEventArgs(item));
                    }
                }
            }
            ViewState["Count"] = count;
            ChildControlsCreated = true;
        }

        // Rebuilds the items of the last binding from view state (postbacks without Rebind).
        protected override void CreateChildControls()
        {
            Controls.Clear();
            items.Clear();
            object count = ViewState["Count"];
            if (count != null)
            {
                AddCommandItem();
                for (int i = 0; i < (int)count; i++)
                {
                    AddDataItem(i);
                }
            }
        }

        private void AddCommandItem()
        {
            if (masterTableView.CommandItemTemplate != null)
            {
                GridCommandItem item = new GridCommandItem(this);
                item.ID = "cmd";
                TableCell cell = new TableCell();
                item.Cells.Add(cell);
                masterTableView.CommandItemTemplate.InstantiateIn(cell);
                Controls.Add(item);
            }
        }

        private GridDataItem AddDataItem(int index)
        {
            GridDataItem item = new GridDataItem(this, index);
            item.ID = "i" + index;
            foreach (GridColumn column in Columns)
            {
                TableCell cell = new TableCell();
                item.Cells.Add(cell);
                GridTemplateColumn template = column as GridTemplateColumn;
                if (template != null && template.ItemTemplate != null)
                {
                    template.ItemTemplate.InstantiateIn(cell);
                }
            }
            // Added before the cells get their texts, so that the texts are kept in view state.
            Controls.Add(item);
            items.Add(item);
            return item;
        }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            string display = ViewState["Display"] as string;
            for (int i = 0; display != null && i < display.Length && i < Columns.Count; i++)
            {
                Columns[i].Display = display[i] == '1';
            }
            // Items created before the item count was known are rebuilt on next access.
            ChildControlsCreated = false;
        }

        protected override object SaveViewState()
        {
            char[] display = new char[Columns.Count];
            for (int i = 0; i < display.Length; i++)
            {
                display[i] = Columns[i].Display ? '1' : '0';
            }
            ViewState["Display"] = new string(display);
            return base.SaveViewState();
        }

        protected override bool OnBubbleEvent(object source, EventArgs args)
        {
            GridCommandEventArgs e = args as GridCommandEventArgs;
            if (e == null)
            {
                return false;
            }
            if (ItemCommand != null)
            {
                ItemCommand(this, e);
            }
            if (e.CommandName == ExportToExcelCommandName && !e.Canceled)
            {
                exportPending = true;
            }
            return true;
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (exportPending)
            {
                exportPending = false;
                Export();
            }
            else if (ViewState["Count"] == null)
            {
                Rebind();
            }
        }

        private void Export()
        {
            Rebind();
            string html = "<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head><body>"
                + GridExcelBuilder.ExcelHtmlBuilder.BuildTable(this) + "</body></html>";
            GridExportingArgs args = new GridExportingArgs(ExportType.Excel, html);
            if (GridExporting != null)
            {
                GridExporting(this, args);
            }
            System.Web.HttpResponse response = Page.Response;
            response.Clear();
            response.ContentType = "application/vnd.ms-excel";
            response.AddHeader("Content-Disposition", "attachment; filename=" + (exportSettings.FileName ?? ID) + ".xls");
            response.Write(args.ExportOutput);
            response.End();
        }

        /// <summary>
        /// Writes a bare div and table without Telerik's skin classes, paging, sorting or
        /// client-side grid object, all of which the real RadGrid renders.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            EnsureChildControls();
            AddAttributesToRender(writer);
            writer.RenderBeginTag(HtmlTextWriterTag.Div);
            foreach (Control control in Controls)
            {
                if (control is GridCommandItem)
                {
                    control.RenderControl(writer);
                }
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            writer.RenderBeginTag(HtmlTextWriterTag.Thead);
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            int shown = 0;
            foreach (GridColumn column in Columns)
            {
                if (column.Display)
                {
                    shown++;
                    writer.RenderBeginTag(HtmlTextWriterTag.Th);
                    writer.Write(column.HeaderText);
                    writer.RenderEndTag();
                }
            }
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
            if (items.Count == 0)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddAttribute(HtmlTextWriterAttribute.Colspan, Math.Max(shown, 1).ToString());
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.Write("No records to display.");
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
            foreach (GridDataItem item in items)
            {
                item.RenderControl(writer);
            }
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
        }
    }
}

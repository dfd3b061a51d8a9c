// This project's stand-in for Telerik UI for ASP.NET AJAX: HTML table output for the Excel export.
using System.Drawing;
using System.Text;

namespace Telerik.Web.UI.GridExcelBuilder
{
    public static class ExcelHtmlBuilder
    {
        // A <table> of the displayed columns: header texts, then the cell texts of every item.
        public static string BuildTable(RadGrid grid)
        {
            GridColumnCollection columns = grid.MasterTableView.Columns;
            StringBuilder sb = new StringBuilder("<table border=\"1\"><tr>");
            foreach (GridColumn column in columns)
            {
                if (column.Display)
                {
                    sb.Append("<th>").Append(column.HeaderText).Append("</th>");
                }
            }
            sb.Append("</tr>");
            foreach (GridDataItem item in grid.Items)
            {
                sb.Append(item.BackColor.IsEmpty ? "<tr>" : "<tr style=\"background-color:" + ColorTranslator.ToHtml(item.BackColor) + "\">");
                for (int i = 0; i < columns.Count; i++)
                {
                    if (columns[i].Display)
                    {
                        sb.Append("<td>").Append(item.Cells[i].Text).Append("</td>");
                    }
                }
                sb.Append("</tr>");
            }
            return sb.Append("</table>").ToString();
        }
    }
}

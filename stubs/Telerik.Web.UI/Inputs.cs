// This project's stand-in for Telerik UI for ASP.NET AJAX: text, number and date inputs.
using System;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    // Rendered without the writer's indent, so that a multi-line box posts back exactly its text.
    public class RadTextBox : TextBox
    {
        protected override void Render(HtmlTextWriter writer)
        {
            int indent = writer.Indent;
            writer.Indent = 0;
            base.Render(writer);
            writer.Indent = indent;
        }
    }

    // A single-line text box rendered as an HTML5 <input> of the given type.
    public abstract class TypedInput : TextBox
    {
        private readonly string inputType;

        protected TypedInput(string inputType)
        {
            this.inputType = inputType;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, inputType);
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            if (!IsEnabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            }
            if (!string.IsNullOrEmpty(CssClass))
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
            }
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }

    public class RadNumericTextBox : TypedInput
    {
        public RadNumericTextBox()
            : base("number")
        {
        }
    }

    // SelectedDate parses the text in the input's invariant format (null when empty or invalid).
    public abstract class DateInputBase : TypedInput
    {
        private readonly string format;

        protected DateInputBase(string inputType, string format)
            : base(inputType)
        {
            this.format = format;
        }

        public DateTime? SelectedDate
        {
            get
            {
                DateTime date;
                string[] formats = { format, format + ":ss" };
                if (DateTime.TryParseExact(Text, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                {
                    return date;
                }
                return null;
            }
            set
            {
                Text = value.HasValue ? value.Value.ToString(format, CultureInfo.InvariantCulture) : "";
            }
        }
    }

    public class RadDatePicker : DateInputBase
    {
        public RadDatePicker()
            : base("date", "yyyy-MM-dd")
        {
        }
    }

    // SelectedDate is today's date plus the entered time.
    public class RadTimePicker : DateInputBase
    {
        public RadTimePicker()
            : base("time", "HH:mm")
        {
        }
    }

    public class RadMonthYearPicker : DateInputBase
    {
        public RadMonthYearPicker()
            : base("month", "yyyy-MM")
        {
        }
    }
}

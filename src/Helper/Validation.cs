/*
 * Web-form helpers: one fills a RadComboBox from any list, reading text and value by property
 * name, and the others report whether a combo, text box, date picker or time picker has input.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace Helper
{
    public static class Validation
    {
        /// <summary>
        /// Fills a combo with the default item first, then one item per row of the list.
        /// </summary>
        public static void FillTelerikDropdown(RadComboBox combo, IEnumerable list, string textField, string valueField, string defaultText, string defaultValue)
        {
            combo.Items.Clear();
            combo.Items.Add(new RadComboBoxItem(defaultText, defaultValue));
            foreach (object row in list)
            {
                // DataBinder.Eval reads the named property of each row; a null value becomes an
                // empty string through Convert.ToString.
                combo.Items.Add(new RadComboBoxItem(Convert.ToString(DataBinder.Eval(row, textField)), Convert.ToString(DataBinder.Eval(row, valueField))));
            }
            combo.SelectedValue = defaultValue;
        }

        public static bool ComboBoxValidate(RadComboBox combo)
        {
            // The value "0" counts as no choice, matching a default item added with that value;
            // otherwise typed text is enough even with no selected value.
            if (combo.SelectedValue == "0")
                return false;
            return combo.SelectedValue != "" || combo.Text.Trim() != "";
        }

        public static bool TextBoxValidate(TextBox textBox)
        {
            return textBox.Text.Trim() != "";
        }

        public static bool DatePickerValidate(RadDatePicker picker)
        {
            return picker.SelectedDate != null;
        }

        public static bool TimePickerValidate(RadTimePicker picker)
        {
            return picker.SelectedDate != null;
        }
    }
}

// Stand-in for the maker's PsgBase and PsgIntl controls, which can't be had: the designer's
// properties are held, and a numeric text box refuses keys that can't be part of a number.
using System.Data;
using System.Windows.Forms;
using PsgIntl;

namespace PsgIntl
{
    public enum Intl { None, Product, Supplier, Category, Quantity_per_unit, Unit_price, Discontinued }
}

namespace PsgBase
{
    public class psgLabel : Label
    {
        public Intl PsgIntl;
    }

    public class psgTextBox : TextBox
    {
        public string PsgFieldKey, PsgFieldName, PsgFieldType, PsgRegEx, PsgServerTableName, PsgValueKey;
        public bool PsgNotNull, PsgNumeric;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            e.Handled = PsgNumeric && !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && "-.,".IndexOf(e.KeyChar) < 0;
            base.OnKeyPress(e);
        }
    }

    public class psgCheckBox : CheckBox
    {
        public string PsgFieldKey, PsgFieldName, PsgFieldType, PsgServerTableName, PsgValueKey;
        public bool PsgNotNull;
        public Intl PsgIntl;
        public DataTable Table;
    }

    public class psgComboBoxEdit : ComboBox
    {
        public string PsgFieldKey, PsgFieldName, PsgFieldType, PsgServerTableName, PsgValueKey;
        public string PsgComboCommand, PsgComboFieldDisplay, PsgComboFieldKey, PsgComboFileName, PsgComboServerTableName;
        public bool PsgNotNull;
        public DataTable PsgComboTable;

        public psgComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
    }
}

/*
 * Drives the Products editor, browser and lookup against the database that Base.Server reaches, so
 * every expected value depends on the rows stored there. Controls are found by name and changed
 * through their properties, or by reflection for protected handlers, and saved results are read
 * back through the products command. One test updates product 3 and one inserts a product.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PsgBase;
using Xunit;

public class ProductsTests
{
    static T Find<T>(Control form, string name) where T : Control
    {
        // This searches nested controls too and takes the first match; a name that is not found
        // throws on the index instead of returning null.
        return (T)form.Controls.Find(name, true)[0];
    }

    /// <summary>
    /// Raises a control's event as Windows Forms does, through its protected On method.
    /// </summary>
    static void Raise(Control control, string method, EventArgs e)
    {
        // GetMethod finds the protected handler by name, and Invoke dispatches virtually, so an
        // override such as a numeric text box's OnKeyPress is the one that runs.
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    static Base Editor(string id)
    {
        var form = new Products.Products { ID = id };
        // Show raises Load, and for an editor made without a grid Base.OnLoad calls PsgStart only
        // then, so the fields are filled once this returns.
        form.Show();
        return form;
    }

    static DataRow Stored(string id)
    {
        // Rows[0] throws when the products command returns no row for the id.
        return Base.Server("products", id).Rows[0];
    }

    [Fact]
    public void EditorLoadsProduct()
    {
        using (var form = Editor("4"))
        {
            var supplier = Find<ComboBox>(form, "cbSupplier");
            var category = Find<ComboBox>(form, "cbCategory");
            Assert.Equal("Cajun Seasoning", Find<TextBox>(form, "edProductName").Text);
            Assert.Equal(3, supplier.Items.Count);
            Assert.Equal("New Orleans Cajun Delights", supplier.Text);
            Assert.Equal(3, category.Items.Count);
            Assert.Equal("Condiments", category.Text);
            Assert.Equal("48 - 6 oz jars", Find<TextBox>(form, "edQuantityPerUnit").Text);
            Assert.Equal("22.00", Find<TextBox>(form, "edUnitPrice").Text);
            Assert.False(Find<CheckBox>(form, "chkDiscontinued").Checked);
        }
        using (var form = Editor("2"))
            Assert.True(Find<CheckBox>(form, "chkDiscontinued").Checked);
    }

    [Fact]
    public void EditedProductIsSaved()
    {
        using (var form = Editor("3"))
        {
            Find<TextBox>(form, "edUnitPrice").Text = "12.75";
            // The combo is bound with OnPropertyChanged, so supplierid is written to the record at
            // once, before Save runs.
            Find<ComboBox>(form, "cbSupplier").SelectedValue = 3;
            Find<CheckBox>(form, "chkDiscontinued").Checked = true;
            Find<Button>(form, "btnSave").PerformClick();
        }
        var row = Stored("3");
        Assert.Equal(12.75m, row["unitprice"]);
        Assert.Equal(3, row["supplierid"]);
        Assert.Equal(1, row["discontinued"]);
        // The name was not edited, so this checks that the update writes the bound fields back
        // unchanged.
        Assert.Equal("Aniseed Syrup", row["productname"]);
    }

    [Fact]
    public void NewProductIsInserted()
    {
        using (var form = Editor(""))
        {
            Find<TextBox>(form, "edProductName").Text = "Konbu";
            Find<ComboBox>(form, "cbSupplier").SelectedValue = 3;
            Find<ComboBox>(form, "cbCategory").SelectedValue = 3;
            Find<TextBox>(form, "edQuantityPerUnit").Text = "2";
            Find<TextBox>(form, "edUnitPrice").Text = "6";
            Find<Button>(form, "btnSave").PerformClick();
            // Save replaces the empty ID with the key that the insert returns.
            Assert.NotEqual("", form.ID);
            var row = Stored(form.ID);
            Assert.Equal("Konbu", row["productname"]);
            Assert.Equal("Tokyo Traders", row["supplier"]);
            Assert.Equal("Seafood", row["category"]);
            Assert.Equal("2", row["quantityperunit"]);
            Assert.Equal(6m, row["unitprice"]);
            Assert.Equal(0, row["discontinued"]);
        }
    }

    [Fact]
    public void BrowserListsAndFilters()
    {
        using (var grid = new ViewGrid(typeof(Products.Products)))
        {
            grid.Show();
            Assert.Equal(new[] { "Product", "Supplier", "Category", "Quantity per unit", "Unit price" },
                grid.Grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
            // The count comes from the server at run time because another test inserts rows; the
            // grid adds no extra row here because adding rows is turned off.
            Assert.Equal(Base.Server("products", "null").Rows.Count, grid.Grid.Rows.Count);
            grid.Filter.SelectedItem = "Category";
            // LIKE in a RowFilter ignores case by default, so cond matches Condiments; Cells[2] is
            // the third column, Category.
            grid.FilterText.Text = "cond";
            Assert.Equal(new[] { "Condiments", "Condiments" },
                grid.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
        }
    }

    [Fact]
    public void LookupGivesPickedProduct()
    {
        using (var lookup = new LookupGrid(typeof(Products.Products)))
        {
            lookup.Show();
            // The arguments are column 0 and row 1, the second listed row, so key 2 and Chang hold
            // only for the order in which the server returns rows.
            Raise(lookup.Grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 1));
            Assert.Equal(DialogResult.OK, lookup.DialogResult);
            Assert.Equal("2", lookup.PsgValueKey);
            Assert.Equal("Chang", lookup.PsgValueDisplay);
        }
    }

    [Fact]
    public void UnitPriceRefusesLettersQuantityTakesThem()
    {
        using (var form = Editor("1"))
        {
            var letter = new KeyPressEventArgs('x');
            var digit = new KeyPressEventArgs('5');
            var quantity = new KeyPressEventArgs('x');
            Raise(Find<TextBox>(form, "edUnitPrice"), "OnKeyPress", letter);
            Raise(Find<TextBox>(form, "edUnitPrice"), "OnKeyPress", digit);
            Raise(Find<TextBox>(form, "edQuantityPerUnit"), "OnKeyPress", quantity);
            // Handled set to true means the key is refused: the unit price box must refuse a
            // letter and take a digit, while quantity per unit takes a letter.
            Assert.True(letter.Handled);
            Assert.False(digit.Handled);
            Assert.False(quantity.Handled);
        }
    }
}

/*
 * A Windows Forms editor for a single product, built on PsgBase.Base, that also defines how
 * products appear in a grid. PsgContext names the key field, display field, command and server
 * table. PsgStart queues requests for the products, suppliers and categories tables and calls
 * GetTables. PsgData receives tables and uses alias_name to decide whether a table fills a combo
 * box or becomes the product table. PsgBind and PsgView then work from the shared product table:
 * PsgBind ties the controls to its columns, and PsgView sets the grid columns and filters.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PsgBase;
using System.Data;
using PsgIntl;

namespace Products 
{
    [EditorClass, ViewGrid]

    public class Products : PsgBase.Base
    {
        private IContainer components = null;
        private psgCheckBox chkDiscontinued;
        private psgLabel lblSupplierID;
        private psgLabel lblProductName;
        private psgLabel lblCategoryID;
        private psgLabel lblQuantityPerUnit;
        private psgTextBox edProductName;
        private psgTextBox edQuantityPerUnit;
        private psgLabel lblUnitPrice;
        private psgTextBox edUnitPrice;
        private psgLabel lblDiscontinued;
        private psgComboBoxEdit cbCategory;
        private psgComboBoxEdit cbSupplier;

        /// <summary>
        /// Starts as an empty typed table, so its column objects exist for PsgBind and PsgView even
        /// before products are loaded. PsgData later replaces it with the table returned by
        /// SetMainData.
        /// </summary>
        private ProductsBE.ProductsDataTable table = new ProductsBE.ProductsDataTable();
        /// <summary>
        /// Holds the first loaded product row. It stays null until PsgData handles the PRODUCTS
        /// alias.
        /// </summary>
        private ProductsBE.ProductsRow productRow = null;

        public Products()
        {
            InitializeComponent();
        }

        public Products(ViewGrid _browser) : base(_browser)
        {
            InitializeComponent();
        }

        public Products(LookupGrid _search) : base(_search)
        {
            InitializeComponent();
        }

        public override void PsgContext(IContext context)
        {
            base.PsgContext(context);
            context.PsgFieldKey = "productid";
            context.PsgFieldDisplay = "productname";
            context.PsgCommand = "products";
            context.PsgServerTableName = "products";
        }     
        
        public override void PsgStart()
        {
            base.PsgStart();
            // Only the products request passes the record ID. The two lookup requests pass the
            // literal string "null" instead.
            AddTable("products", ID, "C");
            AddTable("suppliers", "null", "C");
            AddTable("categories", "null", "C");
            GetTables(this, true);
        }

        public override void PsgData(DataTable dt)
        {
            base.PsgData(dt);
            // The alias is upper-cased, so "suppliers" and "Suppliers" both match. Any other alias
            // is ignored.
            switch (alias_name.ToUpper())
            {
                case "SUPPLIERS":
                    // The combo's rows come from the PsgTableServer of Intf, not from the dt
                    // argument.
                    cbSupplier.PsgComboTable = ((Base)Intf).PsgTableServer;
                    cbSupplier.DataSource = cbSupplier.PsgComboTable;
                    cbSupplier.DisplayMember = "companyname";
                    cbSupplier.ValueMember = "supplierid";
                    break;
                case "CATEGORIES":
                    cbCategory.PsgComboTable = ((Base)Intf).PsgTableServer;
                    cbCategory.DataSource = cbCategory.PsgComboTable;
                    cbCategory.DisplayMember = "categoryname";
                    cbCategory.ValueMember = "categoryid";
                    break;
                case "PRODUCTS":
                    table = (ProductsBE.ProductsDataTable)SetMainData(dt, table);
                    // Expects the loaded table to hold at least one row, because Rows[0] throws on
                    // an empty table.
                    productRow = (ProductsBE.ProductsRow)table.Rows[0];
                    break;
            }
        }

        public override void PsgBind()
        {
            BindEdit(edProductName, table.ProductNameColumn);
            // Each combo is bound to two columns: the name column it shows and the ID column it
            // stores.
            BindCombo(cbSupplier, table.SupplierColumn, table.SupplierIDColumn);
            BindCombo(cbCategory, table.CategoryColumn, table.CategoryIDColumn);
            BindEdit(edQuantityPerUnit, table.QuantityPerUnitColumn);
            BindEdit(edUnitPrice, table.UnitPriceColumn);
            BindChecked(chkDiscontinued, table.DiscontinuedColumn);
            base.PsgBind();
        }

        public override void PsgView()
        {
            base.PsgView();
            ColumnsView(table.ProductNameColumn, GetIntl(Intl.Product), 100, ContentAlignment.MiddleLeft);
            ColumnsView(table.SupplierColumn, GetIntl(Intl.Supplier), 100, ContentAlignment.MiddleLeft);
            ColumnsView(table.CategoryColumn, GetIntl(Intl.Category), 100, ContentAlignment.MiddleLeft);
            ColumnsView(table.QuantityPerUnitColumn, GetIntl(Intl.Quantity_per_unit), 200, ContentAlignment.MiddleLeft);
            ColumnsView(table.UnitPriceColumn, GetIntl(Intl.Unit_price), 100, ContentAlignment.MiddleLeft);
            FiltersView(table.ProductNameColumn, GetIntl(Intl.Product));
            FiltersView(table.SupplierColumn, GetIntl(Intl.Supplier));
            FiltersView(table.CategoryColumn, GetIntl(Intl.Category));
            FiltersView(table.QuantityPerUnitColumn, GetIntl(Intl.Quantity_per_unit));
            FiltersView(table.UnitPriceColumn, GetIntl(Intl.Unit_price));
        }

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and places them on the inherited panelAntet. Each editor's
        /// PsgFieldName names its column in the products table. The combos start with no DataSource
        /// until PsgData fills them.
        /// </summary>
        private void InitializeComponent()
        {
            lblSupplierID = new psgLabel();
            lblProductName = new psgLabel();
            edProductName = new psgTextBox();
            lblCategoryID = new psgLabel();
            lblQuantityPerUnit = new psgLabel();
            edQuantityPerUnit = new psgTextBox();
            chkDiscontinued = new psgCheckBox();
            lblUnitPrice = new psgLabel();
            edUnitPrice = new psgTextBox();
            lblDiscontinued = new psgLabel();
            cbSupplier = new psgComboBoxEdit();
            cbCategory = new psgComboBoxEdit();
            panelAntet.SuspendLayout();
            SuspendLayout();
            // 
            // panelAntet
            // 
            panelAntet.Controls.Add(cbCategory);
            panelAntet.Controls.Add(cbSupplier);
            panelAntet.Controls.Add(lblDiscontinued);
            panelAntet.Controls.Add(lblUnitPrice);
            panelAntet.Controls.Add(edUnitPrice);
            panelAntet.Controls.Add(chkDiscontinued);
            panelAntet.Controls.Add(lblSupplierID);
            panelAntet.Controls.Add(lblProductName);
            panelAntet.Controls.Add(lblCategoryID);
            panelAntet.Controls.Add(lblQuantityPerUnit);
            panelAntet.Controls.Add(edProductName);
            panelAntet.Controls.Add(edQuantityPerUnit);
            panelAntet.Size = new System.Drawing.Size(549, 254);
            // 
            // lblSupplierID
            // 
            lblSupplierID.AutoSize = true;
            lblSupplierID.Location = new System.Drawing.Point(45, 85);
            lblSupplierID.Name = "lblSupplierID";
            lblSupplierID.PsgIntl = Intl.Supplier;
            lblSupplierID.Size = new System.Drawing.Size(45, 13);
            lblSupplierID.TabIndex = 34;
            lblSupplierID.Text = "Supplier";
            // 
            // lblProductName
            // 
            lblProductName.AutoSize = true;
            lblProductName.Location = new System.Drawing.Point(45, 36);
            lblProductName.Name = "lblProductName";
            lblProductName.PsgIntl = Intl.Product;
            lblProductName.Size = new System.Drawing.Size(73, 13);
            lblProductName.TabIndex = 35;
            lblProductName.Text = "Product name";
            // 
            // edProductName
            // 
            edProductName.Location = new System.Drawing.Point(47, 52);
            edProductName.Name = "edProductName";
            edProductName.PsgFieldKey = "productid";
            edProductName.PsgFieldName = "ProductName";
            edProductName.PsgFieldType = "C";
            edProductName.PsgNotNull = false;
            edProductName.PsgNumeric = false;
            edProductName.PsgRegEx = "";
            edProductName.PsgServerTableName = "Products";
            edProductName.PsgValueKey = "";
            edProductName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            edProductName.Size = new System.Drawing.Size(205, 20);
            edProductName.TabIndex = 0;
            // 
            // lblCategoryID
            // 
            lblCategoryID.AutoSize = true;
            lblCategoryID.Location = new System.Drawing.Point(46, 127);
            lblCategoryID.Name = "lblCategoryID";
            lblCategoryID.PsgIntl = Intl.Category;
            lblCategoryID.Size = new System.Drawing.Size(49, 13);
            lblCategoryID.TabIndex = 33;
            lblCategoryID.Text = "Category";
            // 
            // lblQuantityPerUnit
            // 
            lblQuantityPerUnit.AutoSize = true;
            lblQuantityPerUnit.Location = new System.Drawing.Point(292, 36);
            lblQuantityPerUnit.Name = "lblQuantityPerUnit";
            lblQuantityPerUnit.PsgIntl = Intl.Quantity_per_unit;
            lblQuantityPerUnit.Size = new System.Drawing.Size(84, 13);
            lblQuantityPerUnit.TabIndex = 34;
            lblQuantityPerUnit.Text = "Quantity per unit";
            // 
            // edQuantityPerUnit
            // 
            edQuantityPerUnit.Location = new System.Drawing.Point(294, 52);
            edQuantityPerUnit.Name = "edQuantityPerUnit";
            edQuantityPerUnit.PsgFieldKey = "productid";
            edQuantityPerUnit.PsgFieldName = "QuantityPerUnit";
            edQuantityPerUnit.PsgFieldType = "C";
            edQuantityPerUnit.PsgNotNull = false;
            edQuantityPerUnit.PsgNumeric = false;
            edQuantityPerUnit.PsgRegEx = "";
            edQuantityPerUnit.PsgServerTableName = "Products";
            edQuantityPerUnit.PsgValueKey = "";
            edQuantityPerUnit.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            edQuantityPerUnit.Size = new System.Drawing.Size(205, 20);
            edQuantityPerUnit.TabIndex = 3;
            // 
            // chkDiscontinued
            // 
            chkDiscontinued.AutoSize = true;
            chkDiscontinued.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            chkDiscontinued.Location = new System.Drawing.Point(295, 148);
            chkDiscontinued.Name = "chkDiscontinued";
            chkDiscontinued.PsgFieldKey = "productid";
            chkDiscontinued.PsgFieldName = "discontinued";
            chkDiscontinued.PsgFieldType = "I";
            chkDiscontinued.PsgIntl = Intl.None;
            chkDiscontinued.PsgNotNull = false;
            chkDiscontinued.PsgServerTableName = "Products";
            chkDiscontinued.PsgValueKey = "";
            chkDiscontinued.Size = new System.Drawing.Size(15, 14);
            chkDiscontinued.TabIndex = 8;
            chkDiscontinued.Table = null;
            chkDiscontinued.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            chkDiscontinued.UseVisualStyleBackColor = true;
            // 
            // lblUnitPrice
            // 
            lblUnitPrice.AutoSize = true;
            lblUnitPrice.Location = new System.Drawing.Point(292, 86);
            lblUnitPrice.Name = "lblUnitPrice";
            lblUnitPrice.PsgIntl = Intl.Unit_price;
            lblUnitPrice.Size = new System.Drawing.Size(52, 13);
            lblUnitPrice.TabIndex = 40;
            lblUnitPrice.Text = "Unit price";
            // 
            // edUnitPrice
            // 
            edUnitPrice.Location = new System.Drawing.Point(294, 102);
            edUnitPrice.Name = "edUnitPrice";
            edUnitPrice.PsgFieldKey = "productid";
            edUnitPrice.PsgFieldName = "UnitPrice";
            edUnitPrice.PsgFieldType = "N";
            edUnitPrice.PsgNotNull = false;
            edUnitPrice.PsgNumeric = true;
            edUnitPrice.PsgRegEx = "";
            edUnitPrice.PsgServerTableName = "Products";
            edUnitPrice.PsgValueKey = "";
            edUnitPrice.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            edUnitPrice.Size = new System.Drawing.Size(205, 20);
            edUnitPrice.TabIndex = 4;
            // 
            // lblDiscontinued
            // 
            lblDiscontinued.AutoSize = true;
            lblDiscontinued.Location = new System.Drawing.Point(312, 147);
            lblDiscontinued.Name = "lblDiscontinued";
            lblDiscontinued.PsgIntl = Intl.Discontinued;
            lblDiscontinued.Size = new System.Drawing.Size(69, 13);
            lblDiscontinued.TabIndex = 41;
            lblDiscontinued.Text = "Discontinued";
            // 
            // cbSupplier
            // 
            cbSupplier.DataSource = null;
            cbSupplier.DisplayMember = "";
            cbSupplier.Location = new System.Drawing.Point(47, 98);
            cbSupplier.Name = "cbSupplier";
            cbSupplier.PsgComboCommand = "suppliers";
            cbSupplier.PsgComboFieldDisplay = "companyname";
            cbSupplier.PsgComboFieldKey = "supplierid";
            cbSupplier.PsgComboFileName = "suppliers.dll";
            cbSupplier.PsgComboServerTableName = "suppliers";
            cbSupplier.PsgComboTable = null;
            cbSupplier.PsgFieldKey = "productid";
            cbSupplier.PsgFieldName = "supplierid";
            cbSupplier.PsgFieldType = "C";
            cbSupplier.PsgNotNull = false;
            cbSupplier.PsgServerTableName = "products";
            cbSupplier.PsgValueKey = "";
            cbSupplier.SelectedValue = null;
            cbSupplier.Size = new System.Drawing.Size(205, 24);
            cbSupplier.TabIndex = 54;
            cbSupplier.ValueMember = "";
            // 
            // cbCategory
            // 
            cbCategory.DataSource = null;
            cbCategory.DisplayMember = "";
            cbCategory.Location = new System.Drawing.Point(47, 141);
            cbCategory.Name = "cbCategory";
            cbCategory.PsgComboCommand = "categories";
            cbCategory.PsgComboFieldDisplay = "categoryname";
            cbCategory.PsgComboFieldKey = "categoryid";
            cbCategory.PsgComboFileName = "categories.dll";
            cbCategory.PsgComboServerTableName = "categories";
            cbCategory.PsgComboTable = null;
            cbCategory.PsgFieldKey = "productid";
            cbCategory.PsgFieldName = "categoryid";
            cbCategory.PsgFieldType = "C";
            cbCategory.PsgNotNull = false;
            cbCategory.PsgServerTableName = "products";
            cbCategory.PsgValueKey = "";
            cbCategory.SelectedValue = null;
            cbCategory.Size = new System.Drawing.Size(205, 24);
            cbCategory.TabIndex = 55;
            cbCategory.ValueMember = "";
            // 
            // Products
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(549, 254);
            HelpPage = "product.html";
            Name = "Products";
            PsgIntl = Intl.Product;
            this.Text = "Product";
            panelAntet.ResumeLayout(false);
            panelAntet.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}

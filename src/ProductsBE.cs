/*
 * Defines the products record as a typed DataTable. The constructor fixes each column's name and
 * type, the properties look those columns up by name, and the two row overrides make the rows this
 * table creates ProductsRow objects.
 */
using System;
using System.Data;

namespace Products
{
    /// <summary>
    /// The products record as the products command returns it.
    /// </summary>
    public class ProductsBE
    {
        public class ProductsDataTable : DataTable
        {
            public ProductsDataTable() : base("products")
            {
                Columns.Add("productid", typeof(int));
                Columns.Add("productname", typeof(string));
                Columns.Add("supplierid", typeof(int));
                Columns.Add("supplier", typeof(string));
                Columns.Add("categoryid", typeof(int));
                Columns.Add("category", typeof(string));
                Columns.Add("quantityperunit", typeof(string));
                Columns.Add("unitprice", typeof(decimal));
                // A new row holds 0 here instead of DBNull until something sets it.
                Columns.Add("discontinued", typeof(int)).DefaultValue = 0;
            }

            /// <summary>
            /// Each getter looks its column up by name on every call, so these strings must match
            /// the names given in the constructor; a name that does not match gives null, not an
            /// exception.
            /// </summary>
            public DataColumn ProductNameColumn { get { return Columns["productname"]; } }
            public DataColumn SupplierIDColumn { get { return Columns["supplierid"]; } }
            public DataColumn SupplierColumn { get { return Columns["supplier"]; } }
            public DataColumn CategoryIDColumn { get { return Columns["categoryid"]; } }
            public DataColumn CategoryColumn { get { return Columns["category"]; } }
            public DataColumn QuantityPerUnitColumn { get { return Columns["quantityperunit"]; } }
            public DataColumn UnitPriceColumn { get { return Columns["unitprice"]; } }
            public DataColumn DiscontinuedColumn { get { return Columns["discontinued"]; } }

            /// <summary>
            /// This override and the builder override below must agree, so that NewRow and row
            /// arrays both use ProductsRow.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(ProductsRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ProductsRow(builder);
            }
        }

        public class ProductsRow : DataRow
        {
            /// <summary>
            /// This constructor is internal, so outside this assembly rows come from the table's
            /// NewRow.
            /// </summary>
            internal ProductsRow(DataRowBuilder builder) : base(builder)
            {
            }
        }
    }
}

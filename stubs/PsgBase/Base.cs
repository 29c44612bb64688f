// Stand-in for the maker's PsgBase framework, which can't be had: the form a module derives from,
// and the data server it asks for its tables, here the PostgreSQL database that PSG_DB names.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Npgsql;
using PsgIntl;

namespace PsgBase
{
    public interface IContext
    {
        string PsgFieldKey { get; set; }
        string PsgFieldDisplay { get; set; }
        string PsgCommand { get; set; }
        string PsgServerTableName { get; set; }
    }

    public class EditorClassAttribute : Attribute { }

    public class ViewGridAttribute : Attribute { }

    public class Base : Form, IContext
    {
        protected Panel panelAntet = new Panel { Dock = DockStyle.Fill };
        protected string alias_name;
        private readonly ViewGrid grid;
        private readonly List<string[]> tables = new List<string[]>();
        private readonly List<DataColumn> bound = new List<DataColumn>();
        private DataTable record;

        public Base()
        {
            var save = new Button { Name = "btnSave", Text = "Save", Dock = DockStyle.Bottom };
            save.Click += (s, e) => Save();
            Controls.Add(panelAntet);
            Controls.Add(save);
            PsgContext(this);
        }

        public Base(ViewGrid grid) : this()
        {
            this.grid = grid;
        }

        /// <summary>
        /// The key of the record the editor shows; "" for a new record.
        /// </summary>
        public string ID { get; set; } = "";
        public string HelpPage { get; set; }
        public Intl PsgIntl { get; set; }
        public string PsgFieldKey { get; set; }
        public string PsgFieldDisplay { get; set; }
        public string PsgCommand { get; set; }
        public string PsgServerTableName { get; set; }
        public DataTable PsgTableServer { get; set; }
        protected object Intf { get; private set; }

        public virtual void PsgContext(IContext context) { }
        public virtual void PsgStart() { }
        public virtual void PsgData(DataTable dt) { }
        public virtual void PsgBind() { }
        public virtual void PsgView() { }

        protected override void OnLoad(EventArgs e)
        {
            if (grid == null)
                PsgStart();
            base.OnLoad(e);
        }

        private static NpgsqlConnection Connect()
        {
            var connection = new NpgsqlConnection(Environment.GetEnvironmentVariable("PSG_DB")
                ?? "Host=localhost;Database=products;Username=postgres;Password=postgres");
            connection.Open();
            return connection;
        }

        /// <summary>
        /// The data server's answer: the rows of the database command for id ("null" every row).
        /// </summary>
        public static DataTable Server(string command, string id)
        {
            using (var connection = Connect())
            using (var cmd = new NpgsqlCommand("select * from " + command + "(@id)", connection))
            {
                cmd.Parameters.AddWithValue("id", id);
                var dt = new DataTable(command);
                new NpgsqlDataAdapter(cmd).Fill(dt);
                return dt;
            }
        }

        protected void AddTable(string alias, string id, string type)
        {
            tables.Add(new[] { alias, id });
        }

        protected void GetTables(object intf, bool bind)
        {
            Intf = intf;
            var form = (Base)intf;
            foreach (var t in tables)
            {
                form.alias_name = t[0];
                form.PsgTableServer = Server(t[0], t[1]);
                form.PsgData(form.PsgTableServer);
            }
            tables.Clear();
            if (bind)
                form.PsgBind();
        }

        protected DataTable SetMainData(DataTable dt, DataTable table)
        {
            foreach (DataRow source in dt.Rows)
            {
                var row = table.NewRow();
                foreach (DataColumn column in dt.Columns)
                    if (table.Columns.Contains(column.ColumnName))
                        row[column.ColumnName] = source[column];
                table.Rows.Add(row);
            }
            if (table.Rows.Count == 0)
                table.Rows.Add(table.NewRow());
            return record = table;
        }

        private void Bind(Control control, string property, DataColumn column)
        {
            bound.Add(column);
            control.DataBindings.Add(property, column.Table, column.ColumnName, true, DataSourceUpdateMode.OnPropertyChanged);
        }

        protected void BindEdit(TextBox box, DataColumn column)
        {
            Bind(box, "Text", column);
        }

        protected void BindChecked(CheckBox box, DataColumn column)
        {
            Bind(box, "Checked", column);
        }

        protected void BindCombo(ComboBox combo, DataColumn display, DataColumn key)
        {
            Bind(combo, "SelectedValue", key);
            combo.SelectedIndexChanged += (s, e) => record.Rows[0][display.ColumnName] = combo.Text;
        }

        /// <summary>
        /// Writes the bound fields of the record: an update of the record ID, or an insert whose key becomes ID.
        /// </summary>
        private void Save()
        {
            BindingContext[record].EndCurrentEdit();
            var names = bound.Select(column => column.ColumnName).ToArray();
            var values = names.Select((name, i) => "@p" + i).ToArray();
            var sql = ID == ""
                ? "insert into " + PsgServerTableName + " (" + string.Join(", ", names) + ") values (" + string.Join(", ", values) + ")"
                : "update " + PsgServerTableName + " set " + string.Join(", ", names.Select((name, i) => name + " = " + values[i])) + " where " + PsgFieldKey + "::text = @id";
            using (var connection = Connect())
            using (var cmd = new NpgsqlCommand(sql + " returning " + PsgFieldKey, connection))
            {
                for (int i = 0; i < names.Length; i++)
                    cmd.Parameters.AddWithValue("p" + i, record.Rows[0][names[i]]);
                cmd.Parameters.AddWithValue("id", ID);
                ID = cmd.ExecuteScalar().ToString();
            }
        }

        protected void ColumnsView(DataColumn column, string caption, int width, ContentAlignment alignment)
        {
            grid.Grid.Columns.Add(new DataGridViewTextBoxColumn
            {
                DataPropertyName = column.ColumnName,
                HeaderText = caption,
                Width = width,
                DefaultCellStyle = { Alignment = (DataGridViewContentAlignment)alignment }
            });
        }

        protected void FiltersView(DataColumn column, string caption)
        {
            grid.Filters[caption] = column.ColumnName;
            grid.Filter.Items.Add(caption);
        }

        protected string GetIntl(Intl value)
        {
            return value.ToString().Replace('_', ' ');
        }
    }
}

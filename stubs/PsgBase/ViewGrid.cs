// Stand-in for the maker's PsgBase framework, which can't be had: the list of a module's records,
// with a filter, and the same list as a lookup dialog.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace PsgBase
{
    public class ViewGrid : Form
    {
        public readonly DataGridView Grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AutoGenerateColumns = false,
            ReadOnly = true,
            AllowUserToAddRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect
        };
        public readonly ComboBox Filter = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        public readonly TextBox FilterText = new TextBox();
        internal readonly Dictionary<string, string> Filters = new Dictionary<string, string>();
        protected readonly Base module;
        private readonly Type editor;
        private DataView list;

        public ViewGrid(Type editor)
        {
            this.editor = editor;
            var add = new Button { Text = "New" };
            add.Click += (s, e) => Open("");
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            top.Controls.AddRange(new Control[] { Filter, FilterText, add });
            Controls.Add(Grid);
            Controls.Add(top);
            Width = 700;
            module = (Base)Activator.CreateInstance(editor, this);
            module.PsgView();
            Text = module.Text;
            Grid.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0)
                    Pick((DataRowView)Grid.Rows[e.RowIndex].DataBoundItem);
            };
            Filter.SelectedIndexChanged += (s, e) => Narrow();
            FilterText.TextChanged += (s, e) => Narrow();
            List();
        }

        private void List()
        {
            Grid.DataSource = list = new DataView(Base.Server(module.PsgCommand, "null"));
            Narrow();
        }

        /// <summary>
        /// Keeps the rows whose chosen filter column contains the typed text.
        /// </summary>
        private void Narrow()
        {
            list.RowFilter = Filter.SelectedItem == null || FilterText.Text == "" ? "" : string.Format(
                "Convert([{0}], 'System.String') LIKE '%{1}%'", Filters[(string)Filter.SelectedItem], FilterText.Text.Replace("'", "''"));
        }

        protected virtual void Pick(DataRowView row)
        {
            Open(row[module.PsgFieldKey].ToString());
        }

        private void Open(string id)
        {
            using (var form = (Base)Activator.CreateInstance(editor))
            {
                form.ID = id;
                form.ShowDialog(this);
            }
            List();
        }
    }

    public class LookupGrid : ViewGrid
    {
        public string PsgValueKey, PsgValueDisplay;

        public LookupGrid(Type editor) : base(editor)
        {
        }

        protected override void Pick(DataRowView row)
        {
            PsgValueKey = row[module.PsgFieldKey].ToString();
            PsgValueDisplay = row[module.PsgFieldDisplay].ToString();
            DialogResult = DialogResult.OK;
        }
    }
}

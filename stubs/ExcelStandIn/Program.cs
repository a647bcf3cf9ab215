// Stand-in for Excel: a window with a grid as the worksheet (its selected cells are
// Application.Selection) and the add-in's ribbon tab drawn as buttons. It creates the real
// ThisAddIn and Ribbon1 and raises their events the way Excel would. Given an accounts file,
// it also starts the account service stand-in (AccountService.cs) at the add-in's setting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using ExcelSMS;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Ribbon;

namespace ExcelStandIn
{
    public class ExcelWindow : Form, Microsoft.Office.Interop.Excel.Application
    {
        public readonly DataGridView Sheet = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ColumnCount = 5, RowCount = 20 };

        public ExcelWindow()
        {
            Text = "";
            ClientSize = new Size(760, 520);
            Controls.Add(Sheet);
            for (int c = 0; c < Sheet.ColumnCount; c++)
            {
                Sheet.Columns[c].HeaderText = ((char)('A' + c)).ToString();
            }
            new ThisAddIn(new ApplicationFactory(), this);
            Ribbon1 ribbon = new Ribbon1();
            TabControl tabs = new TabControl { Dock = DockStyle.Top, Height = 110 };
            foreach (RibbonTab tab in ribbon.Tabs)
            {
                TabPage page = new TabPage(tab.Label) { Name = tab.Name };
                foreach (RibbonGroup group in tab.Groups)
                {
                    FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Fill };
                    foreach (RibbonButton button in group.Items.OfType<RibbonBox>().SelectMany(b => b.Items).OfType<RibbonButton>())
                    {
                        Button b = new Button { Name = button.Name, Text = button.Label, AutoSize = true };
                        b.Click += (s, e) => button.PerformClick();
                        buttons.Controls.Add(b);
                    }
                    GroupBox box = new GroupBox { Text = group.Label, Dock = DockStyle.Left, Width = 700 };
                    box.Controls.Add(buttons);
                    page.Controls.Add(box);
                }
                tabs.TabPages.Add(page);
            }
            Controls.Add(tabs);
            ribbon.PerformLoad();
        }

        public object Selection
        {
            get { return new CellRange(Sheet.SelectedCells.Cast<DataGridViewCell>()).GetTransparentProxy(); }
        }

        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                AccountService.Start(args[0]);
            }
            System.Windows.Forms.Application.Run(new ExcelWindow());
        }
    }

    // Excel's Range for the selected cells, row by row. Like the COM object that Excel hands out, it
    // casts to the add-in's own (embedded) Range interface and answers its calls: Count, the cells one
    // by one, and Value2 (of more than one cell a 1-based [row, column] array, as in Excel).
    public class CellRange : RealProxy, IRemotingTypeInfo
    {
        private readonly DataGridViewCell[] cells;

        public CellRange(IEnumerable<DataGridViewCell> cells) : base(typeof(IEnumerable))
        {
            this.cells = cells.OrderBy(c => c.RowIndex).ThenBy(c => c.ColumnIndex).ToArray();
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o)
        {
            return fromType.FullName == "Microsoft.Office.Interop.Excel.Range";
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            object result = call.MethodName == "get_Count" ? cells.Length
                : call.MethodName == "GetEnumerator" ? cells.Select(c => new CellRange(new[] { c }).GetTransparentProxy()).GetEnumerator()
                : value();
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }

        private object value()
        {
            if (cells.Length == 1)
            {
                return cells[0].Value;
            }
            int[] rows = cells.Select(c => c.RowIndex).Distinct().ToArray();
            int[] columns = cells.Select(c => c.ColumnIndex).Distinct().OrderBy(c => c).ToArray();
            object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { rows.Length, columns.Length }, new[] { 1, 1 });
            foreach (DataGridViewCell c in cells)
            {
                values[Array.IndexOf(rows, c.RowIndex) + 1, Array.IndexOf(columns, c.ColumnIndex) + 1] = c.Value;
            }
            return values;
        }
    }
}

// Stand-in for Excel and the VSTO runtime, not the real host: opens the workbook that lies beside a
// customization assembly, loads the customization as the runtime does and shows its sheet in a
// window with an editable grid. Usage: Excel.exe path/to/Customization.dll
namespace Microsoft.Office.Tools.Excel
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Office.Interop.Excel;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;

    public static class Host
    {
        [STAThread]
        static void Main(string[] args)
        {
            System.Windows.Forms.Application.Run(Open(args[0]));
        }

        // Opens the workbook <assembly>.workbook and creates each StartupObject class of the
        // assembly in its order, then returns the workbook's window, not yet shown.
        public static Form Open(string assemblyPath)
        {
            var workbook = new Workbook(Path.ChangeExtension(assemblyPath, ".workbook"));
            var factory = new Factory(workbook);
            List<WorksheetBase> sheets = Assembly.LoadFrom(assemblyPath).GetTypes()
                .Where(type => type.IsDefined(typeof(StartupObjectAttribute)))
                .OrderBy(type => type.GetCustomAttribute<StartupObjectAttribute>().Order)
                .Select(type => (WorksheetBase)Activator.CreateInstance(type, factory, null))
                .ToList();
            foreach (WorksheetBase sheet in sheets)
            {
                sheet.Initialize();
                sheet.InitializeDataBindings();
                sheet.FinishInitialization();
            }
            return new WorkbookWindow(workbook, sheets);
        }
    }

    // The workbook in its plain text form: one line an item, its fields separated by tabs.
    //   cell     Sheet!A1          value (a number or text)
    //   name     name              formula
    //   chart    Sheet:chart name
    //   control  cookie            left  width
    class Workbook
    {
        internal readonly Interop.Excel.Application Application = new Interop.Excel.Application();
        internal readonly Dictionary<string, Sheet> Sheets = new Dictionary<string, Sheet>();
        internal readonly Dictionary<string, string> Names = new Dictionary<string, string>();
        internal readonly HashSet<string> Charts = new HashSet<string>();
        internal readonly Dictionary<string, string[]> Controls = new Dictionary<string, string[]>();

        internal Workbook(string path)
        {
            foreach (string line in File.ReadAllLines(path).Where(line => line.Length > 0 && line[0] != '#'))
            {
                string[] fields = line.Split('\t');
                switch (fields[0])
                {
                    case "cell":
                        string[] place = fields[1].Split('!');
                        Point cell = Sheet.Parse(place[1]);
                        double number;
                        SheetNamed(place[0]).Set(cell.Y, cell.X, double.TryParse(fields[2], out number) ? (object)number : fields[2]);
                        break;
                    case "name":
                        Names[fields[1]] = fields[2];
                        break;
                    case "chart":
                        Charts.Add(fields[1]);
                        SheetNamed(fields[1].Split(':')[0]);
                        break;
                    case "control":
                        Controls[fields[1]] = fields.Skip(2).ToArray();
                        break;
                }
            }
        }

        Sheet SheetNamed(string name)
        {
            Sheet sheet;
            if (!Sheets.TryGetValue(name, out sheet))
            {
                Sheets[name] = sheet = new Sheet();
            }
            return sheet;
        }
    }

    // The window of the workbook: the controls of its first sheet above a grid of its cells.
    // The cells selected in the grid are the selection of the active window; closing runs the
    // sheets' shutdown.
    class WorkbookWindow : Form
    {
        static readonly Dictionary<int, Color> Palette = new Dictionary<int, Color> { { 2, Color.White }, { 27, Color.Yellow } };

        readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, VirtualMode = true, AllowUserToAddRows = false, RowHeadersWidth = 60 };

        internal WorkbookWindow(Workbook workbook, List<WorksheetBase> sheets)
        {
            WorksheetBase first = sheets[0];
            Sheet sheet = first.Sheet;
            Text = first.GetType().Name;
            Size = new Size(1000, 700);
            var bar = new Panel { Dock = DockStyle.Top, Height = 32 };
            bar.Controls.AddRange(first.Controls.ToArray());
            Controls.Add(grid);
            Controls.Add(bar);
            for (char column = 'A'; column <= 'Z'; column++)
            {
                grid.Columns.Add(column.ToString(), column.ToString());
            }
            Grow(100);

            grid.CellValueNeeded += (sender, e) =>
            {
                object value;
                e.Value = sheet.Values.TryGetValue(new Point(e.ColumnIndex + 1, e.RowIndex + 1), out value) ? value : null;
            };
            grid.CellValuePushed += (sender, e) =>
            {
                double number;
                string text = Convert.ToString(e.Value);
                sheet.Set(e.RowIndex + 1, e.ColumnIndex + 1, double.TryParse(text, out number) ? (object)number : text);
            };
            grid.CellFormatting += (sender, e) =>
            {
                int index;
                Color color;
                if (sheet.Colors.TryGetValue(new Point(e.ColumnIndex + 1, e.RowIndex + 1), out index) && Palette.TryGetValue(index, out color))
                {
                    e.CellStyle.BackColor = color;
                }
            };
            workbook.Application.ActiveWindow.Selected = () =>
            {
                List<DataGridViewCell> cells = grid.SelectedCells.Cast<DataGridViewCell>().ToList();
                return cells.Count == 0 ? null : new Range(sheet, Rectangle.FromLTRB(
                    cells.Min(cell => cell.ColumnIndex) + 1, cells.Min(cell => cell.RowIndex) + 1,
                    cells.Max(cell => cell.ColumnIndex) + 2, cells.Max(cell => cell.RowIndex) + 2));
            };
            // Mono's grid selects no range by dragging: a drag selects from the cell where it
            // began to the cell under the mouse.
            DataGridViewCell anchor = null;
            grid.CellMouseDown += (sender, e) => anchor = e.RowIndex < 0 || e.ColumnIndex < 0 ? null : grid[e.ColumnIndex, e.RowIndex];
            grid.CellMouseUp += (sender, e) => anchor = null;
            grid.CellMouseEnter += (sender, e) =>
            {
                if (anchor == null || e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                grid.ClearSelection();
                for (int row = Math.Min(anchor.RowIndex, e.RowIndex); row <= Math.Max(anchor.RowIndex, e.RowIndex); row++)
                {
                    for (int column = Math.Min(anchor.ColumnIndex, e.ColumnIndex); column <= Math.Max(anchor.ColumnIndex, e.ColumnIndex); column++)
                    {
                        grid[column, row].Selected = true;
                    }
                }
            };
            sheet.Changed += row =>
            {
                Grow(row + 20);
                grid.Invalidate();
            };
            FormClosed += (sender, e) => sheets.ForEach(item => item.OnShutdown());
        }

        // Adds rows up to the given count, numbered as in Excel.
        void Grow(int rows)
        {
            int count = grid.RowCount;
            if (rows > count)
            {
                grid.RowCount = rows;
                for (int row = count; row < rows; row++)
                {
                    grid.Rows[row].HeaderCell.Value = (row + 1).ToString();
                }
            }
        }
    }
}

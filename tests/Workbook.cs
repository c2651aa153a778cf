namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.Office.Tools.Excel;

    // The workbook opened by the host as a user opens it, worked through its window. The modal
    // dialogs that the sheet opens (MessageBox, InputBox) are answered from a timer, and their
    // texts kept.
    sealed class Workbook : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public readonly List<string> Offered = new List<string>();
        public readonly Queue<string> Answers = new Queue<string>();
        readonly Form window;
        readonly DataGridView grid;
        readonly Timer timer = new Timer { Interval = 50 };

        public Workbook()
        {
            window = Host.Open(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VSTO_C_example.dll"));
            window.Show();
            grid = window.Controls.OfType<DataGridView>().Single();
            timer.Tick += (sender, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form != window).ToArray())
                {
                    TextBox box = dialog.Controls.OfType<TextBox>().SingleOrDefault();
                    if (box == null)
                    {
                        // Mono's MessageBox draws its text itself and keeps it in this field.
                        Messages.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                    }
                    else
                    {
                        Messages.Add(dialog.Controls.OfType<Label>().Single().Text);
                        Offered.Add(box.Text);
                        box.Text = Answers.Count > 0 ? Answers.Dequeue() : box.Text;
                    }
                    dialog.AcceptButton.PerformClick();
                }
            };
            timer.Start();
        }

        public void Choose(string comboBox, int index)
        {
            ((ComboBox)window.Controls.Find(comboBox, true).Single()).SelectedIndex = index;
        }

        public void Process()
        {
            ((Button)window.Controls.Find("button1", true).Single()).PerformClick();
        }

        // Marks the cells from the top-left to the bottom-right one, as with the mouse.
        public void Select(string from, string to)
        {
            Point first = Parse(from), last = Parse(to);
            grid.ClearSelection();
            for (int row = first.Y; row <= last.Y; row++)
            {
                for (int column = first.X; column <= last.X; column++)
                {
                    grid[column, row].Selected = true;
                }
            }
        }

        public void Type(string cell, object value)
        {
            Point place = Parse(cell);
            grid[place.X, place.Y].Value = Convert.ToString(value);
        }

        public object this[string cell]
        {
            get
            {
                Point place = Parse(cell);
                return place.Y < grid.RowCount ? grid[place.X, place.Y].Value : null;
            }
        }

        public double Number(string column, int row)
        {
            return (double)this[column + row];
        }

        // The colour that the window shows in the middle of the cell.
        public Color Shown(string cell)
        {
            Point place = Parse(cell);
            Rectangle area = grid.GetCellDisplayRectangle(place.X, place.Y, false);
            using (var picture = new Bitmap(grid.Width, grid.Height))
            {
                grid.DrawToBitmap(picture, new Rectangle(Point.Empty, grid.Size));
                return picture.GetPixel(area.X + area.Width / 2, area.Y + area.Height - 3);
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            window.Close();
        }

        // A1 notation to the grid's 0-based column and row.
        static Point Parse(string cell)
        {
            return new Point(cell[0] - 'A', int.Parse(cell.Substring(1)) - 1);
        }
    }
}

// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel), not the real one: only the
// members that the customization calls, over cells kept in memory.
namespace Microsoft.Office.Interop.Excel
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    // The cells of one sheet: values (a double or text) and fill colour indices, keyed by
    // (column, row), both 1-based.
    internal class Sheet
    {
        internal readonly Dictionary<Point, object> Values = new Dictionary<Point, object>();
        internal readonly Dictionary<Point, int> Colors = new Dictionary<Point, int>();

        // Raised with the row of each value written, and with 0 after other changes.
        internal event Action<int> Changed;

        internal void Notify(int row)
        {
            Changed?.Invoke(row);
        }

        internal void Set(int row, int column, object value)
        {
            if (value == null || "".Equals(value))
            {
                Values.Remove(new Point(column, row));
            }
            else
            {
                Values[new Point(column, row)] = value is string ? value : Convert.ToDouble(value);
            }
            Notify(row);
        }

        internal void Clear(Rectangle area)
        {
            foreach (Point cell in Values.Keys.Where(area.Contains).ToList())
            {
                Values.Remove(cell);
            }
            Notify(0);
        }

        // A1 notation: "S1" is column 19, row 1.
        internal static Point Parse(string a1)
        {
            int column = 0, i = 0;
            for (; i < a1.Length && char.IsLetter(a1[i]); i++)
            {
                column = column * 26 + char.ToUpperInvariant(a1[i]) - 'A' + 1;
            }
            return new Point(column, int.Parse(a1.Substring(i)));
        }

        internal static Rectangle Area(string cell1, string cell2)
        {
            Point first = Parse(cell1), last = Parse(cell2);
            return Rectangle.FromLTRB(first.X, first.Y, last.X + 1, last.Y + 1);
        }
    }

    public class Application
    {
        public Window ActiveWindow { get; } = new Window();
    }

    public class Window
    {
        // The selected cells as a Range, as the workbook window gives them.
        internal Func<object> Selected;

        public object Selection => Selected?.Invoke();
    }

    public class Range
    {
        internal const int Rows = 1048576, Columns = 16384;
        internal readonly Sheet Sheet;
        internal readonly Rectangle Area;

        internal Range(Sheet sheet, Rectangle area)
        {
            Sheet = sheet;
            Area = area;
        }

        // One cell: its value or null; several: a 1-based object[rows, columns].
        public object Value2
        {
            get
            {
                if (Area.Width == 1 && Area.Height == 1)
                {
                    return Value(Area.Location);
                }
                Array values = Array.CreateInstance(typeof(object), new[] { Area.Height, Area.Width }, new[] { 1, 1 });
                for (int row = 1; row <= Area.Height; row++)
                {
                    for (int column = 1; column <= Area.Width; column++)
                    {
                        values.SetValue(Value(new Point(Area.Left + column - 1, Area.Top + row - 1)), row, column);
                    }
                }
                return values;
            }
        }

        public Interior Interior => new Interior(this);

        // 1-based from the top-left corner of the range; a Range is stored by its value.
        public object this[int row, int column]
        {
            get { return new Range(Sheet, new Rectangle(Area.Left + column - 1, Area.Top + row - 1, 1, 1)); }
            set { Sheet.Set(Area.Top + row - 1, Area.Left + column - 1, value is Range cell ? cell.Value2 : value); }
        }

        public void ClearContents()
        {
            Sheet.Clear(Area);
        }

        object Value(Point cell)
        {
            object value;
            return Sheet.Values.TryGetValue(cell, out value) ? value : null;
        }
    }

    public class Interior
    {
        readonly Range range;

        internal Interior(Range range)
        {
            this.range = range;
        }

        public int ColorIndex
        {
            set
            {
                for (int row = range.Area.Top; row < range.Area.Bottom; row++)
                {
                    for (int column = range.Area.Left; column < range.Area.Right; column++)
                    {
                        range.Sheet.Colors[new Point(column, row)] = value;
                    }
                }
                range.Sheet.Notify(0);
            }
        }
    }
}

// Stand-in for the VSTO runtime's programming model (Microsoft.Office.Tools.Excel and its
// neighbours), not the real one: only the members that the customization calls.
namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    using System;

    // Marks a host item class that the runtime creates when the workbook opens, in this order.
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int order)
        {
            Order = order;
        }

        public int Order { get; }
    }

    // The data cache of a document. This host has none, so WorksheetBase.DataHost is null.
    public interface IDataHost
    {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string memberName);
        void StopCaching(object hostItem, string memberName);
        bool IsCached(object hostItem, string memberName);
        bool NeedsFill(object hostItem, string memberName);
    }
}

namespace Microsoft.Office.Core
{
    // Stand-in: only so that the customization's `using Office = Microsoft.Office.Core;` resolves.
    internal static class Namespace
    {
    }
}

namespace Microsoft.Office.Tools.Excel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Microsoft.Office.Interop.Excel;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;

    // The base of a sheet's host item: the runtime calls Initialize, InitializeDataBindings and
    // FinishInitialization when the workbook opens, and OnShutdown when it closes.
    public class WorksheetBase : ISupportInitialize
    {
        internal readonly Factory Factory;
        internal readonly Sheet Sheet;
        internal readonly List<Control> Controls = new List<Control>();

        protected WorksheetBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            Factory = factory;
            Sheet = factory.Workbook.Sheets[primaryCookie];
        }

        public event EventHandler Startup;

        public event EventHandler Shutdown;

        public Interop.Excel.Application Application => Factory.Workbook.Application;

        public Range Cells => new Range(Sheet, new Rectangle(1, 1, Range.Columns, Range.Rows));

        public IDataHost DataHost => null;

        public object ItemProvider => null;

        public IServiceProvider HostContext => null;

        public BindingContext BindingContext { get; } = new BindingContext();

        public Range get_Range(string cell1, string cell2)
        {
            return new Range(Sheet, Sheet.Area(cell1, cell2));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected internal virtual void Initialize()
        {
        }

        protected internal virtual void InitializeDataBindings()
        {
        }

        protected internal virtual void FinishInitialization()
        {
        }

        protected virtual void OnStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        protected internal virtual void OnShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }

        // Puts a control on the sheet at the place that the workbook keeps for its cookie.
        internal void Place(Control control, string cookie)
        {
            string[] place = Factory.Workbook.Controls[cookie];
            control.SetBounds(int.Parse(place[0]), 4, int.Parse(place[1]), control.Height);
            Controls.Add(control);
        }
    }

    // Creates the host controls that stand for the workbook's own objects.
    public class Factory
    {
        internal readonly Workbook Workbook;

        internal Factory(Workbook workbook)
        {
            Workbook = workbook;
        }

        public NamedRange CreateNamedRange(object range, object listObject, string primaryCookie, string identifier, object container)
        {
            return new NamedRange(Workbook, Workbook.Names[primaryCookie]);
        }

        public Chart CreateChart(object chart, object container, string primaryCookie, string identifier, object sheet)
        {
            if (!Workbook.Charts.Contains(primaryCookie))
            {
                throw new KeyNotFoundException("The workbook has no chart " + primaryCookie);
            }
            return new Chart();
        }
    }

    public class HostControl : ISupportInitialize, IDisposable
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void Dispose()
        {
        }
    }

    // A defined name. This stand-in works out formulas of the form =COUNT(Sheet!A1:B2) alone.
    public class NamedRange : HostControl
    {
        readonly Workbook workbook;
        readonly Match formula;

        internal NamedRange(Workbook workbook, string formula)
        {
            this.workbook = workbook;
            this.formula = Regex.Match(formula, @"^=COUNT\((\w+)!(\w+):(\w+)\)$");
            if (!this.formula.Success)
            {
                throw new NotSupportedException("The Excel stand-in works out only =COUNT(Sheet!A1:B2), not " + formula);
            }
        }

        // The count of numbers in the range, as Excel's COUNT gives it on each read.
        public object Value
        {
            get
            {
                Rectangle area = Sheet.Area(formula.Groups[2].Value, formula.Groups[3].Value);
                int count = 0;
                foreach (KeyValuePair<Point, object> cell in workbook.Sheets[formula.Groups[1].Value].Values)
                {
                    count += area.Contains(cell.Key) && cell.Value is double ? 1 : 0;
                }
                return (double)count;
            }
        }
    }

    // A chart of the workbook; this host does not draw it.
    public class Chart : HostControl
    {
    }
}

namespace Microsoft.Office.Tools.Excel.Controls
{
    using System;

    public class Button : System.Windows.Forms.Button
    {
        public Button(Factory factory, object itemProvider, IServiceProvider hostContext, string primaryCookie, string identifier, WorksheetBase container, string name)
        {
            container.Place(this, primaryCookie);
        }
    }

    public class ComboBox : System.Windows.Forms.ComboBox
    {
        public ComboBox(Factory factory, object itemProvider, IServiceProvider hostContext, string primaryCookie, string identifier, WorksheetBase container, string name)
        {
            container.Place(this, primaryCookie);
        }
    }
}

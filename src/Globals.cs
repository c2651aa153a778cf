namespace VSTO_C_example
{
    // The host items of the workbook and the factory that the runtime hands in.
    internal static class Globals
    {
        internal static Tabelle1 Tabelle1;

        internal static Microsoft.Office.Tools.Excel.Factory Factory;
    }
}

namespace VSTO_C_example
{
    using System;
    using System.Runtime.InteropServices;

    // A cubic spline of the Nag-Dll: n knots in lamda and n - 4 coefficients in c.
    public struct Nag_Spline
    {
        public int n;
        public IntPtr lamda;
        public IntPtr c;
    }

    // code is 0 when a routine of the Nag-Dll succeeds, otherwise the condition that failed.
    public struct NagError
    {
        public int code;
    }

    // The routines of the Nag-Dll (libnagc) that the methods call.
    public partial class Tabelle1
    {
        [DllImport("nagc")]
        static extern void e01bac(int m, double[] x, double[] y, ref Nag_Spline spline, ref NagError fail);

        [DllImport("nagc")]
        static extern void e02bbc(double x, ref double s, ref Nag_Spline spline, ref NagError fail);

        [DllImport("nagc")]
        static extern void e01bec(int n, double[] x, double[] f, [Out] double[] d, ref NagError fail);

        [DllImport("nagc")]
        static extern void e01bfc(int n, double[] x, double[] f, double[] d, int m, double[] px, [Out] double[] pf, ref NagError fail);

        [DllImport("nagc")]
        static extern void e02adc(int m, int kplus1, int tda, double[] x, double[] y, double[] w, [Out] double[,] a, [Out] double[] s, ref NagError fail);

        [DllImport("nagc")]
        static extern void e02aec(int nplus1, double[] a, double xcap, ref double p, ref NagError fail);

        [DllImport("nagc")]
        static extern void e02bac(int m, double[] x, double[] y, double[] w, ref double ss, ref Nag_Spline spline, ref NagError fail);
    }
}

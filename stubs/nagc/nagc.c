/* Stand-in for the native numerical library (the "Nag-Dll", loaded as libnagc.so), not the real
   one: the seven routines that the customization calls, each computed from its arguments. Every
   routine sets fail->code to 0 on success, else to the code of the condition that failed. */
#include <float.h>
#include <math.h>
#include <stdlib.h>

typedef struct
{
    int n;
    double *lamda;
    double *c;
} Nag_Spline;

typedef struct
{
    int code;
} NagError;

/* 1 when x[0..m-1] is strictly increasing (strict) or nondecreasing (!strict). */
static int increasing(int m, const double x[], int strict)
{
    int i;
    for (i = 1; i < m; i++)
        if (x[i] < x[i - 1] || (strict && x[i] == x[i - 1]))
            return 0;
    return 1;
}

/* The number of distinct values in the nondecreasing x[0..m-1]. */
static int distinct(int m, const double x[])
{
    int i, count = m > 0;
    for (i = 1; i < m; i++)
        count += x[i] != x[i - 1];
    return count;
}

/* 1 when every weight w[0..m-1] is > 0. */
static int positive(int m, const double w[])
{
    int i;
    for (i = 0; i < m; i++)
        if (!(w[i] > 0))
            return 0;
    return 1;
}

/* The four cubic B-splines on the knots lamda[0..n-1] that can be nonzero at x, for
   lamda[3] <= x <= lamda[n-4], by the Cox-de Boor recurrence: N[r] is B(l-3+r) at x, where l,
   returned, is the last knot interval [lamda[l], lamda[l+1]) of positive length starting at or
   before x. */
static int bsplines(int n, const double lamda[], double x, double N[4])
{
    double left[4], right[4], saved, temp;
    int l = 3, j, r;
    for (j = 4; j <= n - 5; j++)
        if (lamda[j] <= x && lamda[j] < lamda[j + 1])
            l = j;
    N[0] = 1;
    for (j = 1; j <= 3; j++)
    {
        left[j] = x - lamda[l + 1 - j];
        right[j] = lamda[l + j] - x;
        saved = 0;
        for (r = 0; r < j; r++)
        {
            temp = N[r] / (right[r + 1] + left[j - r]);
            N[r] = saved + right[r + 1] * temp;
            saved = left[j - r] * temp;
        }
        N[j] = saved;
    }
    return l;
}

/* Solves min |A c - b| for the m x p matrix A (row-major) by Householder QR, overwriting A and b;
   the residual sum of squares goes to *ss. Returns -1, with c unset, when A has not full rank p. */
static int lsq(int m, int p, double A[], double b[], double c[], double *ss)
{
    double scale = 0, norm, alpha, vtv, s;
    int i, j, k;
    for (i = 0; i < m * p; i++)
        scale += A[i] * A[i];
    scale = sqrt(scale);
    for (k = 0; k < p; k++)
    {
        norm = 0;
        for (i = k; i < m; i++)
            norm += A[i * p + k] * A[i * p + k];
        norm = sqrt(norm);
        if (norm <= 1e-10 * scale)
            return -1;
        alpha = A[k * p + k] > 0 ? -norm : norm;
        A[k * p + k] -= alpha;
        vtv = 0;
        for (i = k; i < m; i++)
            vtv += A[i * p + k] * A[i * p + k];
        for (j = k + 1; j <= p; j++)
        {
            /* column j of A, and b as column p */
            s = 0;
            for (i = k; i < m; i++)
                s += A[i * p + k] * (j < p ? A[i * p + j] : b[i]);
            s *= 2 / vtv;
            for (i = k; i < m; i++)
                *(j < p ? &A[i * p + j] : &b[i]) -= s * A[i * p + k];
        }
        A[k * p + k] = alpha;
    }
    for (k = p - 1; k >= 0; k--)
    {
        s = b[k];
        for (j = k + 1; j < p; j++)
            s -= A[k * p + j] * c[j];
        c[k] = s / A[k * p + k];
    }
    *ss = 0;
    for (i = p; i < m; i++)
        *ss += b[i] * b[i];
    return 0;
}

/* Allocates spline->c and fits its n - 4 coefficients on the knots spline->lamda to the points
   (x[i], y[i]) with weights w[i] (1 where w is NULL), minimising the sum of
   (w[i] * (y[i] - s(x[i])))^2, which goes to *ss. Returns 250 when the system is singular. */
static int fit(int m, const double x[], const double y[], const double w[], Nag_Spline *spline, double *ss)
{
    int p = spline->n - 4, i, r, l, code;
    double *A = calloc((size_t)m * p, sizeof(double)), *b = malloc(m * sizeof(double)), N[4], wi;
    for (i = 0; i < m; i++)
    {
        wi = w ? w[i] : 1;
        l = bsplines(spline->n, spline->lamda, x[i], N);
        for (r = 0; r < 4; r++)
            A[i * p + l - 3 + r] = wi * N[r];
        b[i] = wi * y[i];
    }
    spline->c = calloc(spline->n, sizeof(double));
    code = lsq(m, p, A, b, spline->c, ss) ? 250 : 0;
    free(A);
    free(b);
    return code;
}

/* The cubic spline interpolating (x[i], y[i]): knots x[0] four times, x[2..m-3], x[m-1] four
   times. */
void e01bac(int m, const double x[], const double y[], Nag_Spline *spline, NagError *fail)
{
    int i;
    double ss;
    fail->code = 0;
    if (m < 4)
        fail->code = 11;
    else if (!increasing(m, x, 1))
        fail->code = 63;
    if (fail->code)
        return;
    spline->n = m + 4;
    spline->lamda = malloc(spline->n * sizeof(double));
    for (i = 0; i < 4; i++)
    {
        spline->lamda[i] = x[0];
        spline->lamda[m + i] = x[m - 1];
    }
    for (i = 2; i < m - 2; i++)
        spline->lamda[i + 2] = x[i];
    fail->code = fit(m, x, y, NULL, spline, &ss);
}

/* The value *s at x of the cubic spline; 0 where x lies outside [lamda[3], lamda[n-4]]. */
void e02bbc(double x, double *s, Nag_Spline *spline, NagError *fail)
{
    int n = spline->n, l, r;
    double N[4];
    *s = 0;
    fail->code = 0;
    if (n < 8)
        fail->code = 247;
    else if (x < spline->lamda[3] || x > spline->lamda[n - 4])
        fail->code = 11;
    if (fail->code)
        return;
    l = bsplines(n, spline->lamda, x, N);
    for (r = 0; r < 4; r++)
        *s += spline->c[l - 3 + r] * N[r];
}

/* The weighted least-squares cubic spline on the caller's interior knots lamda[4..n-5]. */
void e02bac(int m, const double x[], const double y[], const double w[], double *ss, Nag_Spline *spline, NagError *fail)
{
    int n = spline->n, i;
    double *lamda = spline->lamda;
    fail->code = 0;
    if (n < 8)
        fail->code = 11;
    else if (!increasing(m, x, 0))
        fail->code = 62;
    else if (!positive(m, w))
        fail->code = 249;
    else if (n > distinct(m, x) + 4)
        fail->code = 11;
    for (i = 4; i <= n - 5 && !fail->code; i++)
        if (lamda[i] <= x[0] || lamda[i] >= x[m - 1] || (i > 4 && lamda[i] < lamda[i - 1]))
            fail->code = 248;
    if (fail->code)
        return;
    for (i = 0; i < 4; i++)
    {
        lamda[i] = x[0];
        lamda[n - 1 - i] = x[m - 1];
    }
    fail->code = fit(m, x, y, w, spline, ss);
}

/* The derivative at an end of the data from its two nearest chords, shape-preserving. */
static double end_slope(double h0, double h1, double s0, double s1)
{
    double d = ((2 * h0 + h1) * s0 - h0 * s1) / (h0 + h1);
    if (d * s0 <= 0)
        return 0;
    if (s0 * s1 <= 0 && fabs(d) > fabs(3 * s0))
        return 3 * s0;
    return d;
}

/* The code for the nodes x[0..n-1] of a Hermite interpolant: 11 when n < 2, 245 when x is not
   strictly increasing, else 0. */
static int hermite_nodes(int n, const double x[])
{
    return n < 2 ? 11 : !increasing(n, x, 1) ? 245 : 0;
}

/* Derivatives d[i] for a monotonicity-preserving piecewise cubic Hermite interpolant. */
void e01bec(int n, const double x[], const double f[], double d[], NagError *fail)
{
    int i;
    double h0, h1, s0, s1, w1, w2;
    fail->code = hermite_nodes(n, x);
    if (fail->code)
        return;
    if (n == 2)
    {
        d[0] = d[1] = (f[1] - f[0]) / (x[1] - x[0]);
        return;
    }
    for (i = 1; i < n - 1; i++)
    {
        h0 = x[i] - x[i - 1];
        h1 = x[i + 1] - x[i];
        s0 = (f[i] - f[i - 1]) / h0;
        s1 = (f[i + 1] - f[i]) / h1;
        w1 = 2 * h1 + h0;
        w2 = h1 + 2 * h0;
        d[i] = s0 * s1 <= 0 ? 0 : (w1 + w2) / (w1 / s0 + w2 / s1);
    }
    d[0] = end_slope(x[1] - x[0], x[2] - x[1], (f[1] - f[0]) / (x[1] - x[0]), (f[2] - f[1]) / (x[2] - x[1]));
    d[n - 1] = end_slope(x[n - 1] - x[n - 2], x[n - 2] - x[n - 3], (f[n - 1] - f[n - 2]) / (x[n - 1] - x[n - 2]),
                         (f[n - 2] - f[n - 3]) / (x[n - 2] - x[n - 3]));
}

/* The values pf[j] at px[j] of the Hermite interpolant with derivatives d; points outside
   [x[0], x[n-1]] are extrapolated from the end pieces. */
void e01bfc(int n, const double x[], const double f[], const double d[], int m, const double px[], double pf[], NagError *fail)
{
    int i, j;
    double h, t;
    fail->code = m < 1 ? 11 : hermite_nodes(n, x);
    if (fail->code)
        return;
    for (j = 0; j < m; j++)
    {
        if (px[j] < x[0] || px[j] > x[n - 1])
            fail->code = 246;
        for (i = 0; i < n - 2 && px[j] >= x[i + 1]; i++)
            ;
        h = x[i + 1] - x[i];
        t = (px[j] - x[i]) / h;
        pf[j] = (1 + 2 * t) * (1 - t) * (1 - t) * f[i] + t * (1 - t) * (1 - t) * h * d[i]
                + t * t * (3 - 2 * t) * f[i + 1] + t * t * (t - 1) * h * d[i + 1];
    }
}

/* Weighted least-squares polynomials of degree 0..kplus1-1 in Chebyshev form on the normalised
   xcap: row i of a holds the degree-i fit p = a[0]/2 + sum of a[j] T_j(xcap), s[i] its rms
   residual. */
void e02adc(int m, int kplus1, int tda, const double x[], const double y[], const double w[], double a[], double s[], NagError *fail)
{
    int i, j, r, p;
    double *A, *b, xcap, ss;
    fail->code = 0;
    if (kplus1 < 1)
        fail->code = 11;
    else if (tda < kplus1)
        fail->code = 17;
    else if (!increasing(m, x, 0))
        fail->code = 66;
    else if (!positive(m, w))
        fail->code = 249;
    else if (x[0] == x[m - 1])
        fail->code = 67;
    else if (kplus1 > distinct(m, x))
        fail->code = 11;
    if (fail->code)
        return;
    A = malloc((size_t)m * kplus1 * sizeof(double));
    b = malloc(m * sizeof(double));
    for (i = 0; i < kplus1; i++)
    {
        p = i + 1;
        for (r = 0; r < m; r++)
        {
            xcap = ((x[r] - x[0]) - (x[m - 1] - x[r])) / (x[m - 1] - x[0]);
            A[r * p] = w[r];
            for (j = 1; j < p; j++)
                A[r * p + j] = j == 1 ? w[r] * xcap : 2 * xcap * A[r * p + j - 1] - A[r * p + j - 2];
            b[r] = w[r] * y[r];
        }
        lsq(m, p, A, b, a + i * tda, &ss);
        a[i * tda] *= 2;
        s[i] = m > p ? sqrt(ss / (m - p)) : 0;
    }
    free(A);
    free(b);
}

/* p = a[0]/2 + sum of a[j] T_j(xcap), j = 1..nplus1-1, by Clenshaw's recurrence. */
void e02aec(int nplus1, const double a[], double xcap, double *p, NagError *fail)
{
    int j;
    double b1 = 0, b2 = 0, t;
    *p = 0;
    fail->code = 0;
    if (nplus1 < 1)
        fail->code = 11;
    else if (fabs(xcap) > 1 + 4 * DBL_EPSILON)
        fail->code = 280;
    if (fail->code)
        return;
    for (j = nplus1 - 1; j >= 1; j--)
    {
        t = 2 * xcap * b1 - b2 + a[j];
        b2 = b1;
        b1 = t;
    }
    *p = xcap * b1 - b2 + a[0] / 2;
}

/*
 * Drives the sheet through its window to run each fitting method on known data and check the
 * values it writes in columns S and T, then the dialogs that report refused input. Each test opens
 * a fresh Workbook, picks a data set and a method by combo box index, selects the input cells and
 * clicks the button, while the Workbook's timer answers dialogs and keeps their texts in Messages
 * and the InputBox defaults in Offered. Across the tests n points give four output rows per
 * interval plus one, so they fill rows 2 to 4n - 2.
 */
namespace Tests
{
    using System;
    using System.Linq;
    using Xunit;

    // Process: each method on its marked columns, then the error paths it reports.
    public class ProcessTests
    {
        [Fact]
        public void SplineInterpolationPassesThroughThePointsOfSin()
        {
            using (var book = new Workbook())
            {
                book.Choose("comboBox1", 0);
                book.Choose("comboBox2", 0);
                book.Select("A2", "B15");
                book.Process();

                Assert.Equal("Spline Values", book["T1"]);
                // Fourteen sine points give 53 rows with x = (row - 2) / 4 from 0 to 13; every
                // fourth row from row 2 falls on a data point, so row 6 must equal B3, the value
                // at x = 1.
                for (int row = 2; row <= 54; row++)
                {
                    double x = book.Number("S", row), y = book.Number("T", row);
                    Assert.Equal((row - 2) / 4.0, x, 1e-12);
                    Assert.Equal(Math.Sin(x), y, 0.03);
                    if (row % 4 == 2)
                    {
                        Assert.Equal(book.Number("B", row / 4 + 2), y, 1e-9);
                    }
                }
                // Row 55 stays empty, U14 must hold the last x, 13, and V14 the last y as B15 has
                // it.
                Assert.Null(book["S55"]);
                Assert.Equal(13.0, book["U14"]);
                Assert.Equal(book["B15"], book["V14"]);
            }
        }

        [Fact]
        public void HermiteInterpolationKeepsEachPieceOfTheOceanDepthBetweenItsPoints()
        {
            using (var book = new Workbook())
            {
                book.Choose("comboBox1", 1);
                book.Choose("comboBox2", 1);
                book.Select("A2", "B17");
                book.Process();

                Assert.Equal("Interpolated Values", book["T1"]);
                // Sixteen points make 15 intervals: piece i starts at row 4i + 2 on its left
                // point, and its three inner rows must lie between the two end values, so the
                // curve does not overshoot.
                for (int i = 0; i < 15; i++)
                {
                    double y0 = book.Number("B", i + 2), y1 = book.Number("B", i + 3);
                    Assert.Equal(y0, book.Number("T", 4 * i + 2), 1e-9);
                    for (int row = 4 * i + 3; row <= 4 * i + 5; row++)
                    {
                        Assert.InRange(book.Number("T", row), Math.Min(y0, y1), Math.Max(y0, y1));
                    }
                }
                // Row 62 = 4 * 15 + 2 is the last point, expected to be 0, with nothing after it.
                Assert.Equal(0.0, book.Number("T", 62), 1e-9);
                Assert.Null(book["T63"]);
            }
        }

        [Fact]
        public void PolynomialApproximationOfDegree2ReproducesAQuadratic()
        {
            using (var book = new Workbook())
            {
                Func<double, double> quadratic = x => 2 * x * x - 3 * x + 1;
                TypePoints(book, new[] { 0, 1, 2, 3.5, 4, 5, 6.5, 8 }, quadratic);
                book.Choose("comboBox2", 2);
                book.Select("A2", "C9");
                // Queued before the click, so the timer types 2 over the degree that the InputBox
                // offers.
                book.Answers.Enqueue("2");
                book.Process();

                // Offered keeps the InputBox's own default text, read before the answer replaces
                // it.
                Assert.Equal(new[] { "6" }, book.Offered);
                Assert.Equal("Polynomial Values", book["T1"]);
                // Degree 2 fits a quadratic exactly, so all 29 rows from 8 points must match it to
                // 1e-9.
                for (int row = 2; row <= 30; row++)
                {
                    Assert.Equal(quadratic(book.Number("S", row)), book.Number("T", row), 1e-9);
                }
                Assert.Null(book["T31"]);
            }
        }

        [Fact]
        public void CubicSplineApproximationOnTheDefaultKnotsReproducesACubic()
        {
            using (var book = new Workbook())
            {
                Func<double, double> cubic = x => x * x * x - 2 * x * x + 0.5;
                TypePoints(book, new[] { 0, 0.5, 1.5, 2, 3, 4.5, 5, 7, 7.5 }, cubic);
                book.Choose("comboBox2", 3);
                book.Select("A2", "C10");
                book.Process();

                // No answer is queued, so the offered 6 stays; with 14, 9 and 1500 points the
                // offer is 11, 6 and 1497, three fewer than the points each time.
                Assert.Equal(new[] { "6" }, book.Offered);
                Assert.Equal("Approximated Spline Values", book["T1"]);
                for (int row = 2; row <= 34; row++)
                {
                    Assert.Equal(cubic(book.Number("S", row)), book.Number("T", row), 1e-9);
                }
                Assert.Null(book["T35"]);
            }
        }

        [Fact]
        public void CubicSplineApproximationOnTheDefaultKnotsOfManyPointsReproducesACubic()
        {
            using (var book = new Workbook())
            {
                Func<double, double> cubic = x => x * x * x - 2 * x * x + 0.5;
                TypePoints(book, Enumerable.Range(0, 1500).Select(i => i / 100.0).ToArray(), cubic);
                book.Choose("comboBox2", 3);
                book.Select("A2", "C1501");
                book.Process();

                Assert.Equal(new[] { "1497" }, book.Offered);
                // 1500 points fill rows 2 to 5998; every 97th row is sampled, with a looser 1e-6
                // tolerance for the larger values.
                for (int row = 2; row <= 5998; row += 97)
                {
                    Assert.Equal(cubic(book.Number("S", row)), book.Number("T", row), 1e-6);
                }
            }
        }

        [Fact]
        public void XValuesThatDoNotIncreaseAreRefusedByTheLibrary()
        {
            using (var book = new Workbook())
            {
                // x = 1 twice breaks the strictly increasing order that the library requires.
                TypePoints(book, new double[] { 0, 1, 1, 2, 3 }, x => x);
                book.Choose("comboBox2", 0);
                book.Select("A2", "B6");
                book.Process();

                // Only the last dialog is checked, since earlier ones may have opened on the way.
                Assert.Equal("The x-values fail to satisfy the condition x[0] < x[1] <...< x[m-1]", book.Messages[book.Messages.Count - 1]);
                Assert.Null(book["T2"]);
            }
        }

        [Fact]
        public void AWeightOfZeroIsRefusedByTheLibrary()
        {
            using (var book = new Workbook())
            {
                book.Choose("comboBox1", 0);
                book.Choose("comboBox2", 2);
                // Choosing method 2 writes a weight of 1 into each row of C; one of them is set to
                // 0 before the click.
                book.Type("C3", 0);
                book.Select("A2", "C15");
                book.Process();

                Assert.Equal("The weights are not all strictly positive.", book.Messages[book.Messages.Count - 1]);
                Assert.Null(book["T2"]);
            }
        }

        [Fact]
        public void ProcessReportsAMissingMethodMissingYValuesAndText()
        {
            using (var book = new Workbook())
            {
                // Three clicks in turn: no method chosen, only column A selected, then text in B5;
                // each must report its own dialog and leave T2 empty.
                book.Choose("comboBox1", 0);
                book.Select("A2", "B15");
                book.Process();
                book.Choose("comboBox2", 0);
                book.Select("A2", "A15");
                book.Process();
                book.Type("B5", "three");
                book.Select("A2", "B15");
                book.Process();

                Assert.Equal("Please choose a Method.", book.Messages[0]);
                Assert.StartsWith("Missing x-Values or y-Values", book.Messages[1]);
                Assert.Equal("The values you have chosen are not in the right format.", book.Messages[2]);
                Assert.Null(book["T2"]);
            }
        }

        // Picks "User provided data" and types the points (x, f(x)) into A and B from row 2.
        static void TypePoints(Workbook book, double[] xs, Func<double, double> f)
        {
            book.Choose("comboBox1", 3);
            for (int i = 0; i < xs.Length; i++)
            {
                // Values go into the grid as text, and the host parses them back to numbers when
                // it stores them.
                book.Type("A" + (i + 2), xs[i]);
                book.Type("B" + (i + 2), f(xs[i]));
            }
        }
    }
}

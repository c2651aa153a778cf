/*
 * Checks what choosing in the two combo boxes writes to the sheet before any click: the sample
 * points, cleared earlier results, a weight column, and the ncap question with its knots. Tests
 * run one at a time because each Workbook's timer answers every open form other than its own
 * window, so a second open workbook would have its window and dialogs clicked too.
 */
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    using System;
    using System.Drawing;
    using Xunit;

    // Choosing a data set and a method in the sheet's two combo boxes.
    public class SheetTests
    {
        [Fact]
        public void ChoosingSinWritesItsPointsAndClearsEarlierResults()
        {
            using (var book = new Workbook())
            {
                // S2 and E12 are written first to show that choosing a data set clears both the
                // result and the knot areas.
                book.Type("S2", 5);
                book.Type("E12", 5);
                book.Choose("comboBox1", 0);

                for (int i = 0; i < 14; i++)
                {
                    Assert.Equal(i, book.Number("A", i + 2));
                    Assert.Equal(Math.Sin(i), book.Number("B", i + 2), 1e-9);
                }
                Assert.Null(book["A16"]);
                Assert.Null(book["S2"]);
                Assert.Null(book["E12"]);
                Assert.Equal("X Values", book["A1"]);
            }
        }

        [Fact]
        public void PolynomialApproximationWritesAWeightForEachPointInColourIndex27()
        {
            using (var book = new Workbook())
            {
                book.Choose("comboBox1", 1);
                book.Choose("comboBox2", 2);

                Assert.Equal("Weights", book["C1"]);
                for (int row = 2; row <= 17; row++)
                {
                    Assert.Equal(1.0, book["C" + row]);
                }
                Assert.Null(book["C18"]);
                // C18 holds no weight yet shows colour index 27 (yellow), so the colouring reaches
                // past the 16 weights, while D18 keeps index 2 (white); Shown reads the pixel near
                // the cell's bottom.
                Assert.Equal(Color.Yellow.ToArgb(), book.Shown("C18").ToArgb());
                Assert.Equal(Color.White.ToArgb(), book.Shown("D18").ToArgb());
                Assert.Contains("3 adjacent columns", book.Messages[0]);
            }
        }

        [Fact]
        public void CubicSplineApproximationOffersNcapAndCopiesTheKnots()
        {
            using (var book = new Workbook())
            {
                book.Choose("comboBox1", 0);
                book.Choose("comboBox2", 3);

                // Fourteen sine points give an offered ncap of 11, and the 10 interior knots at x
                // = 2 to 11 are written to D11:E20.
                Assert.Equal(new[] { "11" }, book.Offered);
                Assert.Equal("ncap =", book["D10"]);
                Assert.Equal(11.0, book["E10"]);
                for (int j = 1; j <= 10; j++)
                {
                    Assert.Equal("knot[" + j + "] =", book["D" + (10 + j)]);
                    Assert.Equal(j + 1.0, book["E" + (10 + j)]);
                }
                Assert.Null(book["E21"]);
            }
        }

        [Fact]
        public void AWrongAnswerToTheNcapQuestionIsReported()
        {
            using (var book = new Workbook())
            {
                book.Choose("comboBox1", 0);
                // Queued before the choice, because the ncap InputBox opens on choosing method 3;
                // Messages[0] is that box's label, so the error lands at index 1.
                book.Answers.Enqueue("eleven");
                book.Choose("comboBox2", 3);

                Assert.Equal("You have passed the wrong format!", book.Messages[1]);
                Assert.Null(book["E10"]);
            }
        }
    }
}

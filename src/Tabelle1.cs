namespace VSTO_C_example
{
    using System;
    using System.Windows.Forms;
    using Excel = Microsoft.Office.Interop.Excel;
    using Office = Microsoft.Office.Core;
    using Microsoft.VisualBasic; //Need for Dialog-Box
    using System.Runtime.InteropServices;


    public partial class Tabelle1
    {
        private void Tabelle1_Startup(object sender, System.EventArgs e)
        {
        }

        private void Tabelle1_Shutdown(object sender, System.EventArgs e)
        {
        }

        private void InternalStartup()
        {
            // The event handlers are attached in InternalStartup, which FinishInitialization calls
            // before OnStartup.
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.Shutdown += new System.EventHandler(this.Tabelle1_Shutdown);
            this.Startup += new System.EventHandler(this.Tabelle1_Startup);
        }
  

        // different Datasets

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            /*
             * sin-function sampled at 14 points 
             * */
            double[] X_sin = new double[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 };
            double[] Y_sin = new double[]{ 0,  0.841470985,  0.909297427,  0.141120008, -0.756802495, -0.958924275, -0.279415498,  0.656986599,
		     0.989358247,  0.412118485, -0.544021111, -0.999990207, -0.536572918,  0.420167037}; 

            double[] Ocean_Depth_X = new double[] { 0, 400, 800, 1200, 1600, 2000, 2400, 2800, 3200, 3600, 4000, 4400, 4800, 5200, 5600, 6000 };
            double[] Ocean_Depth_Y = new double[] { 0, -4600, -5200, -4700, -5200, -5600, -5500, -4200, -2500, -4900, -5500, -6000, -5800, -5100, -4200, 0 };
            double[] Drag_Coeff_Y = new double[] { 0.644, 0.722, 0.838, 0.949, 0.852, 0.739, 0.646, 0.457, 0.452, 0.555, 0.644, 0.763, 
              0.963, 1.068, 0.976, 1.076, 0.786, 0.679, 0.578, 0.683, 0.694, 0.699, 0.71, 0.73, 0.763, 0.812, 0.907, 1.044, 1.336, 1.881, 
              2.169, 2.075, 1.598, 1.211, 0.916, 0.746, 0.672, 0.627, 0.615, 0.607, 0.606, 0.609, 0.603, 0.601, 0.603, 0.601, 0.611, 
              0.601, 0.608 };
            double[] Drag_Coeff_X = new double[Drag_Coeff_Y.Length];

            // consecutive numbering for the third data set
            int i = 0;
            for (; i < Drag_Coeff_Y.Length; i++)
            {
                // The x-values are 1, 2, ..., 49, giving strictly increasing abscissae for the 49
                // y-values.
                Drag_Coeff_X[i] = i + 1;
            }

            //Clears the area, where the chosen data set and the results are stored.
            this.get_Range("S1", "T32000").ClearContents();
            this.get_Range("U1", "V32000").ClearContents();
            this.get_Range("A2", "C32000").ClearContents();
            this.get_Range("D10", "E32000").ClearContents();

            // The indices follow the order of the items added to comboBox1 in the designer: Sin,
            // Ocean depth, Stock price, User provided data.
            switch (this.comboBox1.SelectedIndex)
            {
                
                case 0: //Select dataset: Sin
                        for (i = 0; i < X_sin.Length; i++)
                        {
                            // Data starts in row 2 because row 1 holds the column headers.
                            this.Cells[i + 2, 1] = X_sin[i];
                            this.Cells[i + 2, 2] = Y_sin[i];
                        }

                        break;

                    case 1: //Select dataset: Ocean Bottom Depth

                        for (i = 0; i < Ocean_Depth_X.Length; i++)
                        {
                            this.Cells[i + 2, 1] = Ocean_Depth_X[i];
                            this.Cells[i + 2, 2] = Ocean_Depth_Y[i];
                        }

                        break;

                    case 2: //Select dataset: Stock price

                        for (i = 0; i < Drag_Coeff_X.Length; i++)
                        {
                            this.Cells[i + 2, 1] = Drag_Coeff_X[i];
                            this.Cells[i + 2, 2] = Drag_Coeff_Y[i];
                        }

                        break;

                    case 3: //Select dataset: User defined

                        // Nothing is written for user data. The user marks their own x, y (and w)
                        // columns before pressing the button.
                        MessageBox.Show("Please pass your own data");

                        break;
                
            }
            
   }

        //Select the Methode.

		private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //Clears the marked area.
            this.get_Range("S1", "T32000").ClearContents();
            this.get_Range("C1", "C32000").ClearContents();
            this.get_Range("D10", "E32000").ClearContents();

            // ColorIndex 2 resets column C to plain white. Methods 3 and 4 then colour it with
            // index 27 to mark the weights column.
            this.get_Range("C1", "C32000").Interior.ColorIndex = 2;
            switch (this.comboBox2.SelectedIndex)
            {

                case 0:

                case 1:

                    break;

                case 2:

                    //Writes weights.

                    this.Cells[1, 3] = "Weights";
                    this.get_Range("C1", "C32000").Interior.ColorIndex = 27;

                    // Writes a default weight of 1 into num_of_weights rows starting at C2, one
                    // per data point. The library routines require all weights to be strictly
                    // positive.
                    for (int i = 0; i < Convert.ToInt32(num_of_weights.Value); i++)
                    {
                        Cells[i + 2, 3] = 1;
                    }


                    MessageBox.Show("For this method weights w[i] > 0.0, i=0,...,m-1 (length equals the number of x or y-values) have to be passed(default weights=1). Please mark for this method 3 adjacent columns in the workbook containig x-, y- and w-values.");
                    break;

                case 3: //Cubic Spline Approximation

                    //Writes weights.

                    this.Cells[1, 3] = "Weights";
                    this.get_Range("C1", "C32000").Interior.ColorIndex = 27;

                    for (int i = 0; i < Convert.ToInt32(num_of_weights.Value); i++)
                    {
                        Cells[i + 2, 3] = 1;
                    }
                    try
                    {
                        // The suggested number of interior intervals is the number of points minus
                        // 3. For example, 14 points give ncap = 11.
                        int default_ncap = Convert.ToInt32(num_of_weights.Value) - 3;
                        //Stores the number the user inputs into the variable ncap. It will ask the user to enter the number of interior intervals, default value = number_of_data_points - 3
                        int ncap = Convert.ToInt32(Interaction.InputBox("Please pass the number of interior intervals ncap, which is one greater then the number of interior knots lamda." +
                            "The knots are strictly within the range x[0] to x[m-1]. Default value is data_point - 3",
                            "Degree of Polynomial", default_ncap.ToString(), 10, 10));

                        // The ncap - 1 default knots are taken from column A, starting at row
                        // first_knot_row. For example, with 14 points (rows 2..15) and ncap = 11,
                        // first_knot_row = 4, so the knots are x[2]..x[11], and x[0], x[1] and the
                        // last two points are left outside the knot range.
                        int first_knot_row = Convert.ToInt32(num_of_weights.Value) - ncap + 1;
                        // E10 holds ncap and E11 onward hold the knots. The approximation branch
                        // in button1_Click reads them back from these exact cells, so the two
                        // layouts must match.
                        this.Cells[10, 4] = "ncap =";
                        this.Cells[10, 5] = ncap;

                        for (int j = 0; j < ncap - 1; j++)
                        {
                            this.Cells[11 + j, 4] = "knot[" + (j + 1) + "] =";
                            // This copies the cell value itself, so the user can edit the knots in
                            // column E before running the method.
                            this.Cells[11 + j, 5] = this.Cells[first_knot_row + j, 1];
                        }

                        MessageBox.Show("Before marking the area containing  the x-, y- and w-values please pass the interior knots (knot_1,...,knot_n).");
                        MessageBox.Show("For this method weights w[i] > 0.0, i=0,...,m-1 (length equals the number of x or y-values) have to be passed. Please mark for this method 3 adjacent columns containig x-, y- and w-values.");
                    }
                    catch (FormatException)
                    {
                        MessageBox.Show("You have passed the wrong format!");
                    }
                    break;
                
            }
        }
        
		// The algorithms from the Nag-Dll will be called and handled in this click handler. Depending on what method the user chose, a different 
        // algorithm will be executed.

		private void button1_Click(object sender, System.EventArgs e)
        {
            
            // Columns S..V hold the results and the echoed input. They are cleared first so that
            // no rows from an earlier, longer run remain below the new output.
            this.get_Range("S1", "V32000").ClearContents();
            try
            {
            // reads the area marked by the user
            Excel.Range data = (Excel.Range)this.Application.ActiveWindow.Selection;
            Array array = (Array)data.Value2;
            int i;
            int j;
            // Value2 of a multi-cell range is a 1-based two-dimensional array, so GetUpperBound(0)
            // is the number of selected rows and GetUpperBound(1) the number of selected columns.
            // All working arrays are sized by the row count.
            double[] UserX = new double[array.GetUpperBound(0)];
            double[] UserY = new double[array.GetUpperBound(0)];
            double[] UserWeights = new double[array.GetUpperBound(0)];
            double[,] doubleArray = new double[array.GetUpperBound(0), array.GetUpperBound(1)];
            for (i = 0; i < array.GetUpperBound(0); i++)
            {
                for (j = 0; j < array.GetUpperBound(1); j++)
                {
                    // Empty cells are skipped and stay 0.0 in doubleArray. A blank x, y or weight
                    // is therefore passed on as zero. Text that is not a number makes Double.Parse
                    // throw a FormatException, which is reported by the last catch.
                    if (array.GetValue(i + 1, j + 1) != null)
                    {
                        doubleArray[i, j] = Double.Parse(array.GetValue(i + 1, j + 1).ToString());
                    }
                }
            }

            // Assigns x and y values of the users dataset and passes them to the Cells for output in excel
            for (i = 0; i < array.GetUpperBound(0); i++)
            {
                UserX[i] = doubleArray[i, 0];
                // The selected x and y values are copied to columns U and V starting at row 1. The
                // results in S and T start at row 2, under the headers.
                this.Cells[i + 1, 21] = UserX[i];
                UserY[i] = doubleArray[i, 1];
                this.Cells[i + 1, 22] = UserY[i];
                // Reads out the weights for the polynomial and the cubic spline approximation.
                if (this.comboBox2.SelectedIndex == 2 || this.comboBox2.SelectedIndex == 3)
                {
                    UserWeights[i] = doubleArray[i, 2];
                }
            }

            // m, the number of data points passed to every library routine, equals the number of
            // selected rows.
            int user_data_int = array.GetUpperBound(0);

            // initializes the new x-values A in Methods 1, 2, 3
            int num_of_x = UserX.Length;
            // Every interval between two given x-values is split into quarters, so m points give
            // 4*m - 3 evaluation points. For example, 14 points give 53, and an interval from 2 to
            // 3 adds 2.25, 2.5 and 2.75. A[4*i] is always the original x[i], so the results
            // include the data points themselves.
            double[] A = new double[4 * num_of_x - 3];
            for (i = 0; i < num_of_x; i++)
            {
                A[4 * i] = UserX[i];
                // The first point has no left neighbour, so only x[0] is stored for i = 0.
                if (i > 0)
                {
                    A[4 * i - 3] = UserX[i - 1] + (UserX[i] - UserX[i - 1]) * 0.25;
                    A[4 * i - 2] = UserX[i - 1] + (UserX[i] - UserX[i - 1]) * 0.50;
                    A[4 * i - 1] = UserX[i - 1] + (UserX[i] - UserX[i - 1]) * 0.75;
                }
            }

            // Following structures are needed for the switch-cases.
            Nag_Spline f = default(Nag_Spline);
            NagError fail = default(NagError);
            double Y = 0;
            // derivatives receives one derivative estimate per data point from e01bec. e01bfc then
            // needs the same x, y and derivatives.
            double[] derivatives = new double[num_of_x];
            // hermite_values must be at least as long as A, because e01bfc writes one value for
            // every evaluation point.
            double[] hermite_values = new double[4 * num_of_x - 3];
            double[,] all_coefficients;
            double[] residuals;
            double[] coefficients;
                

            // The cases follow the order of the items in comboBox2: spline interpolation, Hermite,
            // polynomial, cubic spline approximation.
            switch (this.comboBox2.SelectedIndex)
                {
                    // Selects method 1: Spline interpolation
                    case 0:

                        try
                        {
                            // Nag-Dll algorithm, which takes the input and performs a spline interpolation with the associated data points
                            e01bac(user_data_int, UserX, UserY, ref f, ref fail);
                           
							// Displays error messages for different cases
							switch (fail.code)
                            {
                                case 11:
                                    throw new System.Exception("On entry, m < 4 or lck < m + 4 or lwrk < 6 * m + 16");
                                case 63:
                                    throw new System.Exception("The x-values fail to satisfy the condition x[0] < x[1] <...< x[m-1]");
                                case 0:
                                    break;
                                case 716:
                                    throw new System.Exception("No Licence");
                                default:
                                    throw new System.Exception("Internal Error?");
                            }
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            break;
                        }

                        this.Cells[1, 19] = "X Values";
                        this.Cells[1, 20] = "Spline Values";
                        // Populates A values with interpolated spline values
                        for (i = 0; i < A.Length; i++)
                        {
                            // subroutine E02BBC interpolates the new x-values
                            try
                            {
                                // f holds the spline computed by e01bac in this click. Each call
                                // overwrites Y, so Y must be written out before the next
                                // iteration.
                                e02bbc(A[i], ref Y, ref f, ref fail);
                                switch (fail.code)
                                {
                                    case 11:
                                        throw new System.Exception("The parameter x does not satisfy lamda[4] <= x <= lamda[ncap7-3]. In this case the value of s is set arbitrarily to zero.");
                                    case 247:
                                        throw new System.Exception("ncap7 < 8, i.e., the number of interior knots is negative.");
                                    case 0:
                                        break;
                                    case 716:
                                        throw new System.Exception("No Licence");
                                    default:
                                        throw new System.Exception("Internal Error?");
                                }
                            }
                            catch (System.Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                                break;
                            }

							// outputs interpolated spline values for the marked data
                            this.Cells[i + 2, 19] = A[i];
                            this.Cells[i + 2, 20] = Y;
                        }
                        break;

                    // Selects method 2: Hermite Interpolation

                    case 1:

						//Nag-Dll algorithm, which performs a monotone hermite interpolation
                            try
                            {
                                e01bec(user_data_int, UserX, UserY, derivatives, ref fail);
                                switch (fail.code)
                                {
                                    case 11:
                                        throw new System.Exception("On entry, n < 2.");
                                    case 245:
                                        throw new System.Exception("The values of x[r], for r = 0,1,...,m-1, are not in strictly increasing order.");
                                    case 0:
                                        break;
                                    case 716:
                                        throw new System.Exception("No Licence");
                                    default:
                                        throw new System.Exception("Internal Error?");
                                }
                                // evaluates the interpolant at the new x-values
                                e01bfc(user_data_int, UserX, UserY, derivatives, A.Length, A, hermite_values, ref fail);
                                switch (fail.code)
                                {
                                    case 0:
                                        break;
                                    case 11:
                                        throw new System.Exception("On entry, n < 2 or m < 1.");
                                    case 245:
                                        throw new System.Exception("The values of x[r], for r = 0,1,...,m-1, are not in strictly increasing order.");
                                    case 246:
                                        throw new System.Exception("At least one of the points px[i], for i= 0,1,...,n-1, lies outside the interval [x[0],x[m-1]], and the extrapolation was performed at all such points. Values computed at such points may be very unreliable.");
                                    case 716:
                                        throw new System.Exception("No Licence");
                                    default:
                                        throw new System.Exception("Internal Error?");
                                }
                            }
                            catch (System.Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                                break;
                            }

						// Populates the results in cells for output
						this.Cells[1, 19] = "X Values";
                        this.Cells[1, 20] = "Interpolated Values";

						// based on dataset size, this is populating X and spline values 
                        for (i = 0; i < hermite_values.Length; i++)
                        {
                            this.Cells[i + 2, 19] = A[i];
                            this.Cells[i + 2, 20] = hermite_values[i];
                        }
                        break;


                    case 2:

                        // Method 3: Polynomial approximation

                        int default_degree = 2 * Convert.ToInt32(Math.Round(Math.Sqrt(UserX.Length)));
                        int degp = Convert.ToInt32(Interaction.InputBox("Please pass the degree of the polynomial to approximate the data points [default: 2 * Sqrt(number_of_data_points)]:", "Degree of Polynomial", default_degree.ToString(), 10, 10));
                        // A polynomial of degree degp has degp + 1 coefficients. kplus1 sets both
                        // the number of fits and the row length of all_coefficients, so lda must
                        // equal kplus1.
                        int kplus1 = degp + 1;
                        int lda = kplus1;
                        all_coefficients = new double[kplus1, kplus1];
                        residuals = new double[kplus1];
                        coefficients = new double[kplus1];
                        try
                        {
                            // Nag-D routine which derives the fitted polynomials of degree up to degp, that is, 
                            // select the 'best' straight line, quadratic, cubic, etc., for this set of data points.
                            e02adc(user_data_int, kplus1, lda, UserX, UserY, UserWeights, all_coefficients, residuals, ref fail);
                            switch (fail.code)
                            {
                                case 0:
                                    break;
                                case 11:
                                    throw new System.Exception("On entry, kplus1 < 1 (so the maximum degree required is negative) or kplus1 > mdist, where mdist is the number of distinct x values in the data (so there cannot be a unique solution for degree k = kplus1 - 1).");
                                case 17:
                                    throw new System.Exception("lda < kplus1.");
                                case 249:
                                    throw new System.Exception("The weights are not all strictly positive.");
                                case 66:
                                    throw new System.Exception("The values of x[r], for r = 0, 1, 2, . . . ,m-1, are not in nondecreasing order.");
                                case 67:
                                    throw new System.Exception("All x[r] have the same value: thus the normalization of x is not possible.");
                                case 716:
                                    throw new System.Exception("No Licence");
                                default:
                                    throw new System.Exception("Internal Error?");
                            }
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            break;
                        }
                        
                        // last entry of A (approximation) is for the highest polynomial degree
                        for (j = 0; j <= degp; j++)
                        {
                            // Row degp of all_coefficients holds the Chebyshev coefficients of the
                            // fit of the highest degree. Rows 0..degp-1 hold the lower-degree fits,
                            // which are not used here.
                            coefficients[j] = all_coefficients[degp, j];
                        }

                        this.Cells[1, 19] = "X Values";
                        this.Cells[1, 20] = "Polynomial Values";
                        // the polynomial function has to be recursively evaluated for each x-value
                        for (i = 0; i < A.Length; i++)
                        {
                            // Transformation parameter for calculation of series solution coefficients
                            double xcap = (A[i] - A[0] - (A[A.Length - 1] - A[i])) / (A[A.Length - 1] - A[0]);
                            try
                            {
                                // Nag-Dll algorithm to evaluate a polynomial for each A value
                                e02aec(kplus1, coefficients, xcap, ref Y, ref fail);
                                switch (fail.code)
                                {
                                    case 0:
                                        break;
                                    case 11:
                                        throw new System.Exception("On entry, nplus1 < 1.");
                                    case 280:
                                        throw new System.Exception("ABS(xcap)> 1.0 + 4*eps, where eps is the machine precision. In this case the value of p is set arbitrarily to zero");
                                    case 716:
                                        throw new System.Exception("No Licence");
                                    default:
                                        throw new System.Exception("Internal Error?");
                                }
                            }
                            catch (System.Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                                break;
                            }

							// result of polynomial value output
                            this.Cells[i + 2, 19] = A[i];
                            this.Cells[i + 2, 20] = Y;
                        }
                        break;


                    case 3:
                        // method 4: Approximate spline

                        // Adds the knots which are write to cells dynamically depending on dataset size.
                        // Starts writing knots (interior intervals) in column 5, beginning cell location is E11 + 1 + (ncap - 1)
                        data = this.get_Range("E10", "E32000");
                        array = (Array)data.Value2;
                        doubleArray = new double[array.GetUpperBound(0), array.GetUpperBound(1)];
                        for (i = 0; i < array.GetUpperBound(0); i++)
                        {
                            for (j = 0; j < array.GetUpperBound(1); j++)
                            {
                                if (array.GetValue(i + 1, j + 1) != null)
                                {
                                    doubleArray[i, j] = Double.Parse(array.GetValue(i + 1, j + 1).ToString());
                                }
                            }
                        }

                        // reads out the number of interior intervals, which was entered by user
                        int ncap_data = Convert.ToInt32(doubleArray[0, 0]);
                        // The knot array of the spline has ncap + 7 entries: four outer knots at
                        // each end plus the ncap - 1 interior knots.
                        int ncap7 = ncap_data + 7;

                        // defines the spline structure used by the Nag-Dll for the cubic spline approximation
                        f.n = ncap7;
                        // The size is in bytes. Marshal.Copy below writes f.n doubles, that is 8 *
                        // ncap7 bytes, into this block, so the byte count must stay at least that
                        // large.
                        f.lamda = Marshal.AllocHGlobal(ncap7 * sizeof(double) + 10000);

                        double fp = 0;
                        double[] knots = new double[ncap7];

                        // populates knots into array
                        //since knots start in the fifth cell, that is, the 4th cell for an array, index i is adjusted
                        for (i = 0; i < ncap_data + 3; i++)
                        {
                            // Rows 1.. of doubleArray are E11 onward. The knot read from E11 lands
                            // in knots[4], because knots[0..3] are the outer knots at the left end,
                            // which stay zero here.
                            knots[i+4] = doubleArray[i+1, 0];

                        }

                        // marshalling copies data from the array knots that is maintained by .NET common language runtime 
                        // to unmanaged array in unmanaged memory for use by Nag-dll

                        Marshal.Copy(knots, 0, f.lamda, f.n);

                        // E02BAC AX for cubic spline applications
                        try
                        {
                            // E02BAC calculates a weighted least squares approx to the 'fitted approximating spline'
                            // to the data points using nag-dll routine E02BAC
                            e02bac(user_data_int, UserX, UserY, UserWeights, ref fp, ref f, ref fail);
                            switch (fail.code)
                            {
                                case 248:
                                    throw new System.Exception("The knots fail to satisfy the condition x[0] < lamda[4] <= lamda[5] <=...<= lamda[ncap7-5) < x[m-1]. Thus the knots are not in correct order or are not interior to the data interval.");
                                case 249:
                                    throw new System.Exception("The weights are not all strictly positive.");
                                case 62:
                                    throw new System.Exception("The values of x[r], for r = 0, 1, 2, ..., m - 1, are not in nondecreasing order.");
                                case 11:
                                    throw new System.Exception("ncap7 < 8 (so the number of interior knots is negative) or ncap7 > mdist + 4, where mdist is the number of distinct x values in the data (so there cannot be a unique solution).");
                                case 250:
                                    throw new System.Exception("The conditions specified by Schoenberg and Whitney (1953) fail to hold for at least one subset of the distinct data abscissae. That is, there is no subset of ncap7 - 4 strictly increasing values, x[R[0]-1],..., x[R[ncap7-5]-1], among the abscissae such that, x[R[0]-1] < lamda[0] < x[R[4]-1], x[R[1]-1] < lamda[1] < x[R[5]-1],...,x[R(ncap7-9]-1] < lamda[ncap7-9] < lamda[R[ncap7-5]-1]");
                                case 0:
                                    break;
                                case 716:
                                    throw new System.Exception("No Licence");
                                default:
                                    throw new System.Exception("Internal Error?");
                            }
						}

						// this block is to handle errors, mostly for when Nag-dll encounters access violation
						catch (AccessViolationException)
						{
							MessageBox.Show("Used Memory");
							break;
						}
							catch (System.Exception ex)
							{
								MessageBox.Show(ex.Message);
								Marshal.FreeHGlobal(f.lamda);
								break;
							}

						// outputs results in excel
                        this.Cells[1, 19] = "X Values";
                        this.Cells[1, 20] = "Approximated Spline Values";

						// takes results for each x_value and outputs associated y values
                        for (i = 0; i < A.Length; i++)
                        {
                            try
                            { 
                            // E02BBC called to obtain spline values
                            e02bbc(A[i], ref Y, ref f, ref fail);
                            switch (fail.code)
                            {
                                case 11:
                                    throw new System.Exception("The parameter x does not satisfy lamda[4] <= x <= lamda(ncap7-3). In this case the value of S is set arbitrarily to zero.");
                                case 247:
                                    throw new System.Exception("ncap7 < 8, i.e., the number of interior knots is negative.");
                                case 0:
                                    break;
                                case 716:
                                    throw new System.Exception("No Licence");
                                default:
                                    throw new System.Exception("Internal Error?");
                            }
                        }
                        catch (System.Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                            break;
                        }

                            this.Cells[i + 2, 19] = A[i];
                            this.Cells[i + 2, 20] = Y;
                        }

                        // free handling of memory
                        Marshal.FreeHGlobal(f.lamda);

                        break;

                    default:

                        MessageBox.Show("Please choose a Method.");
                        break;
                
            }
            }
            catch (NullReferenceException)
            {
                MessageBox.Show("Please select with the mouse the area containing the x- and y-values (for methods 3 and 4 also weights). Two (or three) adjacent columns in the workbook");

            }
            catch (IndexOutOfRangeException)
            {

                MessageBox.Show("Missing x-Values or y-Values (for the 3th and 4th method missing also w-Values). Please mark the area with the mouse containing x and y (and w)- two (or three) adjacent columns in the workbook. ");
            }
            catch (InvalidCastException)
            {

                MessageBox.Show("Please mark the area with the mouse containing x and y- two adjacent columns in the workbook. ");
            }
            catch (FormatException)
            {

                MessageBox.Show("The values you have chosen are not in the right format.");
            }
        }

  }
}

/*
 * Runs repeated peak captures on a group of meters and shows the results live. Each cycle starts a
 * capture on every meter and waits for the time and value arrays. It then shifts the times onto a
 * common clock whose zero is the first capture and feeds the data to the chart, the data grid and
 * three summary text boxes. Chart series keep their points in gp_X_data and gp_Y_data across
 * cycles, so each cycle appends to the same lines.
 */
using std;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

class getpeak
{

    // Getpeak mem
    rtgom_interface gp_rtg;
    Chart gp_chart;
    TextBox gp_integral_tb, gp_num_peaks_tb, gp_frequency_tb;
    DataGridView gp_dgv;
    List<List<Double>> gp_X_data;
    List<List<Double>> gp_Y_data;

    public getpeak(rtgom_interface rtg, Chart gp_chart, DataGridView gp_dgv, TextBox integral_tb, TextBox num_peaks_tb, TextBox frequency_tb)
    {
        gp_rtg = rtg;
        this.gp_chart = gp_chart;
        this.gp_dgv = gp_dgv;
        gp_integral_tb = integral_tb;
        gp_num_peaks_tb = num_peaks_tb;
        gp_frequency_tb = frequency_tb;
        gp_X_data = new List<List<double>>();
        gp_Y_data = new List<List<double>>();
    }

    /// <summary>
    /// Returns the first nonzero result from await_startpeak_data, otherwise the last result after
    /// capture_count cycles. The trapezoid integral and the peak count accumulate across all meters
    /// and cycles.
    /// </summary>
    public int capture_peak(string[] meter_id, string y_axis_desc, double multiplier, int timeout_secs, int capture_count, int capture_time)
    {
        int result = 0;
        double[][] X_data;
        double[][] Y_data;
        int[] start_rows;
        int num_devices = meter_id.Length;
        long x_data_time;
        double[] mult_array;
        int cap_count;
        long ref_time;
        int max_count;
        int loopi;
        double X_second;
        double X_first;
        double Y_second;
        double Y_first;
        double Integral;
        double num_peak_count;
        bool add_series_now;

        mult_array = new double[num_devices];
        X_data = new double[num_devices][];
        Y_data = new double[num_devices][];
        // start_rows begins at zero for each meter, since array elements default to zero. It
        // tracks where the next block of table rows for that meter goes.
        start_rows = new int[num_devices];

        Integral = 0;
        num_peak_count = 0;
        ref_time = 0;

        gp_chart.Series.Clear();

        for (loopi = 0; loopi < mult_array.Length; loopi = loopi + 1)
        {
            mult_array[loopi] = 0;
        }

        for (cap_count = 0; cap_count < capture_count; cap_count = cap_count + 1)
        {
            for (loopi = 0; loopi < meter_id.Length; loopi++)
            {
                // Fresh 300-element arrays are made for each cycle and passed by ref to the wait
                // call below.
                X_data[loopi] = new double[300];
                Y_data[loopi] = new double[300];
            }

            gp_rtg.startpeak_all(meter_id, multiplier, capture_time);

            result = gp_rtg.await_startpeak_data(meter_id, ref X_data, ref Y_data, timeout_secs);

            // DateTime ticks are 100 ns, so capture_time*10000 converts capture_time milliseconds
            // to ticks. Subtracting it dates the data to the start of the capture window, and the
            // first cycle's time becomes the reference zero.
            x_data_time = DateTime.Now.Ticks - capture_time * 10000;
            if (cap_count == 0) ref_time = x_data_time;

            // A failed wait returns at once, leaving data from earlier cycles on the chart and in
            // the table.
            if (result != 0)
            {
                return (result);
            }

            num_peak_count = num_peak_count + 1;

            for (loopi = 0; loopi < meter_id.Length; loopi++)
            {
                max_count = 0;
                for (int i = 0; i < X_data[loopi].Length; i++)
                {
                    // Only non-negative times are shifted, by the seconds since the first capture.
                    // A reference 2.5e7 ticks earlier adds 2.5 s.
                    if (X_data[loopi][i] >= 0)
                    {
                        X_data[loopi][i] = (x_data_time - ref_time) / 1.0E7 + X_data[loopi][i];
                    }

                    if (i > 0)
                    {
                        if (X_data[loopi][i] >= 0)
                        {
                            // Adds a trapezoid only when both neighbouring times are valid. For
                            // example, Y values 2 and 4 at times 0.1 and 0.3 add (4+2)/2*0.2 =
                            // 0.6.
                            if (X_data[loopi][i - 1] >= 0)
                            {
                                Y_second = Y_data[loopi][i];
                                X_second = X_data[loopi][i];

                                Y_first = Y_data[loopi][i - 1];
                                X_first = X_data[loopi][i - 1];

                                Integral = (Y_second + Y_first) / 2 * (X_second - X_first) + Integral;
                            }
                        }

                    }

                    // The integer cast truncates toward zero, so any time above -2 and below 0,
                    // such as -1, stops the scan, and max_count becomes the count of points before
                    // it. If no such time occurs, max_count stays 0.
                    if (Math.Abs((Int32)(X_data[loopi][i] + 1)) < 0.0001)
                    {
                        max_count = i;
                        break;
                    }
                }

                // Only the first cycle creates the chart series; later cycles append to them.
                if (cap_count == 0) add_series_now = true; else add_series_now = false;
                add_series(gp_chart, loopi, y_axis_desc, meter_id[loopi], X_data[loopi], Y_data[loopi], (add_series_now));

                // The table is sized once, from the first meter's point count in the first cycle.
                // Later writes grow it as needed.
                if (cap_count == 0 && loopi == 0)
                {
                    build_flash_profile_table(gp_dgv, max_count, meter_id);
                }

                // Column 0 holds times from the first meter only, and column loopi+1 holds each
                // meter's values.
                if (loopi == 0)
                {
                    flash_profile_table_addcoldata(gp_dgv, 0, start_rows[0], X_data[0], max_count);
                }

                flash_profile_table_addcoldata(gp_dgv, loopi + 1, start_rows[loopi], Y_data[loopi], max_count);

                start_rows[loopi] = start_rows[loopi] + max_count;

                gp_integral_tb.Text = string.Format("{0:G4}", Integral);
                gp_num_peaks_tb.Text = string.Format("{0}", num_peak_count);
                if (num_peak_count > 1)
                {
                    // Frequency is the number of peaks after the first divided by the seconds
                    // since the first capture. For example, 3 peaks over 1.0 s gives 2 Hz.
                    gp_frequency_tb.Text = string.Format("{0:G2}", (num_peak_count - 1) / ((x_data_time - ref_time) / 1.0E7));
                }
                else
                {
                    gp_frequency_tb.Text = "N/A";
                }
                // Pumps pending window messages so the updated chart and text boxes are drawn
                // while the loop continues.
                Application.DoEvents();
            }
        }

        return (result);
    }

    /// <summary>
    /// The series is looked up by the name "Series"+n, so it depends on the chart giving default
    /// names in the order the series were added. Each series keeps its own lists in gp_X_data and
    /// gp_Y_data, so it is bound to every point of its meter gathered so far.
    /// </summary>
    int add_series(Chart chart, int series_number, string y_axis_label, string legend_name, double[] time_data, double[] series_data, bool add_series)
    {
        string series_name;
        int x;
        var y_values = new System.Collections.IEnumerable[1];
        double datapoint;

        if (add_series)
        {
            var series = new System.Windows.Forms.DataVisualization.Charting.Series();
            chart.Series.Add(series);
            gp_X_data.Add(new List<double>());
            gp_Y_data.Add(new List<double>());
        }

        for (x = 0; x < series_data.Length; x++)
        {
            datapoint = time_data[x];

            // Uses the same end test as capture_peak, so points from the end marker on are not
            // added.
            if (Math.Abs((Int32)(datapoint + 1)) < 0.0001)
            {
                break;
            }

            gp_X_data[series_number].Add(datapoint);
            gp_Y_data[series_number].Add(series_data[x]);

        }

        // Series numbers are zero-based and names one-based, so series 0 is "Series1".
        series_name = "Series" + string.Format("{0:N0}", series_number + 1);
        y_values[0] = gp_Y_data[series_number];
        chart.Series[series_name].Points.DataBindXY(gp_X_data[series_number], y_values);

        chart.Series[series_name].LegendText = legend_name;
        chart.Series[series_name].IsVisibleInLegend = true;
        chart.Series[series_name].ToolTip = "#LEGENDTEXT: #VALX, #VALY";
        chart.Series[series_name].ChartType = SeriesChartType.Line;

        // Every call sets the shared Y-axis title of ChartArea1, so the label from the latest call
        // is the one shown.
        chart.ChartAreas["ChartArea1"].AxisY.Title = y_axis_label;

        chart.Update();

        return (0);
    }

    /// <summary>
    /// Sets row_count+1 rows and one column per device, plus column 0 for time. Column 0's header
    /// is not set here.
    /// </summary>
    int build_flash_profile_table(DataGridView dgv, int row_count, string[] device_names)
    {
        int loopi;

        dgv.RowCount = row_count + 1;

        dgv.ColumnCount = device_names.Length + 1;

        for (loopi = 0; loopi < device_names.Length; loopi++)
        {
            dgv.Columns[loopi + 1].HeaderText = device_names[loopi];
        }

        return (0);
    }

    /// <summary>
    /// Writes num_data_points values as G7 text into one column, starting at start_row. For
    /// example, start_row 10 and 5 points fill rows 10 to 14 from row_data[0] to row_data[4]. A
    /// grid that is too short is first grown to end_row+1 rows.
    /// </summary>
    int flash_profile_table_addcoldata(DataGridView dgv, int column, int start_row, double[] row_data, int num_data_points)
    {
        int x;
        int end_row;

        end_row = num_data_points + start_row;

        if (dgv.RowCount < end_row)
        {
            dgv.RowCount = end_row + 1;
        }

        for (x = start_row; x < end_row; x++)
        {
            dgv.Rows[x].Cells[column].Value = string.Format("{0:G7}", row_data[x - start_row]);
        }

        return (0);
    }

}

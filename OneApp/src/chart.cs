/*
 * Shows a window that polls the devices on a timer and plots one chart series per device, either
 * as a rolling line trend or as a column holding only the latest value. Each tick picks its
 * interval from Settings, handles any pending reset flags, then calls update_chart. update_chart
 * chooses a query command from the display type and can fold the readings into a running integral,
 * minimum or maximum. It then appends the values to per-series buffers, rebinds the chart and
 * passes the values to core_c for file logging. initialize_chart_series must run first, because it
 * sizes every buffer to the device count.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OneApp
{
    public class chart : Form
    {
        private core_class core_c;
        /// <summary>
        /// Rolling history per series; a point is dropped only when Count already exceeds
        /// points_per_series, so each list settles at points_per_series + 1 entries (101 with the
        /// default).
        /// </summary>
        private List<double>[] trend_series_data;
        /// <summary>
        /// Holds just the newest value per series, for the column view.
        /// </summary>
        private List<double>[] bar_series_data;
        private List<double>[] trend_series_temp_data;
        private List<double>[] bar_series_temp_data;
        /// <summary>
        /// Running minimum, maximum and sum per series, indexed in the same order as the values
        /// returned by Devices.get_all_vals.
        /// </summary>
        private List<double> min_values;
        private List<double> max_values;
        private List<Double> integral_values;
        private int points_per_series;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataVisualization.Charting.Chart multi_chart;
        private System.Windows.Forms.Timer chart_update_timer;
       
        public Multi_Device Devices 
        {
            get;
            set;
        }

        public globals_class Settings
        {
            get;
            set;
        }

        /// <summary>
        /// Returns 1 when there are no devices, otherwise rebuilds all buffers and chart series for
        /// the current device count and returns 0.
        /// </summary>
        private int initialize_chart_series()
        {
            if(Devices == null)
                return (1);  //No devices

            // Clears every existing series, including the designer's placeholder Series1, so chart
            // series i lines up with buffer i.
            while(multi_chart.Series.Count > 0)
                multi_chart.Series.RemoveAt(0);

            //initialize the series data
            int num_series = Devices.rtgom_count();
            trend_series_data      = new List<double>[num_series];
            bar_series_data        = new List<double>[num_series];
            trend_series_temp_data = new List<double>[num_series];
            bar_series_temp_data   = new List<double>[num_series];

            min_values             = new List<double>(num_series);
            max_values             = new List<double>(num_series);
            integral_values        = new List<double>(num_series);

            for (int i = 0; i < num_series; i++)
            {
                trend_series_data[i] = new List<double>();
                bar_series_data[i] = new List<double>();
                trend_series_temp_data[i] = new List<double>();
                bar_series_temp_data[i] = new List<double>();

                // Infinity seeds make the first sample always replace the minimum and maximum.
                min_values.Add(Double.PositiveInfinity);
                max_values.Add(Double.NegativeInfinity);
                integral_values.Add(0);
            }


            //get the legend strings.
            List<string> legends = new List<string>();
            // legends must hold at least num_series names, since it is read by index below.
            Devices.get_friendly_names(Settings.get_friendly_name_type(), ref legends);


            for (int i = 0; i < num_series; i++)
            {
                var series = multi_chart.Series.Add("Series" + string.Format("{0}", i));

                // Index 0 selects a line chart; any other index selects columns, matching the
                // buffer choice in update_chart.
                if (Settings.get_chart_type_index() == 0) 
                    series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                else
                    series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;

                series.BorderWidth = 2;
                
                series.LegendText = legends[i];
            }

            // Clears the flag so the tick does not rebuild the series again on its next pass.
            Settings.set_reset_chart(false);

            return (0);

        }
        public chart()
        {
            InitializeComponent();
            core_c = new core_class();

            points_per_series = 100;
        }

        /// <summary>
        /// Expects last_sample to hold at least as many entries as there are tracked series.
        /// </summary>
        private void update_mins(List<double> last_sample)
        {
            for (int i = 0; i < min_values.Count; i++)
            {
                if (last_sample[i] < min_values[i]) min_values[i] = last_sample[i];
            }
        }

        private void update_maxs(List<double> last_sample)
        {
             for (int i = 0; i < max_values.Count; i++)
            {
                if (last_sample[i] > max_values[i]) max_values[i] = last_sample[i];
            }
        }

        /// <summary>
        /// A plain running sum of samples with no time factor; the tick forces a 1000 ms interval
        /// in integrate mode, so each addition stands for one second.
        /// </summary>
        private void update_integral(List<double> last_sample)
        {
            for (int i = 0; i < integral_values.Count; i++)
            {
                integral_values[i] += last_sample[i];
            }
        }

        /// <summary>
        /// Zeros the sums and pushes a 0 onto every trend and bar buffer, so the plot visibly
        /// restarts from zero. The trend buffers use the same capping rule as update_chart.
        /// </summary>
        private void reset_integral()
        {
            if (integral_values == null)
                return;  //No series yet: no devices were scanned

            for (int i = 0; i < integral_values.Count; i++)
            {
                integral_values[i] = 0;
            }
            Settings.set_reset_chart_integral(false);

            //Also fill with 0's to just reset and start over.
            for (int i = 0; i < trend_series_data.Length; i++)
            {
                if (trend_series_data[i].Count > points_per_series)
                    trend_series_data[i].RemoveAt(0);

                trend_series_data[i].Add(0);
            }
            for (int i = 0; i < bar_series_data.Length; i++)
            {
                if (bar_series_data[i].Count > 0)
                    bar_series_data[i].RemoveAt(0);   
                bar_series_data[i].Add(0);
            }
        }
        /// <summary>
        /// Looks up the unit of each device's cal factor and returns it only if all devices agree.
        /// It returns "Error" if any lookup fails, any unit is "N/A", or two neighbours differ. For
        /// example, units lux, lux, W fail at index 2.
        /// </summary>
        private string get_common_cal_factor_units()
        {
            List<double> cal_factors = new List<double>();
            Devices.get_all_vals("getcalfactor", ref cal_factors);

            List<string> legends = new List<string>();
            Devices.get_friendly_names(Settings.get_friendly_name_type(), ref legends);

            List<string> cal_factor_units = new List<string>();
            for (int i = 0; i < legends.Count; i++)
            {
                // Relies on cal_factors and legends coming back in the same device order.
                RTG_Interface current_RTGOM = Devices.get_rtgom_handle(legends[i]);
                string cal_factor_name = null;
                string cal_factor_unit = null;
                string cal_factor_sensitivity = null;
                if (core_c.getcalfactor_details(current_RTGOM, (int)cal_factors[i], ref cal_factor_name, ref cal_factor_unit,
                                    ref cal_factor_sensitivity) != 0)
                {
                    return "Error";
                }
                if (cal_factor_unit == "N/A") return "Error";

                cal_factor_units.Add(cal_factor_unit);
            }
            for (int i = 1; i < cal_factor_units.Count; i++)
            {
                if (cal_factor_units[i] != cal_factor_units[i - 1])
                    return "Error";
            }
            return cal_factor_units[0];
        }

        private void update_chart_y_axis()
        {
  
            if (Settings.get_y_axis_scale_manual())
            {
                // Manual mode pins the axis to the configured limits.
                multi_chart.ChartAreas[0].AxisY.Minimum = Settings.get_y_axis_minimum();
                multi_chart.ChartAreas[0].AxisY.Maximum = Settings.get_y_axis_maximum();
            }
            else
            {
                // NaN limits let the chart control autoscale the axis.
                multi_chart.ChartAreas[0].AxisY.Minimum = Double.NaN;
                multi_chart.ChartAreas[0].AxisY.Maximum = Double.NaN;
            }

            //is it light or current?
            string units = null;
            switch (Settings.get_display_type())
            {
                case 0:
                    units = "Current (Amps)";
                    break;
                case 1:
                    units = Settings.get_y_axis_label_light_level();
                    if(units == "[Cal Factor]")
                            units = get_common_cal_factor_units();
                    break;
                case 2:
                    units = "% Transmission";
                    break;
                case 3:
                    units = "Optical Density";
                    break;
                // An unknown display type leaves the title null.
                default:
                    break;
            }

            multi_chart.ChartAreas[0].AxisY.Title = units;
            // Clears the flag so the axis is only rebuilt after Settings changes it again.
            Settings.set_y_axis_changed(false);
        }
        /// <summary>
        /// Runs once per tick and rebinds every series in full, which is the costly part.
        /// </summary>
        private void update_chart()
        {
             //Very EXPENSIVE, time VS series
            if (Devices == null)
            {
                // Off until a re-scan, so the next ticks show no further box while this one is up.
                Settings.set_chart_active(false);
                MessageBox.Show("No devices scanned.  Select 'Scan for Devices'");
                return;
            }
            if (Settings.get_y_axis_changed())
                update_chart_y_axis();
            //get the cmd
            string cmd = null;
            // Display type 0 is current, 1 is light level, 2 is transmission and 3 is optical
            // density. Light level uses "gi" for modes 0 to 3 and "getpeak" for mode 5; mode 4
            // never reaches this method.
            int d_type = Settings.get_display_type();
            int d_mode = Settings.get_display_mode();
            if (d_type == 0)
            {
                cmd = "gc";
            }
            if (d_type == 1)
            {
                if (d_mode >= 0 && d_mode <= 3)
                {
                    cmd = "gi";
                }
                if (d_mode == 5)
                {
                    cmd = "getpeak";
                }
            }
            if (d_type == 2)
                cmd = "gettrans";
            if (d_type == 3)
                cmd = "getod";

            List<double> returned_values = new List<double>();
            Devices.get_all_vals(cmd, ref returned_values);

            //Integrate if we're in integrate mode
            if (d_mode == 1)
            {
                update_integral(returned_values);
                returned_values = integral_values;
            }
            if (d_mode == 2)
            {
                update_mins(returned_values);
                returned_values = min_values;
            }
            if (d_mode == 3)
            {
                update_maxs(returned_values);
                returned_values = max_values;
            }

            //Add it to the chart
            try
            {

                // A shorter returned list than the series count throws here; the catch then turns
                // the chart off until a rescan resets it.
                for (int i = 0; i < trend_series_data.Length; i++)
                {
                    if (trend_series_data[i].Count > points_per_series)
                        trend_series_data[i].RemoveAt(0);

                    trend_series_data[i].Add(returned_values[i]);
                }
                for (int i = 0; i < bar_series_data.Length; i++)
                {
                    if(bar_series_data[i].Count > 0)
                        bar_series_data[i].RemoveAt(0);
                    bar_series_data[i].Add(returned_values[i]);
                }
            }
            catch
            {
                Settings.set_chart_active(false);
                MessageBox.Show("Error updating chart!\r\nDisabling chart and file updates.\r\nYou will need to select Settings->Re-Scan Devices.");
            }
            // Binds whichever buffer matches the current chart type, so switching type mid-run
            // shows the other buffer's data.
            if(Settings.get_chart_type_index() == 0)
                    for (int i = 0; i < multi_chart.Series.Count; i++)
                        multi_chart.Series[i].Points.DataBindY(trend_series_data[i]);
             else
                    for (int i = 0; i < multi_chart.Series.Count; i++)
                        multi_chart.Series[i].Points.DataBindY(bar_series_data[i]);

            multi_chart.Update();


            //See if we should log to file
            core_c.record_all_datapoints_if_needed(Settings, returned_values);
           
        }
        /// <summary>
        /// Starts polling and builds the series right away, so any reset requests already pending
        /// are cleared first.
        /// </summary>
        private void chart_Load(object sender, EventArgs e)
        {
            chart_update_timer.Enabled = true;
            Settings.set_chart_active(true);

            //In case it was ready to reset:
            Settings.set_reset_chart(false);
            Settings.set_reset_chart_integral(false);

            initialize_chart_series();
        }
        private void chart_update_timer_Tick(object sender, EventArgs e)
        {
            //Sample Rate- Make it adjust so the file has 1 second difference between timestamps
            //if possible, but don't let it get any faster
            //than the sample_time_ms.
            int desired_ms = 1000;
            // A setting of 0 means as fast as the device samples. For example, a sample time of
            // 250 gives 250 ms, and an unset sample time gives 500 ms.
            desired_ms = Settings.get_chart_datapoint_ms();
            if (desired_ms == 0) //Sample fastest
            {
                if (Settings.get_sample_time_ms() == 0) //unitialized, just make it fast
                    desired_ms = 500;
                else
                    desired_ms = Settings.get_sample_time_ms();  //make it happen as fast as the
                                                     //device can go to keep uo
            }

            // Integrate mode overrides any rate with 1000 ms, so each summed sample spans one
            // second.
            if (Settings.get_display_mode() == 1) //integrate, so we need to turn it down to 1second
            {
                desired_ms = 1000;
            }

            // Guards against a negative setting, since the timer interval must be positive.
            if (desired_ms <= 0)
                desired_ms = 100;
                    
            // The new interval applies to the following ticks, not this one.
            chart_update_timer.Interval = desired_ms;

            if (Settings.get_reset_chart_integral())
                reset_integral();

            // A full reset rebuilds the series and axis, then turns the chart back on after any
            // earlier error disabled it.
            if (Settings.get_reset_chart())
            {
                initialize_chart_series();
                update_chart_y_axis();
                Settings.set_chart_active(true);
            }
                       
            int mode = Settings.get_display_mode();
            // Mode 4 pauses updates while the timer keeps running.
            if (Settings.get_chart_active() && Settings.get_display_mode() != 4)
                update_chart();
        }
        /// <summary>
        /// A user close only hides the form, so the buffers and timer keep running; other close
        /// reasons still close it.
        /// </summary>
        private void chart_FormClosing(object sender, FormClosingEventArgs e)
        {
            //Keep it alive, just hide it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }

        /// <summary>
        /// Each time visibility changes, the form docks to the right edge of the home window's
        /// stored position.
        /// </summary>
        private void chart_VisibleChanged(object sender, EventArgs e)
        {
            this.Top = Settings.get_home_top();
            this.Left = Settings.get_home_left() + Settings.get_home_width();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The timer is created disabled and is only enabled in chart_Load; Series1 here is removed
        /// by initialize_chart_series.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.multi_chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chart_update_timer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.multi_chart)).BeginInit();
            this.SuspendLayout();
            // 
            // multi_chart
            // 
            this.multi_chart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            chartArea1.Name = "ChartArea1";
            this.multi_chart.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.multi_chart.Legends.Add(legend1);
            this.multi_chart.Location = new System.Drawing.Point(0, 0);
            this.multi_chart.Name = "multi_chart";
            series1.ChartArea = "ChartArea1";
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            this.multi_chart.Series.Add(series1);
            this.multi_chart.Size = new System.Drawing.Size(676, 431);
            this.multi_chart.TabIndex = 0;
            this.multi_chart.Text = "multi_chart";
            // 
            // chart_update_timer
            // 
            this.chart_update_timer.Tick += new System.EventHandler(this.chart_update_timer_Tick);
            // 
            // chart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(677, 432);
            this.Controls.Add(this.multi_chart);
            this.Name = "chart";
            this.Text = "Chart";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.chart_FormClosing);
            this.Load += new System.EventHandler(this.chart_Load);
            this.VisibleChanged += new System.EventHandler(this.chart_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.multi_chart)).EndInit();
            this.ResumeLayout(false);

        }

    }
}

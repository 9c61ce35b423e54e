/*
 * Shows a fixed help dialog: a multiline text box holding usage notes about the flash and
 * repeating-profile tabs, and a Close button that closes the form. The text is set in the Shown
 * handler, after InitializeComponent has created the text box, so it is written again each time
 * the form is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LightMonitor
{
	public class Help_Form_1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox main_tb;
		private System.Windows.Forms.Button close_button;
		/// <summary>
		/// Holds components registered with the form. InitializeComponent here never assigns it, so
		/// it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components;

		public Help_Form_1()
		{
			InitializeComponent();

		}

		/// <summary>
		/// Managed cleanup runs only when disposing is true. base.Dispose is called in both cases,
		/// so the form's own controls are still released.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code


		private void InitializeComponent()
		{
            main_tb = new System.Windows.Forms.TextBox();
            close_button = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // main_tb
            // 
            main_tb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            main_tb.Location = new System.Drawing.Point(3, 2);
            main_tb.Multiline = true;
            main_tb.Name = "main_tb";
            main_tb.Size = new System.Drawing.Size(711, 427);
            main_tb.TabIndex = 0;
            // 
            // close_button
            // 
            close_button.Location = new System.Drawing.Point(621, 435);
            close_button.Name = "close_button";
            close_button.Size = new System.Drawing.Size(84, 23);
            close_button.TabIndex = 1;
            close_button.Text = "Close";
            close_button.UseVisualStyleBackColor = true;
            close_button.Click += close_button_Click;
            // 
            // Help_Form_1
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(717, 470);
            Controls.Add(close_button);
            Controls.Add(main_tb);
            Name = "Help_Form_1";
            Text = "Help";
            Shown += Help_Form_1_Shown;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        private void close_button_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void Help_Form_1_Shown(object sender, System.EventArgs e)
		{
			// CRLF is used because a multiline TextBox breaks lines only on the carriage-return
			// and line-feed pair.
			string newline = "\r\n";

			main_tb.Text = "A note on Flash App usage:" + newline + newline +
				   "The Flash Setup, Flash Capture, and Flash Profile tabs utilize the device \"captureflash\"" + newline +
				   "functionality to capture light levels as quickly as every 20 microseconds.  This functionality" + newline +
				   "also contains multile trigger options to synchronize the start of the light capture, resulting in" + newline +
				   "a very flexible capture and profiling mechanism.  This functionality allows the capture of 4096 " + newline +
				   "datapoints, with the capture time resolution inversely proportional to the integration time.  As a " + newline +
				   "result, the mechanism is well suited for capturing high-speed detail, but not capable of capturing " + newline +
				   "and integrating over longer time periods. " + newline + newline +
				   "The Repeating Profile Setup and Repeating Profile tabs use the device \"getpeak\" functionality " + newline +
				   "to capture abrupt changes in light (increases/peaks or decreases/valleys) with good time " + newline +
				   "resolution (<100us), while capturing the remainder with less time resolution (5ms).  This allows " + newline +
				   "efficient use of data capture while also providing a method to capture multiple pulses over an " + newline +
				   "unlimited amount of time.  The repeated pulse frequency is limited to about 2Hz due to overhead time " + newline +
				   "to download data between pulses.  Among other things, this method is well suited for characterizing " + newline +
				   "and validating fashing lights used for indication or safety.";
		}
	}
}

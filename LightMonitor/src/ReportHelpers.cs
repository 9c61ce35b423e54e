/*
 * Formats report values and exports grid contents. A positive value can be turned into short
 * scientific-notation text, and a DataGridView can be written as CSV either to a given path or to
 * a Reports folder under the user's Documents. The folder overload only builds and creates the
 * path, then hands off to the path overload, which writes the file.
 */
using msclr.interop;
using std;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

class ReportHelpers
{
    public ReportHelpers()
    {
    }

    /// <summary>
    /// Splits a positive value into a mantissa and power of ten using floor(log10). For example,
    /// 12345 with sig_figs 1 gives power 4, mantissa 1.2345 and the text "1.2e4". Zero or negative
    /// values keep mantissa and power at 0, and a sig_figs outside 1 to 3 leaves the result null.
    /// </summary>
    public string get_scientific_notation(double value, int sig_figs)
    {
        double display_value;
        int display_power;
        string scientific_notation_string = null;

        display_power = 0;
        display_value = 0;

        if (value > 0)
        {
            display_power = (int)(Math.Floor(Math.Log10(value)));
            display_value = (float)(Math.Pow(10, -display_power)) * value;
            if (display_value >= 1000)
            {
                display_value = display_value / 1000;
                display_power = display_power + 1;
            }
        }

        switch (sig_figs)
        {
            case 1:
                scientific_notation_string = string.Format("{0:##0.0}e{1}", display_value, display_power);
                break;

            case 2:
                scientific_notation_string = string.Format("{0:##0.#0}e{1}", display_value, display_power);
                break;

            case 3:
                scientific_notation_string = string.Format("{0:##0.##0}e{1}", display_value, display_power);
                break;
        }

        return scientific_notation_string;
    }

    public int write_datagridview_to_file(string root_sub_dir, string file_name, DataGridView dgv, bool write_last_line)
    {
        string documents_folder;
        string data_dir_path;
        string data_file_path;

        // Builds Documents\root_sub_dir\Reports and creates it if missing, so the writer can open
        // a file there.
        documents_folder = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        data_dir_path = Path.Combine(documents_folder, root_sub_dir);
        data_dir_path = Path.Combine(data_dir_path, "Reports");
        if (!Directory.Exists(data_dir_path))
        {
            Directory.CreateDirectory(data_dir_path);
        }
        data_file_path = Path.Combine(data_dir_path, file_name);
        return (write_datagridview_to_file(data_file_path, dgv, write_last_line));
    }

    /// <summary>
    /// Writes a header line of the column header texts joined by commas, then one comma-joined line
    /// per row; with write_last_line false the final grid row is left out. Returns 0 on success. An
    /// exception while writing, such as a cell whose Value is null, closes the file and returns 1.
    /// A failure inside the StreamWriter constructor is outside the try and is not caught.
    /// </summary>
    public int write_datagridview_to_file(string file_name, DataGridView dgv, bool write_last_line)
    {
        int row_index, col_index;
        StreamWriter file = default(StreamWriter);
        string line;
        int last_index_to_write;
        string header;

        // Append is false, so an existing file is overwritten.
        file = new StreamWriter(file_name, false);

        try
        {
            header = dgv.Columns[0].HeaderText;
            for (col_index = 1; col_index < dgv.ColumnCount; col_index++)
            {
                header = header + "," + dgv.Columns[col_index].HeaderText;
            }
            file.WriteLine(header);
            if (write_last_line == true) last_index_to_write = dgv.RowCount; else last_index_to_write = dgv.RowCount - 1;
            for (row_index = 0; row_index < last_index_to_write; row_index++)
            {
                line = dgv.Rows[row_index].Cells[0].Value.ToString();
                for (col_index = 1; col_index < dgv.ColumnCount; col_index++)
                {
                    line = line + "," + dgv.Rows[row_index].Cells[col_index].Value.ToString();
                }
                file.WriteLine(line);
            }

            file.Close();
        }


        catch (Exception e)
        {
            string error_msg;
            error_msg = e.Message;
            file.Close();
            return (1);
        }

        return (0);
    }

}

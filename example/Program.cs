using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using VirtualDyno.Core;
using VirtualDyno.GraphOther;
using VirtualDyno.RunControl;

namespace VirtualDyno.Example
{
    /// <summary>
    /// Opens the libraries' dialogs: "graph &lt;csv&gt;" opens the Data Analyzer on a datalog,
    /// "profile [metric]" the add-profile dialog.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "graph")
            {
                Graph(args[1]);
                return 0;
            }

            if (args.Length >= 1 && args.Length <= 2 && args[0] == "profile")
            {
                Profile(args.Length == 2 && args[1] == "metric");
                return 0;
            }

            Console.Error.WriteLine("usage: VirtualDyno.Example graph <csv> | profile [metric]");
            return 2;
        }

        /// <summary>
        /// Reads the CSV (first line: the column names), drops its header and incomplete rows and
        /// graphs it between its least and greatest RPM.
        /// </summary>
        private static void Graph(string path)
        {
            string[] lines = File.ReadAllLines(path);
            DataTable table = new DataTable();
            foreach (string name in lines[0].Split(','))
            {
                table.Columns.Add(name.Trim());
            }

            for (int i = 1; i < lines.Length; i++)
            {
                table.Rows.Add(lines[i].Split(','));
            }

            Statics.TrimIncompleteRows(table, "RPM", "TPS", "Time", "Boost", "AFR");

            double minRPM = double.MaxValue;
            double maxRPM = double.MinValue;
            foreach (DataRow row in table.Rows)
            {
                minRPM = Math.Min(minRPM, Convert.ToDouble(row["RPM"]));
                maxRPM = Math.Max(maxRPM, Convert.ToDouble(row["RPM"]));
            }

            Application.Run(new GraphOtherColumns(path, ref table, "RPM", "Time", "AFR", minRPM, maxRPM, null, null));
        }

        /// <summary>
        /// Opens the add-profile dialog on the car list built beside this program and prints the
        /// saved profile, one "Name: value" a line.
        /// </summary>
        private static void Profile(bool metric)
        {
            Statics.baseFilepath = AppDomain.CurrentDomain.BaseDirectory;
            AddProfile dialog = new AddProfile(Statics.baseFilepath);
            dialog.IsMetric = metric;
            dialog.Submitted += delegate(object sender, OnAddProfileSubmitEventArgs e)
            {
                foreach (DataColumn column in e.Row.Table.Columns)
                {
                    Console.WriteLine(column.ColumnName + ": " + e.Row[column]);
                }
            };
            Application.Run(dialog);
        }
    }
}

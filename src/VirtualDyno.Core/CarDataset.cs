/*
 * Defines the car list as a DataSet holding one typed table, CarParameters, whose rows come out as
 * CarParametersRow. The table's constructor fixes the columns and their defaults, and its
 * GetRowType and NewRowFromBuilder overrides make every row it builds a CarParametersRow. Each row
 * property reads or writes its column by name and casts the value to the column's type.
 */
using System;
using System.Data;

namespace VirtualDyno.Core
{
    /// <summary>
    /// The car list: one CarParameters row a make, model, trim and year range, read from the
    /// *.xml files under Cars and CustomCars. Every column has a default, so a new row reads 0,
    /// false or "" until it is filled.
    /// </summary>
    public class CarDataset : DataSet
    {
        /// <summary>
        /// Only adds the empty table, reachable as Tables["CarParameters"]; no rows are loaded
        /// here.
        /// </summary>
        public CarDataset()
        {
            this.DataSetName = "CarDataset";
            this.Tables.Add(new CarParametersDataTable());
        }

        /// <summary>
        /// The column names are the strings that the row properties and cRunControl index by, so
        /// renaming one means changing those lookups too.
        /// </summary>
        public class CarParametersDataTable : DataTable
        {
            public CarParametersDataTable() : base("CarParameters")
            {
                // The defaults keep the typed getters working on a new row, because casting DBNull
                // to string, int, double or bool throws InvalidCastException.
                this.Columns.Add("CarMake", typeof(string)).DefaultValue = "";
                this.Columns.Add("CarModel", typeof(string)).DefaultValue = "";
                this.Columns.Add("CarSubModel", typeof(string)).DefaultValue = "";
                // StartYear and EndYear bound the model years a row covers; cRunControl counts
                // both ends as inside.
                this.Columns.Add("StartYear", typeof(int)).DefaultValue = 0;
                this.Columns.Add("EndYear", typeof(int)).DefaultValue = 0;
                this.Columns.Add("TransTypeManual", typeof(bool)).DefaultValue = false;
                // Pounds.
                this.Columns.Add("Weight", typeof(int)).DefaultValue = 0;
                this.Columns.Add("DragCoefficient", typeof(double)).DefaultValue = 0D;
                this.Columns.Add("FrontalArea", typeof(double)).DefaultValue = 0D;
                this.Columns.Add("TireHeight", typeof(double)).DefaultValue = 0D;
                this.Columns.Add("FinalDrive", typeof(double)).DefaultValue = 0D;
                // The ratio of each gear from first up, comma separated: "3.36,2.07,1.43,1.00,0.84".
                this.Columns.Add("GearRatios", typeof(string)).DefaultValue = "";
            }

            /// <summary>
            /// The cast holds because NewRowFromBuilder builds every row. The row stays detached
            /// until it is added to Rows.
            /// </summary>
            public CarParametersRow NewCarParametersRow()
            {
                return (CarParametersRow)this.NewRow();
            }

            protected override Type GetRowType()
            {
                return typeof(CarParametersRow);
            }

            /// <summary>
            /// Without this override rows would be plain DataRow, and the cast in
            /// NewCarParametersRow would throw.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new CarParametersRow(builder);
            }
        }

        /// <summary>
        /// The constructor is internal, so rows come only from the table's own row building.
        /// </summary>
        public class CarParametersRow : DataRow
        {
            internal CarParametersRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string CarMake
            {
                get { return (string)this["CarMake"]; }
                set { this["CarMake"] = value; }
            }

            public string CarModel
            {
                get { return (string)this["CarModel"]; }
                set { this["CarModel"] = value; }
            }

            public string CarSubModel
            {
                get { return (string)this["CarSubModel"]; }
                set { this["CarSubModel"] = value; }
            }

            public int StartYear
            {
                get { return (int)this["StartYear"]; }
                set { this["StartYear"] = value; }
            }

            public int EndYear
            {
                get { return (int)this["EndYear"]; }
                set { this["EndYear"] = value; }
            }

            public bool TransTypeManual
            {
                get { return (bool)this["TransTypeManual"]; }
                set { this["TransTypeManual"] = value; }
            }

            public int Weight
            {
                get { return (int)this["Weight"]; }
                set { this["Weight"] = value; }
            }

            public double DragCoefficient
            {
                get { return (double)this["DragCoefficient"]; }
                set { this["DragCoefficient"] = value; }
            }

            public double FrontalArea
            {
                get { return (double)this["FrontalArea"]; }
                set { this["FrontalArea"] = value; }
            }

            public double TireHeight
            {
                get { return (double)this["TireHeight"]; }
                set { this["TireHeight"] = value; }
            }

            public double FinalDrive
            {
                get { return (double)this["FinalDrive"]; }
                set { this["FinalDrive"] = value; }
            }

            /// <summary>
            /// cRunControl.GearRatio splits this text on commas and parses each entry with the
            /// invariant culture, so decimals need a point.
            /// </summary>
            public string GearRatios
            {
                get { return (string)this["GearRatios"]; }
                set { this["GearRatios"] = value; }
            }
        }
    }
}

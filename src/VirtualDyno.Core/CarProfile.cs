/*
 * Defines a saved car profile as a DataSet holding one typed table, CarProfile, whose rows come
 * out as CarProfileRow through the GetRowType and NewRowFromBuilder overrides. The columns match
 * the figures that cRunControl holds: the car's make, model, trim and transmission, a single year
 * in place of the car list's year range, and the run's weights, tire height, gearing and
 * aerodynamics. Each row property reads or writes its column by name and casts the value to the
 * column's type.
 */
using System;
using System.Data;

namespace VirtualDyno.Core
{
    /// <summary>
    /// A saved car profile: the car, its year and the vehicle figures that a run is worked out
    /// with. Weights are in pounds.
    /// </summary>
    public class CarProfile : DataSet
    {
        /// <summary>
        /// Only adds the empty table, reachable as Tables["CarProfile"].
        /// </summary>
        public CarProfile()
        {
            this.DataSetName = "CarProfile";
            this.Tables.Add(new CarProfileDataTable());
        }

        /// <summary>
        /// Unlike the car list's table, this one has no typed NewRow helper, so callers cast the
        /// result of NewRow themselves.
        /// </summary>
        public class CarProfileDataTable : DataTable
        {
            public CarProfileDataTable() : base("CarProfile")
            {
                // ProfileId defaults to 0 and has no AutoIncrement or unique constraint here, so
                // whoever fills the rows must keep the ids distinct.
                this.Columns.Add("ProfileId", typeof(int)).DefaultValue = 0;
                this.Columns.Add("ProfileName", typeof(string)).DefaultValue = "";
                this.Columns.Add("CarMake", typeof(string)).DefaultValue = "";
                this.Columns.Add("CarModel", typeof(string)).DefaultValue = "";
                this.Columns.Add("CarSubModel", typeof(string)).DefaultValue = "";
                // One year, not the car list's StartYear and EndYear;
                // cRunControl.GetCarInfoFromNode takes a year like this to find the car row whose
                // range holds it.
                this.Columns.Add("CarYear", typeof(int)).DefaultValue = 0;
                // The counterpart of the car list's TransTypeManual, which cRunControl matches
                // along with make, model and trim.
                this.Columns.Add("CarTransTypeManual", typeof(bool)).DefaultValue = false;
                // Whole numbers, like cRunControl's Weight and OccupantWeight, which read their
                // boxes with int.Parse.
                this.Columns.Add("Weight", typeof(int)).DefaultValue = 0;
                this.Columns.Add("OccupantWeight", typeof(int)).DefaultValue = 0;
                this.Columns.Add("TireHeight", typeof(double)).DefaultValue = 0D;
                // Called FinalDrive in the car list and in cRunControl.
                this.Columns.Add("FinalGearRatio", typeof(double)).DefaultValue = 0D;
                // Counted from 1, the way cRunControl.GearRatio indexes the car's ratio list; the
                // default 0 gives a ratio of 0 there.
                this.Columns.Add("Gear", typeof(int)).DefaultValue = 0;
                this.Columns.Add("DragCoefficient", typeof(double)).DefaultValue = 0D;
                this.Columns.Add("FrontalArea", typeof(double)).DefaultValue = 0D;
            }

            /// <summary>
            /// Every row the table builds is a CarProfileRow, so casting NewRow's result or Rows[i]
            /// to CarProfileRow holds.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(CarProfileRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new CarProfileRow(builder);
            }
        }

        /// <summary>
        /// The getters cast the stored value directly, so a DBNull value throws
        /// InvalidCastException; the column defaults keep new rows castable.
        /// </summary>
        public class CarProfileRow : DataRow
        {
            internal CarProfileRow(DataRowBuilder builder) : base(builder)
            {
            }

            public int ProfileId
            {
                get { return (int)this["ProfileId"]; }
                set { this["ProfileId"] = value; }
            }

            public string ProfileName
            {
                get { return (string)this["ProfileName"]; }
                set { this["ProfileName"] = value; }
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

            public int CarYear
            {
                get { return (int)this["CarYear"]; }
                set { this["CarYear"] = value; }
            }

            public bool CarTransTypeManual
            {
                get { return (bool)this["CarTransTypeManual"]; }
                set { this["CarTransTypeManual"] = value; }
            }

            public int Weight
            {
                get { return (int)this["Weight"]; }
                set { this["Weight"] = value; }
            }

            public int OccupantWeight
            {
                get { return (int)this["OccupantWeight"]; }
                set { this["OccupantWeight"] = value; }
            }

            public double TireHeight
            {
                get { return (double)this["TireHeight"]; }
                set { this["TireHeight"] = value; }
            }

            public double FinalGearRatio
            {
                get { return (double)this["FinalGearRatio"]; }
                set { this["FinalGearRatio"] = value; }
            }

            public int Gear
            {
                get { return (int)this["Gear"]; }
                set { this["Gear"] = value; }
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
        }
    }
}

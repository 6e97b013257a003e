/*
 * Holds the inputs for one dyno run: a title, a car picked from a tree drop-down, and text boxes
 * for the vehicle figures, exposed as typed properties that parse the box text on every read. The
 * constructor fills the picker and hooks its AfterSelect. Picking a node whose Tag is a DataRow
 * goes through SelectByNode, which stores the row as _SelectedCar, copies the row's positive
 * figures into the boxes and raises CarSelected. Each figure box's TextChanged raises Refreshed
 * unless PauseRefresh is set, and the title box raises Renamed with the previous title. The
 * remaining properties are plain fields kept for callers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using VirtualDyno.Core;

namespace VirtualDyno.RunControl
{
    /// <summary>
    /// A run's title, its car, picked from the make &gt; model &gt; trim tree of the car list, and
    /// the vehicle figures that the run is worked out with.
    /// </summary>
    public class cRunControl : UserControl
    {
        public delegate void OnRefresh(object sender, EventArgs e);
        public delegate void RunRenamed(object sender, OnRunRenamedEventArgs e);
        public delegate void CarSelectedEvent(OnCarSelectedEventArgs e);

        /// <summary>
        /// Raised when a vehicle figure changes, unless PauseRefresh is set.
        /// </summary>
        public event OnRefresh Refreshed;

        /// <summary>
        /// Raised when the title changes, with the old and the new title.
        /// </summary>
        public event RunRenamed Renamed;

        /// <summary>
        /// Raised when a car is chosen, with its row.
        /// </summary>
        public event CarSelectedEvent CarSelected;

        /// <summary>
        /// The chosen car, null until one is chosen.
        /// </summary>
        private CarDataset.CarParametersRow _SelectedCar = null;

        /// <summary>
        /// Keeps the last title that tbTitle_TextChanged saw, which Renamed reports as the old
        /// name; RunTitle itself reads the box.
        /// </summary>
        private string _RunTitle = "";
        public string RunTitle
        {
            get { return this.tbTitle.Text; }
            set { this.tbTitle.Text = value; }
        }

        /// <summary>
        /// Throws on text that is not a whole number.
        /// </summary>
        public int Weight
        {
            get { return int.Parse(this.tbWeight.Text); }
            set { this.tbWeight.Text = value.ToString(); }
        }

        /// <summary>
        /// Like Weight, this uses int.Parse under the current culture, so an empty box throws
        /// FormatException.
        /// </summary>
        public int OccupantWeight
        {
            get { return int.Parse(this.tbOccupantWeight.Text); }
            set { this.tbOccupantWeight.Text = value.ToString(); }
        }

        public double TireHeight
        {
            // double.Parse here uses the current culture, unlike GearRatio's invariant parse, so
            // the decimal separator it expects depends on the user's settings. The setter writes
            // in the same culture, so a value round-trips.
            get { return double.Parse(this.tbTireHeight.Text); }
            set { this.tbTireHeight.Text = value.ToString(); }
        }

        public double FinalDrive
        {
            get { return double.Parse(this.tbFinalDrive.Text); }
            set { this.tbFinalDrive.Text = value.ToString(); }
        }

        public int Gear
        {
            // GearRatio reads this, so a non-numeric Gear box makes GearRatio throw as well.
            get { return int.Parse(this.tbGear.Text); }
            set { this.tbGear.Text = value.ToString(); }
        }

        public double DragCoefficient
        {
            get { return double.Parse(this.tbDragCoefficient.Text); }
            set { this.tbDragCoefficient.Text = value.ToString(); }
        }

        public double FrontalArea
        {
            get { return double.Parse(this.tbFrontalArea.Text); }
            set { this.tbFrontalArea.Text = value.ToString(); }
        }

        /// <summary>
        /// The ratio of gear Gear in the chosen car's gear ratios, first gear first; 0 with no car
        /// or no such gear.
        /// </summary>
        public double GearRatio
        {
            get
            {
                // With no car the list is empty, so every Gear is out of range. RemoveEmptyEntries
                // drops blank entries such as a trailing comma's. Example: "3.36,2.07,1.43" with
                // Gear 2 gives ratios[1] = 2.07, while Gear 0 or 4 gives 0.
                string[] ratios = this._SelectedCar == null ? new string[0] : this._SelectedCar["GearRatios"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (this.Gear < 1 || this.Gear > ratios.Length)
                {
                    return 0;
                }

                // The invariant culture matches the list's point decimals whatever the user's
                // culture; an entry that is not a number throws FormatException.
                return double.Parse(ratios[this.Gear - 1], CultureInfo.InvariantCulture);
            }
        }

        private bool _IsMetric = false;
        /// <summary>
        /// Weights are shown in kilograms rather than pounds.
        /// </summary>
        public bool IsMetric
        {
            get { return this._IsMetric; }
            set
            {
                this._IsMetric = value;
                // Only the unit labels change, and numbers already in the boxes are not converted.
                // Set this before choosing a car, so SelectByNode fills the weight in the right
                // unit.
                this.lblWeightUnit.Text = value ? VirtualDyno.Core.Resources.Abbreviations.Kilogram : VirtualDyno.Core.Resources.Abbreviations.Pounds;
                this.lblOccupantWeightUnit.Text = this.lblWeightUnit.Text;
            }
        }

        public string CarMake
        {
            // The make, model and trim read "" until a car is chosen.
            get { return this._SelectedCar == null ? "" : this._SelectedCar.CarMake; }
        }

        public string CarModel
        {
            get { return this._SelectedCar == null ? "" : this._SelectedCar.CarModel; }
        }

        public string CarSubModel
        {
            get { return this._SelectedCar == null ? "" : this._SelectedCar.CarSubModel; }
        }

        public bool CarTransTypeManual
        {
            // Reads false when no car is chosen.
            get { return this._SelectedCar != null && this._SelectedCar.TransTypeManual; }
        }

        /// <summary>
        /// When set, figure changes raise no Refreshed. SelectByNode does not set it itself, so
        /// each box it changes raises Refreshed unless the caller pauses first.
        /// </summary>
        private bool _PauseRefresh = false;
        public bool PauseRefresh
        {
            get { return this._PauseRefresh; }
            set { this._PauseRefresh = value; }
        }

        private string _FileBasePath = "";
        public string FileBasePath
        {
            get { return this._FileBasePath; }
            set { this._FileBasePath = value; }
        }

        private string _Filename = "";
        public string Filename
        {
            get { return this._Filename; }
            set { this._Filename = value; }
        }

        private string _LogType = "unknown";
        public string LogType
        {
            get { return this._LogType; }
            set { this._LogType = value; }
        }

        private string _RPMColumnName = "";
        public string RPMColumnName
        {
            get { return this._RPMColumnName; }
            set { this._RPMColumnName = value; }
        }

        private string _TimeColumnName = "";
        public string TimeColumnName
        {
            get { return this._TimeColumnName; }
            set { this._TimeColumnName = value; }
        }

        private string _TPSColumnName = "";
        public string TPSColumnName
        {
            get { return this._TPSColumnName; }
            set { this._TPSColumnName = value; }
        }

        private string _AFRColumnName = "";
        public string AFRColumnName
        {
            get { return this._AFRColumnName; }
            set { this._AFRColumnName = value; }
        }

        private string _BOOSTColumnName = "";
        public string BOOSTColumnName
        {
            get { return this._BOOSTColumnName; }
            set { this._BOOSTColumnName = value; }
        }

        private int _TimeConverter = 0;
        public int TimeConverter
        {
            get { return this._TimeConverter; }
            set { this._TimeConverter = value; }
        }

        private double _MinRPM = 0;
        public double MinRPM
        {
            get { return this._MinRPM; }
            set { this._MinRPM = value; }
        }

        private double _MaxRPM = 0;
        public double MaxRPM
        {
            get { return this._MaxRPM; }
            set { this._MaxRPM = value; }
        }

        private double _MaxHP = 0;
        public double MaxHP
        {
            get { return this._MaxHP; }
            set { this._MaxHP = value; }
        }

        private int _SmoothingFactor = 0;
        public int SmoothingFactor
        {
            get { return this._SmoothingFactor; }
            set { this._SmoothingFactor = value; }
        }

        private int _MinSmoothingFactor = 0;
        public int MinSmoothingFactor
        {
            get { return this._MinSmoothingFactor; }
            set { this._MinSmoothingFactor = value; }
        }

        private int _MaxSmoothingFactor = 0;
        public int MaxSmoothingFactor
        {
            get { return this._MaxSmoothingFactor; }
            set { this._MaxSmoothingFactor = value; }
        }

        private double _AtmosphericTemperture = 0;
        public double AtmosphericTemperture
        {
            get { return this._AtmosphericTemperture; }
            set { this._AtmosphericTemperture = value; }
        }

        private double _Barometer = 0;
        public double Barometer
        {
            get { return this._Barometer; }
            set { this._Barometer = value; }
        }

        private bool _UseSAE = false;
        public bool UseSAE
        {
            get { return this._UseSAE; }
            set { this._UseSAE = value; }
        }

        private bool _ShowRun = true;
        public bool ShowRun
        {
            get { return this._ShowRun; }
            set { this._ShowRun = value; }
        }

        private bool _AllowRightClick = false;
        public bool AllowRightClick
        {
            get { return this._AllowRightClick; }
            set { this._AllowRightClick = value; }
        }

        private Color _LineColor = Color.Gray;
        public Color LineColor
        {
            get { return this._LineColor; }
            set { this._LineColor = value; }
        }

        private Control _ErrorControl = null;
        public Control ErrorControl
        {
            get { return this._ErrorControl; }
            set { this._ErrorControl = value; }
        }

        public cRunControl()
        {
            InitializeComponent();

            // The layout leaves the unit labels blank, so this call puts the pound unit in them.
            this.IsMetric = false;
            // The tree is filled only here, before AfterSelect is hooked, so filling it runs no
            // selection handler.
            this.cbCar.TreeView.Nodes.AddRange(Statics.PopulateCarDropdown());
            this.cbCar.TreeView.AfterSelect += new TreeViewEventHandler(this.cbCar_AfterSelect);
        }

        /// <summary>
        /// Among the cars the picker loaded, the one with the node's make, model, trim and
        /// transmission whose years hold the year; the node's own car when none does.
        /// </summary>
        public CarDataset.CarParametersRow GetCarInfoFromNode(TreeNode node, int year)
        {
            // node.Tag must hold a car row: the cast throws on another type, and a null Tag fails
            // once FindCar reads its columns.
            DataRow car = (DataRow)node.Tag;
            // Falls back to the node's own row when no row's years hold year. Example: a 2004–2008
            // trim asked for 2010 comes back as that same 2004–2008 row, unless another matching
            // row covers 2010.
            return ToCarRow(FindCar(this.cbCar.TreeView.Nodes, car, year) ?? car);
        }

        /// <summary>
        /// Searches depth first, checking each node before its children, and returns the first
        /// match, so of two overlapping year ranges the one earlier in the tree wins. The starting
        /// node can match itself. Make, model and trim are compared as text and the transmission
        /// with Equals on the stored values; null means no match anywhere.
        /// </summary>
        private static DataRow FindCar(TreeNodeCollection nodes, DataRow car, int year)
        {
            foreach (TreeNode node in nodes)
            {
                DataRow row = node.Tag as DataRow;
                if (row != null && row["CarMake"].ToString() == car["CarMake"].ToString() && row["CarModel"].ToString() == car["CarModel"].ToString() &&
                    row["CarSubModel"].ToString() == car["CarSubModel"].ToString() && row["TransTypeManual"].Equals(car["TransTypeManual"]) &&
                    (int)row["StartYear"] <= year && year <= (int)row["EndYear"])
                {
                    return row;
                }

                DataRow found = FindCar(node.Nodes, car, year);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>
        /// The picker's tree holds plain rows of the car list; callers get them as CarParametersRows.
        /// </summary>
        private static CarDataset.CarParametersRow ToCarRow(DataRow row)
        {
            // Typed rows pass through. A plain row's values are copied by position into a new
            // detached row, so changes to the result do not reach the tree's row. The plain row's
            // columns must follow the CarParameters order and number no more than its twelve.
            CarDataset.CarParametersRow car = row as CarDataset.CarParametersRow;
            if (car == null)
            {
                // Each copy gets a fresh table of its own.
                car = new CarDataset.CarParametersDataTable().NewCarParametersRow();
                car.ItemArray = row.ItemArray;
            }

            return car;
        }

        /// <summary>
        /// Chooses the car in node.Tag: shows node.Text in the picker, fills the figures that the
        /// car's row holds (weight in kilograms when IsMetric) and raises CarSelected.
        /// </summary>
        public void SelectByNode(TreeNode node)
        {
            // The cast throws if Tag is not a DataRow; cbCar_AfterSelect checks this before
            // calling.
            this._SelectedCar = ToCarRow((DataRow)node.Tag);

            // Making the node's text the combo's only item is what makes the picker show the
            // chosen car.
            this.cbCar.Items.Clear();
            this.cbCar.Items.Add(node.Text);
            this.cbCar.SelectedIndex = 0;
            this.cbCar.HideDropDown();

            if (Holds(this._SelectedCar, "Weight"))
            {
                // Kilograms are pounds / 2.2 rounded to a whole number. Example: 3000 lb is 3000 /
                // 2.2 = 1363.6, shown as 1364.
                this.Weight = this.IsMetric ? (int)Math.Round(this._SelectedCar.Weight / 2.2) : this._SelectedCar.Weight;
            }
            // A figure the row does not hold leaves its box as it was, so a value from an earlier
            // car or from typing can remain.
            if (Holds(this._SelectedCar, "DragCoefficient"))
            {
                this.DragCoefficient = this._SelectedCar.DragCoefficient;
            }
            if (Holds(this._SelectedCar, "FrontalArea"))
            {
                this.FrontalArea = this._SelectedCar.FrontalArea;
            }
            if (Holds(this._SelectedCar, "TireHeight"))
            {
                this.TireHeight = this._SelectedCar.TireHeight;
            }
            if (Holds(this._SelectedCar, "FinalDrive"))
            {
                this.FinalDrive = this._SelectedCar.FinalDrive;
            }

            // Raised after the boxes are filled, so handlers read the new figures.
            if (this.CarSelected != null)
            {
                this.CarSelected(new OnCarSelectedEventArgs(this._SelectedCar));
            }
        }

        /// <summary>
        /// A figure is held when it is there and above 0; a custom car's file may leave it out.
        /// </summary>
        private static bool Holds(DataRow row, string column)
        {
            return !row.IsNull(column) && Convert.ToDouble(row[column]) > 0;
        }

        private void cbCar_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only a trim is a car; a make or a model just holds the branch.
            if (e.Node.Tag is DataRow)
            {
                this.SelectByNode(e.Node);
            }
        }

        private void tbTitle_TextChanged(object sender, EventArgs e)
        {
            // The old title is read before _RunTitle is overwritten. Setting RunTitle from code
            // also ends up here when the text changes, so it raises Renamed too.
            string oldName = this._RunTitle;
            this._RunTitle = this.tbTitle.Text;
            if (this.Renamed != null)
            {
                this.Renamed(this, new OnRunRenamedEventArgs(oldName, this._RunTitle));
            }
        }

        private void tbFigure_TextChanged(object sender, EventArgs e)
        {
            // All seven figure boxes share this handler, and it reports nothing about which box
            // changed, so handlers reread the properties.
            if (!this.PauseRefresh && this.Refreshed != null)
            {
                this.Refreshed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Each figure box starts at "0", so the parsing properties work before a car is chosen.
        /// Its Text is set before its TextChanged handler is attached, so building the control
        /// raises no Refreshed.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.tbTitle = new System.Windows.Forms.TextBox();
            this.lblCar = new System.Windows.Forms.Label();
            this.cbCar = new MyControls.MyTreeViewCombo();
            this.lblWeight = new System.Windows.Forms.Label();
            this.tbWeight = new System.Windows.Forms.TextBox();
            this.lblWeightUnit = new System.Windows.Forms.Label();
            this.lblOccupantWeight = new System.Windows.Forms.Label();
            this.tbOccupantWeight = new System.Windows.Forms.TextBox();
            this.lblOccupantWeightUnit = new System.Windows.Forms.Label();
            this.lblTireHeight = new System.Windows.Forms.Label();
            this.tbTireHeight = new System.Windows.Forms.TextBox();
            this.lblFinalDrive = new System.Windows.Forms.Label();
            this.tbFinalDrive = new System.Windows.Forms.TextBox();
            this.lblGear = new System.Windows.Forms.Label();
            this.tbGear = new System.Windows.Forms.TextBox();
            this.lblDragCoefficient = new System.Windows.Forms.Label();
            this.tbDragCoefficient = new System.Windows.Forms.TextBox();
            this.lblFrontalArea = new System.Windows.Forms.Label();
            this.tbFrontalArea = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(18, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Title";
            // 
            // tbTitle
            // 
            this.tbTitle.AutoSize = false;
            this.tbTitle.Location = new System.Drawing.Point(50, 4);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(162, 15);
            this.tbTitle.TabIndex = 1;
            this.tbTitle.TextChanged += new System.EventHandler(this.tbTitle_TextChanged);
            // 
            // lblCar
            // 
            this.lblCar.AutoSize = true;
            this.lblCar.Location = new System.Drawing.Point(18, 23);
            this.lblCar.Name = "lblCar";
            this.lblCar.TabIndex = 2;
            this.lblCar.Text = "Car";
            // 
            // cbCar
            // 
            this.cbCar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCar.Location = new System.Drawing.Point(50, 20);
            this.cbCar.Name = "cbCar";
            this.cbCar.Size = new System.Drawing.Size(162, 17);
            this.cbCar.TabIndex = 3;
            // 
            // lblWeight
            // 
            this.lblWeight.AutoSize = true;
            this.lblWeight.Location = new System.Drawing.Point(18, 41);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.TabIndex = 4;
            this.lblWeight.Text = "Weight";
            // 
            // tbWeight
            // 
            this.tbWeight.AutoSize = false;
            this.tbWeight.Location = new System.Drawing.Point(50, 38);
            this.tbWeight.Name = "tbWeight";
            this.tbWeight.Size = new System.Drawing.Size(36, 15);
            this.tbWeight.TabIndex = 5;
            this.tbWeight.Text = "0";
            this.tbWeight.TextChanged += new System.EventHandler(this.tbFigure_TextChanged);
            // 
            // lblWeightUnit
            // 
            this.lblWeightUnit.AutoSize = true;
            this.lblWeightUnit.Location = new System.Drawing.Point(87, 41);
            this.lblWeightUnit.Name = "lblWeightUnit";
            this.lblWeightUnit.TabIndex = 6;
            // 
            // lblOccupantWeight
            // 
            this.lblOccupantWeight.AutoSize = true;
            this.lblOccupantWeight.Location = new System.Drawing.Point(112, 41);
            this.lblOccupantWeight.Name = "lblOccupantWeight";
            this.lblOccupantWeight.TabIndex = 7;
            this.lblOccupantWeight.Text = "Occupant";
            // 
            // tbOccupantWeight
            // 
            this.tbOccupantWeight.AutoSize = false;
            this.tbOccupantWeight.Location = new System.Drawing.Point(154, 38);
            this.tbOccupantWeight.Name = "tbOccupantWeight";
            this.tbOccupantWeight.Size = new System.Drawing.Size(36, 15);
            this.tbOccupantWeight.TabIndex = 8;
            this.tbOccupantWeight.Text = "0";
            this.tbOccupantWeight.TextChanged += new System.EventHandler(this.tbFigure_TextChanged);
            // 
            // lblOccupantWeightUnit
            // 
            this.lblOccupantWeightUnit.AutoSize = true;
            this.lblOccupantWeightUnit.Location = new System.Drawing.Point(191, 41);
            this.lblOccupantWeightUnit.Name = "lblOccupantWeightUnit";
            this.lblOccupantWeightUnit.TabIndex = 9;
            // 
            // lblTireHeight
            // 
            this.lblTireHeight.AutoSize = true;
            this.lblTireHeight.Location = new System.Drawing.Point(18, 57);
            this.lblTireHeight.Name = "lblTireHeight";
            this.lblTireHeight.TabIndex = 10;
            this.lblTireHeight.Text = "Tire Ht";
            // 
            // tbTireHeight
            // 
            this.tbTireHeight.AutoSize = false;
            this.tbTireHeight.Location = new System.Drawing.Point(50, 54);
            this.tbTireHeight.Name = "tbTireHeight";
            this.tbTireHeight.Size = new System.Drawing.Size(36, 15);
            this.tbTireHeight.TabIndex = 11;
            this.tbTireHeight.Text = "0";
            this.tbTireHeight.TextChanged += new System.EventHandler(this.tbFigure_TextChanged);
            // 
            // lblFinalDrive
            // 
            this.lblFinalDrive.AutoSize = true;
            this.lblFinalDrive.Location = new System.Drawing.Point(112, 57);
            this.lblFinalDrive.Name = "lblFinalDrive";
            this.lblFinalDrive.TabIndex = 12;
            this.lblFinalDrive.Text = "Final Dr";
            // 
            // tbFinalDrive
            // 
            this.tbFinalDrive.AutoSize = false;
            this.tbFinalDrive.Location = new System.Drawing.Point(154, 54);
            this.tbFinalDrive.Name = "tbFinalDrive";
            this.tbFinalDrive.Size = new System.Drawing.Size(36, 15);
            this.tbFinalDrive.TabIndex = 13;
            this.tbFinalDrive.Text = "0";
            this.tbFinalDrive.TextChanged += new System.EventHandler(this.tbFigure_TextChanged);
            // 
            // lblGear
            // 
            this.lblGear.AutoSize = true;
            this.lblGear.Location = new System.Drawing.Point(18, 73);
            this.lblGear.Name = "lblGear";
            this.lblGear.TabIndex = 14;
            this.lblGear.Text = "Gear";
            // 
            // tbGear
            // 
            this.tbGear.AutoSize = false;
            this.tbGear.Location = new System.Drawing.Point(50, 70);
            this.tbGear.Name = "tbGear";
            this.tbGear.Size = new System.Drawing.Size(20, 15);
            this.tbGear.TabIndex = 15;
            this.tbGear.Text = "0";
            this.tbGear.TextChanged += new System.EventHandler(this.tbFigure_TextChanged);
            // 
            // lblDragCoefficient
            // 
            this.lblDragCoefficient.AutoSize = true;
            this.lblDragCoefficient.Location = new System.Drawing.Point(74, 73);
            this.lblDragCoefficient.Name = "lblDragCoefficient";
            this.lblDragCoefficient.TabIndex = 16;
            this.lblDragCoefficient.Text = "Cd";
            // 
            // tbDragCoefficient
            // 
            this.tbDragCoefficient.AutoSize = false;
            this.tbDragCoefficient.Location = new System.Drawing.Point(90, 70);
            this.tbDragCoefficient.Name = "tbDragCoefficient";
            this.tbDragCoefficient.Size = new System.Drawing.Size(30, 15);
            this.tbDragCoefficient.TabIndex = 17;
            this.tbDragCoefficient.Text = "0";
            this.tbDragCoefficient.TextChanged += new System.EventHandler(this.tbFigure_TextChanged);
            // 
            // lblFrontalArea
            // 
            this.lblFrontalArea.AutoSize = true;
            this.lblFrontalArea.Location = new System.Drawing.Point(124, 73);
            this.lblFrontalArea.Name = "lblFrontalArea";
            this.lblFrontalArea.TabIndex = 18;
            this.lblFrontalArea.Text = "Area";
            // 
            // tbFrontalArea
            // 
            this.tbFrontalArea.AutoSize = false;
            this.tbFrontalArea.Location = new System.Drawing.Point(154, 70);
            this.tbFrontalArea.Name = "tbFrontalArea";
            this.tbFrontalArea.Size = new System.Drawing.Size(36, 15);
            this.tbFrontalArea.TabIndex = 19;
            this.tbFrontalArea.Text = "0";
            this.tbFrontalArea.TextChanged += new System.EventHandler(this.tbFigure_TextChanged);
            // 
            // cRunControl
            // 
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.lblCar);
            this.Controls.Add(this.cbCar);
            this.Controls.Add(this.lblWeight);
            this.Controls.Add(this.tbWeight);
            this.Controls.Add(this.lblWeightUnit);
            this.Controls.Add(this.lblOccupantWeight);
            this.Controls.Add(this.tbOccupantWeight);
            this.Controls.Add(this.lblOccupantWeightUnit);
            this.Controls.Add(this.lblTireHeight);
            this.Controls.Add(this.tbTireHeight);
            this.Controls.Add(this.lblFinalDrive);
            this.Controls.Add(this.tbFinalDrive);
            this.Controls.Add(this.lblGear);
            this.Controls.Add(this.tbGear);
            this.Controls.Add(this.lblDragCoefficient);
            this.Controls.Add(this.tbDragCoefficient);
            this.Controls.Add(this.lblFrontalArea);
            this.Controls.Add(this.tbFrontalArea);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "cRunControl";
            this.Size = new System.Drawing.Size(277, 119);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox tbTitle;
        private System.Windows.Forms.Label lblCar;
        /// <summary>
        /// The picker exposes its tree through TreeView, and its Items list holds only the text
        /// shown for the chosen car.
        /// </summary>
        private MyControls.MyTreeViewCombo cbCar;
        private System.Windows.Forms.Label lblWeight;
        private System.Windows.Forms.TextBox tbWeight;
        private System.Windows.Forms.Label lblWeightUnit;
        private System.Windows.Forms.Label lblOccupantWeight;
        private System.Windows.Forms.TextBox tbOccupantWeight;
        private System.Windows.Forms.Label lblOccupantWeightUnit;
        private System.Windows.Forms.Label lblTireHeight;
        private System.Windows.Forms.TextBox tbTireHeight;
        private System.Windows.Forms.Label lblFinalDrive;
        private System.Windows.Forms.TextBox tbFinalDrive;
        private System.Windows.Forms.Label lblGear;
        private System.Windows.Forms.TextBox tbGear;
        private System.Windows.Forms.Label lblDragCoefficient;
        private System.Windows.Forms.TextBox tbDragCoefficient;
        private System.Windows.Forms.Label lblFrontalArea;
        private System.Windows.Forms.TextBox tbFrontalArea;
    }
}

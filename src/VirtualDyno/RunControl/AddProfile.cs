/*
 * A small tool-window form that edits one car profile. Most values pass straight through to an
 * embedded run control, while the car year comes from a separate drop-down. PopulateFromProfileRow
 * fills the controls from a stored row, turning pounds into kilograms when the control is metric.
 * The Save button builds a detached row, turns the weights back into pounds, raises Submitted and
 * closes the form. Picking a car in the run control narrows the year list to that car's production
 * years.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Windows.Forms;
using VirtualDyno.Core;

namespace VirtualDyno.RunControl
{
    /// <summary>
    /// Set IsMetric before calling PopulateFromProfileRow, because that method reads IsMetric at
    /// the moment it converts the weights.
    /// </summary>
    public class AddProfile : Form
    {
        /// <summary>
        /// Defaults to 0, so a new profile is saved with ProfileId 0 unless Id is set or
        /// PopulateFromProfileRow copies one in.
        /// </summary>
        private int _Id = 0;
        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }

        /// <summary>
        /// The profile name is the run control's title, which the constructor sets to "New Profile
        /// N".
        /// </summary>
        public string ProfileName
        {
            get { return this.runControl1.RunTitle; }
            set { this.runControl1.RunTitle = value; }
        }

        public int Weight
        {
            get 
            {
                try
                {
                    // Any exception from the control reads as 0, so a bad weight is saved as 0.
                    return this.runControl1.Weight;
                }
                catch
                {
                    return 0;
                }
            }
            set { this.runControl1.Weight = value; }
        }

        public int OccupantWeight
        {
            get { return this.runControl1.OccupantWeight; }
            set { this.runControl1.OccupantWeight = value; }
        }

        public double TireHeight
        {
            get { return this.runControl1.TireHeight; }
            set { this.runControl1.TireHeight = value; }
        }

        public double FinalDrive
        {
            get { return this.runControl1.FinalDrive; }
            set { this.runControl1.FinalDrive = value; }
        }

        public int Gear
        {
            get { return this.runControl1.Gear; }
            set { this.runControl1.Gear = value; }
        }

        private string _Filename = "";
        public string Filename
        {
            get { return this._Filename; }
            set { this._Filename = value; }
        }

        public double DragCoefficient
        {
            get { return this.runControl1.DragCoefficient; }
            set { this.runControl1.DragCoefficient = value; }
        }

        public double FrontalArea
        {
            get { return this.runControl1.FrontalArea; }
            set { this.runControl1.FrontalArea = value; }
        }

        public double GearRatio
        {
            get { return this.runControl1.GearRatio; }
        }

        /// <summary>
        /// Both the save path and PopulateFromProfileRow check this flag when they run to decide
        /// whether weights need a pounds/kilograms conversion.
        /// </summary>
        public bool IsMetric
        {
            get { return this.runControl1.IsMetric; }
            set { this.runControl1.IsMetric = value; }
        }

        /// <summary>
        /// Save assigns this before raising Submitted, so it holds the same row object a handler
        /// receives as e.Row.
        /// </summary>
        private CarProfile.CarProfileRow _EditRow;
        public CarProfile.CarProfileRow EditRow
        {
            get { return this._EditRow; }
            set { this._EditRow = value; }
        }

        /// <summary>
        /// Raised once per successful save, inside the save's try block, so a handler that throws
        /// shows the failure popup and keeps the form open.
        /// </summary>
        public event OnSubmit Submitted;
        public delegate void OnSubmit(object sender, OnAddProfileSubmitEventArgs e);

        public AddProfile(string strFileBasePath)
        {
            InitializeComponent();
            // This replaces the designer's single "2008" item with every year from 1970 to the
            // current year.
            this.PopulateCarYearDropdown();

            // The seed is the current millisecond (0-999); r.Next(100) gives a title suffix of
            // 0-99.
            Random r = new Random(DateTime.Now.Millisecond);
            this.runControl1.FileBasePath = strFileBasePath;
            this.runControl1.RunTitle = "New Profile " + r.Next(100).ToString();
            this.runControl1.PauseRefresh = true;

 
            // Only CarSelected changes the form; the Refreshed and Renamed handlers have empty
            // bodies.
            this.runControl1.Refreshed += new cRunControl.OnRefresh(runControl1_Refreshed);
            this.runControl1.Renamed += new cRunControl.RunRenamed(runControl1_Renamed);
            this.runControl1.CarSelected += new cRunControl.CarSelectedEvent(runControl1_CarSelected);
        }

        void runControl1_CarSelected(OnCarSelectedEventArgs e)
        {
            // The year list is rebuilt only for a positive, ordered range; otherwise it keeps its
            // current items.
            if (e != null && e.CurrentSelectedCar != null && e.CurrentSelectedCar.StartYear >0 && e.CurrentSelectedCar.EndYear > 0 && e.CurrentSelectedCar.StartYear <= e.CurrentSelectedCar.EndYear)
            {
                this.PopulateCarYearDropdown(e.CurrentSelectedCar.StartYear, e.CurrentSelectedCar.EndYear);
            }
        }

        /// <summary>
        /// The default range lets a form with no car chosen offer every year from 1970 to now.
        /// </summary>
        private void PopulateCarYearDropdown()
        {
            PopulateCarYearDropdown(1970, DateTime.Now.Year);
        }

        /// <summary>
        /// Newest year first; 2005 to 2008 gives 2008, 2007, 2006, 2005. Items are ints, while the
        /// designer adds the string "2008", so readers go through ToString.
        /// </summary>
        private void PopulateCarYearDropdown(int startyear, int endyear)
        {
            this.cbCarYear.Items.Clear();
            // Counts down from endyear. If startyear is greater than endyear, the loop never runs
            // and the list is left empty.
            for (int i = endyear; i >= startyear;i-- )
            {
                this.cbCarYear.Items.Add(i);
            }
        }

        void runControl1_Renamed(object sender, OnRunRenamedEventArgs e)
        {
            
        }

        void runControl1_Refreshed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any exception from building the row, converting the weights or a Submitted handler lands
        /// in the catch below, which returns before Close.
        /// </summary>
        private void btnAddProfile_Click(object sender, EventArgs e)
        {
            try
            {
                // GetProfileRow throws when no year is selected, so EditRow is only replaced once
                // a row is fully built.
                EditRow = this.GetProfileRow();
                // Weights are stored in pounds. Kilograms are multiplied by 2.2 and truncated; 75
                // kg becomes 165 lb.
                if (IsMetric)
                {
                    EditRow.Weight = (int)(EditRow.Weight * 2.2);
                    EditRow.OccupantWeight = (int)(EditRow.OccupantWeight * 2.2);
                }
                // With nothing subscribed, the row stays in EditRow for the caller.
                if (this.Submitted != null)
                    this.Submitted.Invoke(this, new OnAddProfileSubmitEventArgs(EditRow));
            }
            catch (Exception ex)
            {
                // A failure, such as no year selected, is shown and the form stays open, so the
                // entries can be corrected.
                PopupMessage pm = new PopupMessage("Failed saving the profile." + Environment.NewLine + Environment.NewLine + ex.Message, 3);
                // Centres the popup over the form in screen coordinates. For a form 198 wide at X
                // 100 and a popup 200 wide: 99 - 100 + 100 = 99.
                pm.Location = new Point((this.Width / 2) - (pm.Width / 2) + this.Location.X, (this.Height / 2) - (pm.Height / 2) + this.Location.Y);
                pm.Show();
                return;
            }

            this.Close();
        }

        /// <summary>
        /// Copies every value in display units; the caller does the pounds conversion. Weight goes
        /// through the form's catching getter, so a bad entry becomes 0 instead of throwing.
        /// </summary>
        private CarProfile.CarProfileRow GetProfileRow()
        {
            using (CarProfile cp = new CarProfile())
            {
                // The row is detached because NewRow does not add it to the table, and it is still
                // returned after cp is disposed.
                CarProfile.CarProfileRow r = (CarProfile.CarProfileRow) cp.Tables[0].NewRow();

                r.CarMake = this.runControl1.CarMake;
                r.CarModel = this.runControl1.CarModel;
                r.CarSubModel = this.runControl1.CarSubModel;
                if (this.cbCarYear.SelectedItem == null)
                    throw new InvalidOperationException("Please select the car's year.");
                // The item may be an int added by PopulateCarYearDropdown or the designer's string
                // "2008", so it goes through ToString and Convert to read both the same way.
                r.CarYear = Convert.ToInt32(this.cbCarYear.SelectedItem.ToString());
                r.CarTransTypeManual = this.runControl1.CarTransTypeManual;
                r.DragCoefficient = this.DragCoefficient;
                r.FinalGearRatio = this.FinalDrive;
                r.FrontalArea = this.FrontalArea;
                r.Gear = this.Gear;
                r.OccupantWeight = this.OccupantWeight;
                r.ProfileId = this.Id;
                r.ProfileName = this.ProfileName;
                r.TireHeight = this.TireHeight;
                r.Weight = this.Weight;
                return r;
            }
        }

        /// <summary>
        /// A null row leaves every control unchanged.
        /// </summary>
        public void PopulateFromProfileRow(CarProfile.CarProfileRow row)
        {
            if (row != null)
            {
                using (CarDataset.CarParametersDataTable table = new CarDataset.CarParametersDataTable())
                {
                    // A node is built with the same text format and Tag type the run control uses.
                    // GetCarInfoFromNode then replaces the Tag with the details for that year.
                    CarDataset.CarParametersRow param = table.NewCarParametersRow();
                    param.CarMake = row.CarMake;
                    param.CarModel = row.CarModel;
                    param.CarSubModel = row.CarSubModel;
                    param.TransTypeManual = row.CarTransTypeManual;
                    // The node text has the form "Model SubModel [Manual]" or "... [Auto]",
                    // depending on the transmission flag.
                    TreeNode node = new TreeNode(row.CarModel + " " + row.CarSubModel + " [" + (row.CarTransTypeManual ? "Manual" : "Auto") + "]");
                    node.Tag = param;
                    param = this.runControl1.GetCarInfoFromNode(node, row.CarYear);
                    node.Tag = param;
                    // The car is selected before the year loop below runs, so the year is looked
                    // up in the list as it stands after this selection.
                    this.runControl1.SelectByNode(node);
                }

                this.DragCoefficient = row.DragCoefficient;
                this.FinalDrive = row.FinalGearRatio;
                this.FrontalArea = row.FrontalArea;
                this.Gear = row.Gear;
                // Stored pounds are shown as rounded kilograms; 165 lb gives 75 kg. A round trip
                // keeps whole kilograms, so 76 kg goes to 167 lb and back to 76 kg.
                this.OccupantWeight = this.IsMetric ? (int)Math.Round(row.OccupantWeight / 2.2) : row.OccupantWeight;
                this.Id = row.ProfileId;
                this.ProfileName = row.ProfileName;
                this.TireHeight = row.TireHeight;
                this.Weight = this.IsMetric ? (int)Math.Round(row.Weight / 2.2) : row.Weight;
                // The year is matched by value. If it is not in the list, the current selection
                // stays.
                for (int i = 0; i < this.cbCarYear.Items.Count; i++)
                {
                    // Trim and ToString let the comparison handle both int items and string items.
                    if (Convert.ToInt32(this.cbCarYear.Items[i].ToString().Trim()) == row.CarYear)
                    {
                        this.cbCarYear.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Designer container; Dispose releases it only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The constructor later replaces the "2008" year item and the run
        /// control's title.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddProfile));
            this.btnAddProfile = new System.Windows.Forms.Button();
            this.cbCarYear = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.runControl1 = new cRunControl();
            this.SuspendLayout();
            // 
            // btnAddProfile
            // 
            this.btnAddProfile.Location = new System.Drawing.Point(0, 96);
            this.btnAddProfile.Name = "btnAddProfile";
            this.btnAddProfile.Size = new System.Drawing.Size(94, 20);
            this.btnAddProfile.TabIndex = 59;
            this.btnAddProfile.Text = "Save Profile";
            this.btnAddProfile.UseVisualStyleBackColor = true;
            this.btnAddProfile.Click += new System.EventHandler(this.btnAddProfile_Click);
            // 
            // cbCarYear
            // 
            this.cbCarYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCarYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbCarYear.FormattingEnabled = true;
            this.cbCarYear.IntegralHeight = false;
            this.cbCarYear.Items.AddRange(new object[] {
            "2008"});
            this.cbCarYear.Location = new System.Drawing.Point(146, 96);
            this.cbCarYear.Name = "cbCarYear";
            this.cbCarYear.Size = new System.Drawing.Size(53, 20);
            this.cbCarYear.TabIndex = 66;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.AliceBlue;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(98, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 67;
            this.label5.Text = "Car Year";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.AliceBlue;
            this.panel1.Location = new System.Drawing.Point(4, 81);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(78, 14);
            this.panel1.TabIndex = 68;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.AliceBlue;
            this.panel2.Location = new System.Drawing.Point(93, 110);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(45, 6);
            this.panel2.TabIndex = 69;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.AliceBlue;
            this.panel3.Location = new System.Drawing.Point(89, 97);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(107, 19);
            this.panel3.TabIndex = 70;
            // 
            // runControl1
            // 
            this.runControl1.AFRColumnName = "";
            this.runControl1.AllowDrop = true;
            this.runControl1.AllowRightClick = false;
            this.runControl1.AtmosphericTemperture = 77D;
            this.runControl1.BackColor = System.Drawing.Color.AliceBlue;
            this.runControl1.Barometer = 29.235D;
            this.runControl1.BOOSTColumnName = "";
            this.runControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.runControl1.DragCoefficient = 0D;
            this.runControl1.ErrorControl = null;
            this.runControl1.FileBasePath = "";
            this.runControl1.Filename = "";
            this.runControl1.FinalDrive = 0D;
            this.runControl1.FrontalArea = 0D;
            this.runControl1.Gear = 0;
            this.runControl1.IsMetric = false;
            this.runControl1.LineColor = System.Drawing.Color.Gray;
            this.runControl1.Location = new System.Drawing.Point(-16, -3);
            this.runControl1.LogType = "unknown";
            this.runControl1.MaxHP = 0D;
            this.runControl1.MaxRPM = 19D;
            this.runControl1.MaxSmoothingFactor = 0;
            this.runControl1.MinRPM = 0D;
            this.runControl1.MinSmoothingFactor = 0;
            this.runControl1.Name = "runControl1";
            this.runControl1.OccupantWeight = 0;
            this.runControl1.PauseRefresh = false;
            this.runControl1.RPMColumnName = "";
            this.runControl1.RunTitle = "Test Run Title";
            this.runControl1.ShowRun = true;
            this.runControl1.Size = new System.Drawing.Size(277, 119);
            this.runControl1.SmoothingFactor = 0;
            this.runControl1.TabIndex = 63;
            this.runControl1.TimeColumnName = "";
            this.runControl1.TimeConverter = 0;
            this.runControl1.TireHeight = 0D;
            this.runControl1.TPSColumnName = "";
            this.runControl1.UseSAE = false;
            this.runControl1.Weight = 0;
            // 
            // AddProfile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(198, 117);
            this.Controls.Add(this.btnAddProfile);
            this.Controls.Add(this.cbCarYear);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.runControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AddProfile";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnAddProfile;
        /// <summary>
        /// Most of the profile's values are read from and written to this control through the
        /// form's pass-through properties.
        /// </summary>
        private cRunControl runControl1;
        private System.Windows.Forms.ComboBox cbCarYear;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
    }

    /// <summary>
    /// Carries the row built by a save, with its weights already in pounds.
    /// </summary>
    public class OnAddProfileSubmitEventArgs : EventArgs
    {
        private CarProfile.CarProfileRow _Row;
        public CarProfile.CarProfileRow Row
        {
            get { return this._Row; }
            set { this._Row = value; }
        }

        public OnAddProfileSubmitEventArgs(CarProfile.CarProfileRow Row)
        {
            this.Row = Row;
        }
    }
}

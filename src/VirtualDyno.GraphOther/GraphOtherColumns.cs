using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using ZedGraph;
using VirtualDyno.Core;

namespace VirtualDyno.GraphOther
{
	public partial class GraphOtherColumns : Form
	{
		#region "Class Variables"

		private string _Filename = "";
		private DataTable _RunData = new DataTable();
		private string _RPMColumnName = "";
		private string _TimeColumnName = "";
		private string _AFRColumnName = "";
        private Version _Version = new Version();
        private string _ApplicationName = "";

		/// <summary>
		/// The seed is the current millisecond, 0..999.
		/// </summary>
		private Random random = new Random(DateTime.Now.Millisecond);

		private List<cSidebarColumnEntry> GraphedColumns = new List<cSidebarColumnEntry>(MAX_GRAPHED_COLUMNS);
		private Dictionary<string, PointPairList> dicColumnGraphData = new Dictionary<string, PointPairList>();
		private Dictionary<string, double> dicColumnGraphMin = new Dictionary<string,double>();
		private Dictionary<string, double> dicColumnGraphMax = new Dictionary<string, double>();
        private Dictionary<GraphPane, LineItem> dicVerticalLines = new Dictionary<GraphPane, LineItem>();

        private Image _BackgroundImage = null;
        private int _BackgroundTransparency = 50;
        private bool _BackgroundStretch = false;

		/// <summary>
		/// The cap applies only in multigraph mode. It also sets the list's starting capacity.
		/// </summary>
		private static int MAX_GRAPHED_COLUMNS = 4;

        #endregion

        #region "Public Properties"

        public string Filename { get { return _Filename; } set { _Filename = value; } }
        public DataTable RunData { get { return _RunData; } set { _RunData = value; } }
        public string RPMColumnName { get { return _RPMColumnName; } set { _RPMColumnName = value; } }
        public string TimeColumnName { get { return _TimeColumnName; } set { _TimeColumnName = value; } }
        public string AFRColumnName { get { return _AFRColumnName; } set { _AFRColumnName = value; } }
        public double MaxRPM { get; set; }
        public double MinRPM { get; set; }
        public PointPairList HPPoints { get; set; }
        public PointPairList TQPoints { get; set; }

        public override Image BackgroundImage { set { _BackgroundImage = value; } }
        public int BackgroundTransparency { get { return _BackgroundTransparency; } set { _BackgroundTransparency = value; } }
        public bool BackgroundStretch { get { return _BackgroundStretch; } set { _BackgroundStretch = value; } }

        public bool IsSingleGraph { get { return singleGraphToolStripMenuItem.Checked; } }

        public string ApplicationName { get { return _ApplicationName; } set { _ApplicationName = value; } }
        public Version ApplicationVersion { get { return _Version; } set { _Version = value; } }

        public string WindowTitle { get { return this.Text; } set { this.Text = value; } }

        #endregion

		#region "Constructors/Initialization"

		/// <summary>
		/// Default constructor
		/// </summary>
		public GraphOtherColumns()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Creates and loads the GraphOtherColumns object.
		/// </summary>
		/// <param name="Filename">The full path or file name of the log file loaded.</param>
		/// <param name="RunData">Datatable of the loaded log file.</param>
		/// <param name="RPMColumnName">Name of the RPM column.</param>
		/// <param name="TimeColumnName">Name of the time column.</param>
		/// <param name="MinRPM">The minimum RPM value (from the run settings).</param>
		/// <param name="MaxRPM">The maximum RPM value (from the run settings).</param>
		public GraphOtherColumns(string Filename, ref DataTable RunData, string RPMColumnName, string TimeColumnName, string AFRColumnName, double MinRPM, double MaxRPM,
                                 object HPPoints, object TQPoints)
		{
			this.Filename = Filename;
			this.RunData = RunData;
			this.RPMColumnName = RPMColumnName;
			this.TimeColumnName = TimeColumnName;
			this.AFRColumnName = AFRColumnName;
			this.MaxRPM = MaxRPM;
			this.MinRPM = MinRPM;
            // A null cast leaves the matching virtual column out of the sidebar. Any type other
            // than PointPairList throws InvalidCastException.
            this.HPPoints = (PointPairList)HPPoints;
            this.TQPoints = (PointPairList)TQPoints;

            this.InitializeComponent();

            WindowTitle = ApplicationName + " - Data Analyzer (" + Path.GetFileNameWithoutExtension(Filename) + ")";

			this.PopulateColumnList();

			// Setting this raises rbRPM_CheckedChanged, which hides the RPM entry and draws the
			// first graph before the constructor returns.
			this.rbRPM.Checked = true;
		}

		/// <summary>
		/// Sets the size/layout of the graph according to the options selected above it.
		/// </summary>
		private void SetGraphLayout()
		{
			// SetLayout needs a Graphics to measure with, and it is disposed right after.
			using (Graphics g = this.CreateGraphics())
			{
				int[] nRows = null;
				float[] fRowPercents = null;
				if (!this.IsSingleGraph)
				{
					// An array of integers is needed, which specifies the number of columns per row.
					int nItemCount = Math.Max(1, this.GetSelectedColumns().Count);
					// In multigraph mode each selected column gets its own row holding one pane,
					// with equal height weight. With nothing selected, one empty pane is shown.
					nRows = new int[nItemCount];
					fRowPercents = new float[nItemCount];
					for (int i = 0; i < nRows.Length; i++)
					{
						nRows[i] = 1;
						fRowPercents[i] = 1;
					}
				}
				else
				{
					nRows = new int[1];
					fRowPercents = new float[1];
					nRows[0] = 1;
					fRowPercents[0] = 1;
				}

				Graph.MasterPane.SetLayout(g, true, nRows, fRowPercents);
			}
		}

		/// <summary>
		/// Sets up the graph(s).  You can use either a multigraph or a single graph with multiple y axis' layout.
		/// </summary>
		public void SetupGraph()
		{
			// Panes are rebuilt on every call, so the vertical-line entries keyed by the old panes
			// are cleared with them.
			this.Graph.MasterPane.PaneList.Clear();

			Graph.IsShowContextMenu = false;

			Graph.MasterPane.Title.IsVisible = false;
			this.dicVerticalLines.Clear();

			if (!this.IsSingleGraph)
			{
				for (int i = 0; i < Math.Max(1, this.GetSelectedColumns().Count); i++)
				{
					GraphPane gp = new GraphPane(new RectangleF(), "", this.rbRPM.Checked ? "RPM" : "Time", "");
					// The fixed -1..101 axis holds values normalized to 0..100 with one unit of
					// margin at each end. Its scale is hidden because every series on it is scaled
					// differently.
					gp.YAxis.Scale.Min = -1;
					gp.YAxis.Scale.Max = 101;
					gp.YAxis.Scale.IsVisible = false;
					gp.XAxis.MajorGrid.IsZeroLine = false;
					gp.YAxis.MajorGrid.IsZeroLine = false;
					this.Graph.MasterPane.Add(gp);
					this.dicVerticalLines.Add(gp, new LineItem("VerticalLine"));
				}
			}
			else
			{
				GraphPane gp = new GraphPane(new RectangleF(), "", this.rbRPM.Checked ? "RPM" : "Time", "");
				gp.YAxis.Scale.Min = -1;
				gp.YAxis.Scale.Max = 101;
				gp.YAxis.Scale.IsVisible = false;
				gp.XAxis.MajorGrid.IsZeroLine = false;
				gp.YAxis.MajorGrid.IsZeroLine = false;

                if (_BackgroundImage != null)
                {
                    // Transparency is a percentage: 50 gives opacity 0.5, 0 is fully opaque and
                    // 100 is invisible. Only the alpha row of the matrix is scaled, so colors are
                    // left unchanged.
                    float opacity = (100.0f - this.BackgroundTransparency) / 100.0f;
                    float[][] colorMatrixElements = { 
                        new float[] { 1,0,0,0,0},
                        new float[] { 0,1,0,0,0},
                        new float[] { 0,0,1,0,0},
                        new float[] { 0, 0, 0, opacity, 0},
                        new float[] { 0,0,0,0,1},
                    };

                    System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix(colorMatrixElements);

                    using (ImageAttributes ia = new ImageAttributes())
                    {
                        ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                        RectangleF r = new RectangleF(0, 0, _BackgroundImage.Width, _BackgroundImage.Height);

                        using (TextureBrush br = new TextureBrush(_BackgroundImage, r, ia))
                        {
                            // Stretch scales one copy over the whole chart. Otherwise the image is
                            // drawn at natural size, anchored top-left.
                            if (this.BackgroundStretch == true)
                                gp.Chart.Fill = new Fill(br, true);
                            else
                                gp.Chart.Fill = new Fill(br, AlignH.Left, AlignV.Top);
                        }
                    }
                }

				this.Graph.MasterPane.Add(gp);
				this.dicVerticalLines.Add(gp, new LineItem("VerticalLine"));
			}

			this.Graph.MasterPane.InnerPaneGap = 1;
			// All panes share one scale factor, so fonts and lines stay the same size across
			// panes.
			this.Graph.MasterPane.IsCommonScaleFactor = true;
			this.Graph.MasterPane.IsAntiAlias = true;

			this.SetGraphLayout();
		}

		/// <summary>
		/// Looks through the list of all columns and gets the ones that are currently selected for graphing.
		/// </summary>
		/// <returns>List of all graphed columns.</returns>
		private List<cSidebarColumnEntry> GetSelectedColumns()
		{
			List<cSidebarColumnEntry> selectedColumns = new List<cSidebarColumnEntry>();
			foreach (cSidebarColumnEntry cs in this.GraphedColumns)
			{
				if (cs.IsSelected)
				{
					selectedColumns.Add(cs);
				}
			}

			return selectedColumns;
		}

		/// <summary>
		/// Repaints the graph if the options change.
		/// </summary>
		public void RefreshGraph()
		{
			// Make sure we show the column values next time the form is shown.
			this.ClearColumnValues();

			this.SetupGraph();

			// With nothing selected, an empty pane is shown and the column data from the previous
			// refresh is left in place.
			if (this.GetSelectedColumns().Count <= 0)
			{
				this.Graph.GraphPane.CurveList.Clear();
				this.Graph.Refresh();
				return;
			}

			this.dicColumnGraphData.Clear();

			this.Graph.GraphPane.YAxisList.Clear();
			this.Graph.GraphPane.Y2AxisList.Clear();

			// i indexes the pane to draw into. In single-graph mode it stays 0, so all curves
			// share one pane. In multigraph mode it advances once per selected column, matching
			// the panes SetupGraph built, in GraphedColumns order.
			int i = 0;
			foreach (cSidebarColumnEntry cs in this.GraphedColumns)
			{
				bool skip = false;

				if (cs.IsSelected)
				{
					// In single-graph mode this clears the shared pane's axes on every column, so
					// the branch below always re-creates the hidden axis.
					this.Graph.MasterPane.PaneList[i].YAxisList.Clear();
					this.Graph.MasterPane.PaneList[i].Y2AxisList.Clear();
					// Against time, the axis runs from the first row's time to the last's. With no
					// rows, this throws.
					this.Graph.MasterPane.PaneList[i].XAxis.Scale.Min = this.rbRPM.Checked ? this.MinRPM : ToXValue(this.RunData.Rows[0][this.TimeColumnName]);
					this.Graph.MasterPane.PaneList[i].XAxis.Scale.Max = this.rbRPM.Checked ? this.MaxRPM : ToXValue(this.RunData.Rows[this.RunData.Rows.Count - 1][this.TimeColumnName]);
					// Add throws on a repeated trimmed name. The dictionary is cleared above on
					// every refresh.
					this.dicColumnGraphData.Add(cs.ColumnName.Trim(), new PointPairList());

					if (!this.IsSingleGraph)
					{
						this.Graph.MasterPane.PaneList[i].AddYAxis(cs.ColumnName);
					}
					else if (this.Graph.MasterPane.PaneList[i].YAxisList.Count == 0)
					{
						this.Graph.MasterPane.PaneList[i].AddYAxis("");
						this.Graph.MasterPane.PaneList[i].YAxis.Scale.Min = -1;
						this.Graph.MasterPane.PaneList[i].YAxis.Scale.Max = 101;
						this.Graph.MasterPane.PaneList[i].YAxis.Scale.IsVisible = false;
						this.Graph.MasterPane.PaneList[i].XAxis.MajorGrid.IsZeroLine = false;
						this.Graph.MasterPane.PaneList[i].YAxis.MajorGrid.IsZeroLine = false;
					}

					// These names must match the ones given in PopulateColumnList and searched for
					// in rbRPM_CheckedChanged.
					if (cs.Name == "Virtual Dyno Horsepower")
					{
						// If this column as a virtual column we need to normalize the data differently since we
						// already have the values to graph
						double mod = 0.5;
						foreach (PointPair point in this.HPPoints)
						{
							// Virtual curves use 0..50 of the axis, and the third value keeps the
							// real figure. For example, min 100, max 300 and Y 200 give (100 /
							// 200) * 100 * 0.5 = 25.
							dicColumnGraphData[cs.ColumnName].Add(new PointPair(point.X, (((point.Y - cs.MinValue) / (cs.MaxValue - cs.MinValue)) * 100) * mod, point.Y));
						}

						skip = true;
					}
					else if (cs.Name == "Virtual Dyno Torque")
					{
						// If this column as a virtual column we need to normalize the data differently since we
						// already have the values to graph
						double mod = 0.5;
						foreach (PointPair point in this.TQPoints)
						{
							dicColumnGraphData[cs.ColumnName].Add(new PointPair(point.X, ((point.Y - cs.MinValue) / (cs.MaxValue - cs.MinValue)) * 100 * mod, point.Y));
						}

						skip = true;
					}

					if (!skip)
					{
						// Now we can plot the data
						foreach (DataRow row in this.RunData.Rows)
						{
							try
							{
								// The third PointPair value keeps the unscaled reading, so it
								// survives normalization. A row whose reading or X value fails to
								// parse is dropped by the empty catch.
								double actual = Convert.ToDouble(row[cs.ColumnName].ToString());
								double x = ToXValue(row[this.rbRPM.Checked ? this.RPMColumnName : this.TimeColumnName]);

								double mod = 1;
								// A flat column would divide by zero below, so it is drawn as a
								// constant line at 1.
								if (cs.MinValue == cs.MaxValue)
								{
									dicColumnGraphData[cs.ColumnName].Add(new PointPair(x, 1, actual));
								}
								else if (cs.MinValue != cs.MaxValue && cs.MaxValue < 10 && cs.Name != this.AFRColumnName)
								{
									mod = .2;
									dicColumnGraphData[cs.ColumnName].Add(new PointPair(x, (((actual - cs.MinValue) / (cs.MaxValue - cs.MinValue)) * 100) * mod, actual));
								}
								else if (cs.MinValue != cs.MaxValue && cs.MaxValue < 50 && cs.Name != this.AFRColumnName)
								{
									mod = 0.5;
									dicColumnGraphData[cs.ColumnName].Add(new PointPair(x, (((actual - cs.MinValue) / (cs.MaxValue - cs.MinValue)) * 100) * mod, actual));
								}
								else if (cs.MinValue != cs.MaxValue && cs.MaxValue < 100 && cs.Name != this.AFRColumnName)
								{
									dicColumnGraphData[cs.ColumnName].Add(new PointPair(x, actual, actual));
								}
								else
								{
									// Everything else, the AFR column included, fills 0..100. For
									// example, AFR min 11, max 15 and reading 13 give 50.
									mod = 1;
									dicColumnGraphData[cs.ColumnName].Add(new PointPair(x, (((actual - cs.MinValue) / (cs.MaxValue - cs.MinValue)) * 100) * mod, actual));
								}

							}
							catch
							{
								;
							}
						}
					}


					this.Graph.MasterPane.PaneList[i].Title.Text = "";
					this.Graph.MasterPane.PaneList[i].Title.IsVisible = false;

					// Now that the column data has been taken care of, plot it to the graph
					LineItem li = this.Graph.MasterPane.PaneList[i].AddCurve(cs.ColumnName, this.dicColumnGraphData[cs.ColumnName], cs.DrawColor, this.btnShowDataPoints.Checked ? SymbolType.Circle : SymbolType.None);

					li.Line.Width = 2.0F;
					li.Line.IsAntiAlias = true;
					li.Line.IsSmooth = true;
					// A low tension keeps the smoothed line close to the logged points.
					li.Line.SmoothTension = 0.2F;
					li.Line.DashOn = 0;
					li.Label.IsVisible = false;


					if (!this.IsSingleGraph)
						i++;
				}
			}

			this.Graph.AxisChange();
			this.Graph.Refresh();
		}

		/// <summary>
		/// A cell of the X column as a number. Time may be logged as a number or as a time-of-day
		/// string; the fallback uses seconds since midnight, so "00:01:05" becomes 65. Text that is
		/// neither throws.
		/// </summary>
		private static double ToXValue(object cell)
		{
			double x;
			if (!double.TryParse(cell.ToString(), out x))
				x = DateTime.Parse(cell.ToString()).TimeOfDay.TotalSeconds;
			return x;
		}

		/// <summary>
		/// Goes through the entire list of columns in the log file and populates them
		/// into the sidebar.
		/// </summary>
		private void PopulateColumnList()
		{
			foreach (DataColumn col in this.RunData.Columns)
			{
				// The time column is never listed. The comparison ignores case and surrounding
				// spaces.
				if (col.ColumnName.ToLower().Trim() != this.TimeColumnName.ToLower().Trim())
				{
					try
					{
						// A column is listed only if its first row parses as a number and every
						// row passes FindMinMaxValues. Any failure, or a repeated trimmed name in
						// the Add calls, skips the column silently. With no rows, no log column is
						// listed.
						Convert.ToDouble(this.RunData.Rows[0][col.ColumnName].ToString());

						double min = 99999, max = -99999;
						this.FindMinMaxValues(col.ColumnName.Trim(), ref min, ref max);
						this.dicColumnGraphMin.Add(col.ColumnName.Trim(), min);
						this.dicColumnGraphMax.Add(col.ColumnName.Trim(), max);

						this.leftPanel.Controls.Add(this.CreateSideBarColumnEntry(min, max, col.ColumnName.Trim()));
					}
					catch
					{
						;
					}
				}
			}

            // Add the custom added columns
            if (this.HPPoints != null)
            {
                // An empty point list leaves min at 99999 and max at -99999.
                double min = 99999, max = -99999;
                this.FindMinMaxValues(this.HPPoints, ref min, ref max);
                this.leftPanel.Controls.Add(this.CreateSideBarColumnEntry(min, max, "Virtual Dyno Horsepower"));
            }

            if (this.TQPoints != null)
            {
                double min = 99999, max = -99999;
                this.FindMinMaxValues(this.TQPoints, ref min, ref max);
                this.leftPanel.Controls.Add(this.CreateSideBarColumnEntry(min, max, "Virtual Dyno Torque"));
            }

			// The extra 18 px leaves room for the vertical scrollbar. Otherwise the splitter sits
			// 8 px past the first entry's width, so at least one entry must exist.
			if (this.leftPanel.VerticalScroll.Visible)
				this.splitContainer1.SplitterDistance += 18;
			else
				this.splitContainer1.SplitterDistance = this.leftPanel.Controls[0].Width + 8;
		}

		/// <summary>
		/// Creates a column entry in the sidebar for the given column.
		/// </summary>
		/// <param name="Min">The min value of the column.</param>
		/// <param name="Max">The max value of the column.</param>
		/// <param name="Name">The name of the column.</param>
		/// <returns>The populated column entry object.</returns>
		private cSidebarColumnEntry CreateSideBarColumnEntry(double Min, double Max, string Name)
		{
			cSidebarColumnEntry cs = new cSidebarColumnEntry();
			cs.MinValue = Min;
			cs.MaxValue = Max;
			cs.ColumnName = Name.Trim();
			cs.Name = Name.Trim();
			cs.IsSelected = false;
			cs.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			// Each channel is drawn from 20..253, since the upper bound is exclusive, so a curve
			// is never pure black or pure white.
			cs.DrawColor = Color.FromArgb(random.Next(20, 254), random.Next(20, 254), random.Next(20, 254));
			cs.ColumnChecked += new cSidebarColumnEntry.ColumnCheckedHandler(this.colentry_ColumnChecked);
			cs.ColumnColorChanged += new cSidebarColumnEntry.ColumnColorChangedHandler(this.colentry_ColumnColorChanged);
			return cs;
		}

		/// <summary>
		/// Clears any column values currently displayed in the sidebar.
		/// </summary>
		private void ClearColumnValues()
		{
			foreach (cSidebarColumnEntry x in this.leftPanel.Controls)
			{
				x.DisplayValue = "";
			}
		}

		/// <summary>
		/// Event handler for when a column's color changes.
		/// </summary>
		/// <param name="c">The column entry that was modified.</param>
		private void colentry_ColumnColorChanged(cSidebarColumnEntry c)
		{
			RefreshGraph();
		}

		/// <summary>
		/// Goes through the column data and finds the min and max values in the entire log file.
		/// </summary>
		/// <param name="ColumnName">The column name.</param>
		/// <param name="Min">Reference - returns the min value.</param>
		/// <param name="Max">Reference - returns the max value.</param>
		private void FindMinMaxValues(string ColumnName, ref double Min, ref double Max)
		{
			double tmp;
			foreach (DataRow row in this.RunData.Rows)
			{
				tmp = Convert.ToDouble(row[ColumnName].ToString());
				if (tmp < Min)
					Min = tmp;
				if (tmp > Max)
					Max = tmp;
			}
		}

        /// <summary>
        /// Finds the min/max of a data pointlist.
        /// </summary>
        /// <param name="plist"></param>
        /// <param name="Min"></param>
        /// <param name="Max"></param>
        private void FindMinMaxValues(PointPairList plist, ref double Min, ref double Max)
        {
            foreach (PointPair tmp in plist)
            {
                if (tmp.Y < Min)
                    Min = tmp.Y;
                if (tmp.Y > Max)
                    Max = tmp.Y;
            }
        }

		/// <summary>
		/// Event handler for when a column is checked.
		/// </summary>
		/// <param name="c">The column entry that was checked.</param>
		private void colentry_ColumnChecked(cSidebarColumnEntry c)
		{
			// Single-graph mode takes any number of columns, while multigraph caps at
			// MAX_GRAPHED_COLUMNS. An event for an entry already listed removes it.
			if (!GraphedColumns.Contains(c) && (this.singleGraphToolStripMenuItem.Checked || (this.multiGraphToolStripMenuItem.Checked && this.GraphedColumns.Count < MAX_GRAPHED_COLUMNS)))
			{
				this.GraphedColumns.Add(c);
			}
			else
			{
				if (this.GraphedColumns.Contains(c))
				{
					this.GraphedColumns.Remove(c);
				}
				else
				{
					// Over the cap, the tick is undone and the user is told why.
					if (this.GraphedColumns.Count >= MAX_GRAPHED_COLUMNS)
					{
						if (c.IsSelected)
						{
							c.IsSelected = false;
							MessageBox.Show("You have reached the maximum number of columns you can graph." + Environment.NewLine + "To graph another column please remove a column first.");
						}
					}
				}
			}

			RefreshGraph();
		}

		/// <summary>
		/// Event handler for when the x axis checkbox changes.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rbRPM_CheckedChanged(object sender, EventArgs e)
		{
            // Both radio buttons are wired to this handler, so one switch runs it twice: once as
            // one button unchecks and once as the other checks.
            try
            {
			    // The virtual horsepower and torque entries exist only when their point lists were
			    // given. Otherwise Find returns an empty array, the index throws, and the catch
			    // swallows it. They are shown only against RPM.
			    cSidebarColumnEntry hp = ((cSidebarColumnEntry)this.leftPanel.Controls.Find("Virtual Dyno Horsepower", true)[0]);
			    hp.Visible = this.rbRPM.Checked;

                cSidebarColumnEntry tq = ((cSidebarColumnEntry)this.leftPanel.Controls.Find("Virtual Dyno Torque", true)[0]);
                tq.Visible = this.rbRPM.Checked;
            }
            catch
            {
                ;
            }

			// The RPM entry is offered only when charting against time. Unlike the lookups above,
			// a missing RPM entry throws here.
			cSidebarColumnEntry rpm = ((cSidebarColumnEntry)this.leftPanel.Controls.Find(this.RPMColumnName, true)[0]);

			rpm.Visible = !this.rbRPM.Checked;

			this.leftPanel.Invalidate();
			this.leftPanel.Update();

			this.RefreshGraph();
		}

		/// <summary>
		/// Event handler for when the window gets resized, needed to manipulate the splitter bar.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void GraphOtherColumns_Resize(object sender, EventArgs e)
		{
			// As in PopulateColumnList, a visible scrollbar gets 18 px more.
			if (this.leftPanel.VerticalScroll.Visible)
				this.splitContainer1.SplitterDistance = this.leftPanel.Controls[0].Width + 8 + 18;
			else
				this.splitContainer1.SplitterDistance = this.leftPanel.Controls[0].Width + 8;
		}

		/// <summary>
		/// Event handler for when the show data points button is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnShowDataPoints_Click(object sender, EventArgs e)
		{
			this.btnShowDataPoints.Checked = !this.btnShowDataPoints.Checked;

			foreach (GraphPane pane in this.Graph.MasterPane.PaneList)
			{
				foreach (LineItem li in pane.CurveList)
				{
					// The Symbol is rebuilt with each curve's color so the markers match their
					// line.
					li.Symbol = new Symbol(this.btnShowDataPoints.Checked ? SymbolType.Circle : SymbolType.None, li.Color);
				}
			}

			// Point-value tooltips follow the marker toggle.
			this.Graph.IsShowPointValues = this.btnShowDataPoints.Checked;

			this.Graph.Refresh();
		}

		/// <summary>
		/// Event handler for when the copy to graph clipboard button is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnGraphToClipboard_Click(object sender, EventArgs e)
		{
			using (Bitmap img = new Bitmap(this.Graph.ClientRectangle.Width, this.Graph.ClientRectangle.Height))
			{
				this.Graph.DrawToBitmap(img, this.Graph.ClientRectangle);
				Clipboard.SetImage(img);
			}

            PopupMessage pm = new PopupMessage("Graph copied to clipboard.", 2);
            pm.Location = new Point((this.Width / 2) - (pm.Width / 2) + this.Location.X, (this.Height / 2) - (pm.Height / 2) + this.Location.Y);
            pm.Show();
		}

		/// <summary>
		/// Event handler for when the save to graph file button is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnGraphToFile_Click(object sender, EventArgs e)
		{
			try
			{
				using (Bitmap img = new Bitmap(this.Graph.ClientRectangle.Width, this.Graph.ClientRectangle.Height))
				{
					// The graph is rendered before the dialog opens, so the file shows it as it
					// was when clicked.
					this.Graph.DrawToBitmap(img, this.Graph.ClientRectangle);
					using (SaveFileDialog sfd = new SaveFileDialog())
					{
						sfd.Filter = "JPG|*.jpg|PNG|*.png|GIF|*.gif|BMP|*.bmp|TIF|*.tif";
						if (DialogResult.OK == sfd.ShowDialog())
						{
							ImageFormat imgFt = ImageFormat.Jpeg;
							// An unrecognized extension, such as one typed by hand, falls back to
							// JPEG.
							switch (Path.GetExtension(sfd.FileName).ToLower().TrimStart('.'))
							{
								case "jpg":
								default:
									imgFt = ImageFormat.Jpeg;
									break;

								case "gif":
									imgFt = ImageFormat.Gif;
									break;

								case "png":
									imgFt = ImageFormat.Png;
									break;

								case "bmp":
									imgFt = ImageFormat.Bmp;
									break;

								case "tif":
									imgFt = ImageFormat.Tiff;
									break;
							}

							img.Save(sfd.FileName, imgFt);

                            PopupMessage pm = new PopupMessage("Graph saved to file.", 2);
                            pm.Location = new Point((this.Width / 2) - (pm.Width / 2) + this.Location.X, (this.Height / 2) - (pm.Height / 2) + this.Location.Y);
                            pm.Show();
						}
					}
				}
			}
			catch (Exception ex)
			{
                PopupMessage pm = new PopupMessage("Failed saving graph as an image file." + Environment.NewLine + Environment.NewLine + ex.Message, 3);
                pm.Location = new Point((this.Width / 2) - (pm.Width / 2) + this.Location.X, (this.Height / 2) - (pm.Height / 2) + this.Location.Y);
                pm.Show();
			}
		}

		/// <summary>
		/// Event handler for when the print button is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItem_Print_Click(object sender, EventArgs e)
		{
			using (System.Windows.Forms.PrintDialog printDlg = new System.Windows.Forms.PrintDialog())
			{
				// The dialog edits the graph's own PrintDocument, so Print uses the printer chosen
				// there.
				printDlg.Document = this.Graph.PrintDocument;
				if (printDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					this.Graph.PrintDocument.Print();
                    PopupMessage pm = new PopupMessage("Graph printed to " + this.Graph.PrintDocument.PrinterSettings.PrinterName, 3);
                    pm.Location = new Point((this.Width / 2) - (pm.Width / 2) + this.Location.X, (this.Height / 2) - (pm.Height / 2) + this.Location.Y);
                    pm.Show();
				}
			}
		}

		/// <summary>
		/// Event handler for the page setup button clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItem_PageSetup_Click(object sender, EventArgs e)
		{
			this.Graph.DoPageSetup();
		}

		/// <summary>
		/// Event handler for the print preview button clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItem_PrintPreview_Click(object sender, EventArgs e)
		{
			using (PrintPreviewDialog ppd = new PrintPreviewDialog())
			{
				ppd.Document = this.Graph.PrintDocument;
				ppd.SetBounds(0, 0, 800, 600);
				ppd.UseAntiAlias = true;
				// Pop up the dialog
				ppd.ShowDialog();
			}
		}

		/// <summary>
		/// Unchecks all columns so that they're no longer graphed.
		/// </summary>
		private void UncheckAllItems()
		{
			foreach (cSidebarColumnEntry cs in this.GetSelectedColumns())
			{
				cs.IsSelected = false;
			}
		}

		/// <summary>
		/// Event handler for when the graph is zoomed in.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="oldState"></param>
		/// <param name="newState"></param>
		private void Graph_ZoomEvent(ZedGraphControl sender, ZoomState oldState, ZoomState newState)
		{
			// The cancel-zoom button stays visible while any pane is zoomed.
			this.btnCancelZoom.Visible = false;

			foreach (GraphPane pane in this.Graph.MasterPane.PaneList)
			{
				if (pane.IsZoomed)
				{
					this.btnCancelZoom.Visible = true;
					break;
				}
			}
		}

		/// <summary>
		/// Event handler for when the mouse moves over the graph: each graphed column shows its
		/// logged value at the X under the mouse, where the pane's vertical line is drawn.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Graph_MouseMove(object sender, MouseEventArgs e)
		{
			// Only over a pane's chart, where its axes give the mouse an X.
			GraphPane pane = this.Graph.MasterPane.FindPane(new PointF(e.X, e.Y));
			if (pane == null || !pane.Chart.Rect.Contains(e.X, e.Y))
			{
				return;
			}

			double x, y;
			pane.ReverseTransform(new PointF(e.X, e.Y), out x, out y);

			foreach (cSidebarColumnEntry cs in this.GetSelectedColumns())
			{
				// The plotted point nearest the mouse; its Z keeps the logged value.
				PointPair nearest = null;
				foreach (PointPair point in this.dicColumnGraphData[cs.ColumnName])
				{
					if (nearest == null || Math.Abs(point.X - x) < Math.Abs(nearest.X - x))
					{
						nearest = point;
					}
				}

				if (nearest != null)
				{
					cs.DisplayValue = nearest.Z.ToString();
				}
			}

			LineItem line = this.dicVerticalLines[pane];
			line.Clear();
			line.AddPoint(x, -1);
			line.AddPoint(x, 101);
			if (!pane.CurveList.Contains(line))
			{
				line.Label.IsVisible = false;
				line.Symbol.Type = SymbolType.None;
				pane.CurveList.Add(line);
			}

			this.lblPointData.Text = (this.rbRPM.Checked ? "RPM: " : "Time: ") + Math.Round(x, 2);
			this.Graph.Refresh();
		}

		/// <summary>
		/// Event handler for when the cancel zoom button is clicked.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancelZoom_Click(object sender, EventArgs e)
		{
			foreach (GraphPane pane in this.Graph.MasterPane.PaneList)
			{
				// Each pane keeps its own zoom stack, so each one is zoomed out separately.
				Graph.ZoomOutAll(pane);
			}
		}

		/// <summary>
		/// Event handler for when a single graph is selected.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void singleGraphToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.singleGraphToolStripMenuItem.Checked = true;
			this.multiGraphToolStripMenuItem.Checked = false;
			RefreshGraph();
		}

		/// <summary>
		/// Event handler for when a multigraph is selected.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void multiGraphToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Single-graph mode allows more than MAX_GRAPHED_COLUMNS, so every tick is cleared
			// before the capped multigraph takes over.
			UncheckAllItems();
			this.singleGraphToolStripMenuItem.Checked = false;
			this.multiGraphToolStripMenuItem.Checked = true;
			RefreshGraph();
		}

		#endregion
	}
}

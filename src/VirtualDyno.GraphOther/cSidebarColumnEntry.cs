/*
 * Shows one log column in the sidebar and reports changes through two events, each passing the
 * entry itself so one handler can serve many entries. ColumnChecked fires from the check box's
 * CheckedChanged. ColumnColorChanged fires from the DrawColor setter, which the swatch's click
 * handler also goes through after the colour dialog. Setting MinValue or MaxValue rewrites the
 * range label at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VirtualDyno.GraphOther
{
	/// <summary>
	/// One log column in the sidebar: a check box with the column's name that graphs it, the
	/// column's min and max, a swatch of the colour it is drawn in (a click picks another), and the
	/// value under the mouse.
	/// </summary>
	public class cSidebarColumnEntry : UserControl
	{
		public delegate void ColumnCheckedHandler(cSidebarColumnEntry c);
		public delegate void ColumnColorChangedHandler(cSidebarColumnEntry c);

		/// <summary>
		/// Raised whenever the check box is ticked or unticked, by a click or through IsSelected.
		/// </summary>
		public event ColumnCheckedHandler ColumnChecked;

		/// <summary>
		/// Raised whenever DrawColor changes, from the swatch's colour dialog or from code.
		/// </summary>
		public event ColumnColorChangedHandler ColumnColorChanged;

		private double _MinValue = 0;
		public double MinValue
		{
			get { return this._MinValue; }
			set
			{
				this._MinValue = value;
				this.ShowRange();
			}
		}

		private double _MaxValue = 0;
		public double MaxValue
		{
			get { return this._MaxValue; }
			set
			{
				this._MaxValue = value;
				this.ShowRange();
			}
		}

		public string ColumnName
		{
			get { return this.chkColumn.Text; }
			set { this.chkColumn.Text = value; }
		}

		public bool IsSelected
		{
			get { return this.chkColumn.Checked; }
			// A CheckBox raises CheckedChanged only on a real change, so setting the current state
			// fires no ColumnChecked.
			set { this.chkColumn.Checked = value; }
		}

		public string DisplayValue
		{
			get { return this.lblValue.Text; }
			set { this.lblValue.Text = value; }
		}

		public Color DrawColor
		{
			get { return this.pSwatch.BackColor; }
			set
			{
				// The comparison means that picking the same colour again, or assigning the
				// current one from code, raises no event.
				if (this.pSwatch.BackColor != value)
				{
					this.pSwatch.BackColor = value;
					if (this.ColumnColorChanged != null)
					{
						this.ColumnColorChanged(this);
					}
				}
			}
		}

		public cSidebarColumnEntry()
		{
			InitializeComponent();
		}

		private void ShowRange()
		{
			// Each double uses its default ToString, so the text follows the current culture and
			// has no fixed number of decimals.
			this.lblRange.Text = "Min: " + this.MinValue + "  Max: " + this.MaxValue;
		}

		private void chkColumn_CheckedChanged(object sender, EventArgs e)
		{
			if (this.ColumnChecked != null)
			{
				this.ColumnChecked(this);
			}
		}

		private void pSwatch_Click(object sender, EventArgs e)
		{
			using (ColorDialog cd = new ColorDialog())
			{
				cd.Color = this.DrawColor;
				// Only OK applies the colour; cancelling leaves DrawColor unchanged and raises
				// nothing.
				if (cd.ShowDialog() == DialogResult.OK)
				{
					this.DrawColor = cd.Color;
				}
			}
		}

		private void InitializeComponent()
		{
			this.chkColumn = new System.Windows.Forms.CheckBox();
			this.pSwatch = new System.Windows.Forms.Panel();
			this.lblRange = new System.Windows.Forms.Label();
			this.lblValue = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// chkColumn
			// 
			this.chkColumn.AutoEllipsis = true;
			this.chkColumn.Location = new System.Drawing.Point(3, 2);
			this.chkColumn.Name = "chkColumn";
			this.chkColumn.Size = new System.Drawing.Size(195, 18);
			this.chkColumn.TabIndex = 0;
			this.chkColumn.CheckedChanged += new System.EventHandler(this.chkColumn_CheckedChanged);
			// 
			// pSwatch
			// 
			this.pSwatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pSwatch.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pSwatch.Location = new System.Drawing.Point(204, 4);
			this.pSwatch.Name = "pSwatch";
			this.pSwatch.Size = new System.Drawing.Size(20, 14);
			this.pSwatch.TabIndex = 1;
			this.pSwatch.Click += new System.EventHandler(this.pSwatch_Click);
			// 
			// lblRange
			// 
			this.lblRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblRange.Location = new System.Drawing.Point(19, 21);
			this.lblRange.Name = "lblRange";
			this.lblRange.Size = new System.Drawing.Size(130, 13);
			this.lblRange.TabIndex = 2;
			// 
			// lblValue
			// 
			this.lblValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblValue.Location = new System.Drawing.Point(149, 21);
			this.lblValue.Name = "lblValue";
			this.lblValue.Size = new System.Drawing.Size(75, 13);
			this.lblValue.TabIndex = 3;
			this.lblValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cSidebarColumnEntry
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.chkColumn);
			this.Controls.Add(this.pSwatch);
			this.Controls.Add(this.lblRange);
			this.Controls.Add(this.lblValue);
			this.Name = "cSidebarColumnEntry";
			this.Size = new System.Drawing.Size(228, 37);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.CheckBox chkColumn;
		private System.Windows.Forms.Panel pSwatch;
		private System.Windows.Forms.Label lblRange;
		private System.Windows.Forms.Label lblValue;
	}
}

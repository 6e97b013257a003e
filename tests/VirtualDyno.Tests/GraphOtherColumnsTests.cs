/*
 * Drives the window that charts logged columns against RPM or time, built over a small three-row
 * log plus optional horsepower and torque lists of RPM and value. The log has one constant column,
 * one text column and a Time column. Tests tick sidebar entries, flip the axis radio button and
 * call the designer-wired handlers directly, then read back the ZedGraph curves, panes and labels.
 * Plotted Y values are the scaled ones, while each point's Z keeps the logged value, which the
 * mouse read-out and the multigraph panes both use. The extension class at the end reaches private
 * fields and handlers by reflection and flattens point lists for comparison.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VirtualDyno.Core;
using VirtualDyno.GraphOther;
using Xunit;
using ZedGraph;

namespace VirtualDyno.Tests
{
    public class GraphOtherColumnsTests
    {
        /// <summary>
        /// Every column is added as text, so the window parses the numbers itself. Note holds words
        /// and does not appear in the sidebar.
        /// </summary>
        private static GraphOtherColumns Open(PointPairList hp, PointPairList tq)
        {
            DataTable table = new DataTable();
            foreach (string column in new[] { "Time", "RPM", "TPS", "AFR", "Boost", "IAT", "Flat", "Knock", "Note" })
            {
                table.Columns.Add(column);
            }

            table.Rows.Add("1.0", "3000", "20", "11", "2", "85", "5", "0", "start");
            table.Rows.Add("1.5", "4000", "60", "13", "8", "88", "5", "1", "mid");
            table.Rows.Add("2.0", "5000", "100", "15", "14", "92", "5", "4", "end");

            GraphOtherColumns window = new GraphOtherColumns("log.csv", ref table, "RPM", "Time", "AFR", 3000, 5000, hp, tq);
            // Shown before returning, so the tests act on a live window with created controls.
            window.Show();
            return window;
        }

        private static cSidebarColumnEntry Entry(GraphOtherColumns window, string name)
        {
            // Sidebar entries are keyed by column name among the left panel's controls. The cast
            // fails if a key names a control of another type.
            return (cSidebarColumnEntry)window.GetPrivate<FlowLayoutPanel>("leftPanel").Controls[name];
        }

        private static CurveItem Curve(GraphOtherColumns window, string name)
        {
            // ZedGraph's name indexer on CurveList returns null for an absent curve, which the
            // unticking assertion relies on.
            return window.GetPrivate<ZedGraphControl>("Graph").GraphPane.CurveList[name];
        }

        private static PointPairList Points(double y1, double y2)
        {
            PointPairList list = new PointPairList();
            // Two points at the ends of the logged RPM range, 3000 and 5000, so the dyno curves
            // line up with the log rows.
            list.Add(3000, y1);
            list.Add(5000, y2);
            return list;
        }

        [Fact]
        public void SidebarListsNumericColumnsAndTheAxisChoosesWhichShow()
        {
            using (GraphOtherColumns window = Open(Points(100, 300), Points(200, 250)))
            {
                // The sidebar holds the logged columns except Time and the text column Note,
                // followed by the two dyno entries.
                Assert.Equal(new[] { "RPM", "TPS", "AFR", "Boost", "IAT", "Flat", "Knock", "Virtual Dyno Horsepower", "Virtual Dyno Torque" },
                    window.GetPrivate<FlowLayoutPanel>("leftPanel").Controls.Cast<cSidebarColumnEntry>().Select(c => c.ColumnName));
                // Each entry records its column's range from the log, here AFR 11 to 15.
                Assert.Equal(11, Entry(window, "AFR").MinValue);
                Assert.Equal(15, Entry(window, "AFR").MaxValue);
                // Against RPM, the RPM entry is hidden and the dyno entries show. Switching to
                // time reverses both.
                Assert.False(Entry(window, "RPM").Visible);
                Assert.True(Entry(window, "Virtual Dyno Torque").Visible);

                window.GetPrivate<RadioButton>("rbTime").Checked = true;

                Assert.True(Entry(window, "RPM").Visible);
                Assert.False(Entry(window, "Virtual Dyno Horsepower").Visible);
                Assert.False(Entry(window, "Virtual Dyno Torque").Visible);
            }
        }

        [Fact]
        public void TickedColumnsAreScaledByTheirRangeAndKeepTheLoggedValue()
        {
            using (GraphOtherColumns window = Open(Points(100, 300), null))
            {
                foreach (string name in new[] { "Flat", "Knock", "Boost", "IAT", "AFR", "TPS", "Virtual Dyno Horsepower" })
                {
                    Entry(window, name).IsSelected = true;
                }

                // Y holds the plotted, scaled value. Flat's constant 5 has no range and plots as
                // 1. AFR 11 to 15 and TPS 20 to 100 both map to 0, 50, 100, Boost 2 to 14 maps to
                // 0, 25, 50, Knock 0 to 4 maps to 0, 5, 20, and IAT is plotted as logged.
                Assert.Equal(new[] { 1.0, 1, 1 }, Curve(window, "Flat").Points.Ys());
                Assert.Equal(new[] { 0, 5, 20.0 }, Curve(window, "Knock").Points.Ys());
                Assert.Equal(new[] { 0, 25, 50.0 }, Curve(window, "Boost").Points.Ys());
                Assert.Equal(new[] { 85, 88, 92.0 }, Curve(window, "IAT").Points.Ys());
                Assert.Equal(new[] { 0, 50, 100.0 }, Curve(window, "AFR").Points.Ys());
                Assert.Equal(new[] { 0, 50, 100.0 }, Curve(window, "TPS").Points.Ys());
                // Whatever the scaling, Z keeps the logged value and X keeps each row's RPM.
                Assert.Equal(new[] { 11, 13, 15.0 }, Curve(window, "AFR").Points.Zs());
                Assert.Equal(new[] { 3000, 4000, 5000.0 }, Curve(window, "AFR").Points.Xs());
                // Horsepower 100 and 300 plots as 0 and 50, with the raw values kept in Z.
                Assert.Equal(new[] { 0, 50.0 }, Curve(window, "Virtual Dyno Horsepower").Points.Ys());
                Assert.Equal(new[] { 100, 300.0 }, Curve(window, "Virtual Dyno Horsepower").Points.Zs());

                // Unticking removes the curve with that name.
                Entry(window, "Flat").IsSelected = false;
                Assert.Null(Curve(window, "Flat"));
            }
        }

        [Fact]
        public void MultigraphGivesEachTickedColumnItsOwnFilledPane()
        {
            using (GraphOtherColumns window = Open(null, null))
            {
                Entry(window, "Boost").IsSelected = true;
                ZedGraphControl graph = window.GetPrivate<ZedGraphControl>("Graph");

                // Switching to multigraph unticks every entry and clears the single pane's curves.
                window.CallPrivate("multiGraphToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.False(Entry(window, "Boost").IsSelected);
                Assert.Empty(graph.GraphPane.CurveList);

                Entry(window, "Boost").IsSelected = true;
                Entry(window, "IAT").IsSelected = true;
                // Each ticked column then gets its own pane. The second point's Z in each is the
                // middle row's logged 8 and 88.
                Assert.Equal(2, graph.MasterPane.PaneList.Count);
                Assert.Equal(new[] { 8, 88.0 }, graph.MasterPane.PaneList.Select(p => p.CurveList[0].Points[1].Z));

                Entry(window, "Boost").IsSelected = false;
                Entry(window, "IAT").IsSelected = false;
                // Unticking the last entries leaves no curves in the pane that remains.
                Assert.Empty(graph.GraphPane.CurveList);
            }
        }

        [Fact]
        public void TimeLoggedAsTimeOfDayIsChartedInSeconds()
        {
            using (GraphOtherColumns window = Open(null, null))
            {
                // The Time cells are rewritten as clock times after construction and before the
                // time axis is chosen.
                window.RunData.Rows[0]["Time"] = "12:00:01";
                window.RunData.Rows[1]["Time"] = "12:00:01.5";
                window.RunData.Rows[2]["Time"] = "12:00:02";
                window.GetPrivate<RadioButton>("rbTime").Checked = true;
                Entry(window, "Boost").IsSelected = true;

                // Clock times become seconds since midnight, keeping fractions: 12:00:01 is 12 ×
                // 3600 + 1 = 43201.
                Assert.Equal(new[] { 43201, 43201.5, 43202 }, Curve(window, "Boost").Points.Xs());
            }
        }

        [Fact]
        public void ColourAndDataPointButtonRedrawTheCurves()
        {
            using (GraphOtherColumns window = Open(null, null))
            {
                Entry(window, "Boost").IsSelected = true;
                Entry(window, "IAT").IsSelected = true;

                Entry(window, "Boost").DrawColor = Color.Red;
                // Colours are compared as ARGB because Color equality also compares whether a
                // colour is named, so a named colour and the same value built from numbers are not
                // equal.
                Assert.Equal(Color.Red.ToArgb(), Curve(window, "Boost").Color.ToArgb());

                window.CallPrivate("btnShowDataPoints_Click", null, EventArgs.Empty);
                // The data-point button turns on circle symbols for every curve in the pane.
                Assert.All(window.GetPrivate<ZedGraphControl>("Graph").GraphPane.CurveList.Cast<LineItem>(), li => Assert.Equal(SymbolType.Circle, li.Symbol.Type));
            }
        }

        [Fact]
        public void MouseOverTheGraphShowsTheLoggedValuesAndPlacesTheLine()
        {
            using (GraphOtherColumns window = Open(null, null))
            {
                Entry(window, "Boost").IsSelected = true;
                Entry(window, "IAT").IsSelected = true;
                ZedGraphControl graph = window.GetPrivate<ZedGraphControl>("Graph");
                // Converts axis coordinates, RPM 3900 and Y 50, into the pixel position the mouse
                // event needs.
                PointF at = graph.GraphPane.GeneralTransform(3900, 50, CoordType.AxisXYScale);

                window.CallPrivate("Graph_MouseMove", graph, new MouseEventArgs(MouseButtons.None, 0, (int)at.X, (int)at.Y, 0));

                // At 3900 RPM, the read-out shows the logged values of the 4000 RPM row, and an
                // unticked column shows an empty string.
                Assert.Equal("8", Entry(window, "Boost").DisplayValue);
                Assert.Equal("88", Entry(window, "IAT").DisplayValue);
                Assert.Equal("", Entry(window, "AFR").DisplayValue);
                CurveItem line = graph.GraphPane.CurveList["VerticalLine"];
                // The marker is a two-point curve spanning -1 to 101 on Y at the cursor's X. The X
                // range allows for pixel rounding in the transform.
                Assert.Equal(new[] { -1, 101.0 }, line.Points.Ys());
                Assert.InRange(line.Points[0].X, 3880, 3920);
                // The label starts with the cursor's RPM, which lands in the 3800s or 3900s after
                // rounding.
                Assert.Matches(@"^RPM: 3[89]\d\d", window.GetPrivate<System.Windows.Forms.Label>("lblPointData").Text);
            }
        }

        [Fact]
        public void CancelZoomShowsOnlyWhileAPaneIsZoomed()
        {
            using (GraphOtherColumns window = Open(null, null))
            {
                ZedGraphControl graph = window.GetPrivate<ZedGraphControl>("Graph");
                ToolStripButton cancelZoom = window.GetPrivate<ToolStripButton>("btnCancelZoom");

                // A zoom state is pushed onto the pane's stack, and the zoom handler is then
                // called with null states.
                graph.GraphPane.ZoomStack.Push(graph.GraphPane, ZoomState.StateType.Zoom);
                window.CallPrivate("Graph_ZoomEvent", graph, null, null);
                Assert.True(cancelZoom.Visible);

                // After cancelling, the next zoom event hides the button again.
                window.CallPrivate("btnCancelZoom_Click", null, EventArgs.Empty);
                window.CallPrivate("Graph_ZoomEvent", graph, null, null);
                Assert.False(cancelZoom.Visible);
            }
        }

        [Fact]
        public void RoundedPanelCutsItsCorners()
        {
            using (RoundedPanel panel = new RoundedPanel())
            {
                // With radius 16 on an 87 by 46 panel, pixels in the top-left and bottom-right
                // corners fall outside the region, while the middle of the top edge and the centre
                // stay inside.
                panel.BorderRadius = 16;
                panel.Size = new Size(87, 46);

                Assert.False(panel.Region.IsVisible(1, 1));
                Assert.False(panel.Region.IsVisible(85, 44));
                Assert.True(panel.Region.IsVisible(43, 1));
                Assert.True(panel.Region.IsVisible(43, 23));
            }
        }

        [Fact]
        public void PopupMessageClosesItselfAfterItsSeconds()
        {
            PopupMessage pm = new PopupMessage("Graph copied to clipboard.", 1);
            pm.Show();
            // Pumps messages for up to five seconds so the popup's one-second close can run on
            // this thread, stopping as soon as the popup is disposed.
            DateTime until = DateTime.Now.AddSeconds(5);
            while (!pm.IsDisposed && DateTime.Now < until)
            {
                Application.DoEvents();
            }

            Assert.True(pm.IsDisposed);
        }
    }

    /// <summary>
    /// Reflection and point-list helpers shared by both test classes.
    /// </summary>
    internal static class TestExtensions
    {
        /// <summary>
        /// Reads a private field, as the dialogs' own handlers see it.
        /// </summary>
        public static T GetPrivate<T>(this object o, string name)
        {
            // Searches the runtime type's non-public instance fields, so private fields declared
            // on a base type are not found. A wrong name gives a null FieldInfo and a
            // NullReferenceException, and a wrong T gives an InvalidCastException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Calls a private method, such as an event handler the designer wires.
        /// </summary>
        public static void CallPrivate(this object o, string name, params object[] args)
        {
            // Arguments must match the handler's parameters. Exceptions thrown inside the handler
            // arrive wrapped in TargetInvocationException.
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        public static IEnumerable<double> Xs(this IPointList list)
        {
            // Projects the point list onto its X values so Assert.Equal can compare it with an
            // array. Ys and Zs do the same for Y and Z.
            return Enumerable.Range(0, list.Count).Select(i => list[i].X);
        }

        public static IEnumerable<double> Ys(this IPointList list)
        {
            return Enumerable.Range(0, list.Count).Select(i => list[i].Y);
        }

        public static IEnumerable<double> Zs(this IPointList list)
        {
            return Enumerable.Range(0, list.Count).Select(i => list[i].Z);
        }
    }
}

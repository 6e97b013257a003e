/*
 * Pins down the behaviour of the shared Statics helpers and the resource lookups with small
 * hand-built inputs whose expected outputs can be traced by hand. The areas covered are rounding,
 * image resizing and byte conversion, curve smoothing, data-table trimming of a logged run, RPM
 * windowing and the car tree. The car-tree test points the static base path at a temporary folder
 * and restores it afterwards. That shared static state is one reason parallel test runs are turned
 * off for the assembly.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using VirtualDyno.Core;
using VirtualDyno.Core.Resources;
using Xunit;
using ZedGraph;

// WinForms under Mono is driven from one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VirtualDyno.Tests
{
    public class StaticsTests
    {
        [Fact]
        public void RoundUpAndDownToAMultiple()
        {
            // A value already on a multiple stays put; a zero step yields 0 instead of dividing by
            // zero.
            Assert.Equal(100, Statics.RoundUp(100, 50));
            Assert.Equal(150, Statics.RoundUp(120, 50));
            Assert.Equal(0, Statics.RoundUp(120, 0));
            Assert.Equal(100, Statics.RoundDown(120, 50));
            // Rounding down goes toward negative infinity, so -120 becomes -100 rather than
            // -150... no: -120 becomes -100 only because the result is truncated toward zero, as
            // this assertion requires.
            Assert.Equal(-100, Statics.RoundDown(-120, 50));
            Assert.Equal(0, Statics.RoundDown(120, 0));
        }

        [Fact]
        public void CreateThumbnailFitsTheBox()
        {
            using (Bitmap wide = new Bitmap(1000, 500))
            using (Bitmap small = new Bitmap(100, 50))
            {
                // A 1000x500 image scaled into a 200x200 box keeps its 2:1 ratio, giving 200x100.
                // An image already smaller than the box keeps its size rather than being enlarged.
                Assert.Equal(new Size(200, 100), Statics.CreateThumbnail(wide, 200, 200).Size);
                Assert.Equal(new Size(100, 50), Statics.CreateThumbnail(small, 200, 200).Size);
            }

            Bitmap bad = new Bitmap(10, 10);
            bad.Dispose();
            // A disposed bitmap makes the thumbnail call return null instead of throwing.
            Assert.Null(Statics.CreateThumbnail(bad, 200, 200));
        }

        [Fact]
        public void ImageSurvivesBytesAndBack()
        {
            using (Bitmap bmp = new Bitmap(4, 3))
            {
                bmp.SetPixel(2, 1, Color.Red);
                byte[] bytes = Statics.imageToByteArray(bmp);
                // The bytes must start with the BMP signature, so the image is stored as a bitmap
                // file.
                Assert.Equal((byte)'B', bytes[0]);
                Assert.Equal((byte)'M', bytes[1]);

                Bitmap back = (Bitmap)Statics.byteArrayToImage(bytes);
                Assert.Equal(bmp.Size, back.Size);
                Assert.Equal(Color.Red.ToArgb(), back.GetPixel(2, 1).ToArgb());
            }
        }

        [Fact]
        public void ResizeImageInEachModeTurnsTheBoxToTheImage()
        {
            using (Bitmap tall = new Bitmap(600, 900))
            {
                using (Graphics g = Graphics.FromImage(tall))
                {
                    g.Clear(Color.Blue);
                }

                // A landscape 400x300 box becomes 300x400 for a portrait image.
                Assert.Equal(new Size(266, 400), Statics.ResizeImage(tall, 400, 300, Statics.ResizeMode.Normal).Size);
                // In Normal mode a 600x900 image fitted to 400 pixels of height is 600*400/900 =
                // 266.67 wide, truncated to 266. Stretch fills the swapped box exactly.
                Assert.Equal(new Size(300, 400), Statics.ResizeImage(tall, 400, 300, Statics.ResizeMode.Stretch).Size);

                Bitmap crop = (Bitmap)Statics.ResizeImage(tall, 400, 300, Statics.ResizeMode.Crop);
                Assert.Equal(new Size(300, 400), crop.Size);
                // Crop fills the whole box, so even a pixel near the left edge is opaque.
                Assert.Equal(255, crop.GetPixel(5, 200).A);

                Bitmap fill = (Bitmap)Statics.ResizeImage(tall, 400, 300, Statics.ResizeMode.Fill);
                Assert.Equal(new Size(300, 400), fill.Size);
                // Fill centres the 266-wide image in a 300-wide canvas, leaving transparent bands
                // about 17 pixels wide at each side.
                Assert.Equal(0, fill.GetPixel(0, 200).A);
                Assert.Equal(255, fill.GetPixel(150, 200).A);
            }
        }

        [Fact]
        public void SmoothListAverageAveragesNeighbours()
        {
            PointPairList list = new PointPairList();
            list.Add(1000.4, 10);
            list.Add(2000, 20);
            list.Add(3000, 61);

            // With one neighbour on each side, the middle Y is (10+20+61)/3 = 30.33, shown as
            // 30.3. The ends average only the neighbours they have: (10+20)/2 = 15 and (20+61)/2 =
            // 40.5. X is rounded as well, so 1000.4 becomes 1000.
            PointPairList smoothed = Statics.SmoothListAverage(list, 1, 1);

            Assert.Equal(new[] { 1000.0, 2000, 3000 }, smoothed.Select(p => p.X));
            Assert.Equal(new[] { 15.0, 30.3, 40.5 }, smoothed.Select(p => p.Y));
        }

        [Fact]
        public void SmoothListBezierRunsFromTheFirstToTheLastPoint()
        {
            // Far past the 170 points at which a binomial coefficient overflows a double.
            PointPairList list = new PointPairList();
            for (int i = 0; i < 400; i++)
            {
                // Y alternates between 100 and 120, so every smoothed point must stay within that
                // band.
                list.Add(2000 + i * 10, i % 2 == 0 ? 100 : 120);
            }

            PointPairList smoothed = Statics.SmoothListBezier(list, 3);

            // Four hundred input points give 200 output points, and the first and last land
            // exactly on the first input point and on the last X of 2000+399*10 = 5990.
            Assert.Equal(200, smoothed.Count);
            Assert.Equal(2000, smoothed[0].X, 6);
            Assert.Equal(100, smoothed[0].Y, 6);
            Assert.Equal(5990, smoothed[199].X, 6);
            Assert.Equal(120, smoothed[199].Y, 6);
            Assert.All(smoothed, p => Assert.InRange(p.Y, 100, 120));
            // A second argument of 1 yields an empty list.
            Assert.Empty(Statics.SmoothListBezier(list, 1));
        }

        /// <summary>
        /// Builds a run table whose Time, RPM and TPS cells are all strings, as they would be when
        /// read from a log.
        /// </summary>
        private static DataTable RunTable(params object[][] rows)
        {
            DataTable table = new DataTable();
            table.Columns.Add("Time");
            table.Columns.Add("RPM");
            table.Columns.Add("TPS");
            foreach (object[] row in rows)
            {
                table.Rows.Add(row);
            }

            return table;
        }

        [Theory]
        [InlineData(true, new[] { "3000", "3600" })]
        [InlineData(false, new[] { "3000", "3220", "3600" })]
        public void RPMTrimWindowDropsNearRowsAndLowThrottle(bool autoTrimByTPS, string[] rpmLeft)
        {
            DataTable table = RunTable(
                new object[] { "1.0", "3000", "80" },
                new object[] { "1.1", "3040", "80" },
                new object[] { "1.2", "3400", "50" },
                new object[] { "1.3", "3800", "80" });
            double tpsTrimValue = 0;
            double minRPM = 99999;
            double maxRPM = 0;

            // The 3040 row is within the 100 RPM step of 3000 and is dropped. The 3400 row at 50%
            // throttle survives only when trimming by TPS is off. Its RPM then becomes
            // (3040+3400)/2 = 3220, while the 3800 row becomes (3400+3800)/2 = 3600 in both cases.
            Statics.RPMTrimWindow_AutoTPSValue_SmoothTimeRPM(ref table, "RPM", "TPS", "Time", 100, ref tpsTrimValue, autoTrimByTPS, ref minRPM, ref maxRPM);

            Assert.Equal(76, tpsTrimValue);
            // The RPM range comes from the raw logged values, 3000 to 3800, not from the averaged
            // ones.
            Assert.Equal(3000, minRPM);
            Assert.Equal(3800, maxRPM);
            // A kept row takes the average RPM and time of itself and the logged row before it.
            Assert.Equal(rpmLeft, table.Rows.Cast<DataRow>().Select(r => r["RPM"].ToString()));
            // (1.2+1.3)/2 = 1.25.
            Assert.Equal(1.25, Convert.ToDouble(table.Rows[table.Rows.Count - 1]["Time"]), 6);
        }

        [Fact]
        public void TrimIncompleteRowsKeepsOnlyDataRows()
        {
            DataTable table = new DataTable();
            foreach (string column in new[] { "Time", "RPM", "TPS", "AFR", "Boost" })
            {
                table.Columns.Add(column);
            }

            // The title row and the units row have no numeric RPM, so they must be removed like
            // any incomplete row.
            table.Rows.Add("Logged with a wideband", "", "", "", "");
            table.Rows.Add("s", "rpm", "%", "afr", "psi");
            table.Rows.Add("1.0", "3000", "90", "12.5", "8");
            table.Rows.Add("1.1", "", "90", "12.5", "8");
            table.Rows.Add("1.2", "3200", "", "12.5", "8");
            table.Rows.Add("1.3", "3400", "90", "", "8");
            table.Rows.Add("1.4", "3600", "90", "12.5", " ");

            DataTable loose = table.Copy();
            // With Boost and AFR both checked, only the 1.0 row has every required cell filled. A
            // whitespace-only cell counts as empty.
            Statics.TrimIncompleteRows(table, "RPM", "TPS", "Time", "Boost", "AFR");
            // A null or blank column name is not checked, so the rows missing only AFR or Boost
            // survive. The rows missing RPM or TPS are still dropped.
            Statics.TrimIncompleteRows(loose, "RPM", "TPS", "Time", null, " ");

            Assert.Equal(new[] { "1.0" }, table.Rows.Cast<DataRow>().Select(r => r["Time"].ToString()));
            Assert.Equal(new[] { "1.0", "1.3", "1.4" }, loose.Rows.Cast<DataRow>().Select(r => r["Time"].ToString()));
        }

        [Fact]
        public void TrimByRPMWindowKeepsTheInclusiveWindowAndItsFigures()
        {
            PointPairList list = new PointPairList();
            list.Add(1000, 10);
            list.Add(2000, 50);
            list.Add(3000, 50);
            list.Add(4000, 20);
            list.Add(5000, 5);
            double minX = double.MaxValue, maxX = 0, minY = double.MaxValue, maxY = 0;
            double minGraph = double.MaxValue, maxGraph = 0, xAtMaxY = 0;

            // Both window bounds are inclusive, so the points at exactly 2000 and 4000 are kept.
            Statics.TrimByRPMWindow(ref list, 2000, 4000, ref minX, ref maxX, ref minY, ref maxY, ref minGraph, ref maxGraph, ref xAtMaxY);

            Assert.Equal(new[] { 2000.0, 3000, 4000 }, list.Select(p => p.X));
            // The Y figures and the graph limits come only from the kept points. With 50 at both
            // 2000 and 3000, the X at the peak is the first one, 2000.
            Assert.Equal(new[] { 2000.0, 4000, 20, 50, 20, 50, 2000 }, new[] { minX, maxX, minY, maxY, minGraph, maxGraph, xAtMaxY });
        }

        [Fact]
        public void PopulateCarDropdownBuildsMakeModelTrimTreeWithCustomBranch()
        {
            // A unique temporary folder keeps this test from touching real car files or other
            // runs.
            string folder = Path.Combine(Path.GetTempPath(), "vd-cars-" + Guid.NewGuid().ToString("N"));
            string oldBase = Statics.baseFilepath;
            try
            {
                Directory.CreateDirectory(Path.Combine(folder, "CustomCars", "Mine"));
                CopyShippedCars(folder);
                File.WriteAllText(Path.Combine(folder, "CustomCars", "Mine", "project.xml"),
                    "<CarDataset><CarParameters><CarMake>Mazda</CarMake><CarModel>Miata</CarModel><CarSubModel>Turbo</CarSubModel>" +
                    "<StartYear>1990</StartYear><EndYear>1997</EndYear><TransTypeManual>true</TransTypeManual></CarParameters></CarDataset>");
                // A truncated XML file in the custom folder must be skipped without breaking the
                // tree.
                File.WriteAllText(Path.Combine(folder, "CustomCars", "broken.xml"), "<CarDataset><CarParameters>");
                Statics.baseFilepath = folder;

                TreeNode[] nodes = Statics.PopulateCarDropdown();

                // The Custom branch is sorted in among the makes alphabetically.
                Assert.Equal(new[] { "Chevrolet", "Custom", "Ford", "Honda" }, nodes.Select(n => n.Text));
                TreeNode mustang = nodes[2].Nodes["Mustang"];
                Assert.Equal(new[] { "2005-2010 Mustang GT [Auto]", "2005-2010 Mustang GT [Manual]", "2011-2014 Mustang GT [Auto]", "2011-2014 Mustang GT [Manual]" },
                    mustang.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Each leaf node carries its car's DataRow in Tag, so the shipped data is
                // reachable from the tree.
                DataRow row = (DataRow)mustang.Nodes[1].Tag;
                Assert.Equal(3540, row["Weight"]);
                Assert.Equal("3.38,2.00,1.32,1.00,0.68", row["GearRatios"]);

                TreeNode custom = nodes[1].Nodes["Mazda"].Nodes["Miata"].Nodes[0];
                Assert.Equal("1990-1997 Miata Turbo [Manual]", custom.Text);

                CarDataset cars = new CarDataset();
                // Only the one readable custom file is counted; broken.xml is left out.
                Assert.Equal(1, Statics.ReadCarXMLs(Path.Combine(folder, "CustomCars"), ref cars));
            }
            finally
            {
                // Restoring the static path in finally keeps later tests from reading the deleted
                // folder.
                Statics.baseFilepath = oldBase;
                Directory.Delete(folder, true);
            }
        }

        internal static void CopyShippedCars(string folder)
        {
            Directory.CreateDirectory(Path.Combine(folder, "Cars"));
            // The shipped Cars.xml is expected next to the test binaries, under Cars.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cars", "Cars.xml"), Path.Combine(folder, "Cars", "Cars.xml"));
        }

        [Fact]
        public void ResourceStringsAreFound()
        {
            Assert.Equal("LBS", Abbreviations.Pounds);
            Assert.Equal("'C", Abbreviations.Celcius);
            Assert.EndsWith("Error: bad cell", String.Format(ErrorMessages.E111, "bad cell"));
            // Reads the Kilogram entry from the named resource set in the assembly that holds
            // AddProfile, to check that those resources are embedded under that name.
            Assert.Equal("KG", new ResourceManager("VirtualDyno.RunControl.Abbreviations", typeof(VirtualDyno.RunControl.AddProfile).Assembly).GetString("Kilogram"));
        }
    }
}

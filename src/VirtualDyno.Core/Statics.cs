using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ZedGraph;

namespace VirtualDyno.Core
{
    public class Statics
    {
        public Statics()
        {
        }

        public static string baseFilepath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Virtual Dyno");

        public static double RoundUp(double num, double multiple)
        {
            if (multiple == 0)
            {
                return 0;
            }

            var remainder = num % System.Math.Abs(multiple);
            // An exact multiple stays as it is: RoundUp(100, 50) gives 100 and RoundUp(120, 50)
            // gives 150. A multiple of 0 gives 0.
            return remainder == 0 ? num : num + multiple - remainder;
        }

        public static double RoundDown(double num, double multiple)
        {
            if (multiple == 0)
            {
                return 0;
            }

            var remainder = num % System.Math.Abs(multiple);
            // RoundDown(120, 50) gives 100. For negative num, C# % keeps the sign, so -120 gives
            // -100 (towards zero).
            return num - remainder;
        }

        //! width, height below are our thumbnail (bounding box) sizes - apply to all images we are trying to post for this record
        public static System.Drawing.Bitmap CreateThumbnail(System.Drawing.Image img, int lnWidth, int lnHeight)
        {
            //! create from our postimage variable
            try
            {
                using (System.Drawing.Bitmap sourceBitmap = new System.Drawing.Bitmap(img))
                {
                    decimal ratio;
                    int newWidth = 0;
                    int newHeight = 0;

                    // Only an image smaller on both axes is returned unscaled. Equal to the box on
                    // one side still goes through scaling.
                    if (sourceBitmap.Width < lnWidth && sourceBitmap.Height < lnHeight)
                    {
                        return new System.Drawing.Bitmap(sourceBitmap);
                    }

                    //decimals, not ints, ratio cutting off decimal percentage values causing images to be distorted / squished
                    //adding in a white fill in case resulting image is smaller than our LG / SM box
                    if (sourceBitmap.Width > sourceBitmap.Height)
                    {
                        // Example: 1000x500 into a 200x200 box gives ratio 0.2 and a 200x100
                        // result.
                        ratio = (decimal)lnWidth / sourceBitmap.Width;
                        newWidth = lnWidth;
                        newHeight = (int)(sourceBitmap.Height * ratio);
                    }
                    else
                    {
                        ratio = (decimal)lnHeight / sourceBitmap.Height;
                        newHeight = lnHeight;
                        newWidth = (int)(sourceBitmap.Width * ratio);
                    }

                    System.Drawing.Bitmap thumbnail = new System.Drawing.Bitmap(newWidth, newHeight);
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(thumbnail))
                    {
                        g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        // The white fill sits under any transparent pixels in the source.
                        g.FillRectangle(System.Drawing.Brushes.White, 0, 0, newWidth, newHeight);
                        g.DrawImage(sourceBitmap, 0, 0, newWidth, newHeight);
                    }

                    return thumbnail;
                }
            }
            catch
            {
                // Any failure, including a bad image or a zero-size result, gives null, so callers
                // must check it.
                return null;
            }
        }

        public static byte[] imageToByteArray(System.Drawing.Image imageIn)
        {
            using (var ms = new MemoryStream())
            {
                // Always saved as BMP, whatever the input format, so the byte array is
                // uncompressed.
                imageIn.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
                return ms.ToArray();
            }
        }

        public static System.Drawing.Image byteArrayToImage(byte[] byteArrayIn)
        {
            // The stream is left open on purpose. GDI+ needs the stream alive for the lifetime of
            // an Image loaded from it.
            var ms = new MemoryStream(byteArrayIn);
            return System.Drawing.Image.FromStream(ms);
        }

        public enum ResizeMode
        {
            Normal = 1,

            Stretch = 2,

            Crop = 3,       //Resizes the image as large as possible without pointless whitespace...

            Fill = 4
        }

        /// <summary>
        /// Target width and height are swapped to match the source orientation. A 400x300 target
        /// for a 600x800 image becomes 300x400.
        /// </summary>
        public static System.Drawing.Image ResizeImage(System.Drawing.Image image, int newWidth, int newHeight, ResizeMode resizeMode)
        {
            int width = image.Width;
            int height = image.Height;

            int resizedWidth = newWidth;
            int resizedHeight = newHeight;

            if (((width > height) && (resizedWidth < resizedHeight)) ||
                ((width < height) && (resizedWidth > resizedHeight)))
            {
                resizedWidth = newHeight;
                resizedHeight = newWidth;
            }

            float percentWidth = (float)resizedWidth / width;
            float percentHeight = (float)resizedHeight / height;

            float ratio = 0;

            // The default ratio is the smaller scale, which fits the whole image. A 600x800 source
            // into 300x400 gives 0.5.
            if (percentHeight < percentWidth)
                ratio = percentHeight;
            else
                ratio = percentWidth;

            switch (resizeMode)
            {
                case ResizeMode.Crop:

                    // Crop uses the larger scale so the target is fully covered, then centres it
                    // with negative offsets that cut off the overflow.
                    if (percentHeight > percentWidth)
                        ratio = percentHeight;
                    else
                        ratio = percentWidth;

                    int cropSourceWidth = (int)(width * ratio);
                    int cropSourceHeight = (int)(height * ratio);

                    System.Drawing.Bitmap cropBitmap = new System.Drawing.Bitmap(resizedWidth, resizedHeight);

                    int cropXOffset = 0;
                    int cropYOffset = 0;

                    if (cropSourceWidth > resizedWidth)
                    {
                        cropXOffset = -((cropSourceWidth - resizedWidth) / 2);
                    }
                    if (cropSourceHeight > resizedHeight)
                    {
                        cropYOffset = -((cropSourceHeight - resizedHeight) / 2);
                    }

                    using (System.Drawing.Graphics cropGraphics = System.Drawing.Graphics.FromImage(cropBitmap))
                    {
                        cropGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        cropGraphics.DrawImage(image, cropXOffset, cropYOffset, cropSourceWidth, cropSourceHeight);
                        return cropBitmap;
                    }
                case ResizeMode.Stretch:

                    System.Drawing.Bitmap stretchBitmap = new System.Drawing.Bitmap(resizedWidth, resizedHeight);
                    using (System.Drawing.Graphics stretchGraphics = System.Drawing.Graphics.FromImage(stretchBitmap))
                    {
                        stretchGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        stretchGraphics.DrawImage(image, 0, 0, resizedWidth, resizedHeight);
                        return stretchBitmap;
                    }
                case ResizeMode.Fill:

                    // Fill uses the smaller scale and centres the image. The margins stay
                    // transparent because nothing fills the background.
                    int fillSourceWidth = (int)(width * ratio);
                    int fillSourceHeight = (int)(height * ratio);

                    int fillXOffset = 0;
                    int fillYOffset = 0;

                    if (fillSourceWidth < resizedWidth)
                    {
                        fillXOffset = (resizedWidth - fillSourceWidth) / 2;
                    }
                    if (fillSourceHeight < resizedHeight)
                    {
                        fillYOffset = (resizedHeight - fillSourceHeight) / 2;
                    }

                    System.Drawing.Bitmap fillBitmap = new System.Drawing.Bitmap(resizedWidth, resizedHeight);
                    using (System.Drawing.Graphics fillGraphics = System.Drawing.Graphics.FromImage(fillBitmap))
                    {
                        fillGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        fillGraphics.DrawImage(image, fillXOffset, fillYOffset, fillSourceWidth, fillSourceHeight);
                        return fillBitmap;
                    }
                case ResizeMode.Normal:
                default:

                    // Normal returns a bitmap of the scaled size, which can be smaller than the
                    // requested box on one axis.
                    int sourceWidth = (int)(width * ratio);
                    int sourceHeight = (int)(height * ratio);

                    System.Drawing.Bitmap normalBitmap = new System.Drawing.Bitmap(sourceWidth, sourceHeight);
                    using (System.Drawing.Graphics normalGraphics = System.Drawing.Graphics.FromImage(normalBitmap))
                    {
                        normalGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        normalGraphics.DrawImage(image, 0, 0, sourceWidth, sourceHeight);
                    }

                    return normalBitmap;
            }
        }

        public static DialogResult Error(Exception ex)
        {
            return Error(ex, MessageBoxButtons.OK);
        }

        internal static DialogResult Error(Exception ex, MessageBoxButtons buttonTypes)
        {
            return MessageBox.Show(ex.Message + Environment.NewLine + Environment.NewLine + ex.StackTrace, "Error", buttonTypes, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        internal static double QuarterMileMPH(double HP, double Weight)
        {
            // A power-to-weight cube-root rule. 300 HP and 3000 lb give 224 * cbrt(0.1) ≈ 103.97
            // mph. HP and Weight must use the same units the constant assumes, and Weight must be
            // non-zero.
            return Math.Round(224.0 * Math.Pow(HP / Weight, 1.0 / 3.0), 2);
        }

        internal static double QuarterMileET(double HP, double Weight)
        {
            // The same rule inverted for elapsed time. 3000 lb / 300 HP gives 6.29 * cbrt(10) ≈
            // 13.55 s. HP of 0 gives infinity. The result is unrounded, unlike the MPH value.
            return 6.29 * Math.Pow(Weight / HP, 1.0 / 3.0);
        }

        /// <summary>
        /// Returns the version currently running
        /// </summary>
        public static string Version()
        {
            Version ver = Assembly.GetEntryAssembly().GetName().Version;

            // Only Major.Minor.Build; the revision number is dropped.
            return ver.Major.ToString() + "." +
                   ver.Minor.ToString() + "." +
                   ver.Build.ToString();
        }

        public static PointPairList SmoothListAverage(PointPairList list, int SmoothingFactor, int RoundDigits)
        {
            var workingList = new PointPairList();

            for (int smooth = 0; smooth < SmoothingFactor; smooth++)
            {
                for (int i = 0; i <= list.Count - 1; i++)
                {
                    if (i == 0)
                        //average of the first point and point 2 below
                        workingList.Add(list[i].X, (list[i].Y + list[i + 1].Y) / 2);
                    else if (i == list.Count - 1)
                        //average of the last point, and the value just before it above
                        workingList.Add(list[i].X, (list[i - 1].Y + list[i].Y) / 2);
                    else
                        workingList.Add(list[i].X, (list[i - 1].Y + list[i].Y + list[i + 1].Y) / 3);
                }

                //save our smoothed list as our new main for future smoothing uses, or return statements
                list = workingList.Clone();

                //clear our "working" array for the next smoothing process
                workingList.Clear();
            }
            // Rounding happens once after every pass has finished, so pass errors don't build up.
            // X is rounded to whole numbers (RPM) whatever RoundDigits is.
            foreach (var a in list)
            {
                a.X = Math.Round(a.X, 0);
                a.Y = Math.Round(a.Y, RoundDigits);
            }

            //return x smoothed arrays
            return list;
        }

        /// <summary>
        /// Bezier2D runs SmoothingFactor - 1 times into the same output list, with list.Count / 2
        /// as its second argument. A factor of 1 or less returns an empty list.
        /// </summary>
        public static PointPairList SmoothListBezier(PointPairList list, int SmoothingFactor)
        {
            var b = new BezierCurve();
            var smoothedList = new PointPairList();
            for (int i = 1; i < SmoothingFactor; i++)
            {
                b.Bezier2D(list, list.Count / 2, ref smoothedList); //all the main work is done here
            }
            return smoothedList;
        }

        /// <summary>
        /// First pass drops rows whose RPM is within RPMRangeToTrimTo of the last accepted RPM. It
        /// widens MinRPM/MaxRPM (the caller's starting values are kept as bounds) and averages RPM
        /// and time with the previous row. Second pass drops rows below 95% of the peak throttle
        /// seen.
        /// </summary>
        public static void RPMTrimWindow_AutoTPSValue_SmoothTimeRPM(ref DataTable table, string RPMColumn, string TPSColumn, string TimeColumn, int RPMRangeToTrimTo, ref double TPSTrimValue, bool AutoTrimByTPS, ref double MinRPM, ref double MaxRPM)
        {
            try
            {
                // Averaging must read the unmodified previous row. Writing into table while
                // reading from it would average already-averaged values.
                DataTable dt = table.Copy();

                Stack<DataRow> stack = new Stack<DataRow>();

                double rpmTracker = 0;
                double tpsTracker = 0;

                //this is done twice, because need to get the starting loc of tps values for eday rpm value, and can't know tps because only uses . fps max value until rpms are smoothed
                //first, remove rows hose RPM value should be shared, due to gps shortcomings
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    double rpmToCompare = 0;

                    try
                    {
                        double.TryParse(table.Rows[i][RPMColumn].ToString(), out rpmToCompare);
                    }
                    catch (FormatException fex)
                    {
                        Console.WriteLine("RPMTrimWindow_AutoTPSValue_SmoothTimeRPM: " + fex.Message);
                        stack.Push(table.Rows[i]);
                        continue;
                    }

                    // A 0 RPM (or an unparsable one, which TryParse leaves as 0) is skipped
                    // without being removed. It also doesn't move rpmTracker.
                    if (rpmToCompare == 0)
                    {
                        continue;
                    }
                    else
                    {
                        // if it's within our tolerance to an existing valid rpm value, other wise it's bogus and should be smoothed as well
                        if (Math.Abs((rpmToCompare - rpmTracker)) < RPMRangeToTrimTo)
                        {
                            //begin removing this line
                            stack.Push(table.Rows[i]);
                        }
                        else //if we are beond that tolerance
                        {
                            rpmTracker = rpmToCompare;

                            if (rpmToCompare < MinRPM)
                            {
                                MinRPM = rpmToCompare;
                            }

                            if (rpmToCompare > MaxRPM)
                            {
                                MaxRPM = rpmToCompare;
                            }

                            try
                            {
                                // tpsTracker only rises from rows that are kept, so the 95%
                                // threshold comes from the peak throttle among accepted rows.
                                if (table.Columns.Contains(TPSColumn) && Convert.ToDouble(table.Rows[i][TPSColumn]) > tpsTracker)
                                {
                                    tpsTracker = Convert.ToDouble(table.Rows[i][TPSColumn]);
                                }
                            }
                            catch
                            {
                                stack.Push(table.Rows[i]);
                                continue;
                            }

                            try
                            {
                                if (i != 0)
                                {
                                    try
                                    {
                                        table.Rows[i][RPMColumn] = Math.Round((Convert.ToDouble(dt.Rows[i - 1][RPMColumn]) + Convert.ToDouble(dt.Rows[i][RPMColumn])) / 2);
                                    }
                                    catch
                                    {
                                        stack.Push(table.Rows[i]);
                                        continue;
                                    }

                                    // Colons are stripped so "12:34.5" parses as 1234.5. The
                                    // averaged time is only comparable when all rows share that
                                    // format.
                                    table.Rows[i][TimeColumn] = (Convert.ToDouble(dt.Rows[i - 1][TimeColumn].ToString().Replace(":", "").Trim()) + Convert.ToDouble(dt.Rows[i][TimeColumn].ToString().Replace(":", "").Trim())) / 2;
                                }
                                else
                                {
                                    table.Rows[i][TimeColumn] = Convert.ToDouble(dt.Rows[i][TimeColumn].ToString().Replace(":", "").Trim());
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }

                dt.Dispose();

                //do the actual delete, doing in loop above causes crash, as it re-enumerates the list, shrinking it's size as we iterate through it
                while (stack.Count > 0)
                {
                    table.Rows.Remove(stack.Pop());
                }

                // Peak throttle 80 gives a threshold of 76. Rows below it are cut only when
                // AutoTrimByTPS is set.
                TPSTrimValue = Math.Round(tpsTracker * .95, 3);

                //set the users time window to the auto calculated throttle position based on rpm values
                for (int j = 0; j < table.Rows.Count; j++)
                {
                    double tpsToCompare = 0;

                    // Rows whose TPS doesn't parse are removed even when AutoTrimByTPS is false. A
                    // missing TPSColumn makes the indexer throw, which is reported through E111.
                    if (!double.TryParse(table.Rows[j][TPSColumn].ToString(), out tpsToCompare))
                    {
                        stack.Push(table.Rows[j]);
                    }
                    else if (AutoTrimByTPS && tpsToCompare < TPSTrimValue)
                    {
                        stack.Push(table.Rows[j]);
                    }
                }

                //do the actual delete, doing in loop above causes crash, as it re enumerates the list, shrinking it's size as we iterate through it
                while (stack.Count > 0)
                {
                    table.Rows.Remove(stack.Pop());
                }
            }
            catch (Exception ex)
            {
                // Failures are shown to the user rather than thrown. The table can be left with
                // only the first pass applied.
                Error(new Exception(String.Format(VirtualDyno.Core.Resources.ErrorMessages.E111, ex.Message)));
            }
        }

        /// <summary>
        /// Removes header or comment rows and rows with blanks in any configured column. AFR and
        /// boost are only checked when their column name is non-null and non-blank.
        /// </summary>
        public static void TrimIncompleteRows(DataTable table, string RPMColumn, string TPSColumn, string TimeColumn, string BoostColumn, string AFRColumn)
        {
            Stack<int> rowsToRemove = new Stack<int>();

            for (int r = 0; r < table.Rows.Count; r++)
            {
                // remove any non-data rows (generally log information at the top of the datalog)
                try
                {
                    if (!string.IsNullOrEmpty(table.Rows[r][0].ToString().Trim()))
                    {
                        Convert.ToInt32(table.Rows[r][0].ToString().Trim().Substring(0, 1));
                    }
                }
                catch
                {
                    rowsToRemove.Push(r);
                    continue;
                }


                //remove any empty, unusable rows
                if (string.IsNullOrEmpty(table.Rows[r][RPMColumn].ToString().Trim()) || string.IsNullOrEmpty(table.Rows[r][TimeColumn].ToString().Trim()))
                {
                    rowsToRemove.Push(r);
                }
                else if (!string.IsNullOrEmpty(TPSColumn.Trim()) && string.IsNullOrEmpty(table.Rows[r][TPSColumn].ToString().Trim()))
                {
                    // TPS is optional - we can work without it if we smooth
                    rowsToRemove.Push(r);
                }
                else if ((AFRColumn != null && !string.IsNullOrEmpty(AFRColumn.Trim()) && string.IsNullOrEmpty(table.Rows[r][AFRColumn].ToString().Trim())) ||
                         (BoostColumn != null && !string.IsNullOrEmpty(BoostColumn.Trim()) && string.IsNullOrEmpty(table.Rows[r][BoostColumn].ToString().Trim())))
                {
                    //these values are technically optional, we can calculate without maybe as not much changes while in the window
                    rowsToRemove.Push(r);
                }
            }

            // Indices are popped highest first, so RemoveAt never shifts a row that is still
            // waiting to be removed.
            while (rowsToRemove.Count > 0)
            {
                table.Rows.RemoveAt(rowsToRemove.Pop());
            }
        }

        /// <summary>
        /// Removes points outside [MinRPMRange, MaxRPMRange], with both ends inclusive. The ref
        /// bounds only grow from the values the caller passes in, so callers seed them, for example
        /// Min at MaxValue. XatMaxY only moves on a strictly greater Y, so ties keep the lowest
        /// RPM.
        /// </summary>
        public static void TrimByRPMWindow(ref PointPairList listToTrim, double MinRPMRange, double MaxRPMRange, ref double MinX, ref double MaxX, ref double MinY, ref double MaxY, ref double MinGraphValue, ref double MaxGraphValue, ref double XatMaxY)
        {
            Stack<int> rowsToRemove = new Stack<int>();
            for (int i = 0; i < listToTrim.Count; i++)
            {
                if (listToTrim[i].X < MinRPMRange || listToTrim[i].X > MaxRPMRange)
                {
                    rowsToRemove.Push(i);
                }
                else
                {
                    // determine the maximum and minimum RPM found in our datasource
                    MaxX = Math.Max(listToTrim[i].X, MaxX);
                    MinX = Math.Min(listToTrim[i].X, MinX);

                    // determine the maximum and minimum TORQUE (Y) values with our data source
                    if (listToTrim[i].Y > MaxY)
                    {
                        MaxY = listToTrim[i].Y;
                        XatMaxY = listToTrim[i].X;
                    }

                    MinY = Math.Min(listToTrim[i].Y, MinY);

                    // determine the maximum and minimum GRAPH values for this data range
                    MaxGraphValue = Math.Max(MaxGraphValue, MaxY);
                    MinGraphValue = Math.Min(MinGraphValue, MinY);
                }
            }

            while (rowsToRemove.Count > 0)
            {
                // Highest index first, so the earlier indices stay valid.
                listToTrim.RemoveAt(rowsToRemove.Pop());
            }
        }

        /// <summary>
        /// Builds make &gt; model &gt; trim nodes from the XML files, plus a "Custom" branch when
        /// custom files exist. Errors are thrown as E401 or E402 wrapping the cause.
        /// </summary>
        public static TreeNode[] PopulateCarDropdown()
        {
            var TreeCars = new TreeView();
            try
            {
                if (TreeCars.Nodes.Count > 0)
                {
                    return null;
                }

                TreeCars.Nodes.Clear();
                CarDataset dsCars = new CarDataset();

                try
                {
                    //If we moved it, prioritize that path
                    if (Directory.Exists(Path.Combine(Statics.baseFilepath, "Cars")))
                    {
                        ReadCarXMLs(Path.Combine(Statics.baseFilepath, "Cars"), ref dsCars);
                    }
                    else
                    {
                        // default to the Cars folder installed beside the program
                        ReadCarXMLs(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Cars"), ref dsCars);
                    }
                }
                catch (Exception ex)
                {
                    // Without car data the tree comes out empty, so the user is told why.
                    Error(ex);
                }

                DataView dvCars = dsCars.DefaultViewManager.CreateDataView(dsCars.Tables["CarParameters"]);
                dvCars.Sort = "CarModel asc";

                // An empty filter selects all rows, sorted by make. Models under each make follow
                // the view's model sort.
                DataRow[] drCarMakes = dvCars.ToTable().Select("", "CarMake asc");

                foreach (DataRow drow in drCarMakes)
                {
                    //grab submodel's for this selected model to load into tree
                    if (!TreeCars.Nodes.ContainsKey(drow["CarMake"].ToString()))
                    {
                        TreeCars.Nodes.Add(drow["CarMake"].ToString(), drow["CarMake"].ToString());
                    }

                    if (!TreeCars.Nodes[drow["CarMake"].ToString()].Nodes.ContainsKey(drow["CarModel"].ToString()))
                    {
                        TreeCars.Nodes[drow["CarMake"].ToString()].Nodes.Add(drow["CarModel"].ToString(), drow["CarModel"].ToString());
                    }

                    // Add the Trim + Transmission Type for those Models
                    TreeNode tNode = new TreeNode(drow["StartYear"].ToString() + "-" + drow["EndYear"].ToString() + " " + drow["CarModel"].ToString() + " " + drow["CarSubModel"].ToString() + " [" + ((bool)drow["TransTypeManual"] ? "Manual" : "Auto") + "]");
                    tNode.Tag = drow;

                    TreeCars.Nodes[drow["CarMake"].ToString()].Nodes[drow["CarModel"].ToString()].Nodes.Add(tNode);
                }

                TreeCars.Sort();
            }
            catch (Exception ex)
            {
                // too many variables to pass out for this one off case
                throw new Exception("E401", ex);
            }

            try
            {
                // Populate Custom Car Settings
                CarDataset dsCarsCustom = new CarDataset();
                int recordcount = 0;

                try
                {
                    //If we moved it, prioritize that path
                    if (Directory.Exists(Path.Combine(Statics.baseFilepath, "CustomCars")))
                    {
                        recordcount = ReadCarXMLs(Path.Combine(Statics.baseFilepath, "CustomCars"), ref dsCarsCustom);
                    }
                    else
                    {
                        // default to the CustomCars folder installed beside the program
                        recordcount = ReadCarXMLs(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CustomCars"), ref dsCarsCustom);
                    }
                }
                catch
                {
                }

                DataView dvCarsCustom = dsCarsCustom.DefaultViewManager.CreateDataView(dsCarsCustom.Tables["CarParameters"]);
                dvCarsCustom.Sort = "CarModel asc";

                // The Custom branch is only added when at least one custom row was read.
                if (recordcount > 0)
                {
                    // Add Make of Car
                    DataRow[] drCarMakes = dvCarsCustom.ToTable().Select("", "CarMake asc");

                    TreeNode tNodeParent = new TreeNode("Custom");
                    foreach (DataRow drow in drCarMakes)
                    {
                        //grab submodel's for this selected model to load into tree
                        if (!tNodeParent.Nodes.ContainsKey(drow["CarMake"].ToString()))
                        {
                            tNodeParent.Nodes.Add(drow["CarMake"].ToString(), drow["CarMake"].ToString());
                        }

                        if (!tNodeParent.Nodes[drow["CarMake"].ToString()].Nodes.ContainsKey(drow["CarModel"].ToString()))
                        {
                            tNodeParent.Nodes[drow["CarMake"].ToString()].Nodes.Add(drow["CarModel"].ToString(), drow["CarModel"].ToString());
                        }

                        // Add the Trim + Transmission Type for those Models
                        TreeNode tNode = new TreeNode(drow["StartYear"].ToString() + "-" + drow["EndYear"].ToString() + " " + drow["CarModel"].ToString() + " " + drow["CarSubModel"].ToString() + " [" + ((bool)drow["TransTypeManual"] ? "Manual" : "Auto") + "]");
                        tNode.Tag = drow;

                        tNodeParent.Nodes[drow["CarMake"].ToString()].Nodes[drow["CarModel"].ToString()].Nodes.Add(tNode);
                    }

                    TreeCars.Nodes.Add(tNodeParent);
                    TreeCars.Sort();
                }
            }
            catch (Exception ex)
            {
                // too many variables to pass out for this one off case
                throw new Exception("E402", ex);
            }

            //clear the list and use our new one
            TreeNode[] CopyOfNodes = new TreeNode[TreeCars.Nodes.Count];
            TreeCars.Nodes.CopyTo(CopyOfNodes, 0);
            TreeCars.Nodes.Clear();

            return CopyOfNodes;
        }

        /// <summary>
        /// Recurses depth-first through subfolders, then merges every *.xml file. Files that fail
        /// to read or merge are skipped. The return value is the total rows in the first table of
        /// cds, counting rows merged before this call.
        /// </summary>
        public static int ReadCarXMLs(string Directory, ref CarDataset cds)
        {
            //get the mainDirectory
            DirectoryInfo mainDirectory = new DirectoryInfo(Directory);

            //Go through each subdirectory in your mainDirectory.  
            //(check for more sub-directories recursively)
            foreach (DirectoryInfo subDirectory in mainDirectory.GetDirectories())
            {
                ReadCarXMLs(subDirectory.FullName, ref cds);
            }
            //Go through each file in your mainDirectory
            foreach (FileInfo fi in mainDirectory.GetFiles("*.xml"))
            {
                using (CarDataset tmpCars = new CarDataset())
                {
                    try
                    {
                        tmpCars.ReadXml(fi.FullName);
                        cds.Merge(tmpCars);
                    }
                    catch
                    {
                    }
                }
            }

            return cds.Tables[0].Rows.Count;
        }
    }
}

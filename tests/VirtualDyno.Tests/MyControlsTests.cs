/*
 * Exercises two custom WinForms controls by driving them the way a user or Windows would and
 * checking the visible result. The combo test hosts the control on a shown form and fills its
 * tree. It then opens and closes the drop-down through the public calls, the reflected
 * notification and disposal. The label test renders the control into a bitmap at two angles and
 * compares the bounding box of its dark pixels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MyControls;
using Xunit;

namespace VirtualDyno.Tests
{
    public class MyControlsTests
    {
        [Fact]
        public void TreeViewComboOpensItsTreeBelowItselfAndClosesIt()
        {
            // The form is shown so the combo has a window handle, which PointToScreen and the
            // handle-based message below depend on.
            using (Form form = new Form())
            {
                MyTreeViewCombo combo = new MyTreeViewCombo();
                combo.Width = 120;
                form.Controls.Add(combo);
                form.Show();
                combo.TreeView.Nodes.Add("Chevrolet");
                combo.TreeView.Nodes.Add("Honda");
                TreeNode ford = combo.TreeView.Nodes.Add("Ford");
                for (int i = 0; i < 4; i++)
                {
                    ford.Nodes.Add("Mustang " + i);
                }

                // Expanding Ford makes 7 rows visible: 3 makes plus 4 models, which the height
                // check below counts on.
                ford.Expand();

                combo.ShowDropDown();
                // Fetches the combo's drop-down by the name dropDown so its visibility and
                // position can be checked directly.
                ToolStripDropDown dropDown = combo.GetPrivate<ToolStripDropDown>("dropDown");
                Assert.True(dropDown.Visible);
                // The drop-down must sit exactly at the combo's bottom-left corner in screen
                // coordinates.
                Assert.Equal(combo.PointToScreen(new Point(0, combo.Height)), dropDown.Location);
                Assert.Equal(7 * combo.TreeView.ItemHeight, combo.TreeView.Height);
                // The tree may be slightly narrower than the combo's 120 pixels, but by no more
                // than 2.
                Assert.True(combo.TreeView.Width >= 118);

                combo.HideDropDown();
                Assert.False(dropDown.Visible);

                // The reflected CBN_DROPDOWN notification that Windows sends when the arrow is clicked.
                Message m = Message.Create(combo.Handle, 0x400 + 0x1C00 + 0x111, (IntPtr)(7 << 16), IntPtr.Zero);
                combo.CallPrivate("WndProc", m);
                Assert.True(dropDown.Visible);

                // After disposal the field is expected to be cleared, and the show and hide calls
                // must then do nothing rather than throw.
                combo.Dispose();
                Assert.Null(combo.GetPrivate<ToolStripDropDown>("dropDown"));
                combo.ShowDropDown();
                combo.HideDropDown();
            }
        }

        [Fact]
        public void VerticalLabelDrawsItsTextTurned()
        {
            Assert.True(InkSize(90).Height > InkSize(90).Width * 2);
            Assert.True(InkSize(0).Width > InkSize(0).Height * 2);
        }

        /// <summary>
        /// Finds the extent of the text by scanning every pixel for a red channel below 128, which
        /// on the white background means ink. If nothing is drawn, right stays -1 and left stays
        /// 120, giving a negative width that fails both assertions.
        /// </summary>
        private static Size InkSize(int angle)
        {
            using (VerticalLabel label = new VerticalLabel())
            using (Bitmap bmp = new Bitmap(120, 120))
            {
                label.Size = bmp.Size;
                label.BackColor = Color.White;
                label.ForeColor = Color.Black;
                label.RotateAngle = angle;
                label.NewText = "VIRTUAL DYNO";
                label.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));

                int left = bmp.Width, top = bmp.Height, right = -1, bottom = -1;
                for (int x = 0; x < bmp.Width; x++)
                {
                    for (int y = 0; y < bmp.Height; y++)
                    {
                        // Black text and any dark antialiased edge pass this threshold, while the
                        // white background never does.
                        if (bmp.GetPixel(x, y).R < 128)
                        {
                            left = Math.Min(left, x);
                            right = Math.Max(right, x);
                            top = Math.Min(top, y);
                            bottom = Math.Max(bottom, y);
                        }
                    }
                }

                return new Size(right - left + 1, bottom - top + 1);
            }
        }
    }
}

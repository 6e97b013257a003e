/*
 * Exercises the profile dialog and the car picker inside it by reaching their private controls and
 * handlers through reflection, using the extension methods defined with the graph tests. Each
 * dialog test builds AddProfile on the car list beside the test binaries and picks a trim node
 * from the picker's tree. It then fills the public properties and fires the add-button handler,
 * catching the submitted row through the Submitted event. The assertions cover the year list, the
 * conversion of weights between units, the order of the row's columns and when the dialog closes
 * itself.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MyControls;
using VirtualDyno.Core;
using VirtualDyno.RunControl;
using Xunit;

namespace VirtualDyno.Tests
{
    public class AddProfileTests
    {
        /// <summary>
        /// Opens the dialog as the example does, on the car list built beside the tests.
        /// </summary>
        private static AddProfile Open(bool metric)
        {
            // The static path is set before the dialog is built. The last test constructs
            // cRunControl with no path argument and it still lists makes, so the picker reads this
            // static during construction.
            Statics.baseFilepath = AppDomain.CurrentDomain.BaseDirectory;
            AddProfile dialog = new AddProfile(Statics.baseFilepath);
            dialog.IsMetric = metric;
            return dialog;
        }

        private static TreeNode Trim(cRunControl runControl, string make, string model, string text)
        {
            // Walks the picker's tree by node key, make then model, and takes the one trim whose
            // text matches. Single throws if that text is missing or repeated, so a changed car
            // list fails here rather than selecting the wrong car.
            return runControl.GetPrivate<MyTreeViewCombo>("cbCar").TreeView.Nodes[make].Nodes[model].Nodes.Cast<TreeNode>().Single(n => n.Text == text);
        }

        private static CarProfile.CarProfileRow Save(AddProfile dialog)
        {
            // Stays null when the handler raises no Submitted event, which is how the tests detect
            // a refused save.
            CarProfile.CarProfileRow saved = null;
            dialog.Submitted += delegate(object sender, OnAddProfileSubmitEventArgs e) { saved = e.Row; };
            dialog.CallPrivate("btnAddProfile_Click", null, EventArgs.Empty);
            return saved;
        }

        [Fact]
        public void NewProfileWithACarAndYearIsSubmitted()
        {
            using (AddProfile dialog = Open(false))
            {
                cRunControl runControl = dialog.GetPrivate<cRunControl>("runControl1");
                ComboBox years = dialog.GetPrivate<ComboBox>("cbCarYear");
                // Before a car is chosen, the year list runs from the current year down to 1970,
                // newest first.
                Assert.Equal(DateTime.Now.Year, years.Items[0]);
                Assert.Equal(1970, years.Items[years.Items.Count - 1]);

                runControl.SelectByNode(Trim(runControl, "Ford", "Mustang", "2011-2014 Mustang GT [Manual]"));
                // Picking the 2011-2014 trim narrows the list to that range, still newest first.
                Assert.Equal(new object[] { 2014, 2013, 2012, 2011 }, years.Items.Cast<object>());
                years.SelectedItem = 2012;
                dialog.ProfileName = "Track day";
                dialog.OccupantWeight = 180;
                dialog.Gear = 3;

                CarProfile.CarProfileRow row = Save(dialog);

                // Column order of the saved row: id (0 for a new profile), name, make, model,
                // sub-model, year, manual flag, weight, occupant weight, tire height, final drive,
                // gear, drag coefficient, frontal area. The car values come from the chosen trim
                // and the rest from the properties set above.
                Assert.Equal(new object[] { 0, "Track day", "Ford", "Mustang", "GT", 2012, true, 3605, 180, 26.6, 3.31, 3, 0.35, 23.0 }, row.ItemArray);
                Assert.Equal(1.69, dialog.GearRatio);
            }
        }

        [Fact]
        public void MetricWeightsAreSavedInPoundsAndNoYearSubmitsNothing()
        {
            using (AddProfile dialog = Open(true))
            {
                cRunControl runControl = dialog.GetPrivate<cRunControl>("runControl1");
                runControl.SelectByNode(Trim(runControl, "Honda", "Civic", "2006-2011 Civic Si [Manual]"));
                // With IsMetric set, the weight box shows the trim's weight already converted to
                // metric.
                Assert.Equal(1308, dialog.Weight);
                // No year is selected yet, so the click submits nothing and the dialog stays open.
                Assert.Null(Save(dialog));
                Assert.False(dialog.IsDisposed);

                dialog.GetPrivate<ComboBox>("cbCarYear").SelectedIndex = 0;
                dialog.Weight = 75;
                dialog.OccupantWeight = 75;
                CarProfile.CarProfileRow row = Save(dialog);

                // 75 entered in metric comes back as 165 in the row, so rows hold pounds. These
                // numbers agree with about 2.2 pounds per kilogram.
                Assert.Equal(165, row.Weight);
                Assert.Equal(165, row.OccupantWeight);
            }
        }

        [Fact]
        public void SavedProfileIsShownAgain()
        {
            CarProfile.CarProfileRow row = (CarProfile.CarProfileRow)new CarProfile().Tables[0].NewRow();
            row.ProfileId = 7;
            row.ProfileName = "Daily";
            row.CarMake = "Ford";
            row.CarModel = "Mustang";
            row.CarSubModel = "GT";
            row.CarYear = 2008;
            row.CarTransTypeManual = false;
            row.Weight = 167;
            row.OccupantWeight = 330;
            row.TireHeight = 27.1;
            row.FinalGearRatio = 3.73;
            row.Gear = 4;
            row.DragCoefficient = 0.4;
            row.FrontalArea = 24;

            using (AddProfile dialog = Open(true))
            {
                dialog.PopulateFromProfileRow(row);

                cRunControl runControl = dialog.GetPrivate<cRunControl>("runControl1");
                // The row's model, sub-model and manual flag are matched back to a trim node, here
                // the automatic one.
                Assert.Equal("Mustang GT [Auto]", runControl.GetPrivate<MyTreeViewCombo>("cbCar").Text);
                Assert.Equal(new object[] { "Ford", "Mustang", "GT", false }, new object[] { runControl.CarMake, runControl.CarModel, runControl.CarSubModel, runControl.CarTransTypeManual });
                ComboBox years = dialog.GetPrivate<ComboBox>("cbCarYear");
                // The year list becomes the matched trim's range, 2010 down to 2005, with the
                // row's year selected.
                Assert.Equal(new object[] { 2010, 2009, 2008, 2007, 2006, 2005 }, years.Items.Cast<object>());
                Assert.Equal(2008, years.SelectedItem);
                // Pounds from the row are shown in metric as whole numbers: 167 becomes 76 and 330
                // becomes 150.
                Assert.Equal(new object[] { 7, "Daily", 76, 150, 27.1, 3.73, 4, 0.4, 24.0 },
                    new object[] { dialog.Id, dialog.ProfileName, dialog.Weight, dialog.OccupantWeight, dialog.TireHeight, dialog.FinalDrive, dialog.Gear, dialog.DragCoefficient, dialog.FrontalArea });
                Assert.Equal(1.0, dialog.GearRatio);

                // Saving an edited profile writes the year into EditRow and disposes the dialog.
                dialog.CallPrivate("btnAddProfile_Click", null, EventArgs.Empty);
                Assert.Equal(2008, dialog.EditRow.CarYear);
                Assert.True(dialog.IsDisposed);
            }
        }

        [Fact]
        public void RunControlPicksCarsAndTellsOfChanges()
        {
            Statics.baseFilepath = AppDomain.CurrentDomain.BaseDirectory;
            using (cRunControl runControl = new cRunControl())
            {
                Assert.Equal(new[] { "Chevrolet", "Ford", "Honda" }, runControl.GetPrivate<MyTreeViewCombo>("cbCar").TreeView.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // With no car picked, the gear ratio reads 0.
                Assert.Equal(0, runControl.GearRatio);

                TreeNode early = Trim(runControl, "Ford", "Mustang", "2005-2010 Mustang GT [Manual]");
                // Asking the 2005-2010 node for 2012 returns an entry starting in 2011 with that
                // entry's weight, while asking for 1999 returns one starting in 2005.
                Assert.Equal(2011, runControl.GetCarInfoFromNode(early, 2012).StartYear);
                Assert.Equal(3605, runControl.GetCarInfoFromNode(early, 2012).Weight);
                Assert.Equal(2005, runControl.GetCarInfoFromNode(early, 1999).StartYear);

                CarDataset.CarParametersRow selected = null;
                runControl.CarSelected += delegate(OnCarSelectedEventArgs e) { selected = e.CurrentSelectedCar; };
                // Selecting by node, with no year given, reports a weight of 3540, not the 3605
                // returned above for 2012.
                runControl.SelectByNode(early);
                Assert.Equal(3540, selected.Weight);
                runControl.Gear = 2;
                Assert.Equal(2.00, runControl.GearRatio);
                // A gear past the car's gears reads as a ratio of 0, the same as with no car.
                runControl.Gear = 6;
                Assert.Equal(0, runControl.GearRatio);

                // These weight changes happen before the handlers below are attached, so they
                // count toward neither event.
                runControl.Weight = 3500;
                runControl.Weight = 3400;
                OnRunRenamedEventArgs renamed = null;
                int refreshed = 0;
                runControl.Renamed += delegate(object sender, OnRunRenamedEventArgs e) { renamed = e; };
                runControl.Refreshed += delegate(object sender, EventArgs e) { refreshed++; };

                runControl.RunTitle = "First";
                runControl.RunTitle = "Second";
                // The last Renamed carries the previous title and the new one.
                Assert.Equal(new[] { "First", "Second" }, new[] { renamed.CurrentName, renamed.NewName });

                // While PauseRefresh is set, the TireHeight change raises no Refreshed. One
                // Refreshed is counted across unpausing and the FrontalArea change.
                runControl.PauseRefresh = true;
                runControl.TireHeight = 27;
                Assert.Equal(0, refreshed);
                runControl.PauseRefresh = false;
                runControl.FrontalArea = 21;
                Assert.Equal(1, refreshed);

                runControl.GetPrivate<TextBox>("tbWeight").Text = "heavy";
                // Weight parses the text box on each read, so non-numeric text throws when the
                // property is read, not when it is typed.
                Assert.Throws<FormatException>(() => runControl.Weight);
            }
        }
    }
}

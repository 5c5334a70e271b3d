/*
 * Each test gets its own main window and settings window, because xUnit creates a new class
 * instance per test and Dispose closes both. The settings window works on the main window's data
 * set, taken from its private field ds. Buttons are clicked by their captions, which include \r\n
 * line breaks. Dialogs are answered through TestDatabase.WithDialogs, and message boxes through
 * AnswerMessageBoxes, which returns their texts. Results are read back with TestDatabase.Scalar
 * queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AsDim.Einstellungen;
using AsDim.Fahrzeug;
using Xunit;

namespace AsDim.Tests
{
    /// <summary>
    /// The settings window as the main window opens it (on the main window's data set), driven
    /// through its buttons; the dialogs they open are answered as a user would.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so main already exists when the
        /// constructor reads its ds.
        /// </summary>
        private readonly MainForm main = TestDatabase.StartMainForm();
        private readonly SettingsForm settings;
        private readonly DataGridView fahrzeuge;

        public SettingsTests()
        {
            settings = new SettingsForm(TestDatabase.Field<AsDimDataSet>(main, "ds"));
            settings.Show();
            // Lets pending window messages run so that the shown form has built its grids before
            // they are searched.
            Application.DoEvents();
            // The vehicle list is the first DataGridView found inside the control named
            // sgFahrzeug.
            fahrzeuge = TestDatabase.Find<DataGridView>(TestDatabase.Field<Control>(settings, "sgFahrzeug"), x => true).First();
        }

        public void Dispose()
        {
            settings.Dispose();
            main.Dispose();
        }

        private void SelectVehicle(int index)
        {
            // Uses the row's first visible cell, because DataGridView rejects an invisible cell as
            // CurrentCell.
            fahrzeuge.CurrentCell = fahrzeuge.Rows[index].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }

        private DataGridView ChildGrid(string table)
        {
            // Finds the group box whose title is the table name; it returns null when there is
            // none, which a test uses to show that a table is not listed.
            GroupBox box = TestDatabase.Find<GroupBox>(settings, g => g.Text == table).SingleOrDefault();
            return box?.Controls.OfType<DataGridView>().Single();
        }

        // The list shows each vehicle's axles and weight classes (not its calculations);
        // Ctrl+C copies the selected weight classes with their headers.
        [Fact]
        public void VehicleListShowsAxlesAndWeightClassesAndCtrlCCopiesSelectedClasses()
        {
            Assert.Equal(8, fahrzeuge.Rows.Count);
            SelectVehicle(2);
            // The vehicle at index 2 has 3 axles and 23 weight classes.
            Assert.Equal(3, ChildGrid("FahrzeugAchse").Rows.Count);
            Assert.Null(ChildGrid("BerechnungFahrzeug"));
            DataGridView gewichte = ChildGrid("FahrzeugGesamtgewicht");
            Assert.Equal(23, gewichte.Rows.Count);

            gewichte.ClearSelection();
            gewichte["Gesamtgewicht", 0].Selected = true;
            gewichte["Last3", 0].Selected = true;
            gewichte["Gesamtgewicht", 1].Selected = true;
            Clipboard.Clear();
            // OnKeyUp is protected, so Ctrl+C is sent to the grid by reflection, without needing
            // focus or a real key press.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(gewichte, new object[] { new KeyEventArgs(Keys.Control | Keys.C) });
            // The copy has one header line and one line per row: row 0 gives the 9 kN class and
            // its Last3 value, and row 1 gives only 10 followed by an empty cell. N4 is used so
            // that the expected text follows the current culture's number format.
            Assert.Equal("Gesamtgewicht [kN]\tLast Achse 3\r\n9\t" + 1.325.ToString("N4") + "\r\n10\t", Clipboard.GetText());
        }

        // A vehicle is added with its axles, edited down to two axles and deleted, each
        // step saved to the database.
        [Fact]
        public void VehicleIsAddedEditedAndDeletedInTheDatabase()
        {
            TestDatabase.WithDialogs(() => TestDatabase.Click(settings, "Fahrzeug\r\nhinzufügen"), f =>
            {
                AddEditFahrzeug fz = (AddEditFahrzeug)f;
                fz.txtBezeichnung.Text = "Testfahrzeug";
                fz.iiAnzahlAchsen.Value = 3;
                for (int i = 0; i < 3; i++)
                    fz.dgvAchsen.Rows[i].Cells[1].Value = 100.0 * (i + 1);
                // OK is posted with BeginInvoke rather than called directly, so it runs from the
                // dialog's own message loop.
                fz.BeginInvoke((Action)fz.PerformOK);
                return true;
            });
            long id = (long)TestDatabase.Scalar("SELECT ID_fahrzeug FROM Fahrzeug WHERE Bezeichnung = 'Testfahrzeug'");
            // The axles were given a = 100, 200 and 300, which adds up to 600.
            Assert.Equal(600.0, TestDatabase.Scalar("SELECT SUM(a) FROM FahrzeugAchse WHERE FID_fahrzeug = @p0", id));
            Assert.Equal(9, fahrzeuge.Rows.Count);

            SelectVehicle(8);
            TestDatabase.WithDialogs(() => TestDatabase.Click(settings, "Fahrzeug\r\nbearbeiten"), f =>
            {
                AddEditFahrzeug fz = (AddEditFahrzeug)f;
                Assert.Equal("Testfahrzeug", fz.txtBezeichnung.Text);
                fz.txtBezeichnung.Text = "Testfahrzeug 2";
                fz.iiAnzahlAchsen.Value = 2;
                fz.BeginInvoke((Action)fz.PerformOK);
                return true;
            });
            Assert.Equal("Testfahrzeug 2", TestDatabase.Scalar("SELECT Bezeichnung FROM Fahrzeug WHERE ID_fahrzeug = @p0", id));
            // After the edit down to two axles only 100 + 200 = 300 remains, so the third axle was
            // removed from the database.
            Assert.Equal(300.0, TestDatabase.Scalar("SELECT SUM(a) FROM FahrzeugAchse WHERE FID_fahrzeug = @p0", id));

            SelectVehicle(8);
            List<string> messages = TestDatabase.AnswerMessageBoxes(() => TestDatabase.Click(settings, "Fahrzeug\r\nlöschen"), DialogResult.Yes);
            Assert.Equal(new[] { "Soll das ausgewählte Fahrzeug gelöscht werden?" }, messages);
            Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM Fahrzeug WHERE ID_fahrzeug = @p0", id));
            // The vehicle's axle rows are gone from the database as well.
            Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM FahrzeugAchse WHERE FID_fahrzeug = @p0", id));
        }

        // A vehicle used by saved calculations is not deleted; the user is told why.
        [Fact]
        public void VehicleUsedByCalculationsIsNotDeleted()
        {
            SelectVehicle(0);
            List<string> messages = TestDatabase.AnswerMessageBoxes(() => TestDatabase.Click(settings, "Fahrzeug\r\nlöschen"), DialogResult.Yes);
            // There are two boxes: the confirmation, answered Yes, and then the error.
            Assert.Equal(2, messages.Count);
            Assert.Equal("Fehler beim Löschen des Fahrzeugs!\r\nDas Fahrzeug wird von gespeicherten Berechnungen verwendet.", messages[1]);
            Assert.Equal(1L, TestDatabase.Scalar("SELECT COUNT(*) FROM Fahrzeug WHERE ID_fahrzeug = 1"));
            Assert.Equal(8, fahrzeuge.Rows.Count);
        }

        // "GW berechnen" rebuilds every vehicle's weight classes with the chosen interval
        // and saves them.
        [Fact]
        public void WeightDistributionOfAllVehiclesIsComputedAndSaved()
        {
            // The class interval is set through the iiAbstandQ input before the calculation is
            // run.
            TestDatabase.Field<DevComponents.Editors.IntegerInput>(settings, "iiAbstandQ").Value = 5;
            List<string> messages = TestDatabase.AnswerMessageBoxes(() => TestDatabase.Click(settings, "GW berechnen"), DialogResult.OK);
            Assert.Equal(new[] { "Die Gesamtgewichtsverteilung wurde für alle Fahrzeuge erfolgreich berechnet." }, messages);
            for (long id = 1; id <= 8; id++)
                Assert.Equal(1.0, (double)TestDatabase.Scalar("SELECT SUM(q) FROM FahrzeugGesamtgewicht WHERE FID_fahrzeug = @p0", id), 9);
            // Vehicle 1's classes with interval 5 (sample data: one per tonne).
            Assert.Equal(5L, TestDatabase.Scalar("SELECT COUNT(*) FROM FahrzeugGesamtgewicht WHERE FID_fahrzeug = 1"));
            // Vehicle 1 has no Last3 value in any class, since loads past a vehicle's axle count
            // stay empty.
            Assert.Equal(0L, TestDatabase.Scalar("SELECT COUNT(*) FROM FahrzeugGesamtgewicht WHERE FID_fahrzeug = 1 AND Last3 IS NOT NULL"));

            // A vehicle without its first weight: the error is reported and the cursor released.
            TestDatabase.Field<AsDimDataSet>(settings, "ds").Fahrzeug[7]["g1"] = DBNull.Value;
            messages = TestDatabase.AnswerMessageBoxes(() => TestDatabase.Click(settings, "GW berechnen"), DialogResult.OK);
            Assert.StartsWith("Fehler beim Speichern der Daten!\r\n", messages.Single());
            // Even after the error, the cursor is back to the default.
            Assert.Equal(Cursors.Default, settings.Cursor);
        }

        // A temperature profile value edited in the zone dialog is saved.
        [Fact]
        public void TemperatureProfileEditIsSaved()
        {
            TestDatabase.WithDialogs(() => TestDatabase.Click(settings, "Temperaturzonen\r\nverwalten"), f =>
            {
                // Six seasonal date ranges plus the "Jahreszeit:" header.
                Assert.Equal(new[] { "16.12.-15.3.", "16.3.-15.5.", "16.5.-15.6.", "16.6.-15.9.", "16.9.-15.10.", "16.10.-15.12.", "Jahreszeit:" },
                    TestDatabase.Field<DevComponents.DotNetBar.SuperGrid.SuperGridControl>(f, "sg").PrimaryGrid.ColumnHeader.GroupHeaders.Select(h => h.HeaderText));
                // Index 1 selects the second zone, and the asserts after the dialog check zone 2
                // in the database.
                TestDatabase.Field<ComboBox>(f, "comboBoxEx1").SelectedIndex = 1;
                DataGridView grid = TestDatabase.Find<DataGridView>(TestDatabase.Field<Control>(f, "sg"), x => true).First();
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => (double)((DataRowView)r.DataBoundItem)["h1"] == 10);
                grid.CurrentCell = row.Cells["Bemessungstemperatur5"];
                grid.CurrentCell.Value = 99.5;
                f.BeginInvoke((Action)(() => TestDatabase.Click(f, "Speichern")));
                return true;
            });
            Assert.Equal(99.5, TestDatabase.Scalar("SELECT Bemessungstemperatur5 FROM Tempprofil WHERE FID_tempzone = 2 AND h1 = 10"));
            // Zone 1 keeps 8.2, so only the selected zone's profile is changed.
            Assert.Equal(8.2, TestDatabase.Scalar("SELECT Bemessungstemperatur5 FROM Tempprofil WHERE FID_tempzone = 1 AND h1 = 10"));
        }

        // The constants edited in the parameter dialog are saved.
        [Fact]
        public void ParametersAreSaved()
        {
            TestDatabase.WithDialogs(() => TestDatabase.Click(settings, "Parameter\r\ndefinieren"), f =>
            {
                EditParameters p = (EditParameters)f;
                Assert.Equal(0.5, p.diSB1Strassenbaubitumen.Value);
                p.diSB1Strassenbaubitumen.Value = 0.55;
                p.diSB2pmB.Value = 2.5;
                p.BeginInvoke((Action)p.PerformOK);
                return true;
            });
            Assert.Equal(0.55, TestDatabase.Scalar("SELECT SB1_Strassenbaubitumen FROM Konstanten"));
            Assert.Equal(2.5, TestDatabase.Scalar("SELECT SB2_pmB FROM Konstanten"));
            // The field the test left alone keeps its value of 2.0.
            Assert.Equal(2.0, TestDatabase.Scalar("SELECT SB2_strassenbaubitumen FROM Konstanten"));
        }
    }
}

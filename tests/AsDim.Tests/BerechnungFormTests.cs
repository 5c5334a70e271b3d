/*
 * Drives the calculation window (AddEditBerechnung) through its controls and checks what it shows
 * and what it writes to the database. Each test gets a new class instance and so its own main
 * window. The window under test is opened directly with Open, which uses -1 for a new calculation
 * and an id for an existing one, or through a main-window button with FromMainWindow, which
 * handles every window the click opens and answers message boxes. Private fields are reached by
 * name through F. Saved results are read back with ReadCalculations or SQL scalars rather than
 * from the window's own dataset. Dispose resets the static version mode, because two tests switch
 * it to Advanced.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AsDim.AsDimDataSetTableAdapters;
using AsDim.Berechnung;
using AsDim.Fahrzeug;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using Xunit;

namespace AsDim.Tests
{
    /// <summary>
    /// The calculation window, opened through the main window's buttons or created as the main
    /// window creates it, driven through its controls on the fresh sample database.
    /// </summary>
    public class BerechnungFormTests : IDisposable
    {
        /// <summary>
        /// Built as a field initializer, so it exists before any test body runs and every helper
        /// that clicks main-window buttons can use it.
        /// </summary>
        private readonly MainForm main = TestDatabase.StartMainForm();
        /// <summary>
        /// Set by Open or by the FromMainWindow handler, and stays null in tests that never open
        /// the window, which is why Dispose uses the null-conditional call.
        /// </summary>
        private AddEditBerechnung form;

        public void Dispose()
        {
            // Utils.CurrentVersionMode is static and outlives this instance, so it is reset before
            // disposing; otherwise a test that switched to Advanced would change every later test.
            Utils.CurrentVersionMode = AsDimVersionMode.Basic;
            form?.Dispose();
            main.Dispose();
        }

        private void Open(long id)
        {
            // Reopening disposes the earlier window first, so a test that opens twice never leaves
            // two windows alive.
            form?.Dispose();
            form = new AddEditBerechnung(id, false);
            form.Show();
            // Pumping the message queue once lets the window finish showing before the test reads
            // its fields.
            Application.DoEvents();
        }

        /// <summary>
        /// Reads a private field of the window by name; every helper below builds on it, so
        /// renaming a field in the window makes the lookup fail here.
        /// </summary>
        private T F<T>(string name) => TestDatabase.Field<T>(form, name);
        /// <summary>
        /// The calculation row the window is editing; its child rows (layers, temperatures) are the
        /// ones the window changes in memory before saving.
        /// </summary>
        private AsDimDataSet.BerechnungRow Row => F<AsDimDataSet.BerechnungRow>("berechnungRow");
        /// <summary>
        /// Single throws if the layer number is missing or appears twice, so a broken layer list
        /// shows up at once.
        /// </summary>
        private AsDimDataSet.BerechnungSchichtRow Layer(int n) => F<List<AsDimDataSet.BerechnungSchichtRow>>("schichtRows").Single(x => x.Schichtnummer == n);
        /// <summary>
        /// Collects the twelve period moduli EMod1 to EMod12 as doubles, in period order, so arrays
        /// from two layers or two moments can be compared directly.
        /// </summary>
        private static double[] EMod(DataRow r) => Enumerable.Range(1, 12).Select(i => (double)r["EMod" + i]).ToArray();
        private void Tab(string item) => F<SuperTabControl>("tabControl").SelectedTab = F<SuperTabItem>(item);
        private void Input(string name, double v) => F<DoubleInput>(name).Value = v;
        private string Text(string label) => F<Control>(label).Text;
        /// <summary>
        /// The click is queued with BeginInvoke rather than run at once, so inside FromMainWindow
        /// it fires from the message loop after fill has returned instead of inside the dialog
        /// handler.
        /// </summary>
        private void Press(string button) => form.BeginInvoke((Action)F<Button>(button).PerformClick);

        private void SelectLayer(int n)
        {
            DataGridView g = F<DataGridView>("dgvSchicht");
            // Grid row n−1 is layer n; moving the current cell is how the tests choose which layer
            // the structure controls show and edit.
            g.CurrentCell = g[0, n - 1];
        }

        private void Thickness(int n, double cm)
        {
            DataGridView g = F<DataGridView>("dgvSchicht");
            // Writes the thickness in cm straight into the grid cell of layer n, the same path as
            // typing into the cell.
            g[F<DataGridViewColumn>("colSchichthoehe").Index, n - 1].Value = cm;
        }

        private static void Enter(Control c)
        {
            // Calls the protected Control.OnKeyUp through reflection with the Return key, which
            // raises KeyUp as if Enter were released in the control; the climate search reacts to
            // that.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new KeyEventArgs(Keys.Return) });
        }

        /// <summary>The calculation window the main window opens: handed to fill, which presses a button.</summary>
        private List<string> FromMainWindow(string button, Action fill)
        {
            // Texts of the message boxes answered with OK while the calculation window was up,
            // returned to the caller in the order they appeared.
            List<string> texts = new List<string>();
            // Every window the button opens is passed to this handler, and its boolean result goes
            // back to TestDatabase.WithDialogs.
            TestDatabase.WithDialogs(() => TestDatabase.Click(main, button), f =>
            {
                if (f is AddEditBerechnung b)
                {
                    // Stored before fill runs so F, Press and the other helpers act on this
                    // window.
                    form = b;
                    // If fill fails, Abandon closes the window without its closing question, so
                    // the dialog call can return and the original exception still reaches xUnit.
                    try { fill(); }
                    catch { Abandon(); throw; }
                    return true;
                }
                // A wait dialog is matched first, so AnswerMessageBox is never called for it and
                // the handler returns false; any other window that AnswerMessageBox handles is
                // answered with OK, its text goes into texts, and the handler returns true.
                if (f is Helpers.WaitDialog || TestDatabase.AnswerMessageBox(f, DialogResult.OK, texts))
                    return !(f is Helpers.WaitDialog);
                // Any other window means the flow went wrong: closing the calculation window is
                // queued, and the exception lists the new window's non-empty control texts so the
                // failure shows what appeared.
                form?.BeginInvoke((Action)Abandon);
                throw new Exception("Unexpected window: " + string.Join(" | ", TestDatabase.Find<Control>(f, x => x.Text != "").Select(x => x.Text)));
            });
            return texts;
        }

        /// <summary>Closes the calculation window without its closing question (after a failure).</summary>
        private void Abandon()
        {
            // Clears the window's private bShowClosingWarning so the close that follows does not
            // stop on a question.
            typeof(AddEditBerechnung).GetField("bShowClosingWarning", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, false);
            // Setting DialogResult on a form shown as a dialog closes it, which ends the modal
            // call started by the main window.
            form.DialogResult = DialogResult.Cancel;
        }

        /// <summary>Start on the overview page (after the given change there); the messages shown.</summary>
        private List<string> Start(Action change = null)
        {
            // The start button and the overview copies of the traffic inputs live on this page, so
            // it is selected before the change runs.
            Tab("tabItemBerechnung");
            change?.Invoke();
            // Clicked directly rather than queued, because here the window was opened with Show
            // and the message boxes come up inside this call; each is answered with OK and its
            // text returned.
            return TestDatabase.AnswerMessageBoxes(() => F<Button>("btnStartCalculation").PerformClick(), DialogResult.OK);
        }

        /// <summary>Each period's layer temperatures are the zone profile's at the depths h1, h2, h3.</summary>
        private void AssertTemperatures(long zone, double h1, double h2, double h3)
        {
            // Looks up the design temperature of period p at depth h in the zone's profile; for
            // example zone 1, depth 26, period 7 reads Bemessungstemperatur7 of the row with h1 =
            // 26.
            Func<double, int, double> profile = (h, p) => (double)TestDatabase.Scalar("SELECT Bemessungstemperatur" + p + " FROM Tempprofil WHERE FID_tempzone = @p0 AND h1 = @p1", zone, h);
            // One temperature row per period, twelve in all, must exist before each period's three
            // layer temperatures are compared.
            Assert.Equal(12, Row.GetBerechnungTemperaturRows().Length);
            foreach (AsDimDataSet.BerechnungTemperaturRow t in Row.GetBerechnungTemperaturRows())
            {
                Assert.Equal(profile(h1, t.Periode), t.Temperatur_deckschicht);
                Assert.Equal(profile(h2, t.Periode), t.Temperatur_binderschicht);
                Assert.Equal(profile(h3, t.Periode), t.Temperatur_tragschicht);
            }
        }

        /// <summary>Same values column by column (numbers to 0.01), leaving out keys and the given columns.</summary>
        private static void AssertSameValues(DataRow expected, DataRow actual, params string[] skip)
        {
            // Columns starting with ID_ are the rows' own keys and always differ between a row and
            // its copy, so they are skipped along with the named columns.
            foreach (DataColumn c in expected.Table.Columns.Cast<DataColumn>().Where(c => !c.ColumnName.StartsWith("ID_") && !skip.Contains(c.ColumnName)))
            {
                // Doubles are compared with a tolerance of 0.01; every other value, DBNull
                // included, must match exactly.
                if (expected[c] is double d)
                    Assert.Equal(d, (double)actual[c.ColumnName], 0.01);
                else
                    Assert.Equal(expected[c], actual[c.ColumnName]);
            }
        }

        private static AsDimDataSet ReadCalculations()
        {
            // A separate dataset filled straight from the database, so the checks see what was
            // saved and not the window's in-memory rows.
            AsDimDataSet ds = new AsDimDataSet();
            TestDatabase.Adapter<BerechnungTableAdapter>().Fill(ds.Berechnung);
            TestDatabase.Adapter<BerechnungSchichtTableAdapter>().Fill(ds.BerechnungSchicht);
            TestDatabase.Adapter<BerechnungTemperaturTableAdapter>().Fill(ds.BerechnungTemperatur);
            TestDatabase.Adapter<BerechnungFahrzeugTableAdapter>().Fill(ds.BerechnungFahrzeug);
            TestDatabase.Adapter<BerechnungFahrzeugAchseTableAdapter>().Fill(ds.BerechnungFahrzeugAchse);
            return ds;
        }

        // Neu - traffic level 1 with shares and factors, a searched place, thicknesses and
        // mix values of the asphalt layers (E-moduli computed for all layers), the overview;
        // Speichern stores the calculation with its layers, temperatures, vehicles (frequencies
        // from the shares) and axles, and the list shows it.
        [Fact]
        public void NewCalculationIsEnteredAndSaved()
        {
            FromMainWindow("Neu", () =>
            {
                // The three vehicle-group shares 20 + 10 + 70 add up to 100, which the sum label
                // must show formatted to two places in the current culture.
                F<IntegerInput>("jDTLVIntegerInput").Value = 2000;
                Input("bemessungsperiode_nDoubleInput", 20);
                Input("zuwachsrate_pDoubleInput", 1.5);
                F<ComboBox>("faktor_VComboBoxEx").SelectedValue = 0.9;
                Input("diAnteilFahrzeuggruppe2Achser", 20);
                Input("diAnteilFahrzeuggruppe3Achser", 10);
                Input("diAnteilFahrzeuggruppe4PlusAchser", 70);
                Assert.Equal(string.Format("{0:F2} %", 100.0), Text("lblSumPercent"));

                Tab("tabItemKlima");
                // Index 0 is the place search; Enter then looks up the typed place and selects the
                // zone it lies in.
                F<ComboBox>("comboKlimaModus").SelectedIndex = 0;
                Control search = F<Control>("tbKlimaSearch");
                search.Focus();
                search.Text = "Landeck";
                Enter(search);
                Assert.Equal("Ausgewählte Zone: Temperaturzone I", Text("lblKlimaTempZoneHeader"));

                Tab("tabItemStruktur");
                // Thicknesses for layers 1 to 5 in cm; layer 6 is not set and stays 0, as the
                // saved layer list checks.
                double[] cm = { 4, 8, 14, 20, 30 };
                for (int n = 1; n <= 5; n++)
                    Thickness(n, cm[n - 1]);
                // All four mix values are given for each asphalt layer, so VMA, VFB and the moduli
                // can be computed for layers 1 to 3.
                for (int n = 1; n <= 3; n++)
                {
                    SelectLayer(n);
                    Input("bindemittelgehaltDoubleInput", 5.0);
                    Input("hohlraumgehaltDoubleInput", 4.0);
                    Input("raumdichte_PKDoubleInput", 2.4);
                    Input("rohdichte_bindemittelDoubleInput", 1.02);
                }

                Tab("tabItemBerechnung");
                Assert.Equal("Temperaturzone I", Text("lblOverviewTempZone"));
                Assert.Equal("Landeck", Text("lblOverviewTempOrt"));
                Assert.Equal(2000, F<IntegerInput>("iiOverviewJDTLV").Value);
                // Queued so the save runs after fill returns; saving ends the dialog and
                // FromMainWindow returns.
                Press("btnSaveData");
            });

            // The sample database holds two calculations, so a third list row means the new
            // calculation was saved and listed; it gets ID 3.
            Assert.Equal(3, TestDatabase.Field<DataGridView>(main, "dgvBerechnung").Rows.Count);
            AsDimDataSet ds = ReadCalculations();
            AsDimDataSet.BerechnungRow b = ds.Berechnung.FindByID_berechnung(3);
            // Combo index 0 is stored as Temperaturmodus 1; the zone, the search text and the
            // place's coordinates are stored as well.
            Assert.Equal(new object[] { 2000, 20.0, 1.5, 0.9, 20.0, 10.0, 70.0, 1, 1L, "Landeck", 47.1397, 10.5656 },
                new object[] { b.JDTLV, b.Bemessungsperiode, b.Zuwachsrate, b.Faktor_V, b.Anteil_Fahrzeuggruppe2Achser, b.Anteil_Fahrzeuggruppe3Achser,
                    b.Anteil_Fahrzeuggruppe4PlusAchser, b.Temperaturmodus, b.FID_tempzone, b.Tempzone_ort_suche, b.Tempzone_ort_latitude, b.Tempzone_ort_longitude });
            List<AsDimDataSet.BerechnungSchichtRow> layers = b.GetBerechnungSchichtRows().OrderBy(x => x.Schichtnummer).ToList();
            Assert.Equal(new double[] { 4, 8, 14, 20, 30, 0 }, layers.Select(x => x.Schichthoehe));
            Assert.All(layers, x => Assert.True(EMod(x).Min() > 0, x.Bezeichnung));
            // Layer 3's VMA is voids + binder · bulk density / binder density = 4 + 5 · 2.4 / 1.02
            // ≈ 15.7647.
            Assert.Equal(4 + 5 * 2.4 / 1.02, layers[2].VMA, 9);
            AsDimDataSet.BerechnungTemperaturRow july = b.GetBerechnungTemperaturRows().Single(x => x.Periode == 7);
            // The base layer's temperature is read at depth 26, the sum of the thicknesses 4 + 8 +
            // 14.
            Assert.Equal(TestDatabase.Scalar("SELECT Bemessungstemperatur7 FROM Tempprofil WHERE FID_tempzone = 1 AND h1 = 26"), july.Temperatur_tragschicht);
            AsDimDataSet.BerechnungFahrzeugRow[] vehicles = b.GetBerechnungFahrzeugRows();
            // Each group's share is split over its vehicles: 12 + 8 = 20, 7 + 3 = 10 and 14 + 10.5
            // + 35 + 10.5 = 70; values are rounded to nine places to remove floating-point noise
            // before the exact comparison.
            Assert.Equal(new[] { 12.0, 8, 7, 3, 14, 10.5, 35, 10.5 }, vehicles.OrderBy(x => x.FID_fahrzeug).Select(x => Math.Round(x.Haeufigkeit_gruppe, 9)));
            // The eight vehicles together have 28 axle rows, all saved with the calculation.
            Assert.Equal(28, vehicles.Sum(x => x.GetBerechnungFahrzeugAchseRows().Length));
        }

        // Climate: a searched place selects the zone it lies in, a place not found is
        // reported, a zone picked directly is selected; each writes the zone's profile
        // temperatures at the layer depths (4, 12, 26 cm) into every period.
        [Fact]
        public void ClimateSearchAndZonePickSelectTheZoneAndWriteItsTemperatures()
        {
            Open(-1);
            Tab("tabItemStruktur");
            // Thicknesses 4, 8 and 14 cm put the three asphalt layers at cumulative depths 4, 12
            // and 26, the depths AssertTemperatures reads.
            Thickness(1, 4);
            Thickness(2, 8);
            Thickness(3, 14);
            Tab("tabItemKlima");
            ComboBox modus = F<ComboBox>("comboKlimaModus");
            Control search = F<Control>("tbKlimaSearch");

            modus.SelectedIndex = 0;
            search.Text = "Innsbruck";
            Enter(search);
            Assert.Equal("Ausgewählte Zone: Temperaturzone I", Text("lblKlimaTempZoneHeader"));
            // Innsbruck lies in zone 1, so each period gets zone 1's profile values at 4, 12 and
            // 26 cm.
            AssertTemperatures(1, 4, 12, 26);

            search.Text = "Atlantis";
            // A place that cannot be found gives exactly one message, answered with OK.
            Assert.Equal(new[] { "Es konnte kein Ort für die Eingabe \"Atlantis\" gefunden werden! Bitte passen Sie die Suche an!" },
                TestDatabase.AnswerMessageBoxes(() => Enter(search), DialogResult.OK));

            // Index 1 chooses a place by federal state; place 7 lies in zone II and is stored as
            // FID_tempzone_ort.
            modus.SelectedIndex = 1;
            F<ComboBox>("comboKlimaBundesland").SelectedItem = "Kärnten";
            F<ComboBox>("comboKlimaOrt").SelectedValue = 7L;
            Assert.Equal("Ausgewählte Zone: Temperaturzone II", Text("lblKlimaTempZoneHeader"));
            Assert.Equal(7L, Row.FID_tempzone_ort);
            Tab("tabItemBerechnung");
            Assert.Equal("Wolfsberg (Kärnten)", Text("lblOverviewTempOrt"));
            Tab("tabItemKlima");

            modus.SelectedIndex = 2;
            // Picking 1 first makes the pick of 2 a real change even if the combo already shows 2,
            // so the selection handler runs for it.
            F<ComboBox>("comboKlimaZoneDirekt").SelectedValue = 1L;
            F<ComboBox>("comboKlimaZoneDirekt").SelectedValue = 2L;
            Assert.Equal("Ausgewählte Zone: Temperaturzone II", Text("lblKlimaTempZoneHeader"));
            AssertTemperatures(2, 4, 12, 26);
            Tab("tabItemBerechnung");
            Assert.Equal("Temperaturzone II", Text("lblOverviewTempZone"));
            Assert.Equal(2L, Row.FID_tempzone);
        }

        // Bearbeiten shows the saved calculation (traffic level 2: frequencies typed in
        // the grid); the changes are saved into the same rows.
        [Fact]
        public void EditedCalculationIsSavedInPlace()
        {
            DataGridView list = TestDatabase.Field<DataGridView>(main, "dgvBerechnung");
            // The second list row is the calculation the checks below treat as ID 2.
            list.CurrentCell = list.Rows[1].Cells[0];
            FromMainWindow("Bearbeiten", () =>
            {
                Assert.Equal(400, F<IntegerInput>("jDTLVIntegerInput").Value);
                Assert.Equal(1L, F<ComboBox>("comboKlimaZoneDirekt").SelectedValue);
                // That calculation uses traffic level 2, where the frequency column is editable.
                Assert.False(F<DataGridViewColumn>("colHaeufigkeitgruppe").ReadOnly);
                F<IntegerInput>("jDTLVIntegerInput").Value = 450;
                DataGridView fz = F<DataGridView>("dgvFahrzeug");
                int col = F<DataGridViewColumn>("colHaeufigkeitgruppe").Index;
                // The current cell is moved to each cell before its value is set, and moved on
                // once more, so the earlier edits are committed before the sum label is read.
                fz.CurrentCell = fz[col, 0];
                fz[col, 0].Value = 12.2;
                fz.CurrentCell = fz[col, 1];
                fz[col, 1].Value = 4.8;
                fz.CurrentCell = fz[col, 2];
                Assert.Equal(string.Format("{0:F2} %", 100.0), Text("lblSumFahrzeugDGV"));
                fz[col, 1].Value = DBNull.Value;
                // An empty frequency counts as 0: removing the 4.8 drops the sum from 100 to 95.2.
                Assert.Equal(string.Format("{0:F2} %", 95.2), Text("lblSumFahrzeugDGV"));
                fz[col, 1].Value = 4.8;
                Tab("tabItemBerechnung");
                Press("btnSaveData");
            });

            // Still two calculations: editing saves into the existing rows and adds none.
            Assert.Equal(2L, TestDatabase.Scalar("SELECT COUNT(*) FROM Berechnung"));
            // Adding 0 in SQL makes the value come back as a 64-bit integer, so it compares equal
            // to 450L.
            Assert.Equal(450L, TestDatabase.Scalar("SELECT JDTLV + 0 FROM Berechnung WHERE ID_berechnung = 2"));
            // Rows 9 and 10 are the first two vehicle rows of calculation 2, holding the
            // frequencies typed above.
            Assert.Equal(12.2, TestDatabase.Scalar("SELECT Haeufigkeit_gruppe FROM BerechnungFahrzeug WHERE ID_berechnung_fahrzeug = 9"));
            Assert.Equal(4.8, TestDatabase.Scalar("SELECT Haeufigkeit_gruppe FROM BerechnungFahrzeug WHERE ID_berechnung_fahrzeug = 10"));
            Assert.Equal(1L, TestDatabase.Scalar("SELECT FID_tempzone FROM Berechnung WHERE ID_berechnung = 2"));
            // Saving keeps the six layers and twelve temperature rows of the calculation and adds
            // none.
            Assert.Equal(6L, TestDatabase.Scalar("SELECT COUNT(*) FROM BerechnungSchicht WHERE FID_berechnung = 2"));
            Assert.Equal(12L, TestDatabase.Scalar("SELECT COUNT(*) FROM BerechnungTemperatur WHERE FID_berechnung = 2"));
        }

        // Kopieren saves a new calculation whose layers, temperatures, vehicles and axles
        // are new rows with the original's values; the original keeps its rows.
        [Fact]
        public void CopyGetsNewRowsWithTheOriginalsValues()
        {
            FromMainWindow("Kopieren", () =>
            {
                Tab("tabItemBerechnung");
                Press("btnSaveData");
            });

            AsDimDataSet ds = ReadCalculations();
            AsDimDataSet.BerechnungRow original = ds.Berechnung.FindByID_berechnung(1), copy = ds.Berechnung.FindByID_berechnung(3);
            // The date and the two results are left out, because they can differ between the copy
            // and the original.
            AssertSameValues(original, copy, "Datum", "N_erwartet", "N_zulaessig");
            Assert.Equal(6, original.GetBerechnungSchichtRows().Length);
            foreach (AsDimDataSet.BerechnungSchichtRow s in original.GetBerechnungSchichtRows())
                AssertSameValues(s, copy.GetBerechnungSchichtRows().Single(x => x.Schichtnummer == s.Schichtnummer), "FID_berechnung");
            Assert.Equal(12, original.GetBerechnungTemperaturRows().Length);
            foreach (AsDimDataSet.BerechnungTemperaturRow t in original.GetBerechnungTemperaturRows())
                AssertSameValues(t, copy.GetBerechnungTemperaturRows().Single(x => x.Periode == t.Periode), "FID_berechnung");
            Assert.Equal(8, original.GetBerechnungFahrzeugRows().Length);
            // The sample's two calculations already use vehicle IDs 1 to 16, so the copy's eight
            // vehicles get new IDs 17 to 24.
            Assert.Equal(Enumerable.Range(17, 8).Select(x => (long)x), copy.GetBerechnungFahrzeugRows().Select(x => x.ID_berechnung_fahrzeug).OrderBy(x => x));
            foreach (AsDimDataSet.BerechnungFahrzeugRow v in original.GetBerechnungFahrzeugRows())
            {
                AsDimDataSet.BerechnungFahrzeugRow vc = copy.GetBerechnungFahrzeugRows().Single(x => x.FID_fahrzeug == v.FID_fahrzeug);
                AssertSameValues(v, vc, "FID_berechnung");
                Assert.NotEmpty(v.GetBerechnungFahrzeugAchseRows());
                Assert.Equal(v.GetBerechnungFahrzeugAchseRows().Length, vc.GetBerechnungFahrzeugAchseRows().Length);
                foreach (AsDimDataSet.BerechnungFahrzeugAchseRow a in v.GetBerechnungFahrzeugAchseRows())
                    AssertSameValues(a, vc.GetBerechnungFahrzeugAchseRows().Single(x => x.Nummer_achse == a.Nummer_achse), "FID_berechnung_fahrzeug");
            }
            // Two sample calculations with six layers each plus the copy's six; the original's
            // rows are neither moved nor doubled.
            Assert.Equal(12 + 6, ds.BerechnungSchicht.Count);
            Assert.Equal(3, TestDatabase.Field<DataGridView>(main, "dgvBerechnung").Rows.Count);
        }

        // Berechnung starten on good input computes the design check, saves it, reports
        // success with the demo note and the main window's list shows the numbers.
        [Fact]
        public void StartOnGoodInputComputesSavesAndListsTheResult()
        {
            // With no row chosen, Bearbeiten edits the list's current row, which the checks below
            // read as calculation 1.
            List<string> texts = FromMainWindow("Bearbeiten", () =>
            {
                Tab("tabItemBerechnung");
                Press("btnStartCalculation");
            });

            // The success text and the demo note come in one message box.
            Assert.Equal(new[] { "Die Berechnung wurde erfolgreich abgeschlossen!\r\nACHTUNG! In der Demo-Version werden für die zulässigen Lastwechseln unabhängig von der konkreten Eingabe nur Beispielwerte verwendet (10 % mehr als die erwarteten Lastwechsel)!" }, texts);
            AsDimDataSet ds = ReadCalculations();
            AsDimDataSet.BerechnungRow b = ds.Berechnung.FindByID_berechnung(1);
            // The sample's stored result (rounded) recomputed from its inputs.
            Assert.Equal(1018921.51, b.N_erwartet, 2);
            // In this edition the allowed load cycles are 1.1 times the expected ones, so the
            // design check N_erwartet / N_zulaessig is 1 / 1.1 ≈ 0.909.
            Assert.Equal(1.1 * b.N_erwartet, b.N_zulaessig, 6);
            Assert.Equal(1 / 1.1, b.Bemessungsnachweis, 9);
            Assert.Equal(32.5608, b.TechnischeLebensdauer, 4);
            // Every vehicle row gets a positive Cges from the run.
            Assert.All(b.GetBerechnungFahrzeugRows(), x => Assert.True(x.Cges > 0));
            DataGridView list = TestDatabase.Field<DataGridView>(main, "dgvBerechnung");
            // List columns 2 and 3 show the expected and allowed load cycles with thousands
            // separators and no decimals.
            Assert.Equal(b.N_erwartet.ToString("N0"), list.Rows[0].Cells[2].FormattedValue);
            Assert.Equal(b.N_zulaessig.ToString("N0"), list.Rows[0].Cells[3].FormattedValue);
        }

        // A calculation that fails (a cleared frequency, the sum still 100 %) is reported
        // as an error and nothing is saved.
        [Fact]
        public void StartWithAFailingCalculationReportsTheErrorAndSavesNothing()
        {
            Open(2);
            DataGridView fz = F<DataGridView>("dgvFahrzeug");
            int col = F<DataGridViewColumn>("colHaeufigkeitgruppe").Index;
            // Clearing the first frequency and raising the second to 17 keeps the sum at 100 %, so
            // the input checks pass and the failure happens in the calculation itself.
            fz[col, 0].Value = DBNull.Value;
            fz[col, 1].Value = 17.0;
            Tab("tabItemBerechnung");
            List<string> texts = TestDatabase.AnswerMessageBoxes(() =>
            {
                F<Button>("btnStartCalculation").PerformClick();
                // The calculation reports its error while messages are pumped; the loop waits up
                // to 20 seconds for the window to set its DialogResult.
                for (DateTime end = DateTime.Now.AddSeconds(20); form.DialogResult == DialogResult.None && DateTime.Now < end; )
                    Application.DoEvents();
            }, DialogResult.OK);

            Assert.StartsWith("Fehler beim Berechnen!\r\n", texts.Single());
            // After the error the window closes with Cancel.
            Assert.Equal(DialogResult.Cancel, form.DialogResult);
            // The stored frequency and result of calculation 2 are unchanged, so nothing was
            // saved.
            Assert.Equal(10.2, TestDatabase.Scalar("SELECT Haeufigkeit_gruppe FROM BerechnungFahrzeug WHERE ID_berechnung_fahrzeug = 9"));
            Assert.Equal(266139.0, TestDatabase.Scalar("SELECT N_erwartet FROM Berechnung WHERE ID_berechnung = 2"));
        }

        // On bad input Berechnung starten names the first rule broken and saves nothing:
        // one harmless mistake after another, each caught before the ones made earlier.
        [Fact]
        public void StartOnBadInputNamesTheBrokenRuleAndSavesNothing()
        {
            Open(1);
            Tab("tabItemStruktur");
            SelectLayer(1);
            // This change leaves layer 1 with a modulus that is not above 0 in every period, which
            // the start reports as the first error.
            Input("hohlraumgehaltDoubleInput", 4.0);
            Assert.Equal(new[] { "Fehler bei Schicht 1 (Deckschicht): Der E-Modul muss für jede Temperaturperiode größer als 0 N/mm² sein!\r\n" }, Start());

            // Each later mistake is reported alone, in place of the earlier ones, which shows that
            // the thickness check comes before the modulus check, the zone before the thickness,
            // and so on.
            Thickness(5, 0);
            Assert.Equal(new[] { "Die Dicke der Schicht 5 (Ungebundene untere Tragschicht) muss größer als 0 cm sein!\r\n" }, Start());

            Tab("tabItemKlima");
            F<ComboBox>("comboKlimaModus").SelectedIndex = 0;
            // Switching to the place search without searching leaves no zone selected.
            Assert.Equal(new[] { "Es muss eine Temperaturzone ausgewählt werden!" }, Start());

            // Changing the 2-axle share on the overview makes the shares' sum differ from 100.
            Assert.Equal(new[] { "Die Summe der Anteile der Fahrzeuggruppen muss genau 100 % betragen!" },
                Start(() => Input("diOverviewAnteilFahrzeuggruppe2Achser", 20)));

            // The two traffic errors come in a single message, so both are checked before it is
            // shown.
            Assert.Equal(new[] { "JDTLV muss größer als 0 sein!\r\nDie Bemessungsperiode muss größer als 0 sein!" },
                Start(() => { F<IntegerInput>("iiOverviewJDTLV").Value = 0; Input("bemessungsperiode_nDoubleInputOverview", 0); }));

            // The window stays open after the failed starts, and the stored JDTLV and layer
            // thickness are unchanged.
            Assert.True(form.Visible);
            Assert.Equal(1500L, TestDatabase.Scalar("SELECT JDTLV + 0 FROM Berechnung WHERE ID_berechnung = 1"));
            Assert.Equal(30.0, TestDatabase.Scalar("SELECT Schichthoehe FROM BerechnungSchicht WHERE ID_berechnung_schicht = 5"));
        }

        // This edition offers traffic levels 1 and 2, neither with the vehicle button
        // column; level 3 (advanced mode) shows it and its button opens the vehicle's parameters.
        [Fact]
        public void OnlyTrafficLevelThreeOpensTheVehicleParameters()
        {
            Open(-1);
            ComboBox stufe = F<ComboBox>("comboVerkehrBemessungsstufe");
            // This edition's combo lists two design levels, so index 1 is level 2.
            Assert.Equal(2, stufe.Items.Count);
            stufe.SelectedIndex = 1;
            Assert.False(F<DataGridViewColumn>("colVerkehrButton").Visible);
            Assert.False(F<DataGridViewColumn>("colHaeufigkeitgruppe").ReadOnly);

            // The window is reopened after the mode change so it is built in advanced mode, where
            // index 2 gives level 3.
            Utils.CurrentVersionMode = AsDimVersionMode.Advanced;
            Open(-1);
            F<ComboBox>("comboVerkehrBemessungsstufe").SelectedIndex = 2;
            DataGridViewColumn button = F<DataGridViewColumn>("colVerkehrButton");
            Assert.True(button.Visible);
            string opened = null;
            // The protected OnCellContentClick is called through reflection on the button column
            // of the third vehicle row, as a click on its button would.
            TestDatabase.WithDialogs(() => typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(F<DataGridView>("dgvFahrzeug"), new object[] { new DataGridViewCellEventArgs(button.Index, 2) }), f =>
            {
                opened = f is AddEditFahrzeugBerechnung ? f.Text : "other: " + f.Text;
                // Abbrechen is queued on the opened window so the handler returns first and the
                // window then closes.
                f.BeginInvoke((Action)(() => TestDatabase.Click(f, "Abbrechen")));
                return true;
            });
            // The dialog's title names the vehicle of that row, after the software name.
            Assert.Equal(Utils.SoftwareName + " - Fahrzeug 3-Achs-Lkw", opened);
        }

        /// <summary>The asphalt modulus formula of the calculation window for one temperature.</summary>
        private static double Modulus(AsDimDataSet.BerechnungEModKonstantenRow k, double r, double s, double vma, double vfb, double t)
        {
            // zi comes from the temperature through r · e^(s · t), and x scales it by VFB / VMA;
            // VMA and VFB are in percent.
            double zi = r * Math.Exp(s * t), x = vfb * 145 * 3 * zi / vma;
            // visc is (b + x)^c / (d + x^c), the weight that mixes the two terms of the result
            // below.
            double visc = Math.Pow(k.Parameter_b + x, k.Parameter_c) / (k.Parameter_d + Math.Pow(x, k.Parameter_c));
            // A parallel term weighted by visc plus a series term weighted by 1 − visc; the test
            // recomputes the window's modulus with it for each period's temperature.
            return visc / 145 * (k.Parameter_a * (1 - vma / 100) + 435 * zi * (vfb * vma / 10000))
                + (1 - visc) / 145 / ((1 - vma / 100) / k.Parameter_a + vma / (vfb * 145 * 3 * zi));
        }

        // E-modulus rules of the asphalt layers: each period's modulus from that period's
        // temperature with the constants of the level's method, the bitumen type and the
        // confidence level; level 2 with r and s of the chosen bitumen; level 3 plus
        // a·(S_min − E(20 °C))^(1/b) only when S_min is above E(20 °C); level 4 keeps the entered
        // moduli. Levels 1 and 3 through the layer controls, 2 and 4 (not offered in this
        // edition) on the row.
        [Fact]
        public void AsphaltModulusFollowsDesignLevelAndEachPeriodsTemperature()
        {
            Open(1);
            Tab("tabItemStruktur");
            AsDimDataSet ds = F<AsDimDataSet>("ds");
            AsDimDataSet.BerechnungSchichtRow layer = Layer(1);
            // Deck-layer temperatures become 3 · period − 10, from −7 in period 1 to 26 in period
            // 12, so each period's modulus is different.
            foreach (AsDimDataSet.BerechnungTemperaturRow t in Row.GetBerechnungTemperaturRows())
                t.Temperatur_deckschicht = 3 * t.Periode - 10;
            // Constants for one design method and bitumen type at confidence level 95, taken from
            // the window's own dataset.
            Func<int, int, AsDimDataSet.BerechnungEModKonstantenRow> konst = (method, art) =>
                ds.BerechnungEModKonstanten.Single(x => x.Bemessungsmethode == method && x.Bitumenart == art && x.Vertrauensniveau == 95);
            // VMA 14.1 and VFB 68.09 are layer 1's stored mix values; every period's modulus must
            // match to six places, plus the given addition.
            Action<AsDimDataSet.BerechnungEModKonstantenRow, double, double, double> expect = (k, r, s, plus) =>
            {
                for (int p = 1; p <= 12; p++)
                    Assert.Equal(Modulus(k, r, s, 14.1, 68.09, 3 * p - 10) + plus, (double)layer["EMod" + p], 6);
            };

            SelectLayer(1);
            // Level 1 with bitumen type 1 uses r and s from the constants row of method 1.
            F<ComboBox>("comboStrukturBitumenart").SelectedValue = 1;
            AsDimDataSet.BerechnungEModKonstantenRow k1 = konst(1, 1);
            expect(k1, k1.r, k1.s, 0);

            F<ComboBox>("comboStrukturBemessungsstufe").SelectedValue = 3;
            // Moving to level 3 zeroes all twelve moduli until S_min is entered.
            Assert.Equal(new double[12], EMod(layer));
            AsDimDataSet.BerechnungEModKonstantenRow k3 = konst(3, 1);
            double e20 = Modulus(k3, k3.r, k3.s, 14.1, 68.09, 20);
            AsDimDataSet.KonstantenRow sb = ds.Konstanten.Single();
            // S_min 10000 above E(20 °C) adds SB1 · 10000^(1 / SB2) to every period; 1000 below
            // adds nothing.
            Input("diStrukturSMin", e20 + 10000);
            expect(k3, k3.r, k3.s, sb.SB1_Strassenbaubitumen * Math.Pow(10000, 1 / sb.SB2_strassenbaubitumen));
            Input("diStrukturSMin", e20 - 1000);
            expect(k3, k3.r, k3.s, 0);

            // Levels 2 and 4 cannot be chosen in this edition's controls, so the row is changed
            // and the private CalcEModul is called directly.
            MethodInfo calc = typeof(AddEditBerechnung).GetMethod("CalcEModul", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(AsDimDataSet.BerechnungSchichtRow) }, null);
            layer.Bemessungstufe = 2;
            // Level 2 takes r and s from bitumen 3 and the constants of that bitumen's type.
            layer.FID_bitumen = 3;
            calc.Invoke(form, new object[] { layer });
            AsDimDataSet.BitumenRow bitumen = layer.BitumenRow;
            expect(konst(2, bitumen.Bitumenart), bitumen.r, bitumen.s, 0);

            layer.Bemessungstufe = 4;
            for (int p = 1; p <= 12; p++)
                layer["EMod" + p] = 1000.0 + p;
            calc.Invoke(form, new object[] { layer });
            // Level 4 leaves the entered moduli 1001 to 1012 as they are.
            Assert.Equal(Enumerable.Range(1001, 12).Select(x => (double)x), EMod(layer));
        }

        // Layer 5 is layer 6 × 2.8 in every period; layer 4 is layer 5 × a factor by layer 5's
        // thickness band (≤ 20, ≤ 30, > 30 cm) and U class (U1 or other); a cement-stabilised
        // base takes the entered modulus in every period, and unticking it computes layer 4 again.
        [Fact]
        public void UnboundLayersFollowTheLayerBelowAndCementStabilisedBaseTakesItsModulus()
        {
            Open(1);
            Tab("tabItemStruktur");
            // Layer 6's moduli are read once; they do not change in this test, and layer 5 must
            // stay at 2.8 times them.
            double[] e6 = EMod(Layer(6));
            string name4 = Layer(4).Bezeichnung;
            Action<double> check = factor =>
            {
                Assert.Equal(e6.Select(x => x * 2.8), EMod(Layer(5)));
                Assert.Equal(EMod(Layer(5)).Select(x => x * factor), EMod(Layer(4)));
            };
            // With the default U class, 35 cm (over 30) gives factor 1.89 and 20 cm (up to 20)
            // gives 2.38.
            Thickness(5, 35);
            check(1.89);
            Thickness(5, 20);
            check(2.38);
            SelectLayer(4);
            // The U class is set while layer 4 is shown; the other class gives 1.4 at 20 cm and
            // 1.22 at 25 cm (up to 30).
            F<ComboBox>("comboStrukturUKlasse1").SelectedValue = 2;
            check(1.4);
            Thickness(5, 25);
            check(1.22);

            CheckBox cement = F<CheckBox>("cbZementstabilisierteTragschicht");
            cement.Checked = true;
            Input("diStrukturZementstabilE", 5000);
            // With the cement-stabilised base, layer 4 takes 5000 in all twelve periods, Poisson's
            // ratio 0.2 and its own name, while layer 5 still follows layer 6.
            Assert.Equal(Enumerable.Repeat(5000.0, 12), EMod(Layer(4)));
            Assert.Equal(0.2, Layer(4).nu);
            Assert.Equal("Zementstabilisierte Tragschicht", Layer(4).Bezeichnung);
            Assert.Equal(e6.Select(x => x * 2.8), EMod(Layer(5)));
            // Leaving the cement-stabilised base or the subgrade (the grid validates the row left)
            // writes back their own values, not those of the asphalt layer shown before.
            foreach (int n in new[] { 4, 6 })
            {
                // Showing asphalt layer 3 first fills the mix controls, so the check proves its
                // VMA and VFB are not written into layer 4 or layer 6.
                SelectLayer(3);
                SelectLayer(n);
                // The protected OnRowValidating is raised through reflection for the shown row, as
                // when the grid leaves it.
                typeof(DataGridView).GetMethod("OnRowValidating", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(F<DataGridView>("dgvSchicht"), new object[] { new DataGridViewCellCancelEventArgs(0, n - 1) });
                Assert.True(Layer(n).IsVMANull() && Layer(n).IsVFBNull(), Layer(n).Bezeichnung);
            }

            cement.Checked = false;
            // Unticking restores factor 1.22 for the same thickness and class, Poisson's ratio 0.3
            // and the name layer 4 had before.
            check(1.22);
            Assert.Equal(0.3, Layer(4).nu);
            Assert.Equal(name4, Layer(4).Bezeichnung);
        }

        // VMA = voids + binder · (bulk density / binder density), VFB = binder · (bulk density /
        // binder density) / VMA · 100, written to the layer once all four mix values are given
        // (moduli zero until then, outputs zero with binder density 0); direct entry clears the
        // mix values and computes the moduli from the typed VMA and VFB.
        [Fact]
        public void MixValuesGiveVmaAndVfbAndDirectEntryTakesThem()
        {
            Open(1);
            Tab("tabItemStruktur");
            SelectLayer(2);
            AsDimDataSet.BerechnungSchichtRow layer = Layer(2);
            // Layer 2's stored moduli, which direct entry of VMA 14.1 and VFB 68.09 must reproduce
            // at the end.
            double[] stored = EMod(layer);
            DoubleInput vma = F<DoubleInput>("vMADoubleInput"), vfb = F<DoubleInput>("vFBDoubleInput");

            Input("bindemittelgehaltDoubleInput", 5.0);
            // With only the binder content entered, VMA stays 0 and all twelve moduli are zero.
            Assert.Equal(0.0, vma.Value);
            Assert.Equal(new double[12], EMod(layer));
            Input("hohlraumgehaltDoubleInput", 4.0);
            Input("raumdichte_PKDoubleInput", 2.4);
            Input("rohdichte_bindemittelDoubleInput", 1.02);
            // VMA = 4 + 5 · 2.4 / 1.02 ≈ 15.7647 and VFB = 11.7647 / 15.7647 · 100 ≈ 74.63.
            double expectedVma = 4.0 + 5.0 * 2.4 / 1.02, expectedVfb = 5.0 * 2.4 / 1.02 / expectedVma * 100;
            Assert.Equal(expectedVma, vma.Value, 9);
            Assert.Equal(expectedVfb, vfb.Value, 9);
            Assert.Equal(expectedVma, layer.VMA, 9);
            Assert.Equal(expectedVfb, layer.VFB, 9);
            Assert.True(EMod(layer).Min() > 0);

            Input("rohdichte_bindemittelDoubleInput", 0);
            // A binder density of 0 gives 0 for both outputs.
            Assert.Equal(new[] { 0.0, 0.0 }, new[] { vma.Value, vfb.Value });

            // Mode 2 is direct entry; choosing it empties the mix inputs.
            F<ComboBox>("modus_HMAComboBoxEx").SelectedValue = 2;
            Assert.Null(F<DoubleInput>("bindemittelgehaltDoubleInput").ValueObject);
            Input("vMADoubleInput", 14.1);
            Input("vFBDoubleInput", 68.09);
            Assert.Equal(new[] { 14.1, 68.09 }, new[] { layer.VMA, layer.VFB });
            for (int i = 0; i < 12; i++)
                Assert.Equal(stored[i], EMod(layer)[i], 0.01);
        }

        // SetTempZone: the cumulative depths (rounded thicknesses) pick the profile rows; a depth
        // below the zone's maximum (50 cm) zeroes that layer's and the lower asphalt layers'
        // moduli and writes no temperatures.
        [Fact]
        public void TemperaturesFollowTheLayerDepthsWithinTheZonesMaximumDepth()
        {
            // Layer 2 at 9.6 cm is rounded to 10, so the layers sit at depths 4, 14 and 28 in zone
            // 2.
            Open(1);
            Tab("tabItemStruktur");
            Thickness(2, 9.6);
            AssertTemperatures(2, 4, 14, 28);
            double[] e1 = EMod(Layer(1)), e2 = EMod(Layer(2));
            Assert.True(EMod(Layer(3)).Min() > 0);

            // Layer 3 at 40 cm reaches depth 54, past the zone's 50 cm; its moduli are zeroed
            // while layers 1 and 2 and the temperatures stay as they were.
            Thickness(3, 40);
            Assert.Equal(new double[12], EMod(Layer(3)));
            Assert.Equal(e1, EMod(Layer(1)));
            Assert.Equal(e2, EMod(Layer(2)));
            AssertTemperatures(2, 4, 14, 28);

            // Layer 2 at 47 cm reaches depth 51, so layers 2 and 3 are zeroed and only layer 1
            // keeps its moduli.
            Thickness(2, 47);
            Assert.Equal(new double[12], EMod(Layer(2)));
            Assert.Equal(new double[12], EMod(Layer(3)));
            Assert.Equal(e1, EMod(Layer(1)));
        }

        // Utils.SetOverviewStrukturDGV: the overview's layer table names the test kind in basic
        // mode and the level (with GVO requirement, bitumen sort) in advanced mode.
        [Fact]
        public void OverviewLayerTextsPerVersionMode()
        {
            AsDimDataSet ds = ReadCalculations();
            // The bitumen table is filled as well, because advanced mode names the chosen bitumen.
            TestDatabase.Adapter<BitumenTableAdapter>().Fill(ds.Bitumen);
            AsDimDataSet.BerechnungRow b = ds.Berechnung.FindByID_berechnung(1);
            AsDimDataSet.BerechnungSchichtRow[] l = b.GetBerechnungSchichtRows().OrderBy(x => x.Schichtnummer).ToArray();
            // Layer 2 is set to level 3, bitumen type 1, confidence 90 % and S_min 152.6, which
            // shows as 153.
            l[1].Bemessungstufe = 3;
            l[1].Bitumenart = 1;
            l[1].Vertrauensniveau_bitumen = 90;
            l[1].S_min = 152.6;
            Func<string[][]> overview = () =>
            {
                // A blank grid of six layer rows and six columns for Utils.SetOverviewStrukturDGV
                // to fill; each cell is read back as a string.
                DataGridView g = new DataGridView();
                for (int i = 0; i < 6; i++)
                    g.Columns.Add("c" + i, "");
                for (int i = 0; i < 6; i++)
                    g.Rows.Add(new object[] { "", "", "", "", "", "" });
                Utils.SetOverviewStrukturDGV(g, ds, b);
                return Enumerable.Range(0, 6).Select(r => Enumerable.Range(0, 6).Select(c => (string)g[c, r].Value).ToArray()).ToArray();
            };
            // Thicknesses are formatted with one decimal in the current culture, as the overview
            // shows them.
            string cm4 = 4.0.ToString("F1"), cm8 = 8.0.ToString("F1"), cm14 = 14.0.ToString("F1"), cm20 = 20.0.ToString("F1");

            string[][] basic = overview();
            // In basic mode column 2 names the test kind (GVO tests for level 3, model asphalt
            // otherwise), column 4 stays empty, and column 5 shows S_min and the GVO value.
            Assert.Equal(new[] { "Deckschicht", cm4, "Modellasphalt", "Polymermodifiziertes Bitumen/95 %", "", "-/-" }, basic[0]);
            Assert.Equal(new[] { "Binderschicht", cm8, "GVO-Prüfungen", "Straßenbaubitumen/90 %", "", "153/-" }, basic[1]);
            Assert.Equal(new[] { "Tragschicht", cm14, "Modellasphalt", "Polymermodifiziertes Bitumen/95 %", "", "-/190" }, basic[2]);
            Assert.Equal(new[] { "Ungebundene obere Tragschicht", cm20, "-", "-", "", "-/-" }, basic[3]);
            Assert.Equal(new[] { "Untergrund", "-", "-", "-", "", "-/-" }, basic[5]);

            Utils.CurrentVersionMode = AsDimVersionMode.Advanced;
            l[0].Bemessungstufe = 2;
            l[0].FID_bitumen = 3;
            l[2]["GVO_anforderung"] = DBNull.Value;
            string[][] advanced = overview();
            // Advanced mode shows the level, the chosen bitumen's name for level 2, and "-" in the
            // bitumen column for the other layers.
            Assert.Equal(new[] { "Deckschicht", cm4, "Stufe 2", "Polymermodifiziertes Bitumen/95 %", "PmB 25/55-65", "-/-" }, advanced[0]);
            Assert.Equal(new[] { "Binderschicht", cm8, "Stufe 3", "Straßenbaubitumen/90 %", "-", "153/-" }, advanced[1]);
            Assert.Equal(new[] { "Tragschicht", cm14, "Stufe 1/-", "Polymermodifiziertes Bitumen/95 %", "-", "-/190" }, advanced[2]);
            Assert.Equal(new[] { "Ungebundene obere Tragschicht", cm20, "-", "-", "-", "-/-" }, advanced[3]);
            // With GVO requirement 2, layer 3's level cell shows class E2 and ε6 = 190.
            l[2].GVO_anforderung = 2;
            Assert.Equal("Stufe 1/E2 (ε6 = 190)", overview()[2][2]);
            l[2].Bemessungstufe = 3;
            l[2].S_min = 152.6;
            // At level 3 layer 3's last column shows S_min rounded to 153, and its 190 is no
            // longer shown.
            Assert.Equal("153/-", overview()[2][5]);
        }
    }
}

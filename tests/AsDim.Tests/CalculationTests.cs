/*
 * Checks the weight-class and axle-load calculations on in-memory data set rows, a full design
 * check that is saved and read back from the test database, and the vehicle dialog of a
 * calculation. The Vehicle helper builds a vehicle and its axles for the first two tests, which
 * feed it to CalculationQ. The design check test builds a calculation with one vehicle and two
 * axles, runs CalculateBemessungsnachweis on it, then saves and refills through table adapters, so
 * its asserts read stored values. Tests that touch the database call TestDatabase.Create first.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AsDim.AsDimDataSetTableAdapters;
using AsDim.Fahrzeug;
using Xunit;

namespace AsDim.Tests
{
    public class CalculationTests
    {
        /// <summary>
        /// Adds a vehicle with the given axle count to ds, plus one axle row per axle numbered from
        /// 1 with a = 100·n and b = -50·n; axle 2, for example, gets a = 200 and b = -100. The rows
        /// are only added, not accepted.
        /// </summary>
        private static AsDimDataSet.FahrzeugRow Vehicle(AsDimDataSet ds, int axles)
        {
            AsDimDataSet.FahrzeugRow fz = ds.Fahrzeug.NewFahrzeugRow();
            fz.Bezeichnung = "Test";
            fz.Anzahl_achsen = axles;
            ds.Fahrzeug.AddFahrzeugRow(fz);
            for (int n = 1; n <= axles; n++)
            {
                AsDimDataSet.FahrzeugAchseRow achse = ds.FahrzeugAchse.NewFahrzeugAchseRow();
                // Links the axle to the vehicle through the data set relation rather than by
                // setting a key column.
                achse.FahrzeugRow = fz;
                achse.Nummer = n;
                achse.a = 100 * n;
                achse.b = -50 * n;
                ds.FahrzeugAchse.AddFahrzeugAchseRow(achse);
            }
            return fz;
        }

        // All weight in one normal distribution N(20 t, 1 t): q >= 0.01 first at 18 t (Φ(-2)),
        // q > 0.99 first at 23 t (Φ(3)); with interval 2 the classes are 18, 19 (20 - 2/2), 21 and
        // the top class 22 (22 + (23 - 22)/2), whose share is the whole upper tail.
        [Fact]
        public void CalcQBuildsClassesBetweenTheOneAndNinetyNinePercentBoundsWithSharesSummingToOne()
        {
            AsDimDataSet ds = new AsDimDataSet();
            AsDimDataSet.FahrzeugRow fz = Vehicle(ds, 2);
            CalculationQ.CalcQ(ds, fz, 1, 1, 20, 0, 1, 0, 2);
            // The first call's classes are kept, and AcceptChanges makes every row Unchanged.
            // Without it, rows still in Added state would be removed outright when deleted, and
            // the Deleted check below could not see them.
            AsDimDataSet.FahrzeugGesamtgewichtRow old = fz.GetFahrzeugGesamtgewichtRows().First();
            ds.AcceptChanges();

            // Recomputing must mark the earlier classes Deleted instead of adding to them, so the
            // Where below keeps only rows that are not deleted.
            CalculationQ.CalcQ(ds, fz, 1, 1, 20, 0, 1, 0, 2);

            Assert.Equal(DataRowState.Deleted, old.RowState);
            var classes = fz.GetFahrzeugGesamtgewichtRows().Where(x => x.RowState != DataRowState.Deleted).OrderBy(x => x.Gesamtgewicht).ToList();
            Assert.Equal(18.0, fz.Gewichtsbereich_start);
            Assert.Equal(23.0, fz.Gewichtsbereich_ende);
            Assert.Equal(new[] { 18.0, 19, 21, 22 }, classes.Select(x => x.Gesamtgewicht));
            // These are the normal probabilities between the class bounds 18, 20 and 22. Class 18
            // gets Φ(-2) = 0.02275, class 19 gets Φ(0) - Φ(-2) = 0.47725, class 21 likewise, and
            // class 22 gets 1 - Φ(2) = 0.02275.
            double[] expected = { 0.02275, 0.47725, 0.47725, 0.02275 };
            for (int i = 0; i < 4; i++)
                Assert.Equal(expected[i], classes[i].q, 5);
            Assert.Equal(1.0, classes.Sum(x => x.q), 12);

            // Weights summing to 0.9: q never passes 0.99, so the range ends at the maximum weight.
            CalculationQ.CalcQ(ds, fz, 0.9, 1, 20, 0, 1, 0, 2);
            Assert.Equal(Properties.Settings.Default.MaxGesamtgewicht, fz.Gewichtsbereich_ende);
            // The shares still add up to 1 with only 0.9 of weight, so the missing 0.1 does not
            // show up as a gap.
            Assert.Equal(1.0, fz.GetFahrzeugGesamtgewichtRows().Where(x => x.RowState != DataRowState.Deleted).Sum(x => x.q), 12);
        }

        // Axle load (a·G + b) / 2000 for each of the vehicle's axles; the loads of axles it does
        // not have are empty, not 0.
        [Theory]
        [InlineData(2)]
        [InlineData(4)]
        public void CalculateAchslastGivesTheAxleLoadsAndEmptyLoadsPastTheAxleCount(int axles)
        {
            AsDimDataSet ds = new AsDimDataSet();
            AsDimDataSet.FahrzeugRow fz = Vehicle(ds, axles);
            // CalcQ runs first so that weight-class rows exist for CalculateAchslast to fill.
            CalculationQ.CalcQ(ds, fz, 1, 1, 20, 0, 1, 0, 2);

            CalculationQ.CalculateAchslast(fz, axles);

            AsDimDataSet.FahrzeugGesamtgewichtRow row = fz.GetFahrzeugGesamtgewichtRows().Single(x => x.Gesamtgewicht == 19);
            // Checks Last1 to Last5, so with 4 axles the Last5 column must be empty too.
            for (int n = 1; n <= 5; n++)
            {
                if (n <= axles)
                    Assert.Equal((100.0 * n * 19 - 50 * n) / 2000, (double)row["Last" + n], 12);
                else
                    Assert.True(row.IsNull("Last" + n));
            }
        }

        // One vehicle type (100 %), all its weight in the class of 10 t, two axles of 5 t each:
        // Cges = 2 · (5/10)^4 = 0.125; N in the first year = 1000 · 365 · 0.125 = 45625. Over 10
        // years: without growth N = 456250, lifetime N_zul / N1 = 11 years; with 2 % growth
        // N = 45625 · (1.02^10 - 1)/0.02, lifetime ln(1 + 0.02 · N_zul/N1) / ln 1.02. The saved
        // row carries the numbers.
        [Theory]
        [InlineData(0.0, 456250.0, 11.0)]
        [InlineData(2.0, 499581.0206, 10.899159)]
        public void DesignCheckOfAHandWorkedCaseIsComputedAndSaved(double zuwachsrate, double nErwartet, double lebensdauer)
        {
            TestDatabase.Create();
            AsDimDataSet ds = new AsDimDataSet();
            AsDimDataSet.BerechnungRow b = ds.Berechnung.NewBerechnungRow();
            b.Datum = DateTime.Now;
            b.JDTLV = 1000;
            b.Faktor_V = 1;
            b.Faktor_S = 1;
            b.Bemessungsperiode = 10;
            b.Zuwachsrate = zuwachsrate;
            ds.Berechnung.AddBerechnungRow(b);
            AsDimDataSet.BerechnungFahrzeugRow fz = ds.BerechnungFahrzeug.NewBerechnungFahrzeugRow();
            // Uses the key the data set gave the new calculation row, so the vehicle row links to
            // it before anything is saved.
            fz.FID_berechnung = b.ID_berechnung;
            fz.FID_fahrzeug = 1;
            fz.Haeufigkeit_gruppe = 100;
            fz.g1 = 1; fz.mu1 = 9.5; fz.sigma1 = 0.01;
            // With g2 = 0 the second distribution carries no weight.
            fz.g2 = 0; fz.mu2 = 20; fz.sigma2 = 1;
            ds.BerechnungFahrzeug.AddBerechnungFahrzeugRow(fz);
            for (int n = 1; n <= 2; n++)
            {
                AsDimDataSet.BerechnungFahrzeugAchseRow achse = ds.BerechnungFahrzeugAchse.NewBerechnungFahrzeugAchseRow();
                achse.FID_berechnung_fahrzeug = fz.ID_berechnung_fahrzeug;
                achse.Nummer_achse = n;
                // With a = 1000 and b = 0, the axle load at 10 t is 1000·10 / 2000 = 5, which
                // gives the two 5 t axles of the hand calculation.
                achse.a = 1000;
                achse.b = 0;
                ds.BerechnungFahrzeugAchse.AddBerechnungFahrzeugAchseRow(achse);
            }

            Berechnung.Berechnung.CalculateBemessungsnachweis(b);
            TestDatabase.Adapter<BerechnungTableAdapter>().Update(ds.Berechnung);
            TestDatabase.Adapter<BerechnungFahrzeugTableAdapter>().Update(ds.BerechnungFahrzeug);

            // Refills into a new data set so that the asserts see what the adapters stored, not
            // the rows in ds.
            AsDimDataSet saved = new AsDimDataSet();
            TestDatabase.Adapter<BerechnungTableAdapter>().Fill(saved.Berechnung);
            TestDatabase.Adapter<BerechnungFahrzeugTableAdapter>().Fill(saved.BerechnungFahrzeug);
            AsDimDataSet.BerechnungRow row = saved.Berechnung.FindByID_berechnung(b.ID_berechnung);
            Assert.Equal(0.125, row.GetBerechnungFahrzeugRows().Single().Cges, 12);
            Assert.Equal(nErwartet, row.N_erwartet, 3);
            // N_zulaessig is 1.1·N_erwartet, so Bemessungsnachweis = N_erwartet / N_zulaessig =
            // 1/1.1 ≈ 0.909.
            Assert.Equal(1.1 * nErwartet, row.N_zulaessig, 3);
            Assert.Equal(1 / 1.1, row.Bemessungsnachweis, 12);
            // With 2 % growth, N_zul / N1 = 1.1·499581.0206 / 45625 ≈ 12.045, and ln(1 +
            // 0.02·12.045) / ln 1.02 ≈ 10.899.
            Assert.Equal(lebensdauer, row.TechnischeLebensdauer, 5);
        }

        // The traffic level 3 vehicle dialog: OK puts the weight mix and axle parameters into the
        // calculation's rows in the data set (saved later with the calculation).
        [Fact]
        public void VehicleParametersOfACalculationAreTakenOnOK()
        {
            TestDatabase.Create();
            AsDimDataSet ds = new AsDimDataSet();
            TestDatabase.Adapter<FahrzeugTableAdapter>().Fill(ds.Fahrzeug);
            TestDatabase.Adapter<BerechnungFahrzeugTableAdapter>().Fill(ds.BerechnungFahrzeug);
            // Only the axle rows of calculation 1 are loaded.
            TestDatabase.Adapter<BerechnungFahrzeugAchseTableAdapter>().FillByBerechnungID(ds.BerechnungFahrzeugAchse, 1);

            using (AddEditFahrzeugBerechnung form = new AddEditFahrzeugBerechnung(3, 3, ds))
            {
                // The form is shown so that it loads its controls from the rows; the next line
                // checks that mu1 came in as 12.
                form.Show();
                Assert.Equal(12.0, form.diMu1.Value);
                form.diMu1.Value = 13.5;
                form.diSigma2.Value = 2.5;
                // Row index 2 is axle 3 and cell 1 is its a value, as the assert on axle 3 below
                // confirms.
                form.dgvAchsen.Rows[2].Cells[1].Value = 360.0;
                form.PerformOK();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            AsDimDataSet.BerechnungFahrzeugRow fz = ds.BerechnungFahrzeug.Single(x => x.ID_berechnung_fahrzeug == 3);
            Assert.Equal(13.5, fz.mu1);
            Assert.Equal(2.5, fz.sigma2);
            Assert.Equal(360.0, fz.GetBerechnungFahrzeugAchseRows().Single(x => x.Nummer_achse == 3).a);
            // Fields the test did not edit are checked as well.
            Assert.Equal(0.35, fz.g1);
            Assert.Equal(300.0, fz.GetBerechnungFahrzeugAchseRows().Single(x => x.Nummer_achse == 1).a);
        }
    }
}

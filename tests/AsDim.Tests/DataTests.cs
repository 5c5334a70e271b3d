/*
 * Runs table adapters against the test database. The first test does a full insert, update and
 * delete of a vehicle with its axles through a TableAdapterManager, checking each step with Read,
 * which fills a new data set. The second test checks the fills filtered by calculation ID. Both
 * tests call TestDatabase.Create first, and their counts assume its sample data: 8 vehicles, so a
 * new vehicle gets ID 9.
 */
using System.Linq;
using AsDim.AsDimDataSetTableAdapters;
using Xunit;

namespace AsDim.Tests
{
    public class DataTests
    {
        // Fill, insert (a new vehicle's axles follow the key SQLite gives it), update and delete
        // through the table adapter manager, each read back with a fresh fill.
        [Fact]
        public void AdaptersRoundTripInsertUpdateAndDelete()
        {
            TestDatabase.Create();
            AsDimDataSet ds = new AsDimDataSet();
            TestDatabase.Adapter<FahrzeugTableAdapter>().Fill(ds.Fahrzeug);
            TestDatabase.Adapter<FahrzeugAchseTableAdapter>().Fill(ds.FahrzeugAchse);
            Assert.Equal(8, ds.Fahrzeug.Count);
            // UpdateAll writes both tables in one call, and the new axle rows end up stored under
            // the vehicle's new key.
            TableAdapterManager manager = new TableAdapterManager
            {
                FahrzeugTableAdapter = TestDatabase.Adapter<FahrzeugTableAdapter>(),
                FahrzeugAchseTableAdapter = TestDatabase.Adapter<FahrzeugAchseTableAdapter>(),
            };

            AsDimDataSet.FahrzeugRow fz = ds.Fahrzeug.NewFahrzeugRow();
            fz.Bezeichnung = "Neu";
            fz.Anzahl_achsen = 2;
            ds.Fahrzeug.AddFahrzeugRow(fz);
            for (int n = 1; n <= 2; n++)
            {
                AsDimDataSet.FahrzeugAchseRow achse = ds.FahrzeugAchse.NewFahrzeugAchseRow();
                achse.FahrzeugRow = fz;
                achse.Nummer = n;
                ds.FahrzeugAchse.AddFahrzeugAchseRow(achse);
            }
            manager.UpdateAll(ds);
            // After saving, the row holds the key SQLite assigned, 9, and Read shows that both
            // axles were stored under it.
            Assert.Equal(9, fz.ID_fahrzeug);
            Assert.Equal(2, Read().FahrzeugAchse.Count(x => x.FID_fahrzeug == 9));

            fz.Bezeichnung = "Geändert";
            manager.UpdateAll(ds);
            Assert.Equal("Geändert", Read().Fahrzeug.Single(x => x.ID_fahrzeug == 9).Bezeichnung);

            // The axles are deleted explicitly together with the vehicle, and Read then confirms
            // that neither remains.
            foreach (AsDimDataSet.FahrzeugAchseRow achse in fz.GetFahrzeugAchseRows())
                achse.Delete();
            fz.Delete();
            manager.UpdateAll(ds);
            AsDimDataSet read = Read();
            Assert.Equal(8, read.Fahrzeug.Count);
            Assert.DoesNotContain(read.FahrzeugAchse, x => x.FID_fahrzeug == 9);
        }

        /// <summary>
        /// Fills a new data set from the database, so that asserts see what was stored rather than
        /// the rows held in ds.
        /// </summary>
        private static AsDimDataSet Read()
        {
            AsDimDataSet ds = new AsDimDataSet();
            TestDatabase.Adapter<FahrzeugTableAdapter>().Fill(ds.Fahrzeug);
            TestDatabase.Adapter<FahrzeugAchseTableAdapter>().Fill(ds.FahrzeugAchse);
            return ds;
        }

        // The fills by calculation give only that calculation's layers, temperatures and (through
        // its vehicles) axles.
        [Fact]
        public void FillsByCalculationGiveOnlyThatCalculationsRows()
        {
            TestDatabase.Create();
            AsDimDataSet ds = new AsDimDataSet();
            TestDatabase.Adapter<BerechnungTemperaturTableAdapter>().FillByBerechnungID(ds.BerechnungTemperatur, 2);
            TestDatabase.Adapter<BerechnungFahrzeugAchseTableAdapter>().FillByBerechnungID(ds.BerechnungFahrzeugAchse, 2);

            // GetDataByBerechnungID returns a new table instead of filling ds; calculation 2 has 6
            // layers.
            Assert.All(TestDatabase.Adapter<BerechnungSchichtTableAdapter>().GetDataByBerechnungID(2), x => Assert.Equal(2, x.FID_berechnung));
            Assert.Equal(6, TestDatabase.Adapter<BerechnungSchichtTableAdapter>().GetDataByBerechnungID(2).Count);
            Assert.Equal(12, ds.BerechnungTemperatur.Count);
            Assert.All(ds.BerechnungTemperatur, x => Assert.Equal(2, x.FID_berechnung));
            Assert.Equal(28, ds.BerechnungFahrzeugAchse.Count);
            // Axle rows are checked through their vehicle key: all 28 belong to vehicles 9 to 16.
            Assert.All(ds.BerechnungFahrzeugAchse, x => Assert.InRange(x.FID_berechnung_fahrzeug, 9, 16));
        }
    }
}

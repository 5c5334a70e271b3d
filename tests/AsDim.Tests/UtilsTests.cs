using System;
using System.Data;
using Xunit;

namespace AsDim.Tests
{
    public class UtilsTests
    {
        // Density at the mean is 1/(σ√(2π)); the distribution function is Φ((x-μ)/σ) above and
        // below the mean (the error function's two signs).
        [Theory]
        [InlineData(10.0, 10.0, 2.0, false, 0.199471)]
        [InlineData(12.0, 10.0, 2.0, true, 0.841345)]
        [InlineData(6.0, 10.0, 2.0, true, 0.022750)]
        public void NormalverteilungGivesTheNormalDensityAndDistribution(double x, double mu, double sigma, bool cumulate, double expected)
        {
            Assert.Equal(expected, Utils.Normalverteilung(x, mu, sigma, cumulate), 6);
        }

        private static AsDimDataSet.BerechnungRow SavedCalculation(AsDimDataSet ds)
        {
            AsDimDataSet.BerechnungRow row = ds.Berechnung.NewBerechnungRow();
            row.ID_berechnung = 5;
            row.Anmerkung = "Original";
            row.JDTLV = 1200;
            ds.Berechnung.AddBerechnungRow(row);
            ds.AcceptChanges();
            return row;
        }

        // The copy of a calculation (autoIDs): a new row with the table's next new key and the
        // original's values, left for the caller to add.
        [Fact]
        public void CloneDataRowIntoTheSameTableGivesTheCopyAFreshKey()
        {
            AsDimDataSet ds = new AsDimDataSet();
            AsDimDataSet.BerechnungRow original = SavedCalculation(ds);

            var copy = (AsDimDataSet.BerechnungRow)Utils.CloneDataRow(original, ds.Berechnung, false, true);

            Assert.Equal(DataRowState.Detached, copy.RowState);
            Assert.True(copy.ID_berechnung < 0);
            Assert.Equal("Original", copy.Anmerkung);
            Assert.Equal(1200, copy.JDTLV);
            Assert.Equal(5, original.ID_berechnung);
            ds.Berechnung.AddBerechnungRow(copy);
            Assert.Equal(2, ds.Berechnung.Count);
        }

        // The baseline kept for comparison (no autoIDs): the original's key too, added to the
        // other table.
        [Fact]
        public void CloneDataRowWithoutAutoIDsKeepsTheKey()
        {
            AsDimDataSet.BerechnungRow original = SavedCalculation(new AsDimDataSet());
            AsDimDataSet.BerechnungDataTable baseline = new AsDimDataSet.BerechnungDataTable();

            Utils.CloneDataRow(original, baseline, true, false);

            Assert.Equal(5, baseline[0].ID_berechnung);
            Assert.Equal("Original", baseline[0].Anmerkung);
        }

        [Fact]
        public void CloneDataRowRefusesAnotherTableAndAnotherColumnType()
        {
            AsDimDataSet ds = new AsDimDataSet();
            AsDimDataSet.BerechnungRow original = SavedCalculation(ds);
            DataTable sameNameOtherType = new DataTable("Berechnung");
            sameNameOtherType.Columns.Add("ID_berechnung", typeof(long)).AutoIncrement = true;
            sameNameOtherType.PrimaryKey = new[] { sameNameOtherType.Columns[0] };
            sameNameOtherType.Columns.Add("JDTLV", typeof(string));

            Assert.Contains("names of the tables", Assert.Throws<Exception>(() => Utils.CloneDataRow(original, ds.Fahrzeug, false, true)).Message);
            Assert.Contains("column JDTLV", Assert.Throws<Exception>(() => Utils.CloneDataRow(original, sameNameOtherType, false, true)).Message);
        }
    }
}

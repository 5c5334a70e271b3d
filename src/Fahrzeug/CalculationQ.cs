/*
 * Turns a vehicle's gross-weight distribution, a weighted sum of two Utils.Normalverteilung
 * curves, into binned FahrzeugGesamtgewicht rows that each carry a share q, and then fills
 * per-axle loads for those rows. CalcQ must run first: it replaces the vehicle's weight rows and
 * sets their loads to zero. CalculateAchslast then overwrites Last1 to Last5 using each axle's
 * linear coefficients a and b. Both methods work in place on the typed AsDimDataSet and only stage
 * row changes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace AsDim.Fahrzeug
{
    static class CalculationQ
    {
        internal static void CalcQ(AsDimDataSet ds, AsDimDataSet.FahrzeugRow fahrzeugRow
            , double g1, double sigma1, double mu1 
            , double g2, double sigma2, double mu2 
            , int abstand)
        {
            // ToList copies the child rows first, so deleting them does not change the sequence
            // being enumerated; any earlier binning for this vehicle is discarded.
            foreach (AsDimDataSet.FahrzeugGesamtgewichtRow row in fahrzeugRow.GetFahrzeugGesamtgewichtRows().ToList())
            {
                row.Delete();
            }

            int maxGesamtgewicht = Properties.Settings.Default.MaxGesamtgewicht;
            double[] normalverteilung1 = new double[maxGesamtgewicht];
            double[] normalverteilung2 = new double[maxGesamtgewicht];
            // q maps each whole weight from 1 to maxGesamtgewicht to the mixed value, with g1 and
            // g2 weighting the two components; the thresholds below treat q as rising from 0
            // toward 1.
            Dictionary<int, double> q = new Dictionary<int, double>(maxGesamtgewicht);

            for (int i = 0; i < maxGesamtgewicht; i++)
            {
                int gesamtgewicht_in_t = i + 1;
                normalverteilung1[i] = Utils.Normalverteilung(gesamtgewicht_in_t, mu1, sigma1, true);
                normalverteilung2[i] = Utils.Normalverteilung(gesamtgewicht_in_t, mu2, sigma2, true);

                double summe = g1 * normalverteilung1[i] + g2 * normalverteilung2[i];
                q.Add(gesamtgewicht_in_t, summe);
            }

            // Start is the first weight with q >= 0.01, end the next weight with q > 0.99. If q
            // never passes 0.99, the range ends at the maximum weight.
            int startGW = 0, endGW = maxGesamtgewicht;
            bool startGWGefunden = false;
            for (int i = 0; i < maxGesamtgewicht; i++)
            {
                int gesamtgewicht_in_t = i + 1;
                double summe = q[gesamtgewicht_in_t];
                if (!startGWGefunden)
                {
                    if (summe >= 0.01)
                    {
                        startGW = gesamtgewicht_in_t;
                        startGWGefunden = true;
                    }
                }
                else if (1 - summe < 0.01)
                {
                    endGW = gesamtgewicht_in_t;
                    break;
                }
            }

            fahrzeugRow.Gewichtsbereich_start = startGW;
            fahrzeugRow.Gewichtsbereich_ende = endGW;

            double wsummeGewichtsbereich = 0.0;
            int last_gwb = 0;
            // Each step of abstand forms one bin. The first bin holds q[startGW] itself at weight
            // startGW, and later bins hold the rise q[i] - q[i - abstand], placed at the integer
            // midpoint i - abstand/2. Example: startGW 5, endGW 22 and abstand 5 give rows at 5,
            // 8, 13 and 18, and last_gwb ends at 20.
            for (int i = startGW; i < endGW; i += abstand)
            {
                int p;
                if (i == startGW)
                {
                    wsummeGewichtsbereich = q[i];
                    p = startGW;
                }
                else
                {
                    wsummeGewichtsbereich = q[i] - q[i - abstand];
                    p = i - abstand / 2;
                }
                AsDimDataSet.FahrzeugGesamtgewichtRow dr = ds.FahrzeugGesamtgewicht.NewFahrzeugGesamtgewichtRow();
                dr.FahrzeugRow = fahrzeugRow;
                dr.Gesamtgewicht = p;
                dr.q = wsummeGewichtsbereich;
                // Loads start at zero; CalculateAchslast fills them in later.
                dr.Last1 = 0;
                dr.Last2 = 0;
                dr.Last3 = 0;
                dr.Last4 = 0;
                dr.Last5 = 0;
                ds.FahrzeugGesamtgewicht.AddFahrzeugGesamtgewichtRow(dr);
                last_gwb = i;
            }

            // The last bin closes at last_gwb, below endGW. If a row at endGW exists it receives
            // the tail; otherwise a new row is placed midway, e.g. 20 + (22 - 20)/2 = 21.
            var r = fahrzeugRow.GetFahrzeugGesamtgewichtRows().SingleOrDefault(x => x.Gesamtgewicht == endGW);
            if (r == null)
            {
                int p = last_gwb + (endGW - last_gwb) / 2;

                r = ds.FahrzeugGesamtgewicht.NewFahrzeugGesamtgewichtRow();
                r.FahrzeugRow = fahrzeugRow;
                r.Gesamtgewicht = p;
                r.q = 0;
                r.Last1 = 0;
                r.Last2 = 0;
                r.Last3 = 0;
                r.Last4 = 0;
                r.Last5 = 0;
               ds.FahrzeugGesamtgewicht.AddFahrzeugGesamtgewichtRow(r);
            }

            // This reduces to 1 - q[last_gwb], so the mass above the last bin, including the part
            // beyond endGW, goes into one row. When that row is new, the q values of all rows add
            // up to 1.
            wsummeGewichtsbereich = q[endGW] - q[last_gwb] + (1 - q[endGW]);
            r.q = wsummeGewichtsbereich;
        }

        /// <summary>
        /// Each axle numbered 1 to numAchsen must have exactly one non-deleted row, or Single
        /// throws; axles 1 and 2 are required whatever numAchsen is.
        /// </summary>
        internal static void CalculateAchslast(AsDimDataSet.FahrzeugRow fahrzeugRow, int numAchsen)
        {
            AsDimDataSet.FahrzeugAchseRow[] achsenRow = fahrzeugRow.GetFahrzeugAchseRows();
            AsDimDataSet.FahrzeugAchseRow p1Row = achsenRow.Single(x => x.RowState != DataRowState.Deleted && x.Nummer == 1);
            AsDimDataSet.FahrzeugAchseRow p2Row = achsenRow.Single(x => x.RowState != DataRowState.Deleted && x.Nummer == 2);
            AsDimDataSet.FahrzeugAchseRow p3Row = null;
            AsDimDataSet.FahrzeugAchseRow p4Row = null;
            AsDimDataSet.FahrzeugAchseRow p5Row = null;
            if (numAchsen > 2)
            {
                p3Row = achsenRow.Single(x => x.RowState != DataRowState.Deleted && x.Nummer == 3);
            }
            if (numAchsen > 3)
            {
                p4Row = achsenRow.Single(x => x.RowState != DataRowState.Deleted && x.Nummer == 4);
            }
            if (numAchsen > 4)
            {
                p5Row = achsenRow.Single(x => x.RowState != DataRowState.Deleted && x.Nummer == 5);
            }

            var gewichte = fahrzeugRow.GetFahrzeugGesamtgewichtRows().Where(x => x.RowState != DataRowState.Deleted);
            foreach (AsDimDataSet.FahrzeugGesamtgewichtRow gewicht in gewichte)
            {
                // Load grows linearly with gross weight and is divided by 2000: e.g. a 0.4, b 1000
                // and Gesamtgewicht 20 give (8 + 1000)/2000 = 0.504.
                gewicht.Last1 = (p1Row.a * gewicht.Gesamtgewicht + p1Row.b) / 2000.0;
                gewicht.Last2 = (p2Row.a * gewicht.Gesamtgewicht + p2Row.b) / 2000.0;
                if (p3Row != null)
                {
                    gewicht.Last3 = (p3Row.a * gewicht.Gesamtgewicht + p3Row.b) / 2000.0;
                }
                else
                {
                    // Axles beyond numAchsen get null loads rather than zero.
                    gewicht.SetLast3Null();
                }
                if (p4Row != null)
                {
                    gewicht.Last4 = (p4Row.a * gewicht.Gesamtgewicht + p4Row.b) / 2000.0;
                }
                else
                {
                    gewicht.SetLast4Null();
                }
                if (p5Row != null)
                {
                    gewicht.Last5 = (p5Row.a * gewicht.Gesamtgewicht + p5Row.b) / 2000.0;
                }
                else
                {
                    gewicht.SetLast5Null();
                }
            }
        }
    }
}

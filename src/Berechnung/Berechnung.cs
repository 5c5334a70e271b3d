/*
 * Computes the load-cycle check for one calculation row. Each vehicle row gets Cges, the sum over
 * whole weight bands up to the MaxGesamtgewicht setting of the band share times the fourth-power
 * ratios of its axle loads. Cges, weighted by group frequency, scales the first-year cycles, which
 * grow geometrically over the design period.
 */
using System;

namespace AsDim.Berechnung
{
    /// <summary>
    /// Bemessungsnachweis. In the demo edition the permissible load cycles are sample values,
    /// 10 % more than the expected ones.
    /// </summary>
    static class Berechnung
    {
        internal static void CalculateBemessungsnachweis(AsDimDataSet.BerechnungRow berechnungRow)
        {
            int maxGesamtgewicht = Properties.Settings.Default.MaxGesamtgewicht;
            double summe = 0;
            foreach (AsDimDataSet.BerechnungFahrzeugRow fzRow in berechnungRow.GetBerechnungFahrzeugRows())
            {
                // Lastäquivalenz einer Überfahrt: Anteil je Gesamtgewicht (G-1, G] mal Summe der
                // Achslasten (t) zur 10-t-Normachse hoch 4.
                double cges = 0;
                AsDimDataSet.BerechnungFahrzeugAchseRow[] achsen = fzRow.GetBerechnungFahrzeugAchseRows();
                for (int g = 1; g <= maxGesamtgewicht; g++)
                {
                    // The share of band (g-1, g] is the difference of Q at its two edges.
                    double anteil = Q(fzRow, g) - Q(fzRow, g - 1);
                    double lw = 0;
                    foreach (AsDimDataSet.BerechnungFahrzeugAchseRow achse in achsen)
                    {
                        // Example: a*g+b = 40000 gives 40000/2000/10 = 2, and 2^4 = 16.
                        lw += Math.Pow((achse.a * g + achse.b) / 2000.0 / 10.0, 4);
                    }
                    cges += anteil * lw;
                }
                fzRow.Cges = cges;
                summe += fzRow.Haeufigkeit_gruppe / 100.0 * cges;
            }

            // Lastwechsel im ersten Jahr und Zuwachs über die Bemessungsperiode
            double n1 = berechnungRow.JDTLV * 365.0 * berechnungRow.Faktor_V * berechnungRow.Faktor_S * summe;
            double p = berechnungRow.Zuwachsrate / 100.0;
            double n = berechnungRow.Bemessungsperiode;
            // With p = 0.02 and n = 2, (1.02^2-1)/0.02 = 2.02; p == 0 takes n, avoiding division
            // by zero.
            double zuwachs = p == 0 ? n : (Math.Pow(1 + p, n) - 1) / p;

            berechnungRow.N_erwartet = n1 * zuwachs;
            berechnungRow.N_zulaessig = 1.1 * berechnungRow.N_erwartet;
            berechnungRow.Bemessungsnachweis = berechnungRow.N_erwartet / berechnungRow.N_zulaessig;
            // Solves n1*((1+p)^T-1)/p = N_zulaessig for T.
            berechnungRow.TechnischeLebensdauer = p == 0 ? berechnungRow.N_zulaessig / n1
                : Math.Log(1 + p * berechnungRow.N_zulaessig / n1) / Math.Log(1 + p);
        }

        private static double Q(AsDimDataSet.BerechnungFahrzeugRow r, double g)
        {
            return r.g1 * Utils.Normalverteilung(g, r.mu1, r.sigma1, true) + r.g2 * Utils.Normalverteilung(g, r.mu2, r.sigma2, true);
        }
    }
}

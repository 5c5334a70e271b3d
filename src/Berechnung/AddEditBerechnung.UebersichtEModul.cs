/*
 * Computes twelve per-period E-moduli for the layer rows of a calculation and keeps the form's
 * overview tab in step with its main input controls. On every tab change all layers are
 * recomputed. On entering the calculation tab the chosen climate mode is written into
 * berechnungRow, the summary labels and grids are filled, and the overview inputs are copied from
 * the main inputs. On leaving that tab the values are copied back. Layers 1–3 are derived from the
 * period temperatures and a constants row, layers 4 and 5 scale the layer below, and layer 6 gets
 * fixed values; the shared flag bCallEventHandler makes the layer calculations return early while
 * the overview is being filled.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;


namespace AsDim.Berechnung
{
    public partial class AddEditBerechnung : MetroForm
    {
        /// <summary>
        /// Runs on every tab switch in the super tab control; the order is recalculate, then
        /// populate when entering the calculation tab, then write back when leaving it.
        /// </summary>
        private void tabControl_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            // Runs before bCallEventHandler is cleared, so the layer calculations really execute
            // here and the overview E-modulus grid shows values for the current inputs.
            CalcEModul();
            if (e.NewValue == tabItemBerechnung)
            {
                // The current layer row, if the binding source has one, is handed to
                // SetSchichtDataRowValues before any overview data is read; with no current row
                // this step is skipped.
                DataRowView drv = (DataRowView)berechnungSchichtBindingSource.Current;
                if (drv != null)
                {
                    SetSchichtDataRowValues((AsDimDataSet.BerechnungSchichtRow)drv.Row);
                }

                // Stays false until the overview is fully populated; while false,
                // CalcEModulLayer1_3 and CalcEModulLayer4_5 return at once without touching any
                // layer row.
                bCallEventHandler = false;

                // Translates the climate mode held in the combo item's Tag into the foreign keys
                // of berechnungRow; Search and SelectZone clear the place key, and FreeEntry
                // clears both keys.
                switch ((KlimaModus)((ComboBoxItem)comboKlimaModus.SelectedItem).Tag)
                {
                    case KlimaModus.Search:
                        berechnungRow.FID_tempzone = tempZoneSearchID;
                        berechnungRow.SetFID_tempzone_ortNull();
                        break;
                    case KlimaModus.SelectFromList:
                        // When no place is current, FID_tempzone keeps whatever value it had
                        // before; the SelectZone branch below behaves the same way.
                        DataRowView drvOrt = (DataRowView)tempzoneOrtBindingSource.Current;
                        if (drvOrt != null)
                        {
                            AsDimDataSet.TempzoneOrtRow drOrt = (AsDimDataSet.TempzoneOrtRow)drvOrt.Row;
                            berechnungRow.FID_tempzone = drOrt.FID_tempzone;
                        }
                        break;
                    case KlimaModus.SelectZone:
                        DataRowView drvZone = (DataRowView)tempzoneBindingSource.Current;
                        if (drvZone != null)
                        {
                            AsDimDataSet.TempzoneRow drZone = (AsDimDataSet.TempzoneRow)drvZone.Row;
                            berechnungRow.FID_tempzone = drZone.ID_tempzone;
                        }
                        berechnungRow.SetFID_tempzone_ortNull();
                        break;
                    case KlimaModus.FreeEntry:
                        berechnungRow.SetFID_tempzoneNull();
                        berechnungRow.SetFID_tempzone_ortNull();
                        break;
                }

                // The mode is copied from the combo only when the column is still DBNull, so a
                // stored mode wins and the label switch below follows the row, not the combo.
                if (berechnungRow["Temperaturmodus"].Equals(DBNull.Value))
                {
                    ComboBoxItem item = (ComboBoxItem)comboKlimaModus.SelectedItem;
                    KlimaModus modus = (KlimaModus)item.Tag;
                    berechnungRow.Temperaturmodus = (int)modus;
                }

                switch ((KlimaModus)berechnungRow.Temperaturmodus)
                {
                    case KlimaModus.Search:
                        // In Search mode a zone id of 0 is treated the same as a missing zone.
                        if (berechnungRow.IsFID_tempzoneNull() || berechnungRow.FID_tempzone == 0)
                        {
                            lblOverviewTempZone.Text = "Keine Temperaturzone ausgewählt!";
                            lblOverviewTempOrt.Text = "Kein Ort ausgewählt!";
                        }
                        else
                        {
                            lblOverviewTempZone.Text = berechnungRow.TempzoneRow.Bezeichnung;
                            lblOverviewTempOrt.Text = berechnungRow.Tempzone_ort_suche;
                        }
                        break;
                    case KlimaModus.SelectFromList:
                        if (berechnungRow.IsFID_tempzone_ortNull())
                        {
                            lblOverviewTempZone.Text = "Keine Temperaturzone ausgewählt!";
                            lblOverviewTempOrt.Text = "Kein Ort ausgewählt!";
                        }
                        else
                        {
                            // Both labels are reached through parent relations from the place row,
                            // e.g. place "X" in state "Y" is shown as "X (Y)".
                            lblOverviewTempZone.Text = berechnungRow.TempzoneOrtRow.TempzoneRow.Bezeichnung;
                            lblOverviewTempOrt.Text = String.Format("{0} ({1})", berechnungRow.TempzoneOrtRow.Ort, berechnungRow.TempzoneOrtRow.Bundesland);
                        }
                        break;
                    case KlimaModus.SelectZone:
                        if (berechnungRow.IsFID_tempzoneNull())
                        {
                            lblOverviewTempZone.Text = "Keine Temperaturzone ausgewählt!";
                            lblOverviewTempOrt.Text = "-";
                        }
                        else
                        {
                            lblOverviewTempZone.Text = berechnungRow.TempzoneRow.Bezeichnung;
                            lblOverviewTempOrt.Text = "-";
                        }
                        break;
                    case KlimaModus.FreeEntry:
                        lblOverviewTempZone.Text = "Freie Eingabe der Temperaturen";
                        lblOverviewTempOrt.Text = "-";
                        break;
                }

                // The panel caption carries the traffic design level, e.g. "Übersicht Verkehr
                // (Bemessungsstufe 2)".
                pnlOverviewVerkehr.Text = String.Format("Übersicht Verkehr (Bemessungsstufe {0})", berechnungRow.Bemessungsstufe_verkehr);

                Utils.SetOverviewStrukturDGV(dgvOverviewSchichten, ds, berechnungRow);
                // Copies the main inputs into their overview twins while the flag is still false.
                SetValuesForOverviewControls();
                bCallEventHandler = true;
            }

            // Checked independently of the entering branch, so leaving the calculation tab pushes
            // any edits made in the overview back into the main controls.
            if (e.OldValue == tabItemBerechnung)
            {
                GetValuesFromOverviewControls();
            }
        }

        /// <summary>
        /// Exact mirror of SetValuesForOverviewControls, copying the same eight values in the
        /// opposite direction; a field added to one method must be added to the other, or edits in
        /// one tab are lost when switching.
        /// </summary>
        private void GetValuesFromOverviewControls()
        {
            jDTLVIntegerInput.Value = iiOverviewJDTLV.Value;
            faktor_VComboBoxEx.SelectedValue = faktor_VComboBoxExOverview.SelectedValue;
            faktor_SComboBoxEx.SelectedValue = faktor_SComboBoxExOverview.SelectedValue;
            bemessungsperiode_nDoubleInput.Value = bemessungsperiode_nDoubleInputOverview.Value;
            zuwachsrate_pDoubleInput.Value = zuwachsrate_pDoubleInputOverview.Value;
            diAnteilFahrzeuggruppe2Achser.Value = diOverviewAnteilFahrzeuggruppe2Achser.Value;
            diAnteilFahrzeuggruppe3Achser.Value = diOverviewAnteilFahrzeuggruppe3Achser.Value;
            diAnteilFahrzeuggruppe4PlusAchser.Value = diOverviewAnteilFahrzeuggruppe4PlusAchser.Value;
            // Recomputes the percentage-sum label of the main tab from the vehicle-group shares
            // just copied in.
            SetSumPercentLabel();
        }

        private void SetValuesForOverviewControls()
        {
            iiOverviewJDTLV.Value = jDTLVIntegerInput.Value;
            faktor_VComboBoxExOverview.SelectedValue = faktor_VComboBoxEx.SelectedValue;
            faktor_SComboBoxExOverview.SelectedValue = faktor_SComboBoxEx.SelectedValue;
            bemessungsperiode_nDoubleInputOverview.Value = bemessungsperiode_nDoubleInput.Value;
            zuwachsrate_pDoubleInputOverview.Value = zuwachsrate_pDoubleInput.Value;
            diOverviewAnteilFahrzeuggruppe2Achser.Value = diAnteilFahrzeuggruppe2Achser.Value;
            diOverviewAnteilFahrzeuggruppe3Achser.Value = diAnteilFahrzeuggruppe3Achser.Value;
            diOverviewAnteilFahrzeuggruppe4PlusAchser.Value = diAnteilFahrzeuggruppe4PlusAchser.Value;
            // Refreshes the overview's own percentage-sum label after the shares were copied.
            SetSumPercentLabelOverview();
        }

        /// <summary>
        /// Recomputes every layer in the order schichtRows yields them; this order matters because
        /// layers 4 and 5 read the current moduli of the layer beneath.
        /// </summary>
        private void CalcEModul()
        {
            foreach (AsDimDataSet.BerechnungSchichtRow schichtRow in schichtRows)
            {
                CalcEModul(schichtRow);
            }
        }

        /// <summary>
        /// Layer numbers below 4 go to the asphalt formula, 4 and 5 to scaling of the layer below,
        /// and any other number such as 6 is only refreshed in the grid.
        /// </summary>
        private void CalcEModul(AsDimDataSet.BerechnungSchichtRow schichtRow)
        {
            if (schichtRow.Schichtnummer < 4)
            {
                CalcEModulLayer1_3(schichtRow);
            }
            else if (schichtRow.Schichtnummer == 4 || schichtRow.Schichtnummer == 5)
            {
                CalcEModulLayer4_5(schichtRow);
            }

            // Refreshes the grid even when the calculation returned early, so the grid always
            // shows what the row currently holds.
            SetEModOverviewDGV(schichtRow);
        }

        private void CalcEModulLayer1_3(AsDimDataSet.BerechnungSchichtRow schichtRow)
        {
            // Guard so that only layers 1 to 3 reach the temperature-based formula.
            if (schichtRow.Schichtnummer > 3) throw new Exception("Falsche Schichtnummer für E-Modul Berechnung!");

            // not to enter event handler again
            if (bCallEventHandler == false) return;
            // Design level 4 leaves the stored moduli untouched instead of zeroing them.
            if (schichtRow.Bemessungstufe == 4) return;

            // Zeroed before the input checks, so missing VMA or VFB leaves all twelve periods at 0
            // rather than stale values.
            schichtRow.EMod1 = 0;
            schichtRow.EMod2 = 0;
            schichtRow.EMod3 = 0;
            schichtRow.EMod4 = 0;
            schichtRow.EMod5 = 0;
            schichtRow.EMod6 = 0;
            schichtRow.EMod7 = 0;
            schichtRow.EMod8 = 0;
            schichtRow.EMod9 = 0;
            schichtRow.EMod10 = 0;
            schichtRow.EMod11 = 0;
            schichtRow.EMod12 = 0;

            double VMA = 0.0; // Volumen-Anteil Mineralstoffe
            double VFB = 0.0; // Volumen-Anteil Lösliches Bindemittel

            // A null column is read as 0, and a zero in either value ends the method; this also
            // keeps the formula from dividing by VMA or by VFB.
            if (schichtRow.IsVFBNull() == false) VFB = schichtRow.VFB;
            if (schichtRow.IsVMANull() == false) VMA = schichtRow.VMA;

            // both values need to be entered
            if (VMA == 0 || VFB == 0) return;

            AsDimDataSet.BerechnungEModKonstantenRow drEModKonstanten;

            // Level 1 takes both temperature constants r and s and the mix parameters a–d from the
            // constants row chosen by method 1, bitumen type and confidence level.
            if (schichtRow.Bemessungstufe == 1)  // mit Bitumenart
            {
                if (schichtRow.IsBitumenartNull() || schichtRow.IsVertrauensniveau_bitumenNull())
                {
                    ResetEMod(schichtRow);
                    return;
                }

                int bitTyp = schichtRow.Bitumenart;
                // Single throws when no constants row, or more than one, matches the combination.
                drEModKonstanten = ds.BerechnungEModKonstanten.Single(p =>
                    p.Bemessungsmethode == 1
                    && p.Bitumenart == bitTyp
                    && p.Vertrauensniveau == schichtRow.Vertrauensniveau_bitumen);

                AsDimDataSet.BerechnungTemperaturRow berechnungTemperatureRow;
                for (int periode = 1; periode <= 12; periode++)
                {
                    // Each of periods 1 to 12 needs exactly one temperature row, otherwise Single
                    // throws.
                    berechnungTemperatureRow = berechnungRow.GetBerechnungTemperaturRows().Single(p => p.Periode == periode);
                    double temperatur = 0.0;
                    // Layer 1 uses the surface temperature, 2 the binder course and 3 the base
                    // course; with another number the temperature stays 0.
                    switch (schichtRow.Schichtnummer)  // Deckschicht, Binderschicht, Tragschicht
                    {
                        case 1: temperatur = berechnungTemperatureRow.Temperatur_deckschicht; break;
                        case 2: temperatur = berechnungTemperatureRow.Temperatur_binderschicht; break;
                        case 3: temperatur = berechnungTemperatureRow.Temperatur_tragschicht; break;
                    }

                    // zi grows or shrinks exponentially with temperature via r and s; the factor
                    // 145·3 = 435 recurs in every term, e.g. with VMA = 15 and VFB = 70 the ratio
                    // term is 435·70·zi/15 = 2030·zi.
                    double zi = drEModKonstanten.r * Math.Exp(drEModKonstanten.s * temperatur);
                    // A weight between the two parts of the modulus: (b + x)^c / (d + x^c) with x
                    // = 435·zi·VFB/VMA.
                    double bitVisc = Math.Pow(drEModKonstanten.Parameter_b + VFB * 145 * 3 * zi / VMA, drEModKonstanten.Parameter_c) / (drEModKonstanten.Parameter_d + Math.Pow(VFB * 145 * 3 * zi / VMA, drEModKonstanten.Parameter_c));
                    // Mixes a parallel term a·(1 − VMA/100) + 435·zi·VFB·VMA/10000 and a series
                    // term 1/((1 − VMA/100)/a + VMA/(435·zi·VFB)) by that weight, both divided by
                    // 145; with VMA = 15 and VFB = 70 the factors are 0.85 and 0.105.
                    double Emod = bitVisc / 145 * (drEModKonstanten.Parameter_a * (1 - VMA / 100) + 435 * zi * (VFB * VMA / 10000)) + (1 - bitVisc) / 145 * Math.Pow((1 - VMA / 100) / drEModKonstanten.Parameter_a + VMA / (VFB * 145 * 3 * zi), -1);

                    // Period n is written to column EModn, so the twelve columns follow the
                    // temperature periods one to one.
                    switch (periode)
                    {
                        case 1: schichtRow.EMod1 = Emod; break;
                        case 2: schichtRow.EMod2 = Emod; break;
                        case 3: schichtRow.EMod3 = Emod; break;
                        case 4: schichtRow.EMod4 = Emod; break;
                        case 5: schichtRow.EMod5 = Emod; break;
                        case 6: schichtRow.EMod6 = Emod; break;
                        case 7: schichtRow.EMod7 = Emod; break;
                        case 8: schichtRow.EMod8 = Emod; break;
                        case 9: schichtRow.EMod9 = Emod; break;
                        case 10: schichtRow.EMod10 = Emod; break;
                        case 11: schichtRow.EMod11 = Emod; break;
                        case 12: schichtRow.EMod12 = Emod; break;
                    }
                }
            }
            else if (schichtRow.Bemessungstufe == 2) // mit Bitumenkennwerten
            {
                // Level 2 needs a linked bitumen row; if it or the confidence level is missing,
                // all moduli are reset and the grid refreshed.
                if (schichtRow.IsFID_bitumenNull() || schichtRow.IsVertrauensniveau_bitumenNull())
                {
                    ResetEMod(schichtRow);
                    return;
                }

                // Unlike level 1, the bitumen type comes from the linked bitumen row, and r and s
                // below are taken from that row instead of the constants row.
                AsDimDataSet.BitumenRow drBitumen = schichtRow.BitumenRow;
                int bitTyp = drBitumen.Bitumenart;
                drEModKonstanten = ds.BerechnungEModKonstanten.Single(p =>
                    p.Bemessungsmethode == 2
                    && p.Bitumenart == bitTyp
                    && p.Vertrauensniveau == schichtRow.Vertrauensniveau_bitumen);


                AsDimDataSet.BerechnungTemperaturRow berechnungTemperatureRow;
                for (int periode = 1; periode <= 12; periode++)
                {
                    berechnungTemperatureRow = berechnungRow.GetBerechnungTemperaturRows().Single(p => p.Periode == periode);
                    double temperatur = 0.0;
                    switch (schichtRow.Schichtnummer)  // Deckschicht, Binderschicht, Tragschicht
                    {
                        case 1: temperatur = berechnungTemperatureRow.Temperatur_deckschicht; break;
                        case 2: temperatur = berechnungTemperatureRow.Temperatur_binderschicht; break;
                        case 3: temperatur = berechnungTemperatureRow.Temperatur_tragschicht; break;
                    }

                    double zi = drBitumen.r * Math.Exp(drBitumen.s * temperatur);
                    double bitVisc = Math.Pow(drEModKonstanten.Parameter_b + VFB * 145 * 3 * zi / VMA, drEModKonstanten.Parameter_c) / (drEModKonstanten.Parameter_d + Math.Pow(VFB * 145 * 3 * zi / VMA, drEModKonstanten.Parameter_c));
                    double Emod = bitVisc / 145 * (drEModKonstanten.Parameter_a * (1 - VMA / 100) + 435 * zi * (VFB * VMA / 10000)) + (1 - bitVisc) / 145 * Math.Pow((1 - VMA / 100) / drEModKonstanten.Parameter_a + VMA / (VFB * 145 * 3 * zi), -1);

                    switch (periode)
                    {
                        case 1: schichtRow.EMod1 = Emod; break;
                        case 2: schichtRow.EMod2 = Emod; break;
                        case 3: schichtRow.EMod3 = Emod; break;
                        case 4: schichtRow.EMod4 = Emod; break;
                        case 5: schichtRow.EMod5 = Emod; break;
                        case 6: schichtRow.EMod6 = Emod; break;
                        case 7: schichtRow.EMod7 = Emod; break;
                        case 8: schichtRow.EMod8 = Emod; break;
                        case 9: schichtRow.EMod9 = Emod; break;
                        case 10: schichtRow.EMod10 = Emod; break;
                        case 11: schichtRow.EMod11 = Emod; break;
                        case 12: schichtRow.EMod12 = Emod; break;
                    }
                }
            }
            else if (schichtRow.Bemessungstufe == 3) // mit Nadelpenetration
            {
                // Level 3 additionally needs S_min; any missing input resets all moduli.
                if (schichtRow.IsS_minNull() || schichtRow.IsBitumenartNull() || schichtRow.IsVertrauensniveau_bitumenNull())
                {
                    ResetEMod(schichtRow);
                    return;
                }

                int bitTyp = schichtRow.Bitumenart;
                drEModKonstanten = ds.BerechnungEModKonstanten.Single(p =>
                    p.Bemessungsmethode == 3
                    && p.Bitumenart == bitTyp
                    && p.Vertrauensniveau == schichtRow.Vertrauensniveau_bitumen);


                AsDimDataSet.BerechnungTemperaturRow berechnungTemperatureRow;
                for (int periode = 1; periode <= 12; periode++)
                {
                    berechnungTemperatureRow = berechnungRow.GetBerechnungTemperaturRows().Single(p => p.Periode == periode);
                    double temperatur = 0.0;
                    switch (schichtRow.Schichtnummer)  // Deckschicht, Binderschicht, Tragschicht
                    {
                        case 1: temperatur = berechnungTemperatureRow.Temperatur_deckschicht; break;
                        case 2: temperatur = berechnungTemperatureRow.Temperatur_binderschicht; break;
                        case 3: temperatur = berechnungTemperatureRow.Temperatur_tragschicht; break;
                    }

                    double S_min = schichtRow.S_min;

                    double a = 0.0, b = 0.0; // SB

                    // Only bitumen types 1 and 2 have correction constants; any other type throws,
                    // but only after the constants lookup above has already succeeded.
                    if (bitTyp == 1)    // Strassenbaubitumen
                    {
                        a = constants.SB1_Strassenbaubitumen;
                        b = constants.SB2_strassenbaubitumen;
                    }
                    else if (bitTyp == 2)  // PmB
                    {
                        a = constants.SB1_pmB;
                        b = constants.SB2_pmB;
                    }
                    else throw new Exception("Falsche Bitumenart!");

                    double zi = drEModKonstanten.r * Math.Exp(drEModKonstanten.s * temperatur);
                    double bitVisc = Math.Pow(drEModKonstanten.Parameter_b + VFB * 145 * 3 * zi / VMA, drEModKonstanten.Parameter_c) / (drEModKonstanten.Parameter_d + Math.Pow(VFB * 145 * 3 * zi / VMA, drEModKonstanten.Parameter_c));
                    double Emod = bitVisc / 145 * (drEModKonstanten.Parameter_a * (1 - VMA / 100) + 435 * zi * (VFB * VMA / 10000)) + (1 - bitVisc) / 145 * Math.Pow((1 - VMA / 100) / drEModKonstanten.Parameter_a + VMA / (VFB * 145 * 3 * zi), -1);

                    // A second evaluation of the same formula at a fixed 20 degrees; Emod20Deg is
                    // the same for all twelve periods, even though it is recomputed in each pass
                    // of the loop.
                    temperatur = 20; // immer 20 Grad
                    zi = drEModKonstanten.r * Math.Exp(drEModKonstanten.s * temperatur);
                    bitVisc = Math.Pow(drEModKonstanten.Parameter_b + VFB * 145 * 3 * zi / VMA, drEModKonstanten.Parameter_c) / (drEModKonstanten.Parameter_d + Math.Pow(VFB * 145 * 3 * zi / VMA, drEModKonstanten.Parameter_c));
                    double Emod20Deg = bitVisc / 145 * (drEModKonstanten.Parameter_a * (1 - VMA / 100) + 435 * zi * (VFB * VMA / 10000)) + (1 - bitVisc) / 145 * Math.Pow((1 - VMA / 100) / drEModKonstanten.Parameter_a + VMA / (VFB * 145 * 3 * zi), -1);


                    double E_Mod_diff = 0.0;

                    // The correction a·(S_min − Emod20Deg)^(1/b) is added only when S_min exceeds
                    // the 20-degree modulus, e.g. a = 2, b = 2 and a gap of 100 add 2·√100 = 20;
                    // otherwise the period modulus is kept as computed.
                    if (S_min > Emod20Deg)
                    {
                        E_Mod_diff = a * Math.Pow(S_min - Emod20Deg, 1 / b);
                    }

                    Emod = Emod + E_Mod_diff;

                    switch (periode)
                    {
                        case 1: schichtRow.EMod1 = Emod; break;
                        case 2: schichtRow.EMod2 = Emod; break;
                        case 3: schichtRow.EMod3 = Emod; break;
                        case 4: schichtRow.EMod4 = Emod; break;
                        case 5: schichtRow.EMod5 = Emod; break;
                        case 6: schichtRow.EMod6 = Emod; break;
                        case 7: schichtRow.EMod7 = Emod; break;
                        case 8: schichtRow.EMod8 = Emod; break;
                        case 9: schichtRow.EMod9 = Emod; break;
                        case 10: schichtRow.EMod10 = Emod; break;
                        case 11: schichtRow.EMod11 = Emod; break;
                        case 12: schichtRow.EMod12 = Emod; break;
                    }
                }
            }

            // Refreshes the grid also when a level other than 1, 2, 3 or 4 left all moduli at
            // zero.
            SetEModOverviewDGV(schichtRow);
        }

        private void CalcEModulLayer4_5(AsDimDataSet.BerechnungSchichtRow schichtRow)
        {
            // Guard so that only layers 4 and 5 are handled here.
            if (schichtRow.Schichtnummer < 4 || schichtRow.Schichtnummer > 5) throw new Exception("Falsche Schichtnummer für E-Modul Berechnung!");

            // not to enter event handler again
            if (bCallEventHandler == false) return;

            // With the cement-stabilised option checked, layer 4 is computed by
            // CalcEModulZementsabilisiert from the entered value and the scaling below is skipped.
            if (cbZementstabilisierteTragschicht.Checked && schichtRow.Schichtnummer == 4)
            {
                CalcEModulZementsabilisiert(schichtRow, diStrukturZementstabilE.Value);
                return;
            }

            // E-Modul Schicht Nr. 4 (und 5)
            if (schichtRow.Schichtnummer == 4)
            {
                // Unterbau Unterklasse U_1 / U_2 = eingegeben
                if (schichtRow.IsU_klasseNull()) return;

                // work on layer Nr. 5
                AsDimDataSet.BerechnungSchichtRow schichtRow5 = schichtRows.SingleOrDefault(x => x.Schichtnummer == 5);

                // Only reached when the subgrade class U_klasse is set; without it, or without a
                // layer 5 row, layer 4 keeps its old values. For fresh results layer 5 must
                // already have been computed, because its current moduli are read here.
                if(schichtRow5 != null)
                {
                    double factor = 0.0;

                    // Dicke Schicht 5 <= 20 cm
                    if (schichtRow5.Schichthoehe <= 20)
                    {
                        // Class 1 gets the larger factor in every thickness band; exactly 20 cm
                        // falls in the first band and exactly 30 cm in the second, e.g. 25 cm and
                        // class 1 give 2.08.
                        if (schichtRow.U_klasse == 1) 
                            factor = 2.38;
                        else
                            factor = 1.4;
                    }
                    // dicke Schicht 5 = 20 - 30 cm
                    else if (schichtRow5.Schichthoehe > 20 && schichtRow5.Schichthoehe <= 30)
                    {
                        if (schichtRow.U_klasse == 1)
                            factor = 2.08;
                        else
                            factor = 1.22;
                    }
                    // dicke Schicht 5 > 30 cm
                    else if (schichtRow5.Schichthoehe > 30)
                    {
                        if (schichtRow.U_klasse == 1)
                            factor = 1.89;
                        else
                            factor = 1.12;
                    }

                    // Every period is scaled by the same factor, e.g. a layer-5 value of 784 with
                    // factor 2.38 gives 1865.92.
                    schichtRow.EMod1 = schichtRow5.EMod1 * factor;
                    schichtRow.EMod2 = schichtRow5.EMod2 * factor;
                    schichtRow.EMod3 = schichtRow5.EMod3 * factor;
                    schichtRow.EMod4 = schichtRow5.EMod4 * factor;
                    schichtRow.EMod5 = schichtRow5.EMod5 * factor;
                    schichtRow.EMod6 = schichtRow5.EMod6 * factor;
                    schichtRow.EMod7 = schichtRow5.EMod7 * factor;
                    schichtRow.EMod8 = schichtRow5.EMod8 * factor;
                    schichtRow.EMod9 = schichtRow5.EMod9 * factor;
                    schichtRow.EMod10 = schichtRow5.EMod10 * factor;
                    schichtRow.EMod11 = schichtRow5.EMod11 * factor;
                    schichtRow.EMod12 = schichtRow5.EMod12 * factor;

                    return;
                }

            }
            else if (schichtRow.Schichtnummer == 5)
            {
                // work on layer Nr. 6
                AsDimDataSet.BerechnungSchichtRow schichtRow6 = schichtRows.SingleOrDefault(x => x.Schichtnummer == 6);

                // Layer 5 is always 2.8 times layer 6, e.g. a subgrade value of 280 becomes 784;
                // without a layer 6 row, layer 5 is left unchanged.
                if (schichtRow6 != null)
                {
                    double factor = 2.8;

                    schichtRow.EMod1 = schichtRow6.EMod1 * factor;
                    schichtRow.EMod2 = schichtRow6.EMod2 * factor;
                    schichtRow.EMod3 = schichtRow6.EMod3 * factor;
                    schichtRow.EMod4 = schichtRow6.EMod4 * factor;
                    schichtRow.EMod5 = schichtRow6.EMod5 * factor;
                    schichtRow.EMod6 = schichtRow6.EMod6 * factor;
                    schichtRow.EMod7 = schichtRow6.EMod7 * factor;
                    schichtRow.EMod8 = schichtRow6.EMod8 * factor;
                    schichtRow.EMod9 = schichtRow6.EMod9 * factor;
                    schichtRow.EMod10 = schichtRow6.EMod10 * factor;
                    schichtRow.EMod11 = schichtRow6.EMod11 * factor;
                    schichtRow.EMod12 = schichtRow6.EMod12 * factor;
                }
            }
        }

        /// <summary>
        /// Gives the subgrade (layer 6) fixed seasonal moduli: 280 for periods 1–2, 70 for 3–4, 100
        /// for 5–6 and 140 for 7–12; Single throws unless exactly one layer-6 row exists.
        /// </summary>
        private void SetUntergrundEMod()
        {
            // Untergrund (Schicht Nr. 6)
            AsDimDataSet.BerechnungSchichtRow schichtRow = schichtRows.Single(x => x.Schichtnummer == 6);

            schichtRow.EMod1 = 280;
            schichtRow.EMod2 = 280;
            schichtRow.EMod3 = 70;
            schichtRow.EMod4 = 70;
            schichtRow.EMod5 = 100;
            schichtRow.EMod6 = 100;
            schichtRow.EMod7 = 140;
            schichtRow.EMod8 = 140;
            schichtRow.EMod9 = 140;
            schichtRow.EMod10 = 140;
            schichtRow.EMod11 = 140;
            schichtRow.EMod12 = 140;

            // not editable
            foreach (DataGridViewCell cell in dgvSchicht.Rows[5].Cells)
            {
                // Locks every cell of the sixth grid row, which is taken to be layer 6, so the
                // fixed values cannot be edited.
                cell.ReadOnly = true;
            }
        }

        /// <summary>
        /// Pushes all layer rows into the overview E-modulus grid.
        /// </summary>
        private void SetEModOverviewDGV()
        {
            foreach (AsDimDataSet.BerechnungSchichtRow schichtRow in schichtRows)
            {
                SetEModOverviewDGV(schichtRow);
            }
        }

        private void SetEModOverviewDGV(AsDimDataSet.BerechnungSchichtRow schichtRow)
        {
            // Writes only when the grid is fully built with six rows; the row index is the layer
            // number minus one, e.g. layer 3 fills row 2, and columns 1 to 12 receive EMod1 to
            // EMod12 while column 0 is left alone.
            if (dgvStrukturEModOverview.ColumnCount >= 12 && dgvStrukturEModOverview.RowCount == 6)
            {
                int index = schichtRow.Schichtnummer - 1;
                for (int i = 1; i <= 12; i++)
                {
                    dgvStrukturEModOverview[i, index].Value = schichtRow["EMod" + i];
                }
            }
        }

        /// <summary>
        /// Sets all twelve periods to zero and refreshes the row in the overview grid; used when
        /// required inputs for the asphalt formula are missing.
        /// </summary>
        private void ResetEMod(AsDimDataSet.BerechnungSchichtRow schichtRow)
        {
            schichtRow.EMod1 = 0;
            schichtRow.EMod2 = 0;
            schichtRow.EMod3 = 0;
            schichtRow.EMod4 = 0;
            schichtRow.EMod5 = 0;
            schichtRow.EMod6 = 0;
            schichtRow.EMod7 = 0;
            schichtRow.EMod8 = 0;
            schichtRow.EMod9 = 0;
            schichtRow.EMod10 = 0;
            schichtRow.EMod11 = 0;
            schichtRow.EMod12 = 0;

            SetEModOverviewDGV(schichtRow);
        }

        private void SetupOverviewGUI()
        {
            // Only the traffic panel gets a top border; the climate, structure and remark panels
            // get left and right borders only.
            pnlOverviewVerkehr.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right | DevComponents.DotNetBar.eBorderSide.Top;
            pnlOverviewKlima.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            pnlOverviewStruktur.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;
            pnlOverviewAnmerkung.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right;

            for (int i = 0; i < 6; i++)
            {
                // Creates one empty six-cell row per layer, so the layer grid has its six rows
                // before Utils.SetOverviewStrukturDGV fills it.
                dgvOverviewSchichten.Rows.Add(new object[] { "", "", "", "", "", ""});
            }
        }

        #region Validation .....................................................................

        // setup controls for validation
        private void SetupGUIForValidation()
        {
            // jdtlv
            iiOverviewJDTLV.Enter += ResetErrorOnFocus_Enter;
            // Both a main input and its overview twin are hooked, so focusing either one clears
            // the error shown on that control.
            jDTLVIntegerInput.Enter += ResetErrorOnFocus_Enter;

            // Verteilung auf Fahrzeugklassen
            diAnteilFahrzeuggruppe2Achser.Enter += ResetErrorOnFocus_Enter;
            diAnteilFahrzeuggruppe3Achser.Enter += ResetErrorOnFocus_Enter;
            diAnteilFahrzeuggruppe4PlusAchser.Enter += ResetErrorOnFocus_Enter;

            diOverviewAnteilFahrzeuggruppe2Achser.Enter += ResetErrorOnFocus_Enter;
            diOverviewAnteilFahrzeuggruppe3Achser.Enter += ResetErrorOnFocus_Enter;
            diOverviewAnteilFahrzeuggruppe4PlusAchser.Enter += ResetErrorOnFocus_Enter;

            // bemessungsperiode
            bemessungsperiode_nDoubleInputOverview.Enter += ResetErrorOnFocus_Enter;
            bemessungsperiode_nDoubleInput.Enter += ResetErrorOnFocus_Enter;

            // reifeninnendruck
            diVerkehrReifeninnendruck.Enter += ResetErrorOnFocus_Enter;
        }

        // sets errors and highlights the control for the given error text
        private void SetError(Control c, string txt)
        {
            // Message and red highlight are always set together, so ResetError has to clear both
            // of them.
            errorProvider.SetError(c, txt);
            highlighter.SetHighlightColor(c, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
        }

        /// <summary>
        /// ResetError casts without checking, so the type test here keeps a non-control sender from
        /// reaching it.
        /// </summary>
        private void ResetErrorOnFocus_Enter(object sender, EventArgs e)
        {
            if (sender is Control)
                ResetError(sender);
        }

        private void ResetError(object sender)
        {
            Control ctrl = (Control)sender;
            // An empty text removes the error icon for this control; the highlight is then
            // switched off as well.
            errorProvider.SetError(ctrl, "");
            highlighter.SetHighlightColor(ctrl, DevComponents.DotNetBar.Validator.eHighlightColor.None);
        }
        #endregion
    }
}

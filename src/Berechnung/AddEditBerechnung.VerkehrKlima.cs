/*
 * Drives two parts of the AddEditBerechnung form: the dgvFahrzeug grid with its Haeufigkeit_gruppe
 * column and sum labels, and the Klima controls that pick a Tempzone and fill the calculation's
 * temperature rows. The current BemessungsstufeVerkehr row decides how Haeufigkeit_gruppe values
 * arise: computed from the three diAnteilFahrzeuggruppe inputs (stage 1), typed directly (stage
 * 2), or typed with a per-row dialog button (stage 3). SetVerkehrSumLabel colours a label by
 * whether a sum reaches 100. On the Klima side, the KlimaModus combo selects where SetTempZone
 * takes the zone ID from; SetTempZone then looks up profile values by cumulative layer depth,
 * writes them into each period row and calls CalcEModul and BemessungsstufeChanged. Many handlers
 * return at once while bCallEventHandler is false.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AsDim.Fahrzeug;

namespace AsDim.Berechnung
{
    public partial class AddEditBerechnung
    {
        /// <summary>
        /// Starts from the stage-1 baseline (button hidden, column read-only, regular font, share
        /// panels shown, auto-sized overview column) and then loosens it per stage, so a switch
        /// between stages always starts from the same settings.
        /// </summary>
        private void bemessungsstufeVerkehrBindingSource_PositionChanged(object sender, EventArgs e)
        {
            colVerkehrButton.Visible = false;
            colHaeufigkeitgruppe.ReadOnly = true;

            colHaeufigkeitgruppe.HeaderCell.Style.Font = dgvFahrzeug.Font;
            colVerkehrButton.HeaderCell.Style.Font = dgvFahrzeug.Font;

            colHaeufigkeitgruppe.DefaultCellStyle.Font = dgvFahrzeug.Font;

            tlpAnteilFahrzeuggruppen.Visible = true;
            tlpAnteilFahrzeuggruppenOverview.Visible = true;
            // AutoSize undoes stage 2, which collapses this column with an Absolute size of 0.
            tlpOverviewMain.ColumnStyles[1].SizeType = SizeType.AutoSize;

            var dataRowView = bemessungsstufeVerkehrBindingSource.Current as DataRowView;
            if (dataRowView != null)
            {
                var row = (AsDimDataSet.BemessungsstufeVerkehrRow)dataRowView.Row;
                // IDs other than 1, 2 and 3 keep the baseline settings.
                switch (row.ID_bemessungsstufe_verkehr)
                {
                    case 1:
                        {
                            // SetFahrzeugHauefigkeitValues writes each vehicle's share within its
                            // axle group into the cells; AnteilFahrzeuggruppeValueChanged then
                            // rewrites those cells and the BerechnungFahrzeug rows from the group
                            // share inputs.
                            SetFahrzeugHauefigkeitValues();
                            AnteilFahrzeuggruppeValueChanged();
                        }
                        break;
                    case 2:
                        {
                            colHaeufigkeitgruppe.ReadOnly = false;
                            colHaeufigkeitgruppe.HeaderCell.Style.Font = fontDGVBold;
                            colHaeufigkeitgruppe.DefaultCellStyle.Font = fontDGVBold;
                            tlpOverviewMain.ColumnStyles[1].SizeType = SizeType.Absolute;
                            tlpOverviewMain.ColumnStyles[1].Width = 0;
                            tlpAnteilFahrzeuggruppen.Visible = false;
                            tlpAnteilFahrzeuggruppenOverview.Visible = false;
                            // The column is now edited by hand, so the label shows the total of
                            // what the grid currently holds.
                            SetFahrzeugHaeufigkeitSum();
                        }
                        break;
                    case 3:
                        {
                            colHaeufigkeitgruppe.ReadOnly = false;
                            colVerkehrButton.Visible = true;
                            colHaeufigkeitgruppe.HeaderCell.Style.Font = fontDGVBold;
                            colVerkehrButton.HeaderCell.Style.Font = fontDGVBold;
                            colHaeufigkeitgruppe.DefaultCellStyle.Font = fontDGVBold;
                        }
                        break;
                }

                // The tooltip header carries the stage ID and its body the row's Anmerkung.
                stiComboVerkehrBemessungstufe.HeaderText = $"Bemessungstufe Verkehr {row.ID_bemessungsstufe_verkehr}";
                stiComboVerkehrBemessungstufe.BodyText = row.Anmerkung;
                superTooltip.SetSuperTooltip(comboVerkehrBemessungsstufe, stiComboVerkehrBemessungstufe);
            }
            else
            {
                // Without a current row the combo's tooltip is removed.
                superTooltip.SetSuperTooltip(comboVerkehrBemessungsstufe, null);
            }

            // The font changes above alter the needed widths, so the columns are resized last.
            dgvFahrzeug.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        /// <summary>
        /// RowIndex &gt;= 0 excludes clicks on the header row.
        /// </summary>
        private void dgvFahrzeug_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == colVerkehrButton.Index && e.RowIndex >= 0)
            {
                var row = dgvFahrzeug.Rows[e.RowIndex];
                var berechnungFahrzeugRow = (AsDimDataSet.BerechnungFahrzeugRow)((DataRowView)row.DataBoundItem).Row;

                // The dialog receives the vehicle ID, the BerechnungFahrzeug ID and the shared
                // data set ds; it is modal and is disposed when closed.
                using (var addEditForm = new AddEditFahrzeugBerechnung(berechnungFahrzeugRow.FID_fahrzeug,
                    berechnungFahrzeugRow.ID_berechnung_fahrzeug, ds))
                {
                    addEditForm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// The main and the overview combo get the same DataTable, so both offer the same list;
        /// SelectedValue reports the factor from the Value column.
        /// </summary>
        private void SetupFaktorVComboBoxes()
        {
            var dt = new DataTable();
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Value", typeof(double));
            // Name is the text shown, Value the factor returned, here 1.0 or 0.9.
            dt.Rows.Add("Ein oder zwei Richtungsfahrstreifen", 1.0);
            dt.Rows.Add("Drei oder mehr Richtungsfahrstreifen", 0.9);

            faktor_VComboBoxEx.DataSource = dt;
            faktor_VComboBoxEx.DisplayMember = "Name";
            faktor_VComboBoxEx.ValueMember = "Value";

            faktor_VComboBoxExOverview.DataSource = dt;
            faktor_VComboBoxExOverview.DisplayMember = "Name";
            faktor_VComboBoxExOverview.ValueMember = "Value";
        }

        private void SetupFaktorSComboBoxes()
        {
            var dt = new DataTable();
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Value", typeof(double));
            // Six width steps map to factors from 1.0 down to 0.7, falling by 0.05 per step after
            // 3,00 m.
            dt.Rows.Add("< 3,00 m", 1.0);
            dt.Rows.Add("3,00 m", 0.9);
            dt.Rows.Add("3,25 m", 0.85);
            dt.Rows.Add("3,50 m", 0.8);
            dt.Rows.Add("3,75 m", 0.75);
            dt.Rows.Add("≥ 4,00 m", 0.7);

            faktor_SComboBoxEx.DataSource = dt;
            faktor_SComboBoxEx.DisplayMember = "Name";
            faktor_SComboBoxEx.ValueMember = "Value";

            faktor_SComboBoxExOverview.DataSource = dt;
            faktor_SComboBoxExOverview.DisplayMember = "Name";
            faktor_SComboBoxExOverview.ValueMember = "Value";
        }

        /// <summary>
        /// Unlike the factor combos, this one is bound to berechnungBindingSource's Achsabstand, so
        /// Minimal, Mittel or Maximal writes back 1, 2 or 3.
        /// </summary>
        private void SetupAchsabstandCombo()
        {
            var dt = new DataTable();
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Value", typeof(int));
            dt.Rows.Add("Minimal", 1);
            dt.Rows.Add("Mittel", 2);
            dt.Rows.Add("Maximal", 3);

            comboVerkehrAchsabstand.DataSource = dt;
            comboVerkehrAchsabstand.ValueMember = "Value";
            comboVerkehrAchsabstand.DisplayMember = "Name";

            comboVerkehrAchsabstand.DataBindings.Add(new Binding("SelectedValue", berechnungBindingSource,
                "Achsabstand", true));
        }

        /// <summary>
        /// Sums Haeufigkeit_gruppe over every ds.Fahrzeug row per axle group (2, 3, and 4 or more),
        /// then writes each grid row's percent share of its group, rounded to two places. Example:
        /// a vehicle with 10 in a group summing to 40 gets 100 * 10 / 40 = 25.
        /// </summary>
        private void SetFahrzeugHauefigkeitValues()
        {
            if (!bCallEventHandler)
                return;
                double sum2Achser = ds.Fahrzeug.Where(x => x.Anzahl_achsen == 2).Sum(x => x.Haeufigkeit_gruppe);

            double sum3Achser = ds.Fahrzeug.Where(x => x.Anzahl_achsen == 3).Sum(x => x.Haeufigkeit_gruppe);

            double sum4Achser = ds.Fahrzeug.Where(x => x.Anzahl_achsen >= 4).Sum(x => x.Haeufigkeit_gruppe);

            // The sums span the whole Fahrzeug table, while only rows present in the grid get a
            // value.
            foreach (DataGridViewRow row in dgvFahrzeug.Rows)
            {
                AsDimDataSet.BerechnungFahrzeugRow bRow =
                    (AsDimDataSet.BerechnungFahrzeugRow)((DataRowView)row.DataBoundItem).Row;

                // Rows whose axle count matches no case keep their current cell value.
                switch (bRow.FahrzeugRow.Anzahl_achsen)
                {
                    case 2:
                        {
                            row.Cells[colHaeufigkeitgruppe.Name].Value =
                                Math.Round(100 * bRow.FahrzeugRow.Haeufigkeit_gruppe / sum2Achser, 2);
                        }
                        break;
                    case 3:
                        {
                            row.Cells[colHaeufigkeitgruppe.Name].Value =
                                Math.Round(100 * bRow.FahrzeugRow.Haeufigkeit_gruppe / sum3Achser, 2);
                        }
                        break;
                    case 4:
                    case 5:
                        {
                            row.Cells[colHaeufigkeitgruppe.Name].Value =
                                Math.Round(100 * bRow.FahrzeugRow.Haeufigkeit_gruppe / sum4Achser, 2);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Each change in the Haeufigkeit_gruppe column refreshes the total label.
        /// </summary>
        private void dgvFahrzeug_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == colHaeufigkeitgruppe.Index)
            {
                SetFahrzeugHaeufigkeitSum();
            }
        }

        /// <summary>
        /// Committing as soon as the cell turns dirty lets CellValueChanged and the sum follow each
        /// edit instead of waiting until the cell is left.
        /// </summary>
        private void dgvFahrzeug_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgvFahrzeug.IsCurrentCellDirty && dgvFahrzeug.CurrentCell.ColumnIndex == colHaeufigkeitgruppe.Index)
            {
                dgvFahrzeug.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// The main and the overview share inputs both lead to the same recalculation.
        /// </summary>
        private void diAnteilFahrzeuggruppe_ValueChanged(object sender, EventArgs e)
        {
            AnteilFahrzeuggruppeValueChanged();
        }
        private void diAnteilFahrzeuggruppeOverview_ValueChanged(object sender, EventArgs e)
        {
            AnteilFahrzeuggruppeValueChanged();
        }
        /// <summary>
        /// Only stage 1 recomputes row values: each is the Fahrzeug row's Haeufigkeit_gruppe times
        /// the share of its axle group, stored in the grid cell and in the BerechnungFahrzeug row.
        /// Example: share 60 for 2 axles and Haeufigkeit_gruppe 25 give 25 * 0.6 = 15. Every stage
        /// then refreshes the share sums and error marks.
        /// </summary>
        private void AnteilFahrzeuggruppeValueChanged()
        {
            if (!bCallEventHandler)
                return;
            // SelectedValue must hold a boxed int for this cast.
            switch ((int) comboVerkehrBemessungsstufe.SelectedValue)
            {
                case 1:
                    // The inputs are percentages, so 60 becomes 0.6.
                    double percent2Achser = diAnteilFahrzeuggruppe2Achser.Value / 100;
                    double percent3Achser = diAnteilFahrzeuggruppe3Achser.Value / 100;
                    double percent4PlusAchser = diAnteilFahrzeuggruppe4PlusAchser.Value / 100;

                    double sum = 0d;
                    double calculated = 0d;
                    foreach (DataGridViewRow row in dgvFahrzeug.Rows)
                    {
                        // Reset per row so a row with an unmatched axle count gets 0 instead of
                        // the previous row's value.
                        calculated = 0d;
                        AsDimDataSet.BerechnungFahrzeugRow bRow =
                            (AsDimDataSet.BerechnungFahrzeugRow)((DataRowView)row.DataBoundItem).Row;

                        switch (bRow.FahrzeugRow.Anzahl_achsen)
                        {
                            case 2:
                            {
                                calculated = bRow.FahrzeugRow.Haeufigkeit_gruppe*percent2Achser;
                            }
                                break;
                            case 3:
                            {
                                calculated = bRow.FahrzeugRow.Haeufigkeit_gruppe * percent3Achser;
                                }
                                break;
                            case 4:
                            case 5:
                            {
                                calculated = bRow.FahrzeugRow.Haeufigkeit_gruppe * percent4PlusAchser;
                            }
                                break;
                        }

                            row.Cells[colHaeufigkeitgruppe.Name].Value = calculated;
                        bRow.Haeufigkeit_gruppe = calculated;
                        sum += calculated;
                    }

                    // Rounded to two places before display, like GetFahrzeugHaeufigkeitSum.
                    sum = Math.Round(sum, 2);
                    SetVerkehrSumLabel(sum, lblSumFahrzeugDGV);
                    break;
            }

            // These run for every stage, so the share sum labels are current even when no row
            // value changes.
            SetSumPercentLabel();
            SetSumPercentLabelOverview();
            ResetError(diAnteilFahrzeuggruppe2Achser);
            ResetError(diAnteilFahrzeuggruppe3Achser);
            ResetError(diAnteilFahrzeuggruppe4PlusAchser);
            ResetError(diOverviewAnteilFahrzeuggruppe2Achser);
            ResetError(diOverviewAnteilFahrzeuggruppe3Achser);
            ResetError(diOverviewAnteilFahrzeuggruppe4PlusAchser);
        }

        /// <summary>
        /// Reads the grid column, not the data rows, so it reflects a value committed moments ago;
        /// a cell value of any type other than double also counts as 0. Rounding lets 33.33 + 33.33
        /// + 33.34 come out as exactly 100 for SetVerkehrSumLabel.
        /// </summary>
        private double GetFahrzeugHaeufigkeitSum()
        {
            double sum = 0d;
            foreach (DataGridViewRow row in dgvFahrzeug.Rows)
            {
                // A cleared frequency cell (null or DBNull) counts as 0.
                sum += row.Cells[colHaeufigkeitgruppe.Name].Value as double? ?? 0d;
            }
            return Math.Round(sum, 2);
        }

        private void SetFahrzeugHaeufigkeitSum()
        {
            SetVerkehrSumLabel(GetFahrzeugHaeufigkeitSum(), lblSumFahrzeugDGV);
        }

        private void SetSumPercentLabel()
        {
            // The raw sum of the three inputs, so only inputs adding up to exactly 100 show green.
            double sum = diAnteilFahrzeuggruppe2Achser.Value + diAnteilFahrzeuggruppe3Achser.Value +
                         diAnteilFahrzeuggruppe4PlusAchser.Value;
            SetVerkehrSumLabel(sum, lblSumPercent);
        }

        private void SetSumPercentLabelOverview()
        {
            double sum = diOverviewAnteilFahrzeuggruppe2Achser.Value + diOverviewAnteilFahrzeuggruppe3Achser.Value +
                        diOverviewAnteilFahrzeuggruppe4PlusAchser.Value;
            SetVerkehrSumLabel(sum, lblSumPercentOverview);
        }

        /// <summary>
        /// Shows the sum with two decimals and a percent sign in the current culture's format;
        /// green only when the sum equals 100 exactly, red otherwise, bold in both cases. Example:
        /// 99.5 shows in red.
        /// </summary>
        private void SetVerkehrSumLabel(double sum, DevComponents.DotNetBar.LabelX lbl)
        {
            lbl.Text = string.Format("{0:F2} %", sum);
            if (sum == 100)
            {
                lbl.ForeColor = Color.ForestGreen;
                lbl.Font = fontDGVBold;
            }
            else
            {
                lbl.ForeColor = Color.Red;
                lbl.Font = fontDGVBold;
            }
        }

        /// <summary>
        /// Each item's Tag holds a KlimaModus, which SetTempZone and
        /// comboKlimaModus_SelectedIndexChanged read back. Free temperature entry is offered only
        /// in Advanced mode.
        /// </summary>
        private void SetupKlimaGUI()
        {
            var ci = new DevComponents.DotNetBar.ComboBoxItem();
            ci.Text = "Suche nach Ort";
            ci.Tag = KlimaModus.Search;
            comboKlimaModus.Items.Add(ci);
            ci = new DevComponents.DotNetBar.ComboBoxItem();
            ci.Text = "Auswahl Bundesland/Ort";
            ci.Tag = KlimaModus.SelectFromList;
            comboKlimaModus.Items.Add(ci);
            ci = new DevComponents.DotNetBar.ComboBoxItem();
            ci.Text = "Temperaturzone auswählen";
            ci.Tag = KlimaModus.SelectZone;
            comboKlimaModus.Items.Add(ci);

            // Because this fourth item depends on the mode, item indices are not fixed, which is
            // why the mode is read from Tag.
            if (Utils.CurrentVersionMode == AsDimVersionMode.Advanced)
            {
                ci = new DevComponents.DotNetBar.ComboBoxItem();
                ci.Text = "Freie Eingabe der Temperaturen";
                ci.Tag = KlimaModus.FreeEntry;
                comboKlimaModus.Items.Add(ci);
            }

            // Set before the handler is attached, so choosing the first item here does not run
            // comboKlimaModus_SelectedIndexChanged.
            comboKlimaModus.SelectedIndex = 0;

            comboKlimaModus.SelectedIndexChanged += comboKlimaModus_SelectedIndexChanged;

            // Builds the sorted list of distinct Bundesland values found in TempzoneOrt.
            var bList =
                ds.TempzoneOrt.Select(x => x.Bundesland)
                    .OrderBy(x => x)
                    .Distinct()
                    .ToList();
            comboKlimaBundesland.DataSource = bList;
            // Needs at least one TempzoneOrt row; on an empty list this index is out of range.
            comboKlimaBundesland.SelectedIndex = 0;
            comboKlimaBundesland.SelectedIndexChanged += comboKlimaBundesland_SelectedIndexChanged;

            // Called by hand once because the handler was attached after the index was set; it
            // applies the first Bundesland's filter to the Ort list.
            comboKlimaBundesland_SelectedIndexChanged(null, null);
            // Attached only after the initial filter, so setting up the list does not yet call
            // SelectTempZone or move the map marker.
            tempzoneOrtBindingSource.CurrentChanged += tempzoneOrtBindingSource_CurrentChanged;
            tempzoneBindingSource.CurrentChanged += tempzoneBindingSource_CurrentChanged;

            comboKlimaZoneDirekt.SelectedIndex = 0;

            tbKlimaSearch.ButtonCustomClick += tbKlimaSearch_ButtonCustomClick;
            tbKlimaSearch.KeyUp += tbKlimaSearch_KeyUp;

            SetupMap();
            CenterMap();
        }

        private void tbKlimaSearch_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return in the search box acts like the custom button; the click handler receives
                // null event args.
                tbKlimaSearch_ButtonCustomClick(sender, null);
            }
        }

        private void ResetTempZone()
        {
            // Zeroes all three layer temperatures in every period row of the calculation.
            foreach (var row in berechnungRow.GetBerechnungTemperaturRows().ToList())
            {
                row.Temperatur_binderschicht = 0;
                row.Temperatur_deckschicht = 0;
                row.Temperatur_tragschicht = 0;
            }
        }

        /// <summary>
        /// Resolves a zone ID from the current KlimaModus: the last search result, the chosen
        /// place's FID_tempzone or the chosen zone. FreeEntry returns without touching the
        /// temperatures, and Search returns while tempZoneSearchID is 0.
        /// </summary>
        private void SetTempZone()
        {
            if (!bCallEventHandler)
                return;

            // Stays -1 when the bound source has no current row.
            long tempZoneID = -1;
            KlimaModus mode = (KlimaModus) ((DevComponents.DotNetBar.ComboBoxItem) comboKlimaModus.SelectedItem).Tag;
            switch (mode)
            {
                case KlimaModus.Search:
                {
                    if (0 == tempZoneSearchID)
                        return;

                    tempZoneID = tempZoneSearchID;
                }
                    break;
                case KlimaModus.SelectFromList:
                    {
                        var dataRowView = tempzoneOrtBindingSource.Current as DataRowView;
                        if (dataRowView != null)
                        {
                            var tempzoneOrtRow = (AsDimDataSet.TempzoneOrtRow)dataRowView.Row;

                            tempZoneID = tempzoneOrtRow.FID_tempzone;
                        }
                    }
                    break;
                case KlimaModus.SelectZone:
                {
                    var dataRowView = tempzoneBindingSource.Current as DataRowView;
                    if (dataRowView != null)
                    {
                        var tempzoneRow = (AsDimDataSet.TempzoneRow)dataRowView.Row;

                        tempZoneID = tempzoneRow.ID_tempzone;
                    }
                }
                    break;
                case KlimaModus.FreeEntry:
                    {
                        return;
                    }
            }

            var tzRow = ds.Tempzone.FindByID_tempzone(tempZoneID);

            // Single requires exactly one layer each with Schichtnummer 1, 2 and 3.
            var schicht1 = schichtRows.Single(x => x.Schichtnummer == 1);
            var schicht2 = schichtRows.Single(x => x.Schichtnummer == 2);
            var schicht3 = schichtRows.Single(x => x.Schichtnummer == 3);
            // Depths are cumulative, each height rounded before adding, and serve as keys into
            // dictTempProfil for the zone. Example: heights 4.2, 8.6 and 14 give h1 = 4, h2 = 4 +
            // 9 = 13, h3 = 13 + 14 = 27.
            double h1 = Math.Round(schicht1.Schichthoehe);
            double h2 = h1 + Math.Round(schicht2.Schichthoehe);
            double h3 = h2 + Math.Round(schicht3.Schichthoehe);
            // Checked from the top: the first depth above the zone's Max_hoehe resets that layer
            // and all below it with ResetEMod, then BemessungsstufeChanged(false) runs and no
            // temperature is written.
            if (h1 > tzRow.Max_hoehe)
            {
                ResetEMod(schicht1);
                ResetEMod(schicht2);
                ResetEMod(schicht3);
                BemessungsstufeChanged(false);
                return;
            }
            else if (h2 > tzRow.Max_hoehe)
            {
                ResetEMod(schicht2);
                ResetEMod(schicht3);
                BemessungsstufeChanged(false);
                return;
            }
            else if (h3 > tzRow.Max_hoehe)
            {
                ResetEMod(schicht3);
                BemessungsstufeChanged(false);
                return;
            }

            var profilData1 = dictTempProfil[tzRow.ID_tempzone][h1];
            var profilData2 = dictTempProfil[tzRow.ID_tempzone][h2];
            var profilData3 = dictTempProfil[tzRow.ID_tempzone][h3];
            // Period n (1 to 12) takes the n-th Bemessungstemperatur of each depth: h1 feeds
            // Temperatur_deckschicht, h2 Temperatur_binderschicht, h3 Temperatur_tragschicht. Rows
            // with any other Periode stay unchanged.
            foreach (var row in berechnungRow.GetBerechnungTemperaturRows().ToList())
            {
                switch (row.Periode)
                {
                    case 1:
                        row.Temperatur_deckschicht = profilData1.Bemessungstemperatur1;
                        row.Temperatur_binderschicht = profilData2.Bemessungstemperatur1;
                        row.Temperatur_tragschicht = profilData3.Bemessungstemperatur1;
                    break;
                    case 2:
                        row.Temperatur_deckschicht = profilData1.Bemessungstemperatur2;
                        row.Temperatur_binderschicht = profilData2.Bemessungstemperatur2;
                        row.Temperatur_tragschicht = profilData3.Bemessungstemperatur2;
                        break;
                    case 3:
                        row.Temperatur_deckschicht = profilData1.Bemessungstemperatur3;
                        row.Temperatur_binderschicht = profilData2.Bemessungstemperatur3;
                        row.Temperatur_tragschicht = profilData3.Bemessungstemperatur3;
                        break;
                    case 4:
                        row.Temperatur_deckschicht = profilData1.Bemessungstemperatur4;
                        row.Temperatur_binderschicht = profilData2.Bemessungstemperatur4;
                        row.Temperatur_tragschicht = profilData3.Bemessungstemperatur4;
                        break;
                    case 5:
                        row.Temperatur_deckschicht = profilData1.Bemessungstemperatur5;
                        row.Temperatur_binderschicht = profilData2.Bemessungstemperatur5;
                        row.Temperatur_tragschicht = profilData3.Bemessungstemperatur5;
                        break;
                    case 6:
                        row.Temperatur_deckschicht = profilData1.Bemessungstemperatur6;
                        row.Temperatur_binderschicht = profilData2.Bemessungstemperatur6;
                        row.Temperatur_tragschicht = profilData3.Bemessungstemperatur6;
                        break;
                    case 7:
                        row.Temperatur_deckschicht = profilData1.Bemessungstemperatur7;
                        row.Temperatur_binderschicht = profilData2.Bemessungstemperatur7;
                        row.Temperatur_tragschicht = profilData3.Bemessungstemperatur7;
                        break;
                    case 8:
                        row.Temperatur_deckschicht = profilData1.Bemessungstemperatur8;
                        row.Temperatur_binderschicht = profilData2.Bemessungstemperatur8;
                        row.Temperatur_tragschicht = profilData3.Bemessungstemperatur8;
                        break;
                    case 9:
                        row.Temperatur_deckschicht = profilData1.Bemessungstemperatur9;
                        row.Temperatur_binderschicht = profilData2.Bemessungstemperatur9;
                        row.Temperatur_tragschicht = profilData3.Bemessungstemperatur9;
                        break;
                    case 10:
                        row.Temperatur_deckschicht = profilData1.Bemessungstemperatur10;
                        row.Temperatur_binderschicht = profilData2.Bemessungstemperatur10;
                        row.Temperatur_tragschicht = profilData3.Bemessungstemperatur10;
                        break;
                    case 11:
                        row.Temperatur_deckschicht = profilData1.Bemessungstemperatur11;
                        row.Temperatur_binderschicht = profilData2.Bemessungstemperatur11;
                        row.Temperatur_tragschicht = profilData3.Bemessungstemperatur11;
                        break;
                    case 12:
                        row.Temperatur_deckschicht = profilData1.Bemessungstemperatur12;
                        row.Temperatur_binderschicht = profilData2.Bemessungstemperatur12;
                        row.Temperatur_tragschicht = profilData3.Bemessungstemperatur12;
                        break;
                }
            }

            // CalcEModul runs only after every period row is written, then
            // BemessungsstufeChanged(false).
            CalcEModul();
            BemessungsstufeChanged(false);
        }

        /// <summary>
        /// Unlike the Ort handler, this one has no bCallEventHandler check; with no current zone,
        /// SelectTempZone gets -1.
        /// </summary>
        private void tempzoneBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            var dataRowView = tempzoneBindingSource.Current as DataRowView;
            if (dataRowView != null)
            {
                var row = (AsDimDataSet.TempzoneRow) dataRowView.Row;
                SelectTempZone(row.ID_tempzone);
            }
            else
            {
                SelectTempZone(-1);
            }
        }

        private void tempzoneOrtBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            if (!bCallEventHandler)
                return;
            var dataRowView = tempzoneOrtBindingSource.Current as DataRowView;
            if (dataRowView != null)
            {
                var row = (AsDimDataSet.TempzoneOrtRow) dataRowView.Row;
                // The calculation stores the chosen place.
                if (berechnungRow != null)
                    berechnungRow.FID_tempzone_ort = row.ID_tempzone_ort;
                // The zone comes from the place's FID_tempzone, not from the Tempzone list.
                SelectTempZone(row.FID_tempzone);

                // The marker moves only when both coordinates are present; otherwise it is hidden
                // rather than left at the previous place.
                if (!row.IsLatitudeNull() && !row.IsLongitudeNull())
                {
                    markerTempzonePos.Position = new GMap.NET.PointLatLng(row.Latitude, row.Longitude);
                    markerTempzonePos.IsVisible = true;
                }
                else
                {
                    markerTempzonePos.IsVisible = false;
                }
            }
            else
            {
                SelectTempZone(-1);
            }
        }

        private void comboKlimaBundesland_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bCallEventHandler)
                return;
            if (comboKlimaBundesland.SelectedItem != null)
            {
                // Single quotes are doubled so a name containing one stays a valid DataView filter
                // literal, e.g. O'Land becomes 'O''Land'.
                tempzoneOrtBindingSource.Filter = $"Bundesland = '{comboKlimaBundesland.SelectedItem.ToString().Replace("'", "''")}'";
                // If the new filter left comboKlimaOrt without a selection, its first item is
                // chosen.
                if (comboKlimaOrt.SelectedValue == null)
                    comboKlimaOrt.SelectedIndex = 0;
                // FID_tempzone_ort follows the Ort combo and is set to null when no Ort is
                // available.
                if (berechnungRow != null && comboKlimaOrt.SelectedValue != null)
                    berechnungRow.FID_tempzone_ort = Convert.ToInt32(comboKlimaOrt.SelectedValue);
                else if (berechnungRow != null)
                    berechnungRow.SetFID_tempzone_ortNull();
            }
            else
            {
                // With no Bundesland selected, the filter matches only rows whose Bundesland is
                // empty.
                tempzoneOrtBindingSource.Filter = "Bundesland = ''";
            }
        }

        private void comboKlimaModus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bCallEventHandler)
                return;

            // The mode comes from the item's Tag; SetKlimaModus applies it and its numeric value
            // is stored in Temperaturmodus.
            var item = (DevComponents.DotNetBar.ComboBoxItem) comboKlimaModus.SelectedItem;
            KlimaModus mode = (KlimaModus) item.Tag;
            SetKlimaModus(mode);
            berechnungRow.Temperaturmodus = (int)mode;
        }
    }
}

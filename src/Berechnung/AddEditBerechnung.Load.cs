/*
 * Prepares the calculation editor when the form loads. It fills the typed dataset from the
 * database and builds the traffic, climate, structure and overview panels. It then builds a
 * per-zone lookup of temperature profiles. After that it takes one of three paths: create a new
 * calculation with default child rows (intID == -1), duplicate an existing one under fresh keys
 * (bCopyRow), or load one as is. The flag bCallEventHandler is cleared around programmatic changes
 * so handlers that check it ignore them. Grid and binding-source handlers are attached only at the
 * very end, once every row and control value is in place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AsDim.AsDimDataSetTableAdapters;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.Metro;
using XandolphControls;
using GMap.NET.WindowsForms;
using GMap.NET;

namespace AsDim.Berechnung
{
    public partial class AddEditBerechnung : MetroForm
    {
        /// <summary>
        /// The order of steps matters: tables are filled before any GUI setup reads them, and row
        /// creation or loading finishes before the layer control, snapshots and event handlers are
        /// built on berechnungRow.
        /// </summary>
        private void AddBerechnung_Load(object sender, EventArgs e)
        {
            // Fetch all database tables.
            bCallEventHandler = false;
            // The flag is cleared beforehand so that handlers which check bCallEventHandler do
            // nothing while the bound tables are being filled.
            berechnungEModKonstantenTableAdapter.Fill(ds.BerechnungEModKonstanten);
            berechnungTableAdapter.Fill(ds.Berechnung);
            berechnungFahrzeugTableAdapter.Fill(ds.BerechnungFahrzeug);
            bemessungsstufeVerkehrTableAdapter.Fill(ds.BemessungsstufeVerkehr);
            fahrzeugTableAdapter.Fill(ds.Fahrzeug);
            fahrzeugAchseTableAdapter.Fill(ds.FahrzeugAchse);
            fahrzeugGesamtgewichtTableAdapter.Fill(ds.FahrzeugGesamtgewicht);
            tempzoneTableAdapter.Fill(ds.Tempzone);
            tempprofilTableAdapter.Fill(ds.Tempprofil);
            tempzonePolygonTableAdapter.Fill(ds.TempzonePolygon);
            tempzonePolygonPointTableAdapter.Fill(ds.TempzonePolygonPoint);
            tempzoneOrtTableAdapter.Fill(ds.TempzoneOrt);
            bitumenTableAdapter.Fill(ds.Bitumen);
            konstantenTableAdapter.Fill(ds.Konstanten);
            // Single() throws unless the Konstanten table holds exactly one row, so the form
            // cannot open without that one row of constants.
            constants = ds.Konstanten.Single();
            bCallEventHandler = true;

            // Setup GUI
            SetupVerkehrGUI();
            SetupKlimaGUI();
            SetupStrukturGUI();
            SetupOverviewGUI();

            // init temp profile dict
            foreach (AsDimDataSet.TempzoneRow tzRow in ds.Tempzone)
            {
                // Builds one profile dictionary per temperature zone, keyed by h1. Add throws if a
                // zone has two profile rows with the same h1, or if two zones share an
                // ID_tempzone.
                Dictionary<double, AsDimDataSet.TempprofilRow> dictProfile = new Dictionary<double, AsDimDataSet.TempprofilRow>();
                foreach (AsDimDataSet.TempprofilRow profilRow in tzRow.GetTempprofilRows())
                {
                    dictProfile.Add(profilRow.h1, profilRow);
                }
                dictTempProfil.Add(tzRow.ID_tempzone, dictProfile);
            }

            // Neuanlage?
            if (intID == -1)
            {
                // New calculation: handlers stay muted while the defaults and child rows are
                // written, so they do not react to half-built data.
                bCallEventHandler = false;

                // Ermittle neuen Primärschlüssel der Berechnungstabelle (Increment by 1).
                long idBerechnung = 1;
                if (ds.Berechnung.Count > 0)
                {
                    idBerechnung = ds.Berechnung.Max(x => x.ID_berechnung) + 1;
                }

                // Default values.
                berechnungRow = ds.Berechnung.NewBerechnungRow();
                berechnungRow.ID_berechnung = idBerechnung;
                berechnungRow.Datum = DateTime.Now;
                berechnungRow.SetAnmerkungNull();
                berechnungRow.Temperaturmodus = (int)KlimaModus.FreeEntry;
                berechnungRow.FID_tempzone = 2;
                berechnungRow.SetFID_tempzone_ortNull();
                berechnungRow.Bemessungsstufe_verkehr = (int)BerechnungsglobalData.Bemessungsstufen.Stufe1;
                berechnungRow.Achsabstand = 2;
                berechnungRow.Reifeninnendruck = 0.8;
                berechnungRow.Zementstabilisiert = false;
                berechnungRow.JDTLV = 0;
                berechnungRow.Anteil_Fahrzeuggruppe2Achser = 0.0;
                berechnungRow.Anteil_Fahrzeuggruppe3Achser = 0.0;
                berechnungRow.Anteil_Fahrzeuggruppe4PlusAchser = 0.0;
                berechnungRow.Faktor_V = 1.0;
                berechnungRow.Faktor_S = 0.75;
                berechnungRow.Bemessungsperiode = 0.0;
                berechnungRow.Zuwachsrate = 0.0;
                berechnungRow.N_erwartet = 0.0;
                berechnungRow.N_zulaessig = 0.0;
                berechnungRow.TechnischeLebensdauer = 0.0;
                berechnungRow.FID_RVSVersion = Utils.CurrentRVSVersionDataRow.ID_RVS_Version;
                ds.Berechnung.AddBerechnungRow(berechnungRow);
                berechnungBindingSource.Position = berechnungBindingSource.Find("ID_berechnung", idBerechnung);

                // Advanced version has preset default values.
                if (Utils.CurrentVersionMode == AsDimVersionMode.Advanced)
                {
                    // These values override the zero defaults set above. The three vehicle-group
                    // shares add up to 100 (17 + 8 + 75). They are set before
                    // SetValuesForUnboundControls so the unbound inputs pick them up.
                    berechnungRow.JDTLV = 5000;
                    berechnungRow.Anteil_Fahrzeuggruppe2Achser = 17.0;
                    berechnungRow.Anteil_Fahrzeuggruppe3Achser = 8.0;
                    berechnungRow.Anteil_Fahrzeuggruppe4PlusAchser = 75.0;
                    berechnungRow.Bemessungsperiode = 30.0;
                    berechnungRow.Zuwachsrate = 1.0;
                }

                // Set values for non databound controls manually.
                SetValuesForUnboundControls();

                // Create BerechnungTemperatur entries monthly.
                for (int intMonth = 1; intMonth <= 12; ++intMonth)
                {
                    // One row per month, with Periode running from 1 to 12 and every layer
                    // temperature starting at 0.
                    AsDimDataSet.BerechnungTemperaturRow btRow = ds.BerechnungTemperatur.NewBerechnungTemperaturRow();
                    btRow.FID_berechnung = idBerechnung;
                    btRow.Periode = intMonth;
                    btRow.Temperatur_deckschicht = 0.0;
                    btRow.Temperatur_binderschicht = 0.0;
                    btRow.Temperatur_tragschicht = 0.0;
                    ds.BerechnungTemperatur.AddBerechnungTemperaturRow(btRow);
                }

                // Create BerechnungSchicht entries.
                for (int intLayer = 1; intLayer <= 6; ++intLayer)
                {
                    // Creates six layers. Layers 1–3 get nu 0.35 and layers 4–6 get 0.30. The name
                    // comes from arrSchichtBezeichnungen[intLayer - 1], so that array needs at
                    // least six entries. Assigning BerechnungRow links the layer to its parent
                    // through the dataset relation.
                    AsDimDataSet.BerechnungSchichtRow bsRow = ds.BerechnungSchicht.NewBerechnungSchichtRow();
                    bsRow.Bemessungstufe = 1;
                    bsRow.BerechnungRow = berechnungRow;
                    bsRow.Schichtnummer = intLayer;
                    bsRow.nu = intLayer < 4 ? 0.35 : 0.30;
                    bsRow.Schichthoehe = 0.0;
                    bsRow.Springcompliance = 0.0;
                    bsRow.Bezeichnung = arrSchichtBezeichnungen[intLayer - 1];
                    // Only layer 3 is marked as Tragschicht. ResetEMod runs before the
                    // layer-specific fields below are set.
                    bsRow.Tragschicht = intLayer == 3;
                    ResetEMod(bsRow);

                    // HMA-Decke & Binderschicht
                    if (intLayer < 4)
                    {
                        // Layers 1–3 get the HMA settings. VMA and VFB are preset only in the
                        // Advanced version mode.
                        bsRow.HMA_modus = 1;
                        bsRow.Bitumenart = 2;
                        bsRow.Vertrauensniveau_bitumen = 95.0;
                        if (Utils.CurrentVersionMode == AsDimVersionMode.Advanced)
                        {
                            bsRow.VMA = 14.1;
                            bsRow.VFB = 68.09;
                        }
                    }

                    // Tragschicht
                    if (intLayer == 3)
                    {
                        bsRow.GVO_anforderung = 1;
                        bsRow.Epsilon6 = 190.0;
                    }

                    // Layer 4 gets U_klasse 1 and layer 5 gets U_klasse 6. Layer 6 gets neither.
                    if (intLayer == 4)
                    {
                        bsRow.U_klasse = 1;
                    }
                    if (intLayer == 5)
                    {
                        bsRow.U_klasse = 6;
                    }

                    ds.BerechnungSchicht.AddBerechnungSchichtRow(bsRow);
                }

                // Create BerechnungFahrzeug entries.
                long idBerechnungFahrzeug = 1;
                if (ds.BerechnungFahrzeug.Count > 0)
                {
                    // Keys use the same max+1 scheme and are raised once per vehicle. For example,
                    // a current maximum of 40 and three vehicles gives the keys 41, 42 and 43.
                    idBerechnungFahrzeug = ds.BerechnungFahrzeug.Max(x => x.ID_berechnung_fahrzeug) + 1;
                }

                // Each vehicle type becomes one calculation vehicle that copies its distribution
                // parameters (g, mu, sigma). Cges starts at 0.
                foreach (AsDimDataSet.FahrzeugRow fRow in ds.Fahrzeug)
                {
                    AsDimDataSet.BerechnungFahrzeugRow bfRow = ds.BerechnungFahrzeug.NewBerechnungFahrzeugRow();
                    bfRow.ID_berechnung_fahrzeug = idBerechnungFahrzeug;
                    bfRow.FID_berechnung = idBerechnung;
                    bfRow.FID_fahrzeug = fRow.ID_fahrzeug;
                    bfRow.Cges = 0.0;
                    bfRow.g1 = fRow.g1;
                    bfRow.g2 = fRow.g2;
                    bfRow.mu1 = fRow.mu1;
                    bfRow.mu2 = fRow.mu2;
                    bfRow.sigma1 = fRow.sigma1;
                    bfRow.sigma2 = fRow.sigma2;
                    bfRow.Haeufigkeit_gruppe = fRow.Haeufigkeit_gruppe;
                    // Only the vehicle with ID 1 keeps its group frequency. All others start at 0.
                    if (fRow.ID_fahrzeug != 1)
                    {
                        bfRow.Haeufigkeit_gruppe = 0.0;
                    }
                    ds.BerechnungFahrzeug.AddBerechnungFahrzeugRow(bfRow);
                    ++idBerechnungFahrzeug;

                    // Each axle of the vehicle type is copied and linked to the new row through
                    // bfRow's key, which was set before the key counter was raised.
                    foreach (AsDimDataSet.FahrzeugAchseRow faRow in fRow.GetFahrzeugAchseRows())
                    {
                        AsDimDataSet.BerechnungFahrzeugAchseRow bfaRow = ds.BerechnungFahrzeugAchse.NewBerechnungFahrzeugAchseRow();
                        bfaRow.FID_berechnung_fahrzeug = bfRow.ID_berechnung_fahrzeug;
                        bfaRow.Nummer_achse = faRow.Nummer;
                        bfaRow.a = faRow.a;
                        bfaRow.b = faRow.b;
                        bfaRow.Achspos_min = faRow.Achspos_min;
                        bfaRow.Achspos_max = faRow.Achspos_max;
                        ds.BerechnungFahrzeugAchse.AddBerechnungFahrzeugAchseRow(bfaRow);
                    }
                }

                // Caches the six new layers. SetSchichtHeight and later code read this list, so it
                // must be assigned before them.
                schichtRows = berechnungRow.GetBerechnungSchichtRows().ToList();

                // Update default layer depth values
                if (Utils.CurrentVersionMode == AsDimVersionMode.Advanced)
                {
                    // Heights are passed in centimetres per SetSchichtHeight's parameter. Layer 6
                    // keeps the height 0 it was created with.
                    SetSchichtHeight(1, 3.0);
                    SetSchichtHeight(2, 8.0);
                    SetSchichtHeight(3, 13.0);
                    SetSchichtHeight(4, 20.0);
                    SetSchichtHeight(5, 30.0);
                }

                oberbauSchichtControl.LstSchichtBeschreibung.AddRange(arrSchichtBezeichnungen.ToList());

                // Handlers are re-enabled before the combos are set so their change handlers run.
                // The E-modulus and traffic-share calculations are then triggered explicitly.
                bCallEventHandler = true;
                comboVerkehrAchsabstand.SelectedIndex = 0;
                comboKlimaModus.SelectedIndex = 2;
                comboKlimaZoneDirekt.SelectedIndex = 1;
                SetHMA(false);
                SetUntergrundEMod();
                CalcEModul();
                // Called directly with null arguments because its PositionChanged subscription is
                // only added near the end of this method.
                bemessungsstufeVerkehrBindingSource_PositionChanged(null, null);
                AnteilFahrzeuggruppeValueChanged();
            }
            // ID übergeben -> => Editieren
            else
            {
                berechnungRow = ds.Berechnung.FindByID_berechnung(intID);

                // Duplicate current Berechnung.
                if (bCopyRow)
                {
                    // For duplication, the source calculation's layers, temperatures and axles are
                    // read into separate tables rather than into ds. Only the clones, under the
                    // new key, are added to ds.
                    AsDimDataSet.BerechnungSchichtDataTable schichtTable = berechnungSchichtTableAdapter.GetDataByBerechnungID(intID);
                    AsDimDataSet.BerechnungTemperaturDataTable temperaturTable = berechnungTemperaturTableAdapter.GetDataByBerechnungID(intID);
                    AsDimDataSet.BerechnungFahrzeugAchseDataTable achseTable = berechnungFahrzeugAchseTableAdapter.GetDataByBerechnungID(intID);

                    long idBerechnung = 1;
                    if (ds.Berechnung.Count > 0)
                    {
                        idBerechnung = ds.Berechnung.Max(x => x.ID_berechnung) + 1;
                    }

                    long idBerechnungFahrzeug = 1;
                    if (ds.BerechnungFahrzeug.Count > 0)
                    {
                        idBerechnungFahrzeug = ds.BerechnungFahrzeug.Max(x => x.ID_berechnung_fahrzeug) + 1;
                    }

                    // Berechnung
                    AsDimDataSet.BerechnungRow berechnungRowNeu = (AsDimDataSet.BerechnungRow)Utils.CloneDataRow(berechnungRow, ds.Berechnung, false, true);
                    berechnungRowNeu.ID_berechnung = idBerechnung;
                    ds.Berechnung.AddBerechnungRow(berechnungRowNeu);

                    // berechnungSchicht
                    foreach (AsDimDataSet.BerechnungSchichtRow schichtRow in schichtTable)
                    {
                        AsDimDataSet.BerechnungSchichtRow schichtRowNeu = (AsDimDataSet.BerechnungSchichtRow)Utils.CloneDataRow(schichtRow, ds.BerechnungSchicht, false, true);
                        schichtRowNeu.FID_berechnung = idBerechnung;
                        ds.BerechnungSchicht.AddBerechnungSchichtRow(schichtRowNeu);
                    }

                    // BerechnungTemperatur
                    foreach (AsDimDataSet.BerechnungTemperaturRow temperaturRow in temperaturTable)
                    {
                        AsDimDataSet.BerechnungTemperaturRow temperaturRowNeu = (AsDimDataSet.BerechnungTemperaturRow)Utils.CloneDataRow(temperaturRow, ds.BerechnungTemperatur, false, true);
                        temperaturRowNeu.FID_berechnung = idBerechnung;
                        ds.BerechnungTemperatur.AddBerechnungTemperaturRow(temperaturRowNeu);
                    }

                    // BerechnungFahrzeug
                    foreach (AsDimDataSet.BerechnungFahrzeugRow fzRow in berechnungRow.GetBerechnungFahrzeugRows())
                    {
                        AsDimDataSet.BerechnungFahrzeugRow fzRowNeu = (AsDimDataSet.BerechnungFahrzeugRow)Utils.CloneDataRow(fzRow, ds.BerechnungFahrzeug, false, true);
                        fzRowNeu.ID_berechnung_fahrzeug = idBerechnungFahrzeug;
                        ++idBerechnungFahrzeug;
                        fzRowNeu.FID_berechnung = idBerechnung;
                        ds.BerechnungFahrzeug.AddBerechnungFahrzeugRow(fzRowNeu);

                        // BerechnungFahrzeugAchse
                        foreach (AsDimDataSet.BerechnungFahrzeugAchseRow faRow in achseTable.Where(x => x.FID_berechnung_fahrzeug == fzRow.ID_berechnung_fahrzeug))
                        {
                            AsDimDataSet.BerechnungFahrzeugAchseRow faRowNeu = (AsDimDataSet.BerechnungFahrzeugAchseRow)Utils.CloneDataRow(faRow, ds.BerechnungFahrzeugAchse, false, true);
                            faRowNeu.FID_berechnung_fahrzeug = fzRowNeu.ID_berechnung_fahrzeug;
                            ds.BerechnungFahrzeugAchse.AddBerechnungFahrzeugAchseRow(faRowNeu);
                        }
                    }

                    // Update row pointer to duplicate
                    berechnungRow = ds.Berechnung.FindByID_berechnung(idBerechnung);

                }
                // Just Load, no duplication of data.
                else
                {
                    // Plain edit: only this calculation's child rows are loaded into ds.
                    berechnungSchichtTableAdapter.FillByBerechnungID(ds.BerechnungSchicht, intID);
                    berechnungTemperaturTableAdapter.FillByBerechnungID(ds.BerechnungTemperatur, intID);
                    berechnungFahrzeugAchseTableAdapter.FillByBerechnungID(ds.BerechnungFahrzeugAchse, intID);
                }
                SetValuesForUnboundControls();

                // Clonen der Datenbankzeilen für späteren Vergleich.
                dtOriginalBerechnung = new AsDimDataSet.BerechnungDataTable();
                // Copies the current state into standalone tables so later edits can be compared
                // with what was loaded. For a duplicate, this state is the freshly created copy.
                Utils.CloneDataRow(berechnungRow, dtOriginalBerechnung, true, false);
                // Refreshes the cached layer list for the loaded or duplicated calculation.
                // SetSchichtHeight depends on it.
                schichtRows = berechnungRow.GetBerechnungSchichtRows().ToList();

                dtOriginalBerechnungSchicht = new AsDimDataSet.BerechnungSchichtDataTable();
                foreach (AsDimDataSet.BerechnungSchichtRow srRow in schichtRows)
                {
                    Utils.CloneDataRow(srRow, dtOriginalBerechnungSchicht, true, false);
                }

                dtOriginalBerechnungFahrzeug = new AsDimDataSet.BerechnungFahrzeugDataTable();
                dtOriginalBerechnungFahrzeugAchse = new AsDimDataSet.BerechnungFahrzeugAchseDataTable();

                // Each vehicle is snapshotted together with its axles.
                foreach (AsDimDataSet.BerechnungFahrzeugRow fzRow in berechnungRow.GetBerechnungFahrzeugRows()) {
                    Utils.CloneDataRow(fzRow, dtOriginalBerechnungFahrzeug, true, false);
                    foreach (AsDimDataSet.BerechnungFahrzeugAchseRow faRow in fzRow.GetBerechnungFahrzeugAchseRows())
                    {
                        Utils.CloneDataRow(faRow, dtOriginalBerechnungFahrzeugAchse, true, false);
                    }
                }

                // Jump to Berechnung Row position.
                berechnungBindingSource.Position = berechnungBindingSource.Find("ID_berechnung", berechnungRow.ID_berechnung);

                bCallEventHandler = false;
                // For a cement-stabilized base, the E-modulus input shows EMod1 of layer 4. Single
                // throws unless exactly one layer 4 exists. Handlers are muted so these control
                // changes do not cascade.
                if (berechnungRow.Zementstabilisiert)
                {
                    cbZementstabilisierteTragschicht.Checked = true;
                    AsDimDataSet.BerechnungSchichtRow schichtRow = berechnungRow.GetBerechnungSchichtRows().Single(x => x.Schichtnummer == 4);
                    diStrukturZementstabilE.Value = schichtRow.EMod1;
                }
                bemessungsstufeVerkehrBindingSource_PositionChanged(null, null);

                // Select the correct klima mode entry
                foreach (DevComponents.DotNetBar.ComboBoxItem cbItem in comboKlimaModus.Items)
                {
                    // Selects the combo item whose Tag, cast to KlimaModus, matches the stored
                    // mode and stops at the first match. If none matches, the selection is left as
                    // it was.
                    if ((int)((KlimaModus)cbItem.Tag) == berechnungRow.Temperaturmodus)
                    {
                        comboKlimaModus.SelectedItem = cbItem;
                        break;
                    }
                }

                // Reset klima gui
                SetKlimaModus((KlimaModus)berechnungRow.Temperaturmodus);
                // Restores the climate inputs for the stored mode. Search puts the marker at the
                // saved coordinates and remembers the zone. SelectFromList filters the places by
                // the stored place's Bundesland before selecting the place. SelectZone selects the
                // zone directly.
                switch ((KlimaModus)berechnungRow.Temperaturmodus)
                {
                    case KlimaModus.Search:
                        markerTempzonePos.Position = new PointLatLng(berechnungRow.Tempzone_ort_latitude, berechnungRow.Tempzone_ort_longitude);
                        markerTempzonePos.IsVisible = true;
                        SelectTempZone(berechnungRow.FID_tempzone);
                        tempZoneSearchID = berechnungRow.FID_tempzone;
                        break;
                    case KlimaModus.SelectFromList:
                        comboKlimaBundesland.SelectedItem = berechnungRow.TempzoneOrtRow.Bundesland;
                        tempzoneOrtBindingSource.Filter = string.Format("Bundesland = '{0}'", comboKlimaBundesland.SelectedItem);
                        comboKlimaOrt.SelectedValue = berechnungRow.FID_tempzone_ort;

                        // Trigger event manually to update the temperature profile.
                        bCallEventHandler = true;
                        // Handlers are enabled just before this direct call so that it updates the
                        // temperature profile for the selected place.
                        tempzoneOrtBindingSource_CurrentChanged(null, null);
                        break;
                    case KlimaModus.SelectZone:
                        comboKlimaZoneDirekt.SelectedValue = berechnungRow.FID_tempzone;
                        break;
                    case KlimaModus.FreeEntry:
                        break;
                }
                // Re-enables handlers for every mode, including those that never turned them back
                // on.
                bCallEventHandler = true;
            }

            // Programmatically change some layer names for the advanced ui version.
            Utils.SetOberbauSchichtBezeichnung(oberbauSchichtControl, berechnungRow);
            // Runs for both new and loaded calculations and configures the layer control from
            // berechnungRow's cement-stabilized flag.
            Utils.SetupOberbauSchichten(oberbauSchichtControl, berechnungRow.Zementstabilisiert);

            // U-Schicht
            if (!berechnungRow.Zementstabilisiert)
            {
                // Without cement stabilization, layer 4's U_klasse configures the U-layer display.
                // Single throws unless exactly one layer 4 exists.
                AsDimDataSet.BerechnungSchichtRow schichtRowU = berechnungRow.GetBerechnungSchichtRows().Single(x => x.Schichtnummer == 4);
                Utils.SetupOberbauUSchicht(oberbauSchichtControl, schichtRowU.U_klasse);
                oberbauSchichtControl.Refresh();
            }

            // Register event handlers.
            dgvFahrzeug.CellFormatting += new DataGridViewCellFormattingEventHandler(Utils.dgvFahrzeug_CellFormatting);
            // These handlers are attached only now, so the programmatic changes made above never
            // reached them.
            dgvFahrzeug.CellContentClick += new DataGridViewCellEventHandler(dgvFahrzeug_CellContentClick);
            dgvFahrzeug.CurrentCellDirtyStateChanged += new EventHandler(dgvFahrzeug_CurrentCellDirtyStateChanged);
            dgvFahrzeug.CellValueChanged += new DataGridViewCellEventHandler(dgvFahrzeug_CellValueChanged);

            // Attached after the direct calls to this handler earlier, so later position changes
            // go through the normal event.
            bemessungsstufeVerkehrBindingSource.PositionChanged += new EventHandler(bemessungsstufeVerkehrBindingSource_PositionChanged);

            dgvSchicht.RowValidating += new DataGridViewCellCancelEventHandler(dgvSchicht_RowValidating);
            dgvSchicht.CellBeginEdit += new DataGridViewCellCancelEventHandler(dgvSchicht_CellBeginEdit);
            dgvSchicht.CellPainting += new DataGridViewCellPaintingEventHandler(dgvSchicht_CellPainting);
            // Draws the layer heights from berechnungRow onto the layer control.
            Utils.SetOberbauLayerHeights(oberbauSchichtControl, berechnungRow);

            // Clear default selection.
            dgvStrukturEModOverview.ClearSelection();

            // EMod Overview
            SetupEModOverviewDGV();

            // Update EMod overview after tab back transition.
            tabControl.SelectedTabChanged += new EventHandler<DevComponents.DotNetBar.SuperTabStripSelectedTabChangedEventArgs>(tabControl_SelectedTabChanged);

            // Load Settings
            ApplyFormSettings();

            // Default white bg color for all controls
            SetColors(Color.White);
        }

        /// <summary>
        /// For the sixth grid row (index 5), the Schichthoehe cell shows "-" instead of its value.
        /// </summary>
        private void dgvSchicht_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == colSchichthoehe.Index && e.RowIndex == 5)
            {
                // The background is painted with the row's selection state, then a dash is drawn 2
                // px right of and 4 px below the cell's corner. Handled suppresses the default
                // painting.
                e.PaintBackground(e.CellBounds, dgvSchicht.Rows[e.RowIndex].Selected);
                Point p = new Point(e.CellBounds.Left + 2, e.CellBounds.Top + 4);
                e.Graphics.DrawString("-", dgvSchicht.Font, Brushes.Black, p);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sets the given colour as the background of the panels and layout tables. The selection
        /// colour of the four grids is always Utils.colSupergridBG, whatever colour is passed in.
        /// </summary>
        private void SetColors(Color col)
        {
            // All tabPages
            pnlKlimaMapLegend.BackColor = col;
            pnlStrukturDGVSchicht.BackColor = col;

            // Group boxes
            flpKlimaModus.BackColor = col;

            // Inner cp
            pnlKlimaMap.BackColor = col;
            pnlStrukturSchichtDetails.BackColor = col;
            pnlVerkehrSettingsTop.BackColor = col;
            pnlSumFahrzeugPercent.BackColor = col;

            // TLP
            tlpVerkehrLeft.BackColor = col;
            tlpAnteilFahrzeuggruppen.BackColor = col;
            tlpVerkehrRight.BackColor = col;
            tlpAnteilFahrzeuggruppenOverview.BackColor = col;
            tlpKlimaMain.BackColor = col;
            tlpOverviewKlima.BackColor = col;
            tlpOverviewMain.BackColor = col;
            tlpOverviewStruktur.BackColor = col;
            tlpOverviewVerkehr.BackColor = col;
            tlpStruktur.BackColor = col;
            tlpStrukturEStarInput.BackColor = col;
            tlpStrukturMain.BackColor = col;
            tlpStrukturOuter.BackColor = col;

            // DataGridView
            dgvSchicht.DefaultCellStyle.SelectionBackColor = Utils.colSupergridBG;
            dgvKlimaTemp.DefaultCellStyle.SelectionBackColor = Utils.colSupergridBG;
            dgvFahrzeug.DefaultCellStyle.SelectionBackColor = Utils.colSupergridBG;
            dgvOverviewSchichten.DefaultCellStyle.SelectionBackColor = Utils.colSupergridBG;
        }

        /// <summary>
        /// Copies values from berechnungRow into inputs that are not data-bound. It must run after
        /// the row's values are final, i.e. after defaults or loading, or these inputs show stale
        /// values.
        /// </summary>
        private void SetValuesForUnboundControls()
        {
            jDTLVIntegerInput.Value = berechnungRow.JDTLV;
            faktor_VComboBoxEx.SelectedValue = berechnungRow.Faktor_V;
            faktor_SComboBoxEx.SelectedValue = berechnungRow.Faktor_S;
            bemessungsperiode_nDoubleInput.Value = berechnungRow.Bemessungsperiode;
            zuwachsrate_pDoubleInput.Value = berechnungRow.Zuwachsrate;
            diAnteilFahrzeuggruppe2Achser.Value = berechnungRow.Anteil_Fahrzeuggruppe2Achser;
            diAnteilFahrzeuggruppe3Achser.Value = berechnungRow.Anteil_Fahrzeuggruppe3Achser;
            diAnteilFahrzeuggruppe4PlusAchser.Value = berechnungRow.Anteil_Fahrzeuggruppe4PlusAchser;
        }

        /// <summary>
        /// Sets the height of the cached layer with the given number. schichtRows must already be
        /// assigned, and Single throws unless exactly one layer has that number.
        /// </summary>
        private void SetSchichtHeight(int schichtNummer, double schichtHoeheCM)
        {
            AsDimDataSet.BerechnungSchichtRow schichtRow = schichtRows.Single(x => x.Schichtnummer == schichtNummer);
            schichtRow.Schichthoehe = schichtHoeheCM;
        }

        /// <summary>
        /// Setup verkehr groupbox gui elements.
        /// </summary>
        private void SetupVerkehrGUI()
        {
            SetupAchsabstandCombo();
            SetupFaktorVComboBoxes();
            SetupFaktorSComboBoxes();
            SetSumPercentLabel();

            // Default select the first element.
            comboVerkehrBemessungsstufe.SelectedIndex = 0;
        }

    }
}

/*
 * Drives two parts of the calculation form: choosing a temperature zone (climate) on a map and
 * setting up the layer-structure controls. SetupMap builds one coloured polygon set per zone from
 * the dataset and stores them by zone ID in dictKlimaMapPolys, which SelectTempZone and the
 * address search later read to highlight or hit-test zones. SetKlimaModus shows the controls for
 * the chosen way of picking a zone and resets the selection. On the structure side, the combo
 * boxes are filled from small in-memory tables before their events are wired. Event handlers check
 * bCallEventHandler so that programmatic updates can run without feedback loops, then write
 * control values into the current BerechnungSchicht row and recalculate its modulus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;
using GMapEnhanced;
using System.IO;
using DevComponents.Editors.ValueEditors;

namespace AsDim.Berechnung
{
    public partial class AddEditBerechnung : MetroForm
    {
        #region Setup Klima

        /// <summary>
        /// Selects the given tempzone in the map and displays its name.
        /// </summary>
        /// <param name="tempZoneID"></param>
        private void SelectTempZone(long tempZoneID)
        {
            // Both legend labels go back to the regular font first, so at most one of them is
            // emphasised after this call.
            lblKlimaMapLegendTempZone1.Font = fontKlimaLegend;
            lblKlimaMapLegendTempZone2.Font = fontKlimaLegend;

            // Redraws are held while many stroke properties change and are painted once by the
            // Refresh below.
            map.HoldInvalidation = true;
            // Every polygon of every zone is reset to a thin black outline, so only the newly
            // selected zone ends up highlighted.
            foreach (KeyValuePair<long, List<GMapPolygon>> item in dictKlimaMapPolys)
            {
                foreach (GMapPolygon polygon in item.Value)
                {
                    polygon.Stroke.Width = 1;
                    polygon.Stroke.Color = Color.Black;
                }
            }

            // An ID of -1 means "no zone": the outlines stay reset and the header shows a dash.
            if (-1 == tempZoneID)
            {
                lblKlimaTempZoneHeader.Text = "Ausgewählte Zone: -";
            }
            else
            {
                AsDimDataSet.TempzoneRow row = ds.Tempzone.FindByID_tempzone(tempZoneID);

                // The legend only lists two zones, so a zone whose name matches neither label
                // changes no legend font.
                if (row.Bezeichnung == lblKlimaMapLegendTempZone1.Text)
                {
                    lblKlimaMapLegendTempZone1.Font = fontKlimaLegendSelected;
                }
                else if (row.Bezeichnung == lblKlimaMapLegendTempZone2.Text)
                {
                    lblKlimaMapLegendTempZone2.Font = fontKlimaLegendSelected;
                }

                // The lookup depends on SetupMap having added an entry for every Tempzone row; an
                // ID without an entry would throw.
                foreach (GMapPolygon polygon in dictKlimaMapPolys[tempZoneID])
                {
                    polygon.Stroke.Width = 2;
                    polygon.Stroke.Color = Color.Red;
                }

                lblKlimaTempZoneHeader.Text = "Ausgewählte Zone: " + row.Bezeichnung;
            }

            map.Refresh();
            // SetTempZone runs for both a real selection and the -1 reset, after the map has been
            // repainted.
            SetTempZone();
        }

        /// <summary>
        /// Switches between the different ways of climate selection.
        /// </summary>
        /// <param name="km"></param>
        private void SetKlimaModus(KlimaModus km)
        {
            // Every mode-specific control is hidden and the layout reset to map-only, so the
            // switch below only has to show what its mode needs.
            pnlKlimaMap.Visible = false;
            pnlKlimaDGV.Visible = false;
            tbKlimaSearch.Visible = false;
            comboKlimaBundesland.Visible = false;
            comboKlimaOrt.Visible = false;
            comboKlimaZoneDirekt.Visible = false;

            // Row 0 holds the map area and row 1 the free-entry grid; these heights are swapped
            // only for FreeEntry.
            tlpKlimaMain.RowStyles[0].Height = 100;
            tlpKlimaMain.RowStyles[1].Height = 0;

            // When events are suppressed, the current zone selection is kept, for example while
            // the form loads saved values.
            if (bCallEventHandler)
            {
                SelectTempZone(-1);
            }

            markerTempzonePos.IsVisible = false;

            switch (km)
            {
                case KlimaModus.None:
                    break;
                case KlimaModus.Search:
                    pnlKlimaMap.Visible = true;
                    tbKlimaSearch.Visible = true;
                    break;
                case KlimaModus.SelectFromList:
                    pnlKlimaMap.Visible = true;
                    comboKlimaBundesland.Visible = true;
                    comboKlimaOrt.Visible = true;
                    // The handlers are called directly with null arguments to sync the map with
                    // whatever the combos already show, as no selection change would fire
                    // otherwise.
                    comboKlimaBundesland_SelectedIndexChanged(null, null);
                    tempzoneOrtBindingSource_CurrentChanged(null, null);
                    break;
                case KlimaModus.SelectZone:
                    pnlKlimaMap.Visible = true;
                    comboKlimaZoneDirekt.Visible = true;
                    tempzoneBindingSource_CurrentChanged(null, null);
                    break;
                case KlimaModus.FreeEntry:
                    // Free entry hides the map row entirely and gives all height to the grid row.
                    tlpKlimaMain.RowStyles[0].Height = 0;
                    tlpKlimaMain.RowStyles[1].Height = 100;

                    pnlKlimaDGV.Visible = true;
                    if (bCallEventHandler)
                    {
                        ResetTempZone();
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Setup of the map.
        /// </summary>
        private void SetupMap()
        {
            #region Legende

            // Single throws unless exactly one zone carries each of these two names, so both zones
            // must exist in the dataset.
            AsDimDataSet.TempzoneRow row = ds.Tempzone.Single(x => x.Bezeichnung == "Temperaturzone I");
            // Farbe is stored as a packed ARGB integer and turned straight into the legend swatch
            // colour.
            lblKlimaMapLegendColorZone1.BackColor = Color.FromArgb(row.Farbe);
            AsDimDataSet.TempzoneRow row2 = ds.Tempzone.Single(x => x.Bezeichnung == "Temperaturzone II");
            lblKlimaMapLegendColorZone2.BackColor = Color.FromArgb(row2.Farbe);

            lblKlimaMapLegendTempZone1.Text = row.Bezeichnung;
            lblKlimaMapLegendTempZone2.Text = row2.Bezeichnung;

            // These two fonts are shared by SelectTempZone, which swaps them on the legend labels,
            // so they must exist before any selection.
            fontKlimaLegendSelected = new Font("Microsoft Sans Serif", 9, FontStyle.Bold | FontStyle.Underline);
            fontKlimaLegend = new Font("Microsoft Sans Serif", 9, FontStyle.Regular);

            lblKlimaMapLegendTempZone1.Font = fontKlimaLegend;
            lblKlimaMapLegendTempZone2.Font = fontKlimaLegend;

            #endregion

            #region Karteneinstellungen

            map.LevelsKeepInMemmory = 12;
            map.AllowMeasuring = false;
            map.AllowSelection = false;
            map.AllowMouseWheelZoom = true;
            map.CanDragMap = true;
            // Zoom is limited to levels 7 through 19, which keeps the view from zooming out beyond
            // a regional scale.
            map.MinZoom = 7;
            map.MaxZoom = 19;
            map.MapScaleInfoEnabled = false;
            map.AllowPDFSelection = false;
            map.EmptyTileText = "Keine Kartendaten";
            map.DisableFocusOnMouseEnter = true;
            map.OneMarkerInteraction = true;
            map.RenderTooltipsOnTop = true;

            // Tiles are fetched from the server and cached; only the in-memory cache is kept among
            // the other GMap caches.
            GMap.NET.GMaps.Instance.Mode = GMap.NET.AccessMode.ServerAndCache;
            GMap.NET.GMaps.Instance.UseDirectionsCache = false;
            GMap.NET.GMaps.Instance.UseGeocoderCache = false;
            GMap.NET.GMaps.Instance.UseMemoryCache = true;
            GMap.NET.GMaps.Instance.UsePlacemarkCache = false;
            GMap.NET.GMaps.Instance.UseRouteCache = false;
            GMap.NET.GMaps.Instance.UseUrlCache = false;

            map.MapProvider = GMapProviders.BaseMapAT;

            // Downloaded tiles are stored in a shared folder under the common application data
            // directory, so all users of the machine share one cache.
            string cacheLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RENBEDORAsDim\\MapData");
            map.CacheLocation = cacheLocation;

            // The two points are opposite corners of a rectangle; the route through them is never
            // drawn and only serves CenterMap as the area to zoom to.
            PointLatLng p1 = new PointLatLng(49.10, 9.40);
            PointLatLng p2 = new PointLatLng(46.30, 17.20);
            austriaOutline = new GMapRoute(new List<PointLatLng> { p1, p2 }, "");

            mapOverlay = new GMapOverlay();
            // Polygon and route hit tests are off, so zones cannot be clicked; zone lookup happens
            // in the search handler via a point-in-polygon test.
            mapOverlay.PerformPolygonHitTest = false;
            mapOverlay.PerformRouteHitTest = false;
            map.Overlays.Add(mapOverlay);

            // The search-result marker is created once, hidden, and later only moved and shown or
            // hidden.
            markerTempzonePos = new GMarkerGoogle(new PointLatLng(48.00, 16.00), GMarkerGoogleType.red_big_stop);
            markerTempzonePos.IsVisible = false;
            markerTempzonePos.IsHitTestVisible = false;
            mapOverlay.Markers.Add(markerTempzonePos);

            // Maps each zone ID to its polygons; a zone can consist of several separate polygons.
            dictKlimaMapPolys = new Dictionary<long, List<GMapPolygon>>();

            map.HoldInvalidation = true;
            foreach (AsDimDataSet.TempzoneRow trow in ds.Tempzone)
            {
                // Every zone gets an entry even when it has no polygons, so lookups by any zone ID
                // in the dataset succeed.
                dictKlimaMapPolys.Add(trow.ID_tempzone, new List<GMapPolygon>());

                foreach (AsDimDataSet.TempzonePolygonRow polygonrow in trow.GetTempzonePolygonRows())
                {
                    List<PointLatLng> ls = new List<PointLatLng>();
                    foreach (AsDimDataSet.TempzonePolygonPointRow pointrow in polygonrow.GetTempzonePolygonPointRows())
                    {
                        // Each stored point becomes a vertex in the order the child rows return
                        // them.
                        ls.Add(new PointLatLng(pointrow.Latitude, pointrow.Longitude));
                    }
                    GMapPolygon polygon = new GMapPolygon(ls, trow.Bezeichnung);
                    polygon.Stroke.Width = 1;
                    polygon.Stroke.Color = Color.Black;

                    ((SolidBrush)polygon.Fill).Color = Color.FromArgb(sliderAlpha.Value, Color.FromArgb(trow.Farbe));
                    mapOverlay.Polygons.Add(polygon);

                    dictKlimaMapPolys[trow.ID_tempzone].Add(polygon);
                }
            }

            map.Refresh();

            // The slider handler is attached only now, after mapOverlay exists and holds the
            // polygons it iterates over.
            this.sliderAlpha.ValueChanged += new System.EventHandler(this.sliderAlpha_ValueChanged);
            #endregion
        }

        /************************************  Map Events *************************************/
        private void sliderAlpha_ValueChanged(object sender, EventArgs e)
        {
            map.HoldInvalidation = true;
            // Each fill keeps its RGB and only its alpha is replaced, so the zone colours survive
            // repeated slider changes; this relies on every fill being a SolidBrush.
            foreach (GMapPolygon polygon in mapOverlay.Polygons)
            {
                Color clr = ((SolidBrush)polygon.Fill).Color;
                ((SolidBrush)polygon.Fill).Color = Color.FromArgb(sliderAlpha.Value, clr);
            }

            map.Refresh();
        }

        private void btnKlimaCenterMap_Click(object sender, EventArgs e)
        {
            CenterMap();
        }

        private void CenterMap()
        {
            // Zooms and centres the map to fit the rectangle spanned by the two corner points
            // built in SetupMap.
            map.ZoomAndCenterRoute(austriaOutline);
        }

        private void tbKlimaSearch_ButtonCustomClick(object sender, EventArgs e)
        {
            // An empty or whitespace-only query does nothing at all, not even a message.
            string query = tbKlimaSearch.Text.Trim();

            if (query != String.Empty)
            {
                this.Cursor = Cursors.WaitCursor;

                GeoCoderStatusCode status = GeoCoderStatusCode.Unknow;
                GeocodingProvider gp = GMapProviders.GoogleMap;
                // The query is geocoded through the online Google geocoding provider, so this call
                // needs a network connection and blocks the UI while the wait cursor is shown.
                PointLatLng? pos = gp.GetPoint(query, out status);

                if (status == GeoCoderStatusCode.G_GEO_SUCCESS && pos.HasValue)
                {
                    bool found = false;
                    long foundTempzoneID = -1;
                    // The first polygon that contains the point decides the zone; the inner break
                    // and the found check below leave both loops at that first match.
                    foreach (KeyValuePair<long, List<GMapPolygon>> item in dictKlimaMapPolys)
                    {
                        foreach (GMapPolygon polygon in item.Value)
                        {
                            if (GMapUtils.IsPointInsidePolygon(pos.Value, polygon, false))
                            {
                                foundTempzoneID = item.Key;
                                tempZoneSearchID = foundTempzoneID;
                                found = true;
                                break;
                            }
                        }

                        if (found)
                        {
                            break;
                        }
                    }

                    // SelectTempZone is called in both cases, so a miss passes -1 and clears any
                    // earlier highlight.
                    SelectTempZone(foundTempzoneID);

                    if (found)
                    {
                        tempZoneSearchID = foundTempzoneID;

                        markerTempzonePos.Position = pos.Value;
                        markerTempzonePos.IsVisible = true;
                    }
                    else
                    {
                        // A point outside every zone clears both zone foreign keys on the
                        // calculation row, so no stale zone stays stored.
                        berechnungRow.SetFID_tempzoneNull();
                        berechnungRow.SetFID_tempzone_ortNull();
                        markerTempzonePos.IsVisible = false;

                        MessageBoxEx.Show(string.Format("Der eingegbene Ort \"{0}\" konnte keiner Temperaturzone zugewiesen werden!", query),
                            Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // A failed geocode also clears the stored zone and location before the message
                    // is shown.
                    berechnungRow.SetFID_tempzoneNull();
                    berechnungRow.SetFID_tempzone_ortNull();

                    this.Cursor = Cursors.Default;

                    markerTempzonePos.IsVisible = false;

                    switch (status)
                    {
                        // Unknow is the status left when the provider gives no specific code,
                        // treated here as "nothing found"; any other status is reported as a
                        // connection problem with its code.
                        case GeoCoderStatusCode.Unknow:
                            MessageBoxEx.Show(string.Format("Es konnte kein Ort für die Eingabe \"{0}\" gefunden werden! Bitte passen Sie die Suche an!", query), 
                                Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                        default:
                            MessageBoxEx.Show(string.Format("Die Suche ist fehlgeschlagen! Bitte überprüfen Sie Ihre Internetverbindung!\r\nStatuscode: {0}", status), 
                                Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                    }
                }

                this.Cursor = Cursors.Default;
            }
        }
        
        #endregion

        #region Setup Struktur

        /// <summary>
        /// Setups all Structure Groupboxes, DataGridViews, Comboboxes and their DataSource.
        /// </summary>
        private void SetupStrukturGUI()
        {
            // Only the top and bottom border lines are drawn on these panels.
            pnlStrukturEinstellungen.Style.BorderSide = eBorderSide.Top | eBorderSide.Bottom;
            pnlStrukturHMAHeader.Style.BorderSide = eBorderSide.Bottom;

            // The combos are filled first because SetupBemessungsstufeCombo creates
            // bemessungsStufeBindingSource; subscribing to its PositionChanged before that would
            // target a different or missing object.
            SetupBemessungsstufeCombo();
            SetupModusHMACombo();
            SetupBitumenartCombo();
            SetupUCombos();
            SetupVertauensniveauCombo();

            // The dirty-state handler and the value-changed handler work together so grid edits
            // can be committed and then processed.
            dgvSchicht.CurrentCellDirtyStateChanged += new EventHandler(dgvSchicht_CurrentCellDirtyStateChanged);
            dgvSchicht.CellValueChanged += new DataGridViewCellEventHandler(dgvSchicht_CellValueChanged);

            berechnungSchichtBindingSource.PositionChanged += new EventHandler(berechnungSchichtBindingSource_PositionChanged);
            bemessungsStufeBindingSource.PositionChanged += new EventHandler(bemessungStufeBindingSource_PositionChanged);
            // Changing the bitumen grade or the minimum value both trigger the same modulus
            // recalculation.
            comboStrukturBitumenSorte.SelectedValueChanged += new EventHandler(RecalcEmodOn_SelectedValueChanged);
            diStrukturSMin.ValueChanged += new EventHandler(RecalcEmodOn_SelectedValueChanged);
            cbZementstabilisierteTragschicht.CheckedChanged += new EventHandler(cbZementstabilisierteTragschicht_CheckedChanged);
            // The four mix inputs feed the VMA/VFB calculation, whose results land in the VMA and
            // VFB fields handled just below.
            bindemittelgehaltDoubleInput.ValueChanged += new EventHandler(CalcVMA_VFB_OnValueChanged);
            hohlraumgehaltDoubleInput.ValueChanged += new EventHandler(CalcVMA_VFB_OnValueChanged);
            rohdichte_bindemittelDoubleInput.ValueChanged += new EventHandler(CalcVMA_VFB_OnValueChanged);
            raumdichte_PKDoubleInput.ValueChanged += new EventHandler(CalcVMA_VFB_OnValueChanged);
            vMADoubleInput.ValueChanged += new EventHandler(vMA_VFB_DoubleInput_ValueChanged);
            vFBDoubleInput.ValueChanged += new EventHandler(vMA_VFB_DoubleInput_ValueChanged);

            diStrukturZementstabilE.ValueChanged += new EventHandler(diStrukturZementstabilE_ValueChanged);
        }

        /// <summary>
        /// KeyDown event of the DataGridView, to overwrite the standard behaiour.
        /// The tab key is also possible to select the next cell
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgv_KeyDown(object sender, KeyEventArgs e)
        {
            // Tab moves the current cell one row down in the same column instead of to the next
            // column.
            DataGridView dgv = (DataGridView)sender;

            if (e.KeyCode == Keys.Tab)
            {
                // The edit is committed first so the typed value is not lost when the current cell
                // changes.
                if (dgv.IsCurrentCellInEditMode)
                {
                    dgv.EndEdit();
                }
                e.SuppressKeyPress = true;
                int columnIndex = dgv.CurrentCell.ColumnIndex;
                int rowIndex = dgv.CurrentCell.RowIndex;
                // On the last row the key is still swallowed but the current cell stays where it
                // is.
                if (rowIndex < dgv.Rows.Count - 1)
                {
                    dgv.CurrentCell = dgv[columnIndex, rowIndex + 1];
                }
            }
        }

        private void SetupBemessungsstufeCombo()
        {
            var dt = new System.Data.DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Name", typeof(string));

            // The combo value is the ID, not the list position: the basic mode offers only IDs 1
            // and 3, so code reading SelectedValue sees 3 for the second entry.
            switch (Utils.CurrentVersionMode)
            {
                case AsDimVersionMode.Advanced:
                    dt.Rows.Add(1, "Bemessungsstufe 1");
                    dt.Rows.Add(2, "Bemessungsstufe 2");
                    dt.Rows.Add(3, "Bemessungsstufe 3");
                    dt.Rows.Add(4, "Bemessungsstufe 4");
                    break;
                case AsDimVersionMode.Basic:
                    dt.Rows.Add(1, "Modellasphalt");
                    dt.Rows.Add(3, "GVO-Prüfungen");
                    break;
            }

            bemessungsStufeBindingSource = new BindingSource();
            bemessungsStufeBindingSource.DataSource = dt;
            comboStrukturBemessungsstufe.DataSource = bemessungsStufeBindingSource;
            comboStrukturBemessungsstufe.DisplayMember = "Name";
            comboStrukturBemessungsstufe.ValueMember = "ID";
            // Selecting index 0 requires at least one row, i.e. one of the two version modes
            // above.
            comboStrukturBemessungsstufe.SelectedIndex = 0;
        }

        private void SetupBitumenartCombo()
        {
            var dt = new System.Data.DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Text", typeof(string));

            dt.Rows.Add(1, "Straßenbaubitumen");
            dt.Rows.Add(2, "Polymermodifiziertes Bitumen");

            // Value and display members are set before the data source, and the change handler is
            // attached after the initial selection, so building the combo does not run the
            // handler.
            comboStrukturBitumenart.ValueMember = "ID";
            comboStrukturBitumenart.DisplayMember = "Text";
            comboStrukturBitumenart.DataSource = dt;
            comboStrukturBitumenart.SelectedIndex = 0;
            comboStrukturBitumenart.SelectedValueChanged += new EventHandler(comboStrukturBitumenart_SelectedValueChanged);
        }

        private void comboStrukturBitumenart_SelectedValueChanged(object sender, EventArgs e)
        {
            // Handle Event only if enabled?
            if (!bCallEventHandler)
            {
                return;
            }

            // Nothing happens when no layer row is current.
            DataRowView currentSchichtView = (DataRowView)berechnungSchichtBindingSource.Current;
            if (currentSchichtView != null)
            {
                AsDimDataSet.BerechnungSchichtRow berechnungSchichtRow = (AsDimDataSet.BerechnungSchichtRow)currentSchichtView.Row;

                // The default epsilon value is only overwritten for layer number 3 in design stage
                // 1; for other layers the handler still writes back and recalculates.
                if (berechnungSchichtRow.Schichtnummer == 3)
                {
                    int bemessungsstufe = (int)comboStrukturBemessungsstufe.SelectedValue;
                    if (bemessungsstufe == 1)
                    {
                        // Bitumen ID 1 sets epsilon 6 to 130.00 and ID 2 to 190.00; other IDs
                        // leave the field unchanged.
                        int bitumenArt = (int)comboStrukturBitumenart.SelectedValue;

                        switch (bitumenArt)
                        {
                            case 1: // Straßenbaubitumen
                                diStrukturEpsilon6.Value = 130.00;
                                break;
                            case 2: // Polymermodifiziertes Bitumen
                                diStrukturEpsilon6.Value = 190.00;
                                break;
                            default:
                                break;
                        }
                    }
                }

                // Update the new Epsilon value
                SetSchichtDataRowValues(berechnungSchichtRow);
                // The modulus is recalculated after the write-back so it uses the row values just
                // set.
                CalcEModul(berechnungSchichtRow);
            }
        }

        private void SetupUCombos()
        {
            var dt = new System.Data.DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Name", typeof(string));

            // The first list holds classes with IDs 1 to 4 and is wired to the modulus
            // recalculation.
            dt.Rows.Add(1, "U1");
            dt.Rows.Add(2, "U2");
            dt.Rows.Add(3, "U3");
            dt.Rows.Add(4, "U4");

            comboStrukturUKlasse1.DataSource = dt;
            comboStrukturUKlasse1.DisplayMember = "Name";
            comboStrukturUKlasse1.ValueMember = "ID";
            comboStrukturUKlasse1.SelectedIndexChanged += new EventHandler(RecalcEmodOn_SelectedValueChanged);

            dt = new System.Data.DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Name", typeof(string));

            // The second list holds only IDs 6 and 7 and gets no change handler here.
            dt.Rows.Add(6, "U6");
            dt.Rows.Add(7, "U7");

            comboStrukturUKlasse2.DataSource = dt;
            comboStrukturUKlasse2.DisplayMember = "Name";
            comboStrukturUKlasse2.ValueMember = "ID";
        }

        private void SetupVertauensniveauCombo()
        {
            var dt = new System.Data.DataTable();
            // The value column is a double, so SelectedValue yields the percentage as a number,
            // e.g. 90.0 for "90 %".
            dt.Columns.Add("Value", typeof(double));
            dt.Columns.Add("Name", typeof(string));

            dt.Rows.Add(68.0, "68 %");
            dt.Rows.Add(85.0, "85 %");
            dt.Rows.Add(90.0, "90 %");
            dt.Rows.Add(95.0, "95 %");

            comboStrukturVertrauensniveau.DataSource = dt;
            comboStrukturVertrauensniveau.DisplayMember = "Name";
            comboStrukturVertrauensniveau.ValueMember = "Value";
            comboStrukturVertrauensniveau.SelectedIndex = 0;
            // Attached after SelectedIndex is set, so the initial selection causes no
            // recalculation.
            comboStrukturVertrauensniveau.SelectedValueChanged += new EventHandler(RecalcEmodOn_SelectedValueChanged);
        }

        private void vMA_VFB_DoubleInput_ValueChanged(object sender, EventArgs e)
        {
            // Handle Event only if enabled?
            if (!bCallEventHandler)
            {
                return;
            }

            DataRowView currentSchichtView = (DataRowView)berechnungSchichtBindingSource.Current;
            if (currentSchichtView != null)
            {
                AsDimDataSet.BerechnungSchichtRow berechnungSchichtRow = (AsDimDataSet.BerechnungSchichtRow)currentSchichtView.Row;

                // An empty input (ValueObject null) is stored as a database null rather than as
                // zero.
                if (vMADoubleInput.ValueObject != null)
                    berechnungSchichtRow.VMA = vMADoubleInput.Value;
                else
                    berechnungSchichtRow.SetVMANull();

                if (vFBDoubleInput.ValueObject != null)
                    berechnungSchichtRow.VFB = vFBDoubleInput.Value;
                else
                    berechnungSchichtRow.SetVFBNull();

                // The modulus is recalculated after both VMA and VFB are written, whichever of the
                // two inputs changed.
                CalcEModul(berechnungSchichtRow);
            }
        }

        private void SetupModusHMACombo()
        {
            var dt = new System.Data.DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Text", typeof(string));

            // ID 1 means VMA and VFB are computed from four mix parameters; ID 2 means VMA and VFB
            // are entered directly.
            dt.Rows.Add(1, "Eingabe Parameter zur Berechnung von VMA und VFB");
            dt.Rows.Add(2, "Direkte Eingabe von VMA und VFB");

            hmaModusBindingSource = new BindingSource();
            hmaModusBindingSource.DataSource = dt;

            modus_HMAComboBoxEx.ValueMember = "ID";
            modus_HMAComboBoxEx.DisplayMember = "Text";
            modus_HMAComboBoxEx.DataSource = hmaModusBindingSource;
            modus_HMAComboBoxEx.SelectedIndex = 0;
            hmaModusBindingSource.CurrentChanged += new EventHandler(hmaModusBindingSource_CurrentChanged);
        }

        private void hmaModusBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            // Handle Event only if enabled?
            if (!bCallEventHandler)
            {
                return;
            }

            // A null Current means the list has no position, and then the GUI is left as it is.
            DataRowView currentHmaModusView = (DataRowView)hmaModusBindingSource.Current;
            if (currentHmaModusView != null)
            {
                // Switch mode of HMA content and recalc the HMA data
                SetHMA(true);
            }
        }

        /// <summary>
        /// Sets the GUI according to the selected input modus. If resetVals is true the text will be reset.
        /// </summary>
        /// <param name="resetVals"></param>
        private void SetHMA(bool resetVals)
        {
            // During data binding the combo can have no selected value yet; then nothing is
            // changed.
            if (modus_HMAComboBoxEx.SelectedValue == null)
            {
                return;
            }
            int art = (int)modus_HMAComboBoxEx.SelectedValue;

            switch (art)
            {
                case 1:
                    // In mode 1 the four parameter headers are bold and their inputs editable,
                    // while VMA and VFB are read-only results.
                    lblStrukturBitumenHeader1.Font = fontDGVBold;
                    lblStrukturBitumenHeader2.Font = fontDGVBold;
                    lblStrukturBitumenHeader3.Font = fontDGVBold;
                    lblStrukturBitumenHeader4.Font = fontDGVBold;
                    lblStrukturBitumenHeader5.Font = this.Font;
                    lblStrukturBitumenHeader6.Font = this.Font;
                    bindemittelgehaltDoubleInput.Enabled = true;
                    raumdichte_PKDoubleInput.Enabled = true;
                    rohdichte_bindemittelDoubleInput.Enabled = true;
                    hohlraumgehaltDoubleInput.Enabled = true;
                    vMADoubleInput.IsInputReadOnly = true;
                    vMADoubleInput.ShowUpDown = false;
                    vFBDoubleInput.IsInputReadOnly = true;
                    vFBDoubleInput.ShowUpDown = false;
                    break;
                case 2:
                    lblStrukturBitumenHeader1.Font = this.Font;
                    lblStrukturBitumenHeader2.Font = this.Font;
                    lblStrukturBitumenHeader3.Font = this.Font;
                    lblStrukturBitumenHeader4.Font = this.Font;
                    // Mode 2 reverses mode 1: the parameter inputs are disabled and VMA and VFB
                    // become editable with spin buttons.
                    lblStrukturBitumenHeader5.Font = fontDGVBold;
                    lblStrukturBitumenHeader6.Font = fontDGVBold;
                    bindemittelgehaltDoubleInput.Enabled = false;
                    raumdichte_PKDoubleInput.Enabled = false;
                    rohdichte_bindemittelDoubleInput.Enabled = false;
                    hohlraumgehaltDoubleInput.Enabled = false;
                    vMADoubleInput.IsInputReadOnly = false;
                    vMADoubleInput.ShowUpDown = true;
                    vFBDoubleInput.IsInputReadOnly = false;
                    vFBDoubleInput.ShowUpDown = true;
                    break;
                default:
                    break;
            }

            if (resetVals)
            {
                // Handlers are suppressed while the six inputs are cleared, so neither the VMA/VFB
                // calculation nor the row write-back runs once per field; the flag is left true
                // afterwards.
                bCallEventHandler = false;

                vMADoubleInput.ValueObject = null;
                vFBDoubleInput.ValueObject = null;

                bindemittelgehaltDoubleInput.ValueObject = null;
                raumdichte_PKDoubleInput.ValueObject = null;
                rohdichte_bindemittelDoubleInput.ValueObject = null;
                hohlraumgehaltDoubleInput.ValueObject = null;

                bCallEventHandler = true;

                // One direct call then writes the cleared VMA and VFB as nulls into the current
                // layer row and recalculates its modulus.
                vMA_VFB_DoubleInput_ValueChanged(null, null);
            }
        }

        /// <summary>
        /// Calculates the VOID-Space of the asphalt. [%]
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalcVMA_VFB_OnValueChanged(object sender, EventArgs e)
        {
            // Wired to the binder content, void content and the two density inputs; each change of
            // any of them recomputes VMA and VFB.
            CalculateVMAandVFB();
        }
        #endregion
    }
}

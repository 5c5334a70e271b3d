/*
 * Shows the vehicle records of a shared data set in a ribbon window and lets the user add, edit,
 * delete and recalculate them. The constructor points the three vehicle table adapters at the
 * application connection string and binds the grid to the caller's data set. It then wires grid
 * events. Those events draw the axle count, colour rows by axle count, and set up the nested axle
 * and total-weight panels that open under each vehicle. The ribbon buttons open modal dialogs or
 * change and save the shared data set. Each path that changes data wraps the change in
 * BeginDataUpdate/EndDataUpdate, so the grid redraws only once at the end.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using DevComponents.DotNetBar;
using DevComponents.AdvTree;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;

namespace AsDim.Einstellungen
{
    public partial class SettingsForm : RibbonForm
    {
        /// <summary>
        /// Data set handed in by the caller; the binding source, every handler, the dialogs and the
        /// table adapter manager all read and write this one instance.
        /// </summary>
        AsDimDataSet ds;

        public SettingsForm(AsDimDataSet _ds)
        {
            InitializeComponent();

            // update of tableadapters' connectionstrings
            fahrzeugTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            // These assignments must follow InitializeComponent, which creates the adapters. The
            // table adapter manager holds these same three adapters, so UpdateAll and Fill in the
            // handlers below use this connection.
            fahrzeugAchseTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            fahrzeugGesamtgewichtTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;

            ds = _ds;

            // Replaces the designer's own data set as source; the designer's DataMember "Fahrzeug"
            // stays, so the grid lists the rows of ds.Fahrzeug.
            fahrzeugBindingSource.DataSource = ds;

            Icon = Utils.GetSoftwareIcon();
            Text = Utils.SoftwareName + " - Einstellungen";

            // Must run after ds is assigned, because the setup looks up grid columns by
            // ds.Fahrzeug column names.
            SetupFahrzeugSuperGrid();
        }

        private void SetupFahrzeugSuperGrid()
        {
            // Hooked before any binding happens so it can veto the BerechnungFahrzeug relation as
            // soon as the grid binds nested tables.
            sgFahrzeug.DataBindingStart += new EventHandler<GridDataBindingStartEventArgs>(sgFahrzeug_DataBindingStart);

            // set default size mode
            sgFahrzeug.PrimaryGrid.ColumnAutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.Fill;

            // With Conditional processing, the grid binds child relations as nested panels only
            // when they are needed. DataBindingStart and DataBindingComplete then filter and
            // configure each nested panel.
            sgFahrzeug.PrimaryGrid.AllowRowResize = false;
            sgFahrzeug.PrimaryGrid.ProcessChildRelations =
                DevComponents.DotNetBar.SuperGrid.ProcessChildRelations.Conditional;

            foreach (GridColumn col in sgFahrzeug.PrimaryGrid.Columns)
            {
                // Columns keep the widths computed by Fill auto-sizing; only Von and Bis (90 px)
                // and the frequency column use fixed widths.
                col.ResizeMode = DevComponents.DotNetBar.SuperGrid.ColumnResizeMode.None;
            }

            {
                // Grid columns were named after the data columns in the designer, so indexing by
                // ds column name finds them.
                GridColumn col = sgFahrzeug.PrimaryGrid.Columns[ds.Fahrzeug.Haeufigkeit_gruppeColumn.ColumnName];
                col.HeaderStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
                // Takes the frequency column out of Fill sizing; its long header wraps onto two
                // lines.
                col.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
                sgFahrzeug.PrimaryGrid.ColumnHeader.RowHeight = 25;
                sgFahrzeug.PrimaryGrid.DefaultRowHeight = 40;
                sgFahrzeug.PrimaryGrid.FocusCuesEnabled = false;

                sgFahrzeug.PreRenderCell += new EventHandler<GridPreRenderCellEventArgs>(sgFahrzeug_PreRenderCell);
                sgFahrzeug.GetCellStyle += new EventHandler<GridGetCellStyleEventArgs>(sgFahrzeug_GetCellStyle);
                sgFahrzeug.GetRowStyle += new EventHandler<GridGetRowStyleEventArgs>(sgFahrzeug_GetRowStyle);
                sgFahrzeug.DataBindingComplete += new EventHandler<GridDataBindingCompleteEventArgs>(sgFahrzeug_DataBindingComplete);
                sgFahrzeug.PrimaryGrid.InitialSelection = DevComponents.DotNetBar.SuperGrid.RelativeSelection.CurrentCellActive;

                {
                    // The designer gave both weight-range columns a double editor, so this cast
                    // holds. F0 shows no decimals, e.g. 12.7 is shown as 13.
                    GridDoubleInputEditControl cellEdit = (GridDoubleInputEditControl)sgFahrzeug.PrimaryGrid.Columns[ds.Fahrzeug.Gewichtsbereich_startColumn.ColumnName].RenderControl;
                    cellEdit.DisplayFormat = "F0";
                    cellEdit = (GridDoubleInputEditControl)sgFahrzeug.PrimaryGrid.Columns[ds.Fahrzeug.Gewichtsbereich_endeColumn.ColumnName].RenderControl;
                    cellEdit.DisplayFormat = "F0";
                    
                    ColumnGroupHeader cgHeader = new ColumnGroupHeader();
                    {
                        cgHeader.HeaderText = "Zulässiger Gewichtsbereich [kN]";
                        cgHeader.MinRowHeight = 25; // consistent with sgFahrzeug.PrimaryGrid.ColumnHeader.RowHeight
                        // Group header over Von and Bis. With designer order 0 ID, 1 Bezeichnung,
                        // 2 Icon, 3 Häufigkeit, 4 Anmerkung, 5 start, 6 ende, it spans display
                        // indexes 5 to 6. ColumnIndex equals the display index only while the
                        // columns keep that order.
                        cgHeader.StartDisplayIndex = sgFahrzeug.PrimaryGrid.Columns[ds.Fahrzeug.Gewichtsbereich_startColumn.ColumnName].ColumnIndex;
                        cgHeader.EndDisplayIndex = sgFahrzeug.PrimaryGrid.Columns[ds.Fahrzeug.Gewichtsbereich_endeColumn.ColumnName].ColumnIndex;
                    }
                    sgFahrzeug.PrimaryGrid.ColumnHeader.GroupHeaders.Add(cgHeader);
                }
            }
        }
        /// <summary>
        /// Cancelling here stops the BerechnungFahrzeug child table from binding, so expanding a
        /// vehicle shows only its axle and total-weight panels.
        /// </summary>
        private void sgFahrzeug_DataBindingStart(object sender, GridDataBindingStartEventArgs e)
        {
            if (e.TableName == ds.BerechnungFahrzeug.TableName)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Colours whole vehicle rows in the top grid by axle count in the Default and MouseOver
        /// states. The GridRow type check skips other container kinds.
        /// </summary>
        private void sgFahrzeug_GetRowStyle(object sender, GridGetRowStyleEventArgs e)
        {
            if (e.GridPanel == sgFahrzeug.PrimaryGrid && e.GridRow is DevComponents.DotNetBar.SuperGrid.GridRow)
            {
                if (e.StyleType == DevComponents.DotNetBar.SuperGrid.Style.StyleType.Default || e.StyleType == DevComponents.DotNetBar.SuperGrid.Style.StyleType.MouseOver)
                {
                    DevComponents.DotNetBar.SuperGrid.GridRow row = (DevComponents.DotNetBar.SuperGrid.GridRow)e.GridRow;

                    DataRowView dataRowView = (DataRowView)row.DataItem;
                    AsDimDataSet.FahrzeugRow fahrzeugRow = (AsDimDataSet.FahrzeugRow)dataRowView.Row;
                    // Axle count is the number of related FahrzeugAchse rows, not a stored field.
                    int anzahl_achsen = fahrzeugRow.GetFahrzeugAchseRows().Length;

                    switch (anzahl_achsen)
                    {
                        case 2:
                            e.Style.Background.Color1 = Utils.colorGruppe2Achser;
                            break;
                        case 3:
                            e.Style.Background.Color1 = Utils.colorGruppe3Achser;
                            break;
                        case 4:
                        case 5:
                            e.Style.Background.Color1 = Utils.colorGruppe4Achser;
                            break;
                        // Vehicles with 0, 1 or more than 5 axles keep the default background; 4
                        // and 5 axles share one colour, e.g. 5 axle rows gives colorGruppe4Achser.
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Same colour rule as the row handler but for cell styles. The top grid is ReadOnly, so
        /// its cells render in the ReadOnly states and would not show the row colour otherwise.
        /// </summary>
        private void sgFahrzeug_GetCellStyle(object sender, GridGetCellStyleEventArgs e)
        {
            if (e.GridPanel == sgFahrzeug.PrimaryGrid)
            {
                if (e.StyleType == DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnly || e.StyleType == DevComponents.DotNetBar.SuperGrid.Style.StyleType.ReadOnlyMouseOver)
                {
                    DataRowView dataRowView = (DataRowView)e.GridCell.GridRow.DataItem;
                    AsDimDataSet.FahrzeugRow fahrzeugRow = (AsDimDataSet.FahrzeugRow)dataRowView.Row;
                    int anzahl_achsen = fahrzeugRow.GetFahrzeugAchseRows().Length;

                    switch (anzahl_achsen)
                    {
                        case 2:
                            e.Style.Background.Color1 = Utils.colorGruppe2Achser;
                            break;
                        case 3:
                            e.Style.Background.Color1 = Utils.colorGruppe3Achser;
                            break;
                        case 4:
                        case 5:
                            e.Style.Background.Color1 = Utils.colorGruppe4Achser;
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// The first column is bound to ID_fahrzeug but headed "Anzahl Achsen". This handler paints
        /// the axle count over the content part of that column instead of the ID.
        /// </summary>
        private void sgFahrzeug_PreRenderCell(object sender, GridPreRenderCellEventArgs e)
        {
            GridPanel panel = e.GridPanel;

            if (panel == sgFahrzeug.PrimaryGrid)
            {
                GridCell cell = e.GridCell;

                if (cell.GridColumn.Name == ds.Fahrzeug.ID_fahrzeugColumn.ColumnName && (e.RenderParts & DevComponents.DotNetBar.SuperGrid.RenderParts.Content) == DevComponents.DotNetBar.SuperGrid.RenderParts.Content)
                {
                    DataRowView dataRowView = (DataRowView)e.GridCell.GridRow.DataItem;
                    AsDimDataSet.FahrzeugRow fahrzeugRow = (AsDimDataSet.FahrzeugRow)dataRowView.Row;
                    // Example: a vehicle with three FahrzeugAchse rows shows "3", whatever its ID
                    // is.
                    int anzahl_achsen = fahrzeugRow.GetFahrzeugAchseRows().Length;
                    string drawtext = anzahl_achsen.ToString();
                    CellVisualStyle CellStyle = e.GridCell.GetEffectiveStyle();
                    TextFormatFlags format = TextFormatFlags.VerticalCenter;
                    TextRenderer.DrawText(e.Graphics, drawtext, CellStyle.Font, e.Bounds, CellStyle.TextColor, format);
                    // Cancel stops the grid drawing the bound ID value over the text just drawn.
                    // Borders and background are still drawn because only the Content part is
                    // handled here.
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Runs once a nested panel is bound and tells axle and total-weight panels apart by the
        /// panel name, which equals the child table name.
        /// </summary>
        private void sgFahrzeug_DataBindingComplete(object sender, GridDataBindingCompleteEventArgs e)
        {
            if (e.GridPanel.Name == ds.FahrzeugAchse.TableName)
            {
                //------------------------------
                // Selects single cells.
                e.GridPanel.SelectionGranularity = SelectionGranularity.Cell;
                //------------------------------
                // Sets the MultiSelect to False.
                e.GridPanel.MultiSelect = false;
                //------------------------------
                // Sets every cell to read only.
                e.GridPanel.ReadOnly = true;
                //------------------------------
                // Hides the row headers.
                e.GridPanel.ShowRowHeaders = false;
                //------------------------------
                // Clicking a column header does nothing.
                e.GridPanel.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.None;
                //------------------------------
                // Hides the dotted lines that typically appear to left of cells in Detail-Grid.
                e.GridPanel.ShowTreeLines = false;
                //------------------------------
                // Columns fill the available width.
                e.GridPanel.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
                //------------------------------
                // No initial selection.
                e.GridPanel.InitialSelection = RelativeSelection.None;
                //------------------------------
                // Disables the ability to select items in our grid.
                e.GridPanel.AllowSelection = false;
                //------------------------------
                // Removes the dotted rectangle in the cells that has the "current" focus.
                e.GridPanel.FocusCuesEnabled = false;
                //------------------------------
                // Sorts by axle number in ascending order.
                e.GridPanel.SetSort(e.GridPanel.Columns[ds.FahrzeugAchse.NummerColumn.ColumnName], DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending);
                // The sort stays fixed: header clicks are disabled above, and the arrow is hidden.
                e.GridPanel.Columns[ds.FahrzeugAchse.NummerColumn.ColumnName].SortIndicator = SortIndicator.None;


                // visibility
                e.GridPanel.Columns[ds.FahrzeugAchse.ID_achseColumn.ColumnName].Visible = false;
                // Key columns are hidden; the panel sits under its vehicle row, so the foreign key
                // adds nothing.
                e.GridPanel.Columns[ds.FahrzeugAchse.FID_fahrzeugColumn.ColumnName].Visible = false;

                // rename relation view columns
                e.GridPanel.Columns[ds.FahrzeugAchse.NummerColumn.ColumnName].HeaderText = "Achse";
                e.GridPanel.Columns[ds.FahrzeugAchse.Achspos_minColumn.ColumnName].HeaderText = "Achsposition minimal";
                e.GridPanel.Columns[ds.FahrzeugAchse.Achspos_maxColumn.ColumnName].HeaderText = "Achsposition maximal";

                // columns format
                GridColumn col = e.GridPanel.Columns[ds.FahrzeugAchse.aColumn.ColumnName];
                GridDoubleInputEditControl cellEdit = (GridDoubleInputEditControl)col.RenderControl;
                // N4 shows four decimals with group separators in the current culture.
                cellEdit.DisplayFormat = "N4";

                col = e.GridPanel.Columns[ds.FahrzeugAchse.bColumn.ColumnName];
                cellEdit = (GridDoubleInputEditControl)col.RenderControl;
                cellEdit.DisplayFormat = "N4";

                col = e.GridPanel.Columns[ds.FahrzeugAchse.Achspos_minColumn.ColumnName];
                cellEdit = (GridDoubleInputEditControl)col.RenderControl;
                // "0.##" shows at most two decimals and drops trailing zeros, e.g. 1.50 is shown
                // as 1.5.
                cellEdit.DisplayFormat = "0.##";

                col = e.GridPanel.Columns[ds.FahrzeugAchse.Achspos_maxColumn.ColumnName];
                cellEdit = (GridDoubleInputEditControl)col.RenderControl;
                cellEdit.DisplayFormat = "0.##";
            }
            else if (e.GridPanel.Name == ds.FahrzeugGesamtgewicht.TableName)
            {
                // set filter
                e.GridPanel.EnableFiltering = true;
                // Filtering is on only for total weights. With MultiSelect and AllowSelection set
                // below, the user can pick cells for the Ctrl+C copy handled in sgFahrzeug_KeyUp.
                e.GridPanel.EnableRowFiltering = true;

                //------------------------------
                // Selects single cells.
                e.GridPanel.SelectionGranularity = SelectionGranularity.Cell;
                //------------------------------
                // Sets the MultiSelect to True.
                e.GridPanel.MultiSelect = true;
                //------------------------------
                // Sets every cell to read only.
                e.GridPanel.ReadOnly = true;
                //------------------------------
                // Hides the row headers.
                e.GridPanel.ShowRowHeaders = false;
                //------------------------------
                // Clicking a column header does nothing.
                e.GridPanel.ColumnHeaderClickBehavior = ColumnHeaderClickBehavior.None;
                //------------------------------
                // Hides the dotted lines that typically appear to left of cells in Detail-Grid.
                e.GridPanel.ShowTreeLines = false;
                //------------------------------
                // Columns fill the available width.
                e.GridPanel.ColumnAutoSizeMode = ColumnAutoSizeMode.Fill;
                //------------------------------
                // No initial selection.
                e.GridPanel.InitialSelection = RelativeSelection.None;
                //------------------------------
                // Enables the ability to select items in our grid.
                e.GridPanel.AllowSelection = true;
                //------------------------------
                // Removes the dotted rectangle in the cells that has the "current" focus.
                e.GridPanel.FocusCuesEnabled = false;
                //------------------------------
                // Sorts by total weight in ascending order.
                e.GridPanel.SetSort(e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.GesamtgewichtColumn.ColumnName], DevComponents.DotNetBar.SuperGrid.SortDirection.Ascending);
                // Rows stay in ascending total weight with no visible arrow; header clicks are
                // disabled above.
                e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.GesamtgewichtColumn.ColumnName].SortIndicator = SortIndicator.None;

                // visibility
                e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.ID_gesamtgewichtColumn.ColumnName].Visible = false;
                // Key columns are hidden, as in the axle panel.
                e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.FID_fahrzeugColumn.ColumnName].Visible = false;

                // rename relation view columns
                e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.GesamtgewichtColumn.ColumnName].HeaderText = "Gesamtgewicht [kN]";
                e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.qColumn.ColumnName].HeaderText = "q";
                e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.Last1Column.ColumnName].HeaderText = "Last Achse 1";
                e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.Last2Column.ColumnName].HeaderText = "Last Achse 2";
                e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.Last3Column.ColumnName].HeaderText = "Last Achse 3";
                e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.Last4Column.ColumnName].HeaderText = "Last Achse 4";
                // Columns Last1 to Last5 hold one load per axle position; the headers number them.
                e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.Last5Column.ColumnName].HeaderText = "Last Achse 5";

                // columns format
                GridColumn col = e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.qColumn.ColumnName];
                GridDoubleInputEditControl cellEdit = (GridDoubleInputEditControl)col.RenderControl;
                // q and all five axle loads use N4 formatting.
                cellEdit.DisplayFormat = "N4";

                col = e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.Last1Column.ColumnName];
                cellEdit = (GridDoubleInputEditControl)col.RenderControl;
                cellEdit.DisplayFormat = "N4";

                col = e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.Last2Column.ColumnName];
                cellEdit = (GridDoubleInputEditControl)col.RenderControl;
                cellEdit.DisplayFormat = "N4";

                col = e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.Last3Column.ColumnName];
                // Last3 to Last5 show "-" for a null value; Last1 and Last2 get no such text.
                col.NullString = "-";
                cellEdit = (GridDoubleInputEditControl)col.RenderControl;
                cellEdit.DisplayFormat = "N4";

                col = e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.Last4Column.ColumnName];
                col.NullString = "-";
                cellEdit = (GridDoubleInputEditControl)col.RenderControl;
                cellEdit.DisplayFormat = "N4";

                col = e.GridPanel.Columns[ds.FahrzeugGesamtgewicht.Last5Column.ColumnName];
                col.NullString = "-";
                cellEdit = (GridDoubleInputEditControl)col.RenderControl;
                cellEdit.DisplayFormat = "N4";
            }
        }
        private void sgFahrzeug_KeyUp(object sender, KeyEventArgs e)
        {
            // Ctrl+C copies only from the total-weight panel of the one selected vehicle; other
            // keys are ignored.
            if (e.KeyCode == Keys.C && e.Control)
            {
                // SelectedRowCount must be exactly 1 for Single() below; sgFahrzeug_BeforeExpand
                // keeps the expanded row selected so this usually holds.
                if (fahrzeugBindingSource.Count > 0 && sgFahrzeug.PrimaryGrid.SelectedRowCount == 1)
                {
                    DevComponents.DotNetBar.SuperGrid.GridRow row = (DevComponents.DotNetBar.SuperGrid.GridRow)sgFahrzeug.PrimaryGrid.GetSelectedRows().Single();
                    // A collapsed row has no visible nested panel, so nothing is copied from it.
                    if (row.Expanded)
                    {
                        GridPanel panel = row.FindGridPanel(ds.FahrzeugGesamtgewicht.TableName);
                        if (panel.GetSelectedCells().Count > 0)
                        {
                            // Copies the selected cells as tab-separated text.
                            panel.CopySelectedCellsToClipboard(true, false, '\t', false, true);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Selects the row being expanded and clears other selections, so the Ctrl+C handler sees
        /// it as the single selected row.
        /// </summary>
        private void sgFahrzeug_BeforeExpand(object sender, GridBeforeExpandEventArgs e)
        {
            DevComponents.DotNetBar.SuperGrid.GridRow row = (DevComponents.DotNetBar.SuperGrid.GridRow)e.GridContainer;
            if (!row.IsSelected)
            {
                sgFahrzeug.PrimaryGrid.ClearSelectedRows();
                row.IsSelected = true;
            }
        }
        private void btnFahrzeugAdd_Click(object sender, EventArgs e)
        {
            // -1 is the id passed for a new vehicle; editing passes the real ID.
            AddEditFahrzeug(-1);
        }
        private void btnFahrzeugEdit_Click(object sender, EventArgs e)
        {
            // Current is null when the binding source is empty, and the button then does nothing.
            DataRowView dRowView = (DataRowView)fahrzeugBindingSource.Current;
            if (dRowView != null)
            {
                AsDimDataSet.FahrzeugRow row = (AsDimDataSet.FahrzeugRow)dRowView.Row;
                // The cast to int follows the signature of AddEditFahrzeug.
                AddEditFahrzeug((int)row.ID_fahrzeug);
            }
        }
        private void btnFahrzeugDel_Click(object sender, EventArgs e)
        {
            DataRowView dRowView = (DataRowView)fahrzeugBindingSource.Current;
            if (dRowView != null && MessageBoxEx.Show("Soll das ausgewählte Fahrzeug gelöscht werden?", Utils.SoftwareName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                AsDimDataSet.FahrzeugRow row = (AsDimDataSet.FahrzeugRow)dRowView.Row;
                // Suspends grid updates while several related rows are marked deleted, so the grid
                // refreshes once.
                sgFahrzeug.PrimaryGrid.BeginDataUpdate();
                try
                {
                    // The relations carry no constraints, so a vehicle used by saved calculations
                    // is refused here.
                    if (row.GetChildRows("FK_BerechnungFahrzeug_1_0").Length > 0)
                        throw new InvalidOperationException("Das Fahrzeug wird von gespeicherten Berechnungen verwendet.");
                    // Child rows are marked before the parent. The manager saves in
                    // InsertUpdateDelete order for these three adapters.
                    foreach (AsDimDataSet.FahrzeugGesamtgewichtRow gRow in row.GetFahrzeugGesamtgewichtRows())
                        gRow.Delete();
                    foreach (AsDimDataSet.FahrzeugAchseRow aRow in row.GetFahrzeugAchseRows())
                        aRow.Delete();
                    row.Delete();
                    // Writes the three vehicle tables through the manager's adapters.
                    tableAdapterManager.UpdateAll(ds);
                }
                catch (Exception ex)
                {
                    // RejectChanges restores every pending change in these three tables, so the
                    // deleted rows reappear and the data set matches the database again.
                    ds.FahrzeugGesamtgewicht.RejectChanges();
                    ds.FahrzeugAchse.RejectChanges();
                    ds.Fahrzeug.RejectChanges();
                    MessageBoxEx.Show("Fehler beim Löschen des Fahrzeugs!\r\n" + ex.Message, Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Placed after the catch, so the grid resumes in both the success and failure
                // paths.
                sgFahrzeug.PrimaryGrid.EndDataUpdate();
            }
        }
        /// <summary>
        /// Shared by add and edit. The modal dialog works directly on ds, and grid updates stay
        /// suspended until it closes. The using block disposes the dialog afterwards.
        /// </summary>
        private void AddEditFahrzeug(int id)
        {
            using (Fahrzeug.AddEditFahrzeug fz = new Fahrzeug.AddEditFahrzeug(id, ds))
            {
                sgFahrzeug.PrimaryGrid.BeginDataUpdate();
                fz.ShowDialog(this);
                sgFahrzeug.PrimaryGrid.EndDataUpdate();
            }
        }
        /// <summary>
        /// Recomputes the total-weight distribution and axle loads for every vehicle, saves them,
        /// and reloads the child tables.
        /// </summary>
        private void btnCalcQ_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            sgFahrzeug.PrimaryGrid.BeginDataUpdate();

            try
            {
                foreach (AsDimDataSet.FahrzeugRow dr in ds.Fahrzeug)
                {
                    // Each vehicle's stored g, sigma and mu pairs go into the calculation, and the
                    // ribbon's interval value (minimum 1, set in the designer) sets the step.
                    Fahrzeug.CalculationQ.CalcQ(ds,dr, dr.g1, dr.sigma1, dr.mu1, dr.g2, dr.sigma2, dr.mu2, iiAbstandQ.Value);
                    // Axle loads are derived per vehicle right after its q values, from the stored
                    // axle count.
                    Fahrzeug.CalculationQ.CalculateAchslast(dr, dr.Anzahl_achsen);
                }

                // Saving happens once, after all vehicles are computed. A failure for any vehicle
                // leaves no changes saved from this run.
                tableAdapterManager.UpdateAll(ds);
                fahrzeugAchseTableAdapter.Fill(ds.FahrzeugAchse);
                // ClearBeforeFill is set on both adapters, so each table is emptied and reloaded
                // from the database. The Fahrzeug table itself is not reloaded.
                fahrzeugGesamtgewichtTableAdapter.Fill(ds.FahrzeugGesamtgewicht);
                MessageBoxEx.Show("Die Gesamtgewichtsverteilung wurde für alle Fahrzeuge erfolgreich berechnet.", Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // Failures from the calculation, the save or the reload all end here. Pending
                // changes stay in ds because nothing is rejected.
                MessageBoxEx.Show("Fehler beim Speichern der Daten!\r\n" + ex.Message, Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Grid updates and the cursor are restored whether or not an error occurred.
            sgFahrzeug.PrimaryGrid.EndDataUpdate();
            this.Cursor = Cursors.Default;
        }

        private void btnTempzone_Click(object sender, EventArgs e)
        {
            // The temperature-zone dialog gets no data set and works on its own data.
            using (Temperatur.AddEditTemp temp = new Temperatur.AddEditTemp())
            {
                temp.ShowDialog(this);
            }
        }

        private void btnParameters_Click(object sender, EventArgs e)
        {
            // The parameters dialog edits the shared data set; it is disposed when it closes.
            using (EditParameters param = new EditParameters(ds))
            {
                param.ShowDialog(this);
            }
        }
    }
}

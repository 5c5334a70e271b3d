using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro;
using AsDim.AsDimDataSetTableAdapters;

namespace AsDim
{
    /// <summary>
    /// Hauptfenster: Liste der gespeicherten Berechnungen mit dem Schichtaufbau der gewählten.
    /// </summary>
    public class MainForm : MetroForm
    {
        private AsDimDataSet ds = new AsDimDataSet();
        private BindingSource berechnungBindingSource = new BindingSource();
        private DataGridView dgvBerechnung = new DataGridView();
        private AsDim.Controls.OberbauSchichten oberbauSchichten = new AsDim.Controls.OberbauSchichten();
        private bool bCallEventHandler = true;

        public MainForm()
        {
            string dbPath = Path.Combine(Utils.AssemblyDirectory, "AsDim.db");
            CreateDatabaseIfMissing(dbPath);
            Utils.AsDimConnString = "Data Source=" + dbPath + ";Version=3;";
            Utils.colorGruppe2Achser = Color.FromArgb(226, 239, 218);
            Utils.colorGruppe3Achser = Color.FromArgb(255, 242, 204);
            Utils.colorGruppe4Achser = Color.FromArgb(221, 235, 247);

            Icon = Utils.GetSoftwareIcon();
            Text = Utils.SoftwareName;
            Size = new Size(1000, 650);
            StartPosition = FormStartPosition.CenterScreen;

            dgvBerechnung.Dock = DockStyle.Fill;
            dgvBerechnung.AutoGenerateColumns = false;
            dgvBerechnung.ReadOnly = true;
            dgvBerechnung.AllowUserToAddRows = false;
            dgvBerechnung.AllowUserToDeleteRows = false;
            dgvBerechnung.MultiSelect = false;
            dgvBerechnung.RowHeadersVisible = false;
            dgvBerechnung.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvBerechnung.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            AddColumn("Datum", "Datum", "g");
            AddColumn("Anmerkung", "Anmerkung", null);
            AddColumn("N_erwartet", "N erwartet", "N0");
            AddColumn("N_zulaessig", "N zulässig", "N0");
            AddColumn("Bemessungsnachweis", "Bemessungsnachweis", "F2");
            berechnungBindingSource.DataSource = ds;
            berechnungBindingSource.DataMember = ds.Berechnung.TableName;
            berechnungBindingSource.CurrentChanged += (s, e) => { if (bCallEventHandler) ShowOberbauSchichten(); };
            dgvBerechnung.DataSource = berechnungBindingSource;

            // Die Einstellungen öffnen Temperaturzonen und Parameter.
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            AddButton(flpButtons, "Neu", (s, e) => OpenBerechnung(-1, false));
            AddButton(flpButtons, "Bearbeiten", (s, e) => { if (CurrentRow != null) OpenBerechnung(CurrentRow.ID_berechnung, false); });
            AddButton(flpButtons, "Kopieren", (s, e) => { if (CurrentRow != null) OpenBerechnung(CurrentRow.ID_berechnung, true); });
            AddButton(flpButtons, "Bericht", (s, e) => { if (CurrentRow != null) OpenDialog(new Report.GenerateReportForm(CurrentRow, oberbauSchichten)); });
            AddButton(flpButtons, "Einstellungen", (s, e) => OpenDialog(new Einstellungen.SettingsForm(ds)));

            // The report draws the control and docks it back to Fill, so it sits in its own panel.
            Panel pnlOberbau = new Panel { Dock = DockStyle.Right, Width = 400 };
            oberbauSchichten.Dock = DockStyle.Fill;
            oberbauSchichten.Padding = new Padding(10, 10, 220, 30);
            pnlOberbau.Controls.Add(oberbauSchichten);

            Controls.Add(dgvBerechnung);
            Controls.Add(pnlOberbau);
            Controls.Add(flpButtons);

            LoadData();
        }

        private AsDimDataSet.BerechnungRow CurrentRow
        {
            get { return (berechnungBindingSource.Current as DataRowView)?.Row as AsDimDataSet.BerechnungRow; }
        }

        /// <summary>
        /// Legt die Datenbank aus dem mitgelieferten SQL-Skript an, wenn die Datei fehlt.
        /// </summary>
        internal static void CreateDatabaseIfMissing(string path)
        {
            if (File.Exists(path))
                return;
            SQLiteConnection.CreateFile(path);
            using (SQLiteConnection con = new SQLiteConnection("Data Source=" + path + ";Version=3;"))
            using (SQLiteCommand cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(Utils.AssemblyDirectory, "AsDim.sql")), con))
            {
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private void LoadData()
        {
            // Layers are filled after their calculation, so the picture waits for the whole load.
            bCallEventHandler = false;
            ds.Clear();
            Fill(new RVSVersionTableAdapter(), ds.RVSVersion);
            Fill(new BitumenTableAdapter(), ds.Bitumen);
            Fill(new TempzoneTableAdapter(), ds.Tempzone);
            Fill(new TempzoneOrtTableAdapter(), ds.TempzoneOrt);
            Fill(new KonstantenTableAdapter(), ds.Konstanten);
            Fill(new FahrzeugTableAdapter(), ds.Fahrzeug);
            Fill(new FahrzeugAchseTableAdapter(), ds.FahrzeugAchse);
            Fill(new FahrzeugGesamtgewichtTableAdapter(), ds.FahrzeugGesamtgewicht);
            Fill(new BerechnungTableAdapter(), ds.Berechnung);
            Fill(new BerechnungSchichtTableAdapter(), ds.BerechnungSchicht);
            Fill(new BerechnungFahrzeugTableAdapter(), ds.BerechnungFahrzeug);
            Utils.CurrentRVSVersionDataRow = ds.RVSVersion.First(x => x.Name == Utils.RVSVersion);
            bCallEventHandler = true;
            ShowOberbauSchichten();
        }

        private static void Fill(TableAdapterBase ta, DataTable table)
        {
            ta.Connection.ConnectionString = Utils.AsDimConnString;
            ta.Fill(table);
        }

        private void ShowOberbauSchichten()
        {
            AsDimDataSet.BerechnungRow row = CurrentRow;
            if (row == null)
            {
                oberbauSchichten.Reset();
                return;
            }
            Utils.SetOberbauSchichtBezeichnung(oberbauSchichten, row);
            Utils.SetupOberbauSchichten(oberbauSchichten, row.Zementstabilisiert);
            if (!row.Zementstabilisiert)
            {
                Utils.SetupOberbauUSchicht(oberbauSchichten, row.GetBerechnungSchichtRows().Single(x => x.Schichtnummer == 4).U_klasse);
            }
            Utils.SetOberbauLayerHeights(oberbauSchichten, row);
        }

        private void OpenBerechnung(long id, bool copyRow)
        {
            OpenDialog(new Berechnung.AddEditBerechnung(id, copyRow));
        }

        private void OpenDialog(Form form)
        {
            using (form)
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                    LoadData();
            }
        }

        private void AddColumn(string dataPropertyName, string headerText, string format)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn { DataPropertyName = dataPropertyName, HeaderText = headerText };
            col.DefaultCellStyle.Format = format;
            dgvBerechnung.Columns.Add(col);
        }

        private static void AddButton(FlowLayoutPanel panel, string text, EventHandler click)
        {
            Button btn = new Button { Text = text, AutoSize = true };
            btn.Click += click;
            panel.Controls.Add(btn);
        }
    }
}

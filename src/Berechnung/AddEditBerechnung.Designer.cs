using System.Drawing;
using System.Windows.Forms;

namespace AsDim.Berechnung
{
    public partial class AddEditBerechnung : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ds = new AsDim.AsDimDataSet();
            this.berechnungBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.berechnungSchichtBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.berechnungFahrzeugBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.berechnungTemperaturBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tempzoneBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tempzoneOrtBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bemessungsstufeVerkehrBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bitumenBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.fahrzeugTableAdapter = new AsDim.AsDimDataSetTableAdapters.FahrzeugTableAdapter();
            this.konstantenTableAdapter = new AsDim.AsDimDataSetTableAdapters.KonstantenTableAdapter();
            this.fahrzeugAchseTableAdapter = new AsDim.AsDimDataSetTableAdapters.FahrzeugAchseTableAdapter();
            this.fahrzeugGesamtgewichtTableAdapter = new AsDim.AsDimDataSetTableAdapters.FahrzeugGesamtgewichtTableAdapter();
            this.tempzoneTableAdapter = new AsDim.AsDimDataSetTableAdapters.TempzoneTableAdapter();
            this.tempzonePolygonPointTableAdapter = new AsDim.AsDimDataSetTableAdapters.TempzonePolygonPointTableAdapter();
            this.tempzonePolygonTableAdapter = new AsDim.AsDimDataSetTableAdapters.TempzonePolygonTableAdapter();
            this.berechnungTemperaturTableAdapter = new AsDim.AsDimDataSetTableAdapters.BerechnungTemperaturTableAdapter();
            this.tempzoneOrtTableAdapter = new AsDim.AsDimDataSetTableAdapters.TempzoneOrtTableAdapter();
            this.bemessungsstufeVerkehrTableAdapter = new AsDim.AsDimDataSetTableAdapters.BemessungsstufeVerkehrTableAdapter();
            this.tempprofilTableAdapter = new AsDim.AsDimDataSetTableAdapters.TempprofilTableAdapter();
            this.berechnungTableAdapter = new AsDim.AsDimDataSetTableAdapters.BerechnungTableAdapter();
            this.berechnungSchichtTableAdapter = new AsDim.AsDimDataSetTableAdapters.BerechnungSchichtTableAdapter();
            this.bitumenTableAdapter = new AsDim.AsDimDataSetTableAdapters.BitumenTableAdapter();
            this.berechnungEModKonstantenTableAdapter = new AsDim.AsDimDataSetTableAdapters.BerechnungEModKonstantenTableAdapter();
            this.berechnungFahrzeugTableAdapter = new AsDim.AsDimDataSetTableAdapters.BerechnungFahrzeugTableAdapter();
            this.berechnungFahrzeugAchseTableAdapter = new AsDim.AsDimDataSetTableAdapters.BerechnungFahrzeugAchseTableAdapter();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.highlighter = new DevComponents.DotNetBar.Validator.Highlighter(this.components);
            this.superTooltip = new DevComponents.DotNetBar.SuperTooltip(this.components);
            this.tabControl = new DevComponents.DotNetBar.SuperTabControl();
            this.tabPnlVerkehr = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabItemVerkehr = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPnlKlima = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabItemKlima = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPnlStruktur = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabItemStruktur = new DevComponents.DotNetBar.SuperTabItem();
            this.tabPnlBerechnung = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.tabItemBerechnung = new DevComponents.DotNetBar.SuperTabItem();
            // Verkehr
            this.pnlVerkehrSettingsTop = new System.Windows.Forms.Panel();
            this.tlpVerkehrLeft = new XandolphControls.TableLayoutPanelFlickerFree();
            this.pnlVerkehrHeaderTop = new DevComponents.DotNetBar.PanelEx();
            this.comboVerkehrBemessungsstufe = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.jDTLVIntegerInput = new DevComponents.Editors.IntegerInput();
            this.faktor_VComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.faktor_SComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.bemessungsperiode_nDoubleInput = new DevComponents.Editors.DoubleInput();
            this.zuwachsrate_pDoubleInput = new DevComponents.Editors.DoubleInput();
            this.lblAchsabstand = new DevComponents.DotNetBar.LabelX();
            this.comboVerkehrAchsabstand = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblReifeninnendruck = new DevComponents.DotNetBar.LabelX();
            this.diVerkehrReifeninnendruck = new DevComponents.Editors.DoubleInput();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.tlpAnteilFahrzeuggruppen = new XandolphControls.TableLayoutPanelFlickerFree();
            this.diAnteilFahrzeuggruppe2Achser = new DevComponents.Editors.DoubleInput();
            this.diAnteilFahrzeuggruppe3Achser = new DevComponents.Editors.DoubleInput();
            this.diAnteilFahrzeuggruppe4PlusAchser = new DevComponents.Editors.DoubleInput();
            this.lblSumPercent = new DevComponents.DotNetBar.LabelX();
            this.tlpVerkehrRight = new System.Windows.Forms.TableLayoutPanel();
            this.pnlVerkehrFahrzeuge = new DevComponents.DotNetBar.PanelEx();
            this.dgvFahrzeug = new XandolphControls.XandolphDGV();
            this.colFahrzeuggruppe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.colFahrzeugklasse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHaeufigkeitgruppe = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colVerkehrButton = new DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn();
            this.pnlSumFahrzeugPercent = new System.Windows.Forms.Panel();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.lblSumFahrzeugDGV = new DevComponents.DotNetBar.LabelX();
            // Klima
            this.flpKlimaModus = new System.Windows.Forms.FlowLayoutPanel();
            this.comboKlimaModus = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tbKlimaSearch = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.comboKlimaBundesland = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboKlimaOrt = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboKlimaZoneDirekt = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tlpKlimaMain = new XandolphControls.TableLayoutPanelFlickerFree();
            this.pnlKlimaMap = new System.Windows.Forms.Panel();
            this.map = new GMapEnhanced.Map();
            this.pnlKlimaMapLegend = new System.Windows.Forms.Panel();
            this.lblKlimaTempZoneHeader = new DevComponents.DotNetBar.LabelX();
            this.lblKlimaMapLegendColorZone1 = new System.Windows.Forms.Label();
            this.lblKlimaMapLegendTempZone1 = new DevComponents.DotNetBar.LabelX();
            this.lblKlimaMapLegendColorZone2 = new System.Windows.Forms.Label();
            this.lblKlimaMapLegendTempZone2 = new DevComponents.DotNetBar.LabelX();
            this.sliderAlpha = new DevComponents.DotNetBar.Controls.Slider();
            this.btnKlimaCenterMap = new DevComponents.DotNetBar.ButtonX();
            this.pnlKlimaDGV = new System.Windows.Forms.Panel();
            this.dgvKlimaTemp = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.dataGridViewTextBoxColumn7 = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.dataGridViewTextBoxColumn8 = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            // Struktur
            this.tlpStrukturOuter = new XandolphControls.TableLayoutPanelFlickerFree();
            this.tlpStrukturMain = new XandolphControls.TableLayoutPanelFlickerFree();
            this.pnlStrukturSchichtheader = new DevComponents.DotNetBar.PanelEx();
            this.pnlStrukturSchichtDetailHeader = new DevComponents.DotNetBar.PanelEx();
            this.oberbauSchichtControl = new AsDim.Controls.OberbauSchichten();
            this.pnlStrukturDGVSchicht = new System.Windows.Forms.Panel();
            this.dgvSchicht = new XandolphControls.XandolphDGV();
            this.bezeichnungDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStrukturNu = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colSchichthoehe = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.colSpringcompliance = new DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn();
            this.cbZementstabilisierteTragschicht = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.pnlStrukturMain = new System.Windows.Forms.Panel();
            this.pnlStrukturSchichtDetails = new System.Windows.Forms.Panel();
            this.pnlStrukturEinstellungen = new DevComponents.DotNetBar.PanelEx();
            this.lblStrukturBemessungsstufe = new DevComponents.DotNetBar.LabelX();
            this.comboStrukturBemessungsstufe = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblStrukturUKlasse1 = new DevComponents.DotNetBar.LabelX();
            this.comboStrukturUKlasse1 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblStrukturUKlasse2 = new DevComponents.DotNetBar.LabelX();
            this.comboStrukturUKlasse2 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblStrukturZementstabilE = new DevComponents.DotNetBar.LabelX();
            this.diStrukturZementstabilE = new DevComponents.Editors.DoubleInput();
            this.lblStrukturEpsilon6 = new DevComponents.DotNetBar.LabelX();
            this.diStrukturEpsilon6 = new DevComponents.Editors.DoubleInput();
            this.tlpStruktur = new System.Windows.Forms.TableLayoutPanel();
            this.lblStrukturBitumenart = new DevComponents.DotNetBar.LabelX();
            this.comboStrukturBitumenart = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblStrukturBitumensorte = new DevComponents.DotNetBar.LabelX();
            this.comboStrukturBitumenSorte = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblStrukturVertrauensniveau = new DevComponents.DotNetBar.LabelX();
            this.comboStrukturVertrauensniveau = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblStrukturSMin = new DevComponents.DotNetBar.LabelX();
            this.diStrukturSMin = new DevComponents.Editors.DoubleInput();
            this.pnlStrukturHMAHeader = new DevComponents.DotNetBar.PanelEx();
            this.lblStrukturHMAHeader = new DevComponents.DotNetBar.LabelX();
            this.modus_HMAComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.lblStrukturBitumenHeader1 = new DevComponents.DotNetBar.LabelX();
            this.bindemittelgehaltDoubleInput = new DevComponents.Editors.DoubleInput();
            this.lblStrukturBitumenHeader2 = new DevComponents.DotNetBar.LabelX();
            this.hohlraumgehaltDoubleInput = new DevComponents.Editors.DoubleInput();
            this.lblStrukturBitumenHeader3 = new DevComponents.DotNetBar.LabelX();
            this.raumdichte_PKDoubleInput = new DevComponents.Editors.DoubleInput();
            this.lblStrukturBitumenHeader4 = new DevComponents.DotNetBar.LabelX();
            this.rohdichte_bindemittelDoubleInput = new DevComponents.Editors.DoubleInput();
            this.lblStrukturBitumenHeader5 = new DevComponents.DotNetBar.LabelX();
            this.vMADoubleInput = new DevComponents.Editors.DoubleInput();
            this.lblStrukturBitumenHeader6 = new DevComponents.DotNetBar.LabelX();
            this.vFBDoubleInput = new DevComponents.Editors.DoubleInput();
            this.pnlStrukturEStarInput = new DevComponents.DotNetBar.PanelEx();
            this.tlpStrukturEStarInput = new XandolphControls.TableLayoutPanelFlickerFree();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX25 = new DevComponents.DotNetBar.LabelX();
            this.labelX26 = new DevComponents.DotNetBar.LabelX();
            this.lblStrukturEmodTemp1 = new DevComponents.DotNetBar.LabelX();
            this.lblStrukturEmodTemp2 = new DevComponents.DotNetBar.LabelX();
            this.lblStrukturEmodTemp3 = new DevComponents.DotNetBar.LabelX();
            this.lblStrukturEmodTemp4 = new DevComponents.DotNetBar.LabelX();
            this.lblStrukturEmodTemp5 = new DevComponents.DotNetBar.LabelX();
            this.lblStrukturEmodTemp6 = new DevComponents.DotNetBar.LabelX();
            this.lblStrukturEmodTemp7 = new DevComponents.DotNetBar.LabelX();
            this.lblStrukturEmodTemp8 = new DevComponents.DotNetBar.LabelX();
            this.lblStrukturEmodTemp9 = new DevComponents.DotNetBar.LabelX();
            this.lblStrukturEmodTemp10 = new DevComponents.DotNetBar.LabelX();
            this.lblStrukturEmodTemp11 = new DevComponents.DotNetBar.LabelX();
            this.lblStrukturEmodTemp12 = new DevComponents.DotNetBar.LabelX();
            this.diStrukturEmod1 = new DevComponents.Editors.DoubleInput();
            this.diStrukturEmod2 = new DevComponents.Editors.DoubleInput();
            this.diStrukturEmod3 = new DevComponents.Editors.DoubleInput();
            this.diStrukturEmod4 = new DevComponents.Editors.DoubleInput();
            this.diStrukturEmod5 = new DevComponents.Editors.DoubleInput();
            this.diStrukturEmod6 = new DevComponents.Editors.DoubleInput();
            this.diStrukturEmod7 = new DevComponents.Editors.DoubleInput();
            this.diStrukturEmod8 = new DevComponents.Editors.DoubleInput();
            this.diStrukturEmod9 = new DevComponents.Editors.DoubleInput();
            this.diStrukturEmod10 = new DevComponents.Editors.DoubleInput();
            this.diStrukturEmod11 = new DevComponents.Editors.DoubleInput();
            this.diStrukturEmod12 = new DevComponents.Editors.DoubleInput();
            this.pnlStrukturEModOverviewHeader = new DevComponents.DotNetBar.PanelEx();
            this.dgvStrukturEModOverview = new XandolphControls.XandolphDGV();
            // Übersicht/Berechnung
            this.tlpOverviewMain = new XandolphControls.TableLayoutPanelFlickerFree();
            this.pnlOverviewVerkehr = new DevComponents.DotNetBar.PanelEx();
            this.tlpOverviewVerkehr = new System.Windows.Forms.TableLayoutPanel();
            this.pbOverviewVerkehr = new System.Windows.Forms.PictureBox();
            this.iiOverviewJDTLV = new DevComponents.Editors.IntegerInput();
            this.faktor_VComboBoxExOverview = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.faktor_SComboBoxExOverview = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.bemessungsperiode_nDoubleInputOverview = new DevComponents.Editors.DoubleInput();
            this.zuwachsrate_pDoubleInputOverview = new DevComponents.Editors.DoubleInput();
            this.tlpAnteilFahrzeuggruppenOverview = new System.Windows.Forms.TableLayoutPanel();
            this.labelX47 = new DevComponents.DotNetBar.LabelX();
            this.diOverviewAnteilFahrzeuggruppe2Achser = new DevComponents.Editors.DoubleInput();
            this.diOverviewAnteilFahrzeuggruppe3Achser = new DevComponents.Editors.DoubleInput();
            this.diOverviewAnteilFahrzeuggruppe4PlusAchser = new DevComponents.Editors.DoubleInput();
            this.lblSumPercentOverview = new DevComponents.DotNetBar.LabelX();
            this.pnlOverviewKlima = new DevComponents.DotNetBar.PanelEx();
            this.tlpOverviewKlima = new XandolphControls.TableLayoutPanelFlickerFree();
            this.pbOverviewKlima = new System.Windows.Forms.PictureBox();
            this.lblOverviewTempZone = new DevComponents.DotNetBar.LabelX();
            this.lblOverviewTempOrt = new DevComponents.DotNetBar.LabelX();
            this.pnlOverviewStruktur = new DevComponents.DotNetBar.PanelEx();
            this.tlpOverviewStruktur = new XandolphControls.TableLayoutPanelFlickerFree();
            this.pbOverviewStruktur = new System.Windows.Forms.PictureBox();
            this.dgvOverviewSchichten = new XandolphControls.XandolphDGV();
            this.colOverviewSchicht = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOverviewSchichtdicke = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOverviewBemessungsstufe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOverviewBitumenart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOverviewBitumenSorte = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOverviewSMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlOverviewAnmerkung = new DevComponents.DotNetBar.PanelEx();
            this.anmerkungTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btnSaveData = new DevComponents.DotNetBar.ButtonX();
            this.btnStartCalculation = new DevComponents.DotNetBar.ButtonX();
            FlowLayoutPanel flpOverviewButtons = new FlowLayoutPanel();
            // Fields the constructor and Load use before they fill them.
            this.arrEModTempLabels = new DevComponents.DotNetBar.LabelX[12];
            this.arrEModTempDoubleInputs = new DevComponents.Editors.DoubleInput[12];
            this.dictTempProfil = new System.Collections.Generic.Dictionary<long, System.Collections.Generic.Dictionary<double, AsDimDataSet.TempprofilRow>>();
            this.arrSchichtBezeichnungen = new string[] { "Deckschicht", "Binderschicht", "Tragschicht",
                "Ungebundene obere Tragschicht", "Ungebundene untere Tragschicht", "Untergrund" };
            this.arrSchichtBezeichnungenZementStabilisiert = new string[] { "Deckschicht", "Binderschicht", "Tragschicht",
                "Zementstabilisierte Tragschicht", "Ungebundene untere Tragschicht", "Untergrund" };
            this.bShowClosingWarning = true;

            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.berechnungBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.berechnungSchichtBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.berechnungFahrzeugBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.berechnungTemperaturBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempzoneBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempzoneOrtBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bemessungsstufeVerkehrBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bitumenBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFahrzeug)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvKlimaTemp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchicht)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStrukturEModOverview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOverviewSchichten)).BeginInit();
            this.tabControl.SuspendLayout();
            this.SuspendLayout();

            // Labels without a field of their own: text, left aligned in their table cell.
            DevComponents.DotNetBar.LabelX L(string text) => new DevComponents.DotNetBar.LabelX { Text = text, AutoSize = true, Anchor = AnchorStyles.Left };
            // Header strips: a PanelEx that shows its Text.
            void Header(DevComponents.DotNetBar.PanelEx p, string text) { p.Text = text; p.Dock = DockStyle.Fill; p.Height = 26; p.Margin = new Padding(0, 3, 0, 0); p.Font = new Font(this.Font, FontStyle.Bold); }
            // Column and row styles of a layout table.
            void Columns(TableLayoutPanel t, params ColumnStyle[] styles) { t.ColumnCount = styles.Length; foreach (ColumnStyle s in styles) t.ColumnStyles.Add(s); }
            void Rows(TableLayoutPanel t, params RowStyle[] styles) { t.RowCount = styles.Length; foreach (RowStyle s in styles) t.RowStyles.Add(s); }
            RowStyle Auto() => new RowStyle(SizeType.AutoSize);

            // 
            // ds and binding sources
            // 
            this.ds.DataSetName = "AsDimDataSet";
            this.berechnungBindingSource.DataMember = "Berechnung";
            this.berechnungBindingSource.DataSource = this.ds;
            // Layers, temperatures and vehicles are bound to their tables (under Mono a list through a
            // relation shows no values in a grid and is rebuilt on every change of the calculation).
            // Load puts only the open calculation's layers and temperatures into ds; the vehicle
            // list is filtered to the current calculation.
            this.berechnungSchichtBindingSource.DataMember = "BerechnungSchicht";
            this.berechnungSchichtBindingSource.DataSource = this.ds;
            // A refilled list keeps position -1 under Mono, and the layer handlers read Current.
            this.berechnungSchichtBindingSource.ListChanged += (s, e) => { if (this.berechnungSchichtBindingSource.Position < 0 && this.berechnungSchichtBindingSource.Count > 0) this.berechnungSchichtBindingSource.Position = 0; };
            this.berechnungTemperaturBindingSource.DataMember = "BerechnungTemperatur";
            this.berechnungTemperaturBindingSource.DataSource = this.ds;
            this.berechnungFahrzeugBindingSource.DataMember = "BerechnungFahrzeug";
            this.berechnungFahrzeugBindingSource.DataSource = this.ds;
            this.berechnungBindingSource.CurrentChanged += (s, e) =>
            {
                string filter = "FID_berechnung = " + (this.berechnungBindingSource.Position < 0 ? -1 : ((System.Data.DataRowView)this.berechnungBindingSource[this.berechnungBindingSource.Position])["ID_berechnung"]);
                if (this.berechnungFahrzeugBindingSource.Filter != filter)
                    this.berechnungFahrzeugBindingSource.Filter = filter;
            };
            this.tempzoneBindingSource.DataMember = "Tempzone";
            this.tempzoneBindingSource.DataSource = this.ds;
            this.tempzoneOrtBindingSource.DataMember = "TempzoneOrt";
            this.tempzoneOrtBindingSource.DataSource = this.ds;
            this.bemessungsstufeVerkehrBindingSource.DataMember = "BemessungsstufeVerkehr";
            this.bemessungsstufeVerkehrBindingSource.DataSource = this.ds;
            this.bitumenBindingSource.DataMember = "Bitumen";
            this.bitumenBindingSource.DataSource = this.ds;
            this.errorProvider.ContainerControl = this;
            this.highlighter.ContainerControl = this;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPnlVerkehr);
            this.tabControl.Controls.Add(this.tabPnlKlima);
            this.tabControl.Controls.Add(this.tabPnlStruktur);
            this.tabControl.Controls.Add(this.tabPnlBerechnung);
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.tabItemVerkehr, this.tabItemKlima, this.tabItemStruktur, this.tabItemBerechnung });
            this.tabControl.SelectedTabIndex = 0;
            this.tabPnlVerkehr.TabItem = this.tabItemVerkehr;
            this.tabItemVerkehr.AttachedControl = this.tabPnlVerkehr;
            this.tabItemVerkehr.Name = "tabItemVerkehr";
            this.tabItemVerkehr.Text = "Verkehr";
            this.tabPnlKlima.TabItem = this.tabItemKlima;
            this.tabItemKlima.AttachedControl = this.tabPnlKlima;
            this.tabItemKlima.Name = "tabItemKlima";
            this.tabItemKlima.Text = "Klima";
            this.tabPnlStruktur.TabItem = this.tabItemStruktur;
            this.tabItemStruktur.AttachedControl = this.tabPnlStruktur;
            this.tabItemStruktur.Name = "tabItemStruktur";
            this.tabItemStruktur.Text = "Struktur";
            this.tabPnlBerechnung.TabItem = this.tabItemBerechnung;
            this.tabItemBerechnung.AttachedControl = this.tabPnlBerechnung;
            this.tabItemBerechnung.Name = "tabItemBerechnung";
            this.tabItemBerechnung.Text = "Übersicht/Berechnung";

            // ===================================== Verkehr =====================================
            this.tabPnlVerkehr.Controls.Add(this.tlpVerkehrRight);
            this.tabPnlVerkehr.Controls.Add(this.pnlVerkehrSettingsTop);
            // 
            // pnlVerkehrSettingsTop: the traffic inputs on the left
            // 
            this.pnlVerkehrSettingsTop.Dock = DockStyle.Left;
            this.pnlVerkehrSettingsTop.Width = 480;
            this.pnlVerkehrSettingsTop.Padding = new Padding(3);
            this.pnlVerkehrSettingsTop.Controls.Add(this.tlpVerkehrLeft);
            this.tlpVerkehrLeft.Dock = DockStyle.Top;
            this.tlpVerkehrLeft.AutoSize = true;
            Columns(this.tlpVerkehrLeft, new ColumnStyle(SizeType.AutoSize), new ColumnStyle(SizeType.Percent, 100F));
            Rows(this.tlpVerkehrLeft, Auto(), Auto(), Auto(), Auto(), Auto(), Auto(), Auto(), Auto(), Auto(), Auto());
            Header(this.pnlVerkehrHeaderTop, "Verkehrsdaten");
            this.tlpVerkehrLeft.Controls.Add(this.pnlVerkehrHeaderTop, 0, 0);
            this.tlpVerkehrLeft.SetColumnSpan(this.pnlVerkehrHeaderTop, 2);
            this.tlpVerkehrLeft.Controls.Add(L("Bemessungsstufe Verkehr:"), 0, 1);
            this.tlpVerkehrLeft.Controls.Add(this.comboVerkehrBemessungsstufe, 1, 1);
            this.tlpVerkehrLeft.Controls.Add(L("JDTLV [Fahrzeuge/24 h]:"), 0, 2);
            this.tlpVerkehrLeft.Controls.Add(this.jDTLVIntegerInput, 1, 2);
            this.tlpVerkehrLeft.Controls.Add(L("Fahrstreifenfaktor V:"), 0, 3);
            this.tlpVerkehrLeft.Controls.Add(this.faktor_VComboBoxEx, 1, 3);
            this.tlpVerkehrLeft.Controls.Add(L("Fahrstreifenbreitenfaktor S:"), 0, 4);
            this.tlpVerkehrLeft.Controls.Add(this.faktor_SComboBoxEx, 1, 4);
            this.tlpVerkehrLeft.Controls.Add(L("Bemessungsperiode n [Jahre]:"), 0, 5);
            this.tlpVerkehrLeft.Controls.Add(this.bemessungsperiode_nDoubleInput, 1, 5);
            this.tlpVerkehrLeft.Controls.Add(L("Zuwachsrate p [%]:"), 0, 6);
            this.tlpVerkehrLeft.Controls.Add(this.zuwachsrate_pDoubleInput, 1, 6);
            this.tlpVerkehrLeft.Controls.Add(this.lblAchsabstand, 0, 7);
            this.tlpVerkehrLeft.Controls.Add(this.comboVerkehrAchsabstand, 1, 7);
            this.tlpVerkehrLeft.Controls.Add(this.lblReifeninnendruck, 0, 8);
            this.tlpVerkehrLeft.Controls.Add(this.diVerkehrReifeninnendruck, 1, 8);
            this.tlpVerkehrLeft.Controls.Add(this.tlpAnteilFahrzeuggruppen, 0, 9);
            this.tlpVerkehrLeft.SetColumnSpan(this.tlpAnteilFahrzeuggruppen, 2);
            this.comboVerkehrBemessungsstufe.Dock = DockStyle.Fill;
            this.comboVerkehrBemessungsstufe.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboVerkehrBemessungsstufe.DataSource = this.bemessungsstufeVerkehrBindingSource;
            this.comboVerkehrBemessungsstufe.DisplayMember = "Bezeichnung";
            this.comboVerkehrBemessungsstufe.ValueMember = "ID_bemessungsstufe_verkehr";
            this.comboVerkehrBemessungsstufe.DataBindings.Add(new Binding("SelectedValue", this.berechnungBindingSource, "Bemessungsstufe_verkehr", true));
            this.jDTLVIntegerInput.Dock = DockStyle.Fill;
            this.jDTLVIntegerInput.MinValue = 0;
            this.jDTLVIntegerInput.ShowUpDown = true;
            this.faktor_VComboBoxEx.Dock = DockStyle.Fill;
            this.faktor_VComboBoxEx.DropDownStyle = ComboBoxStyle.DropDownList;
            this.faktor_SComboBoxEx.Dock = DockStyle.Fill;
            this.faktor_SComboBoxEx.DropDownStyle = ComboBoxStyle.DropDownList;
            this.bemessungsperiode_nDoubleInput.Dock = DockStyle.Fill;
            this.bemessungsperiode_nDoubleInput.MinValue = 0;
            this.bemessungsperiode_nDoubleInput.DisplayFormat = "0";
            this.bemessungsperiode_nDoubleInput.ShowUpDown = true;
            this.zuwachsrate_pDoubleInput.Dock = DockStyle.Fill;
            this.zuwachsrate_pDoubleInput.DisplayFormat = "0.00";
            this.zuwachsrate_pDoubleInput.Increment = 0.1;
            this.zuwachsrate_pDoubleInput.ShowUpDown = true;
            this.lblAchsabstand.Text = "Achsabstand:";
            this.lblAchsabstand.AutoSize = true;
            this.lblAchsabstand.Anchor = AnchorStyles.Left;
            this.comboVerkehrAchsabstand.Dock = DockStyle.Fill;
            this.comboVerkehrAchsabstand.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lblReifeninnendruck.Text = "Reifeninnendruck [MPa]:";
            this.lblReifeninnendruck.AutoSize = true;
            this.lblReifeninnendruck.Anchor = AnchorStyles.Left;
            this.diVerkehrReifeninnendruck.Dock = DockStyle.Fill;
            this.diVerkehrReifeninnendruck.MinValue = 0;
            this.diVerkehrReifeninnendruck.DisplayFormat = "0.00";
            this.diVerkehrReifeninnendruck.Increment = 0.1;
            this.diVerkehrReifeninnendruck.ShowUpDown = true;
            this.diVerkehrReifeninnendruck.DataBindings.Add(new Binding("ValueObject", this.berechnungBindingSource, "Reifeninnendruck", true));
            Header(this.panelEx2, "");
            this.panelEx2.Controls.Add(this.labelX3);
            this.labelX3.Dock = DockStyle.Fill;
            this.labelX3.Font = this.panelEx2.Font;
            this.labelX3.Text = "Anteil der Fahrzeuggruppen am Schwerverkehr";
            // 
            // tlpAnteilFahrzeuggruppen: share of each axle group in percent (hidden at traffic level 2)
            // 
            this.tlpAnteilFahrzeuggruppen.Dock = DockStyle.Fill;
            this.tlpAnteilFahrzeuggruppen.AutoSize = true;
            this.tlpAnteilFahrzeuggruppen.Margin = new Padding(0);
            Columns(this.tlpAnteilFahrzeuggruppen, new ColumnStyle(SizeType.AutoSize), new ColumnStyle(SizeType.Percent, 100F));
            Rows(this.tlpAnteilFahrzeuggruppen, Auto(), Auto(), Auto(), Auto(), Auto());
            this.tlpAnteilFahrzeuggruppen.Controls.Add(this.panelEx2, 0, 0);
            this.tlpAnteilFahrzeuggruppen.SetColumnSpan(this.panelEx2, 2);
            this.tlpAnteilFahrzeuggruppen.Controls.Add(L("2-Achser [%]:"), 0, 1);
            this.tlpAnteilFahrzeuggruppen.Controls.Add(this.diAnteilFahrzeuggruppe2Achser, 1, 1);
            this.tlpAnteilFahrzeuggruppen.Controls.Add(L("3-Achser [%]:"), 0, 2);
            this.tlpAnteilFahrzeuggruppen.Controls.Add(this.diAnteilFahrzeuggruppe3Achser, 1, 2);
            this.tlpAnteilFahrzeuggruppen.Controls.Add(L("4+-Achser [%]:"), 0, 3);
            this.tlpAnteilFahrzeuggruppen.Controls.Add(this.diAnteilFahrzeuggruppe4PlusAchser, 1, 3);
            this.tlpAnteilFahrzeuggruppen.Controls.Add(L("Summe:"), 0, 4);
            this.tlpAnteilFahrzeuggruppen.Controls.Add(this.lblSumPercent, 1, 4);
            this.lblSumPercent.AutoSize = true;
            this.lblSumPercent.Anchor = AnchorStyles.Left;
            // 
            // tlpVerkehrRight: the vehicle classes
            // 
            this.tlpVerkehrRight.Dock = DockStyle.Fill;
            this.tlpVerkehrRight.Padding = new Padding(3);
            Columns(this.tlpVerkehrRight, new ColumnStyle(SizeType.Percent, 100F));
            Rows(this.tlpVerkehrRight, new RowStyle(SizeType.Absolute, 30F), new RowStyle(SizeType.Percent, 100F), new RowStyle(SizeType.Absolute, 32F));
            this.tlpVerkehrRight.Controls.Add(this.pnlVerkehrFahrzeuge, 0, 0);
            this.tlpVerkehrRight.Controls.Add(this.dgvFahrzeug, 0, 1);
            this.tlpVerkehrRight.Controls.Add(this.pnlSumFahrzeugPercent, 0, 2);
            Header(this.pnlVerkehrFahrzeuge, "Fahrzeugklassen");
            this.dgvFahrzeug.AutoGenerateColumns = false;
            this.dgvFahrzeug.AllowUserToAddRows = false;
            this.dgvFahrzeug.AllowUserToDeleteRows = false;
            this.dgvFahrzeug.RowHeadersVisible = false;
            this.dgvFahrzeug.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFahrzeug.Columns.AddRange(new DataGridViewColumn[] { this.colFahrzeuggruppe, this.colIcon, this.colFahrzeugklasse, this.colHaeufigkeitgruppe, this.colVerkehrButton });
            this.dgvFahrzeug.DataSource = this.berechnungFahrzeugBindingSource;
            this.dgvFahrzeug.Dock = DockStyle.Fill;
            this.dgvFahrzeug.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgvFahrzeugKlasse_CellFormatting);
            this.dgvFahrzeug.KeyDown += new KeyEventHandler(this.dgv_KeyDown);
            this.colFahrzeuggruppe.Name = "colFahrzeuggruppe";
            this.colFahrzeuggruppe.HeaderText = "Fahrzeuggruppe";
            this.colFahrzeuggruppe.ReadOnly = true;
            this.colIcon.Name = "colIcon";
            this.colIcon.HeaderText = "";
            this.colIcon.ImageLayout = DataGridViewImageCellLayout.Zoom;
            this.colIcon.ReadOnly = true;
            this.colIcon.Width = 40;
            this.colFahrzeugklasse.Name = "colFahrzeugklasse";
            this.colFahrzeugklasse.HeaderText = "Fahrzeugklasse";
            this.colFahrzeugklasse.ReadOnly = true;
            this.colFahrzeugklasse.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colHaeufigkeitgruppe.Name = "colHaeufigkeitgruppe";
            this.colHaeufigkeitgruppe.DataPropertyName = "Haeufigkeit_gruppe";
            this.colHaeufigkeitgruppe.HeaderText = "Häufigkeit [%]";
            this.colHaeufigkeitgruppe.DisplayFormat = "0.00";
            this.colVerkehrButton.Name = "colVerkehrButton";
            this.colVerkehrButton.HeaderText = "Parameter";
            this.colVerkehrButton.Text = "Bearbeiten...";
            this.colVerkehrButton.UseColumnTextForButtonValue = true;
            this.colVerkehrButton.Visible = false;
            this.pnlSumFahrzeugPercent.Dock = DockStyle.Fill;
            this.pnlSumFahrzeugPercent.Controls.Add(this.labelX1);
            this.pnlSumFahrzeugPercent.Controls.Add(this.lblSumFahrzeugDGV);
            this.labelX1.Text = "Summe der Häufigkeiten:";
            this.labelX1.AutoSize = true;
            this.labelX1.Location = new Point(3, 7);
            this.lblSumFahrzeugDGV.AutoSize = true;
            this.lblSumFahrzeugDGV.Location = new Point(200, 7);

            // ====================================== Klima ======================================
            this.tabPnlKlima.Controls.Add(this.tlpKlimaMain);
            this.tabPnlKlima.Controls.Add(this.flpKlimaModus);
            // 
            // flpKlimaModus: how the temperature zone is chosen, and the inputs of that way
            // 
            this.flpKlimaModus.Dock = DockStyle.Top;
            this.flpKlimaModus.AutoSize = true;
            this.flpKlimaModus.Padding = new Padding(3);
            this.flpKlimaModus.Controls.Add(L("Temperaturzone:"));
            this.flpKlimaModus.Controls.Add(this.comboKlimaModus);
            this.flpKlimaModus.Controls.Add(this.tbKlimaSearch);
            this.flpKlimaModus.Controls.Add(this.comboKlimaBundesland);
            this.flpKlimaModus.Controls.Add(this.comboKlimaOrt);
            this.flpKlimaModus.Controls.Add(this.comboKlimaZoneDirekt);
            this.flpKlimaModus.Controls[0].Margin = new Padding(3, 7, 3, 3);
            this.comboKlimaModus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboKlimaModus.Width = 260;
            this.tbKlimaSearch.Width = 320;
            this.tbKlimaSearch.ButtonCustom.Text = "Suchen";
            this.tbKlimaSearch.ButtonCustom.Visible = true;
            this.tbKlimaSearch.DataBindings.Add(new Binding("Text", this.berechnungBindingSource, "Tempzone_ort_suche", true));
            this.comboKlimaBundesland.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboKlimaBundesland.Width = 180;
            this.comboKlimaOrt.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboKlimaOrt.Width = 240;
            this.comboKlimaOrt.DataSource = this.tempzoneOrtBindingSource;
            this.comboKlimaOrt.DisplayMember = "Ort";
            this.comboKlimaOrt.ValueMember = "ID_tempzone_ort";
            this.comboKlimaZoneDirekt.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboKlimaZoneDirekt.Width = 240;
            this.comboKlimaZoneDirekt.DataSource = this.tempzoneBindingSource;
            this.comboKlimaZoneDirekt.DisplayMember = "Bezeichnung";
            this.comboKlimaZoneDirekt.ValueMember = "ID_tempzone";
            // 
            // tlpKlimaMain: row 0 the map, row 1 the temperature grid (free entry)
            // 
            this.tlpKlimaMain.Dock = DockStyle.Fill;
            Columns(this.tlpKlimaMain, new ColumnStyle(SizeType.Percent, 100F));
            Rows(this.tlpKlimaMain, new RowStyle(SizeType.Percent, 100F), new RowStyle(SizeType.Percent, 0F));
            this.tlpKlimaMain.Controls.Add(this.pnlKlimaMap, 0, 0);
            this.tlpKlimaMain.Controls.Add(this.pnlKlimaDGV, 0, 1);
            this.pnlKlimaMap.Dock = DockStyle.Fill;
            this.pnlKlimaMap.Controls.Add(this.map);
            this.pnlKlimaMap.Controls.Add(this.pnlKlimaMapLegend);
            this.map.Dock = DockStyle.Fill;
            this.pnlKlimaMapLegend.Dock = DockStyle.Top;
            this.pnlKlimaMapLegend.Height = 34;
            this.pnlKlimaMapLegend.Controls.AddRange(new Control[] { this.lblKlimaTempZoneHeader, this.lblKlimaMapLegendColorZone1, this.lblKlimaMapLegendTempZone1,
                this.lblKlimaMapLegendColorZone2, this.lblKlimaMapLegendTempZone2, this.sliderAlpha, this.btnKlimaCenterMap });
            this.lblKlimaTempZoneHeader.AutoSize = true;
            this.lblKlimaTempZoneHeader.Location = new Point(3, 9);
            this.lblKlimaTempZoneHeader.Text = "Ausgewählte Zone: -";
            this.lblKlimaMapLegendColorZone1.Location = new Point(290, 10);
            this.lblKlimaMapLegendColorZone1.Size = new Size(14, 14);
            this.lblKlimaMapLegendTempZone1.AutoSize = true;
            this.lblKlimaMapLegendTempZone1.Location = new Point(310, 9);
            this.lblKlimaMapLegendColorZone2.Location = new Point(470, 10);
            this.lblKlimaMapLegendColorZone2.Size = new Size(14, 14);
            this.lblKlimaMapLegendTempZone2.AutoSize = true;
            this.lblKlimaMapLegendTempZone2.Location = new Point(490, 9);
            this.sliderAlpha.Location = new Point(660, 4);
            this.sliderAlpha.Size = new Size(170, 26);
            this.sliderAlpha.Maximum = 255;
            this.sliderAlpha.Value = 120;
            this.btnKlimaCenterMap.Location = new Point(840, 4);
            this.btnKlimaCenterMap.Size = new Size(150, 26);
            this.btnKlimaCenterMap.Text = "Karte zentrieren";
            this.btnKlimaCenterMap.Click += new System.EventHandler(this.btnKlimaCenterMap_Click);
            this.pnlKlimaDGV.Dock = DockStyle.Fill;
            this.pnlKlimaDGV.Controls.Add(this.dgvKlimaTemp);
            this.dgvKlimaTemp.AutoGenerateColumns = false;
            this.dgvKlimaTemp.AllowUserToAddRows = false;
            this.dgvKlimaTemp.AllowUserToDeleteRows = false;
            this.dgvKlimaTemp.RowHeadersVisible = false;
            this.dgvKlimaTemp.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvKlimaTemp.ScrollBars = ScrollBars.Vertical;
            this.dgvKlimaTemp.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumn5, this.dataGridViewTextBoxColumn6, this.dataGridViewTextBoxColumn7, this.dataGridViewTextBoxColumn8 });
            this.dgvKlimaTemp.DataSource = this.berechnungTemperaturBindingSource;
            this.dgvKlimaTemp.Dock = DockStyle.Fill;
            this.dgvKlimaTemp.KeyDown += new KeyEventHandler(this.dgv_KeyDown);
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Periode";
            this.dataGridViewTextBoxColumn5.HeaderText = "Periode";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.DataPropertyName = "Temperatur_deckschicht";
            this.dataGridViewTextBoxColumn6.HeaderText = "Temperatur Deckschicht [°C]";
            this.dataGridViewTextBoxColumn6.DisplayFormat = "0.00";
            this.dataGridViewTextBoxColumn7.DataPropertyName = "Temperatur_binderschicht";
            this.dataGridViewTextBoxColumn7.HeaderText = "Temperatur Binderschicht [°C]";
            this.dataGridViewTextBoxColumn7.DisplayFormat = "0.00";
            this.dataGridViewTextBoxColumn8.DataPropertyName = "Temperatur_tragschicht";
            this.dataGridViewTextBoxColumn8.HeaderText = "Temperatur Tragschicht [°C]";
            this.dataGridViewTextBoxColumn8.DisplayFormat = "0.00";

            // ===================================== Struktur ====================================
            this.tabPnlStruktur.Controls.Add(this.tlpStrukturOuter);
            // 
            // tlpStrukturOuter: layers and details above, the E-modulus overview below
            // 
            this.tlpStrukturOuter.Dock = DockStyle.Fill;
            Columns(this.tlpStrukturOuter, new ColumnStyle(SizeType.Percent, 100F));
            Rows(this.tlpStrukturOuter, new RowStyle(SizeType.Percent, 100F), new RowStyle(SizeType.Absolute, 30F), new RowStyle(SizeType.Absolute, 190F));
            this.tlpStrukturOuter.Controls.Add(this.tlpStrukturMain, 0, 0);
            this.tlpStrukturOuter.Controls.Add(this.pnlStrukturEModOverviewHeader, 0, 1);
            this.tlpStrukturOuter.Controls.Add(this.dgvStrukturEModOverview, 0, 2);
            // 
            // tlpStrukturMain: layer picture, layer grid, settings of the current layer
            // 
            this.tlpStrukturMain.Dock = DockStyle.Fill;
            this.tlpStrukturMain.Margin = new Padding(0);
            Columns(this.tlpStrukturMain, new ColumnStyle(SizeType.Absolute, 190F), new ColumnStyle(SizeType.Percent, 38F), new ColumnStyle(SizeType.Percent, 62F));
            Rows(this.tlpStrukturMain, new RowStyle(SizeType.Absolute, 30F), new RowStyle(SizeType.Percent, 100F));
            this.tlpStrukturMain.Controls.Add(this.pnlStrukturSchichtheader, 0, 0);
            this.tlpStrukturMain.SetColumnSpan(this.pnlStrukturSchichtheader, 2);
            this.tlpStrukturMain.Controls.Add(this.pnlStrukturSchichtDetailHeader, 2, 0);
            this.tlpStrukturMain.Controls.Add(this.oberbauSchichtControl, 0, 1);
            this.tlpStrukturMain.Controls.Add(this.pnlStrukturDGVSchicht, 1, 1);
            this.tlpStrukturMain.Controls.Add(this.pnlStrukturMain, 2, 1);
            Header(this.pnlStrukturSchichtheader, "Schichtaufbau");
            Header(this.pnlStrukturSchichtDetailHeader, "Einstellungen");
            this.oberbauSchichtControl.Dock = DockStyle.Fill;
            this.pnlStrukturDGVSchicht.Dock = DockStyle.Fill;
            this.pnlStrukturDGVSchicht.Controls.Add(this.dgvSchicht);
            this.pnlStrukturDGVSchicht.Controls.Add(this.cbZementstabilisierteTragschicht);
            this.dgvSchicht.AutoGenerateColumns = false;
            this.dgvSchicht.AllowUserToAddRows = false;
            this.dgvSchicht.AllowUserToDeleteRows = false;
            this.dgvSchicht.RowHeadersVisible = false;
            this.dgvSchicht.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSchicht.ScrollBars = ScrollBars.Vertical;
            this.dgvSchicht.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSchicht.Columns.AddRange(new DataGridViewColumn[] { this.bezeichnungDataGridViewTextBoxColumn, this.colStrukturNu, this.colSchichthoehe, this.colSpringcompliance });
            this.dgvSchicht.DataSource = this.berechnungSchichtBindingSource;
            this.dgvSchicht.Dock = DockStyle.Fill;
            this.dgvSchicht.KeyDown += new KeyEventHandler(this.dgv_KeyDown);
            this.bezeichnungDataGridViewTextBoxColumn.DataPropertyName = "Bezeichnung";
            this.bezeichnungDataGridViewTextBoxColumn.HeaderText = "Schicht";
            this.bezeichnungDataGridViewTextBoxColumn.ReadOnly = true;
            this.bezeichnungDataGridViewTextBoxColumn.FillWeight = 200F;
            this.colStrukturNu.DataPropertyName = "nu";
            this.colStrukturNu.HeaderText = "ν [-]";
            this.colStrukturNu.DisplayFormat = "0.00";
            this.colSchichthoehe.DataPropertyName = "Schichthoehe";
            this.colSchichthoehe.HeaderText = "Dicke [cm]";
            this.colSchichthoehe.DisplayFormat = "0.0";
            this.colSpringcompliance.DataPropertyName = "Springcompliance";
            this.colSpringcompliance.HeaderText = "Springcompliance";
            this.colSpringcompliance.DisplayFormat = "0.00";
            this.cbZementstabilisierteTragschicht.Dock = DockStyle.Bottom;
            this.cbZementstabilisierteTragschicht.Height = 26;
            this.cbZementstabilisierteTragschicht.Text = "Zementstabilisierte Tragschicht";
            // The row's value is shown by Load itself (with handlers off), so the binding only writes.
            this.cbZementstabilisierteTragschicht.DataBindings.Add(new Binding("Checked", this.berechnungBindingSource, "Zementstabilisiert", true) { ControlUpdateMode = ControlUpdateMode.Never });
            // 
            // pnlStrukturMain / pnlStrukturSchichtDetails: the inputs of the current layer, top to bottom
            // 
            this.pnlStrukturMain.Dock = DockStyle.Fill;
            this.pnlStrukturMain.Controls.Add(this.pnlStrukturSchichtDetails);
            this.pnlStrukturSchichtDetails.Dock = DockStyle.Fill;
            this.pnlStrukturSchichtDetails.Controls.Add(this.tlpStrukturEStarInput);
            this.pnlStrukturSchichtDetails.Controls.Add(this.pnlStrukturEStarInput);
            this.pnlStrukturSchichtDetails.Controls.Add(this.tlpStruktur);
            this.pnlStrukturSchichtDetails.Controls.Add(this.pnlStrukturEinstellungen);
            // Layer-dependent inputs share a place: only one pair of a row is visible at a time.
            this.pnlStrukturEinstellungen.Dock = DockStyle.Top;
            this.pnlStrukturEinstellungen.Height = 66;
            this.pnlStrukturEinstellungen.Controls.AddRange(new Control[] { this.lblStrukturBemessungsstufe, this.comboStrukturBemessungsstufe, this.lblStrukturUKlasse1, this.comboStrukturUKlasse1,
                this.lblStrukturUKlasse2, this.comboStrukturUKlasse2, this.lblStrukturZementstabilE, this.diStrukturZementstabilE, this.lblStrukturEpsilon6, this.diStrukturEpsilon6 });
            this.lblStrukturBemessungsstufe.Text = "Bemessungsstufe:";
            this.lblStrukturUKlasse1.Text = "U-Klasse:";
            this.lblStrukturUKlasse2.Text = "U-Klasse:";
            this.lblStrukturZementstabilE.Text = "E-Modul [N/mm²]:";
            this.lblStrukturEpsilon6.Text = "ε6 [µm/m]:";
            foreach (Control c in new Control[] { this.lblStrukturBemessungsstufe, this.lblStrukturUKlasse1, this.lblStrukturUKlasse2, this.lblStrukturZementstabilE })
            {
                c.AutoSize = true;
                c.Location = new Point(6, 11);
            }
            foreach (Control c in new Control[] { this.comboStrukturBemessungsstufe, this.comboStrukturUKlasse1, this.comboStrukturUKlasse2, this.diStrukturZementstabilE })
                c.SetBounds(234, 7, 230, 23);
            this.lblStrukturEpsilon6.AutoSize = true;
            this.lblStrukturEpsilon6.Location = new Point(6, 40);
            this.diStrukturEpsilon6.SetBounds(234, 36, 230, 23);
            this.comboStrukturBemessungsstufe.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboStrukturUKlasse1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboStrukturUKlasse2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboStrukturUKlasse2.SelectedIndexChanged += new System.EventHandler(this.RecalcEmodOn_SelectedValueChanged);
            this.diStrukturZementstabilE.MinValue = 0;
            this.diStrukturZementstabilE.DisplayFormat = "0";
            this.diStrukturZementstabilE.ShowUpDown = true;
            this.diStrukturEpsilon6.MinValue = 0;
            this.diStrukturEpsilon6.DisplayFormat = "0.00";
            // 
            // tlpStruktur: binder and mix inputs of the asphalt layers (Bemessungsstufe 1 to 3)
            // 
            this.tlpStruktur.Dock = DockStyle.Top;
            this.tlpStruktur.AutoSize = true;
            Columns(this.tlpStruktur, new ColumnStyle(SizeType.Absolute, 230F), new ColumnStyle(SizeType.Percent, 100F));
            Rows(this.tlpStruktur, Auto(), Auto(), Auto(), Auto(), Auto(), Auto(), Auto(), Auto(), Auto(), Auto(), Auto(), Auto());
            this.tlpStruktur.Controls.Add(this.lblStrukturBitumenart, 0, 0);
            this.tlpStruktur.Controls.Add(this.comboStrukturBitumenart, 1, 0);
            this.tlpStruktur.Controls.Add(this.lblStrukturBitumensorte, 0, 1);
            this.tlpStruktur.Controls.Add(this.comboStrukturBitumenSorte, 1, 1);
            this.tlpStruktur.Controls.Add(this.lblStrukturVertrauensniveau, 0, 2);
            this.tlpStruktur.Controls.Add(this.comboStrukturVertrauensniveau, 1, 2);
            this.tlpStruktur.Controls.Add(this.lblStrukturSMin, 0, 3);
            this.tlpStruktur.Controls.Add(this.diStrukturSMin, 1, 3);
            this.tlpStruktur.Controls.Add(this.pnlStrukturHMAHeader, 0, 4);
            this.tlpStruktur.SetColumnSpan(this.pnlStrukturHMAHeader, 2);
            this.tlpStruktur.Controls.Add(this.modus_HMAComboBoxEx, 0, 5);
            this.tlpStruktur.SetColumnSpan(this.modus_HMAComboBoxEx, 2);
            this.tlpStruktur.Controls.Add(this.lblStrukturBitumenHeader1, 0, 6);
            this.tlpStruktur.Controls.Add(this.bindemittelgehaltDoubleInput, 1, 6);
            this.tlpStruktur.Controls.Add(this.lblStrukturBitumenHeader2, 0, 7);
            this.tlpStruktur.Controls.Add(this.hohlraumgehaltDoubleInput, 1, 7);
            this.tlpStruktur.Controls.Add(this.lblStrukturBitumenHeader3, 0, 8);
            this.tlpStruktur.Controls.Add(this.raumdichte_PKDoubleInput, 1, 8);
            this.tlpStruktur.Controls.Add(this.lblStrukturBitumenHeader4, 0, 9);
            this.tlpStruktur.Controls.Add(this.rohdichte_bindemittelDoubleInput, 1, 9);
            this.tlpStruktur.Controls.Add(this.lblStrukturBitumenHeader5, 0, 10);
            this.tlpStruktur.Controls.Add(this.vMADoubleInput, 1, 10);
            this.tlpStruktur.Controls.Add(this.lblStrukturBitumenHeader6, 0, 11);
            this.tlpStruktur.Controls.Add(this.vFBDoubleInput, 1, 11);
            this.lblStrukturBitumenart.Text = "Bitumenart:";
            this.lblStrukturBitumensorte.Text = "Bitumensorte:";
            this.lblStrukturVertrauensniveau.Text = "Vertrauensniveau:";
            this.lblStrukturSMin.Text = "S_min [N/mm²]:";
            this.lblStrukturBitumenHeader1.Text = "Bindemittelgehalt [M.-%]:";
            this.lblStrukturBitumenHeader2.Text = "Hohlraumgehalt [Vol.-%]:";
            this.lblStrukturBitumenHeader3.Text = "Raumdichte Probekörper [g/cm³]:";
            this.lblStrukturBitumenHeader4.Text = "Rohdichte Bindemittel [g/cm³]:";
            this.lblStrukturBitumenHeader5.Text = "VMA [Vol.-%]:";
            this.lblStrukturBitumenHeader6.Text = "VFB [%]:";
            foreach (Control c in new Control[] { this.lblStrukturBitumenart, this.lblStrukturBitumensorte, this.lblStrukturVertrauensniveau, this.lblStrukturSMin, this.lblStrukturBitumenHeader1,
                this.lblStrukturBitumenHeader2, this.lblStrukturBitumenHeader3, this.lblStrukturBitumenHeader4, this.lblStrukturBitumenHeader5, this.lblStrukturBitumenHeader6 })
            {
                c.AutoSize = true;
                c.Anchor = AnchorStyles.Left;
            }
            foreach (Control c in new Control[] { this.comboStrukturBitumenart, this.comboStrukturBitumenSorte, this.comboStrukturVertrauensniveau, this.modus_HMAComboBoxEx })
            {
                ((ComboBox)c).DropDownStyle = ComboBoxStyle.DropDownList;
                c.Dock = DockStyle.Fill;
            }
            this.comboStrukturBitumenSorte.DataSource = this.bitumenBindingSource;
            this.comboStrukturBitumenSorte.DisplayMember = "Bezeichnung";
            this.comboStrukturBitumenSorte.ValueMember = "ID_bitumen";
            foreach (DevComponents.Editors.DoubleInput di in new DevComponents.Editors.DoubleInput[] { this.diStrukturSMin, this.bindemittelgehaltDoubleInput, this.hohlraumgehaltDoubleInput,
                this.raumdichte_PKDoubleInput, this.rohdichte_bindemittelDoubleInput, this.vMADoubleInput, this.vFBDoubleInput })
            {
                di.Dock = DockStyle.Fill;
                di.MinValue = 0;
                di.DisplayFormat = "0.00";
            }
            this.diStrukturSMin.DisplayFormat = "0";
            this.raumdichte_PKDoubleInput.DisplayFormat = "0.000";
            this.rohdichte_bindemittelDoubleInput.DisplayFormat = "0.000";
            Header(this.pnlStrukturHMAHeader, "");
            this.pnlStrukturHMAHeader.Controls.Add(this.lblStrukturHMAHeader);
            this.lblStrukturHMAHeader.Dock = DockStyle.Fill;
            this.lblStrukturHMAHeader.Font = this.pnlStrukturHMAHeader.Font;
            this.lblStrukturHMAHeader.Text = "Hohlraumgehalt und Bindemittelvolumen";
            // 
            // pnlStrukturEStarInput / tlpStrukturEStarInput: E-moduli entered per period (Bemessungsstufe 4)
            // 
            Header(this.pnlStrukturEStarInput, "Direkte Eingabe der E-Moduln");
            this.pnlStrukturEStarInput.Dock = DockStyle.Top;
            this.tlpStrukturEStarInput.Dock = DockStyle.Top;
            this.tlpStrukturEStarInput.AutoSize = true;
            Columns(this.tlpStrukturEStarInput, new ColumnStyle(SizeType.Absolute, 80F), new ColumnStyle(SizeType.Absolute, 160F), new ColumnStyle(SizeType.Absolute, 160F));
            this.tlpStrukturEStarInput.RowCount = 13;
            this.tlpStrukturEStarInput.RowStyles.Add(Auto());
            this.labelX4.Text = "Periode";
            this.labelX25.Text = "Temperatur [°C]";
            this.labelX26.Text = "E-Modul [N/mm²]";
            this.tlpStrukturEStarInput.Controls.Add(this.labelX4, 0, 0);
            this.tlpStrukturEStarInput.Controls.Add(this.labelX25, 1, 0);
            this.tlpStrukturEStarInput.Controls.Add(this.labelX26, 2, 0);
            DevComponents.DotNetBar.LabelX[] eModTempLabels = { this.lblStrukturEmodTemp1, this.lblStrukturEmodTemp2, this.lblStrukturEmodTemp3, this.lblStrukturEmodTemp4,
                this.lblStrukturEmodTemp5, this.lblStrukturEmodTemp6, this.lblStrukturEmodTemp7, this.lblStrukturEmodTemp8, this.lblStrukturEmodTemp9, this.lblStrukturEmodTemp10,
                this.lblStrukturEmodTemp11, this.lblStrukturEmodTemp12 };
            DevComponents.Editors.DoubleInput[] eModInputs = { this.diStrukturEmod1, this.diStrukturEmod2, this.diStrukturEmod3, this.diStrukturEmod4, this.diStrukturEmod5,
                this.diStrukturEmod6, this.diStrukturEmod7, this.diStrukturEmod8, this.diStrukturEmod9, this.diStrukturEmod10, this.diStrukturEmod11, this.diStrukturEmod12 };
            for (int i = 0; i < 12; i++)
            {
                this.tlpStrukturEStarInput.RowStyles.Add(Auto());
                this.tlpStrukturEStarInput.Controls.Add(L((i + 1).ToString()), 0, i + 1);
                eModTempLabels[i].AutoSize = true;
                eModTempLabels[i].Anchor = AnchorStyles.Left;
                eModTempLabels[i].Text = "-";
                this.tlpStrukturEStarInput.Controls.Add(eModTempLabels[i], 1, i + 1);
                eModInputs[i].Dock = DockStyle.Fill;
                eModInputs[i].MinValue = 0;
                eModInputs[i].DisplayFormat = "0";
                eModInputs[i].DataBindings.Add(new Binding("ValueObject", this.berechnungSchichtBindingSource, "EMod" + (i + 1), true));
                this.tlpStrukturEStarInput.Controls.Add(eModInputs[i], 2, i + 1);
            }
            // 
            // pnlStrukturEModOverviewHeader / dgvStrukturEModOverview (columns and rows come from SetupEModOverviewDGV)
            // 
            Header(this.pnlStrukturEModOverviewHeader, "E-Moduln je Temperaturperiode [N/mm²]");
            this.dgvStrukturEModOverview.AllowUserToAddRows = false;
            this.dgvStrukturEModOverview.AllowUserToDeleteRows = false;
            this.dgvStrukturEModOverview.ReadOnly = true;
            this.dgvStrukturEModOverview.RowHeadersVisible = false;
            this.dgvStrukturEModOverview.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvStrukturEModOverview.ScrollBars = ScrollBars.None;
            this.dgvStrukturEModOverview.Dock = DockStyle.Fill;

            // =============================== Übersicht/Berechnung ==============================
            this.tabPnlBerechnung.Controls.Add(this.tlpOverviewMain);
            // 
            // tlpOverviewMain: column 1 holds the axle group shares and is closed at traffic level 2
            // 
            this.tlpOverviewMain.Dock = DockStyle.Fill;
            this.tlpOverviewMain.Padding = new Padding(3);
            Columns(this.tlpOverviewMain, new ColumnStyle(SizeType.Percent, 100F), new ColumnStyle(SizeType.AutoSize));
            Rows(this.tlpOverviewMain, new RowStyle(SizeType.Absolute, 30F), Auto(), new RowStyle(SizeType.Absolute, 30F), Auto(),
                new RowStyle(SizeType.Absolute, 30F), new RowStyle(SizeType.Percent, 100F), new RowStyle(SizeType.Absolute, 130F));
            this.tlpOverviewMain.Controls.Add(this.pnlOverviewVerkehr, 0, 0);
            this.tlpOverviewMain.SetColumnSpan(this.pnlOverviewVerkehr, 2);
            this.tlpOverviewMain.Controls.Add(this.tlpOverviewVerkehr, 0, 1);
            this.tlpOverviewMain.Controls.Add(this.tlpAnteilFahrzeuggruppenOverview, 1, 1);
            this.tlpOverviewMain.Controls.Add(this.pnlOverviewKlima, 0, 2);
            this.tlpOverviewMain.SetColumnSpan(this.pnlOverviewKlima, 2);
            this.tlpOverviewMain.Controls.Add(this.tlpOverviewKlima, 0, 3);
            this.tlpOverviewMain.SetColumnSpan(this.tlpOverviewKlima, 2);
            this.tlpOverviewMain.Controls.Add(this.pnlOverviewStruktur, 0, 4);
            this.tlpOverviewMain.SetColumnSpan(this.pnlOverviewStruktur, 2);
            this.tlpOverviewMain.Controls.Add(this.tlpOverviewStruktur, 0, 5);
            this.tlpOverviewMain.SetColumnSpan(this.tlpOverviewStruktur, 2);
            this.tlpOverviewMain.Controls.Add(this.pnlOverviewAnmerkung, 0, 6);
            this.tlpOverviewMain.SetColumnSpan(this.pnlOverviewAnmerkung, 2);
            Header(this.pnlOverviewVerkehr, "Übersicht Verkehr");
            Header(this.pnlOverviewKlima, "Übersicht Klima");
            Header(this.pnlOverviewStruktur, "Übersicht Struktur");
            // 
            // tlpOverviewVerkehr: the traffic inputs again (copied to and from the Verkehr tab)
            // 
            this.tlpOverviewVerkehr.Dock = DockStyle.Top;
            this.tlpOverviewVerkehr.AutoSize = true;
            Columns(this.tlpOverviewVerkehr, new ColumnStyle(SizeType.Absolute, 52F), new ColumnStyle(SizeType.AutoSize), new ColumnStyle(SizeType.Percent, 60F),
                new ColumnStyle(SizeType.AutoSize), new ColumnStyle(SizeType.Percent, 40F));
            Rows(this.tlpOverviewVerkehr, Auto(), Auto(), Auto());
            this.tlpOverviewVerkehr.Controls.Add(this.pbOverviewVerkehr, 0, 0);
            this.tlpOverviewVerkehr.SetRowSpan(this.pbOverviewVerkehr, 3);
            this.tlpOverviewVerkehr.Controls.Add(L("JDTLV [Fahrzeuge/24 h]:"), 1, 0);
            this.tlpOverviewVerkehr.Controls.Add(this.iiOverviewJDTLV, 2, 0);
            this.tlpOverviewVerkehr.Controls.Add(L("Fahrstreifenfaktor V:"), 1, 1);
            this.tlpOverviewVerkehr.Controls.Add(this.faktor_VComboBoxExOverview, 2, 1);
            this.tlpOverviewVerkehr.Controls.Add(L("Fahrstreifenbreitenfaktor S:"), 1, 2);
            this.tlpOverviewVerkehr.Controls.Add(this.faktor_SComboBoxExOverview, 2, 2);
            this.tlpOverviewVerkehr.Controls.Add(L("Bemessungsperiode n [Jahre]:"), 3, 0);
            this.tlpOverviewVerkehr.Controls.Add(this.bemessungsperiode_nDoubleInputOverview, 4, 0);
            this.tlpOverviewVerkehr.Controls.Add(L("Zuwachsrate p [%]:"), 3, 1);
            this.tlpOverviewVerkehr.Controls.Add(this.zuwachsrate_pDoubleInputOverview, 4, 1);
            this.pbOverviewVerkehr.Size = new Size(32, 32);
            this.iiOverviewJDTLV.Dock = DockStyle.Fill;
            this.iiOverviewJDTLV.MinValue = 0;
            this.iiOverviewJDTLV.ShowUpDown = true;
            this.faktor_VComboBoxExOverview.Dock = DockStyle.Fill;
            this.faktor_VComboBoxExOverview.DropDownStyle = ComboBoxStyle.DropDownList;
            this.faktor_SComboBoxExOverview.Dock = DockStyle.Fill;
            this.faktor_SComboBoxExOverview.DropDownStyle = ComboBoxStyle.DropDownList;
            this.bemessungsperiode_nDoubleInputOverview.Dock = DockStyle.Fill;
            this.bemessungsperiode_nDoubleInputOverview.MinValue = 0;
            this.bemessungsperiode_nDoubleInputOverview.DisplayFormat = "0";
            this.bemessungsperiode_nDoubleInputOverview.ShowUpDown = true;
            this.zuwachsrate_pDoubleInputOverview.Dock = DockStyle.Fill;
            this.zuwachsrate_pDoubleInputOverview.DisplayFormat = "0.00";
            this.zuwachsrate_pDoubleInputOverview.Increment = 0.1;
            this.zuwachsrate_pDoubleInputOverview.ShowUpDown = true;
            // 
            // tlpAnteilFahrzeuggruppenOverview
            // 
            this.tlpAnteilFahrzeuggruppenOverview.Dock = DockStyle.Fill;
            this.tlpAnteilFahrzeuggruppenOverview.AutoSize = true;
            Columns(this.tlpAnteilFahrzeuggruppenOverview, new ColumnStyle(SizeType.AutoSize), new ColumnStyle(SizeType.Absolute, 110F));
            Rows(this.tlpAnteilFahrzeuggruppenOverview, Auto(), Auto(), Auto(), Auto(), Auto());
            this.tlpAnteilFahrzeuggruppenOverview.Controls.Add(this.labelX47, 0, 0);
            this.tlpAnteilFahrzeuggruppenOverview.SetColumnSpan(this.labelX47, 2);
            this.tlpAnteilFahrzeuggruppenOverview.Controls.Add(L("2-Achser [%]:"), 0, 1);
            this.tlpAnteilFahrzeuggruppenOverview.Controls.Add(this.diOverviewAnteilFahrzeuggruppe2Achser, 1, 1);
            this.tlpAnteilFahrzeuggruppenOverview.Controls.Add(L("3-Achser [%]:"), 0, 2);
            this.tlpAnteilFahrzeuggruppenOverview.Controls.Add(this.diOverviewAnteilFahrzeuggruppe3Achser, 1, 2);
            this.tlpAnteilFahrzeuggruppenOverview.Controls.Add(L("4+-Achser [%]:"), 0, 3);
            this.tlpAnteilFahrzeuggruppenOverview.Controls.Add(this.diOverviewAnteilFahrzeuggruppe4PlusAchser, 1, 3);
            this.tlpAnteilFahrzeuggruppenOverview.Controls.Add(L("Summe:"), 0, 4);
            this.tlpAnteilFahrzeuggruppenOverview.Controls.Add(this.lblSumPercentOverview, 1, 4);
            this.labelX47.AutoSize = true;
            this.labelX47.Text = "Anteil der Fahrzeuggruppen";
            this.lblSumPercentOverview.AutoSize = true;
            this.lblSumPercentOverview.Anchor = AnchorStyles.Left;
            foreach (DevComponents.Editors.DoubleInput di in new DevComponents.Editors.DoubleInput[] { this.diAnteilFahrzeuggruppe2Achser, this.diAnteilFahrzeuggruppe3Achser,
                this.diAnteilFahrzeuggruppe4PlusAchser, this.diOverviewAnteilFahrzeuggruppe2Achser, this.diOverviewAnteilFahrzeuggruppe3Achser, this.diOverviewAnteilFahrzeuggruppe4PlusAchser })
            {
                di.Dock = DockStyle.Fill;
                di.MinValue = 0;
                di.MaxValue = 100;
                di.DisplayFormat = "0.00";
                di.ShowUpDown = true;
            }
            this.diAnteilFahrzeuggruppe2Achser.ValueChanged += new System.EventHandler(this.diAnteilFahrzeuggruppe_ValueChanged);
            this.diAnteilFahrzeuggruppe3Achser.ValueChanged += new System.EventHandler(this.diAnteilFahrzeuggruppe_ValueChanged);
            this.diAnteilFahrzeuggruppe4PlusAchser.ValueChanged += new System.EventHandler(this.diAnteilFahrzeuggruppe_ValueChanged);
            this.diOverviewAnteilFahrzeuggruppe2Achser.ValueChanged += new System.EventHandler(this.diAnteilFahrzeuggruppeOverview_ValueChanged);
            this.diOverviewAnteilFahrzeuggruppe3Achser.ValueChanged += new System.EventHandler(this.diAnteilFahrzeuggruppeOverview_ValueChanged);
            this.diOverviewAnteilFahrzeuggruppe4PlusAchser.ValueChanged += new System.EventHandler(this.diAnteilFahrzeuggruppeOverview_ValueChanged);
            // 
            // tlpOverviewKlima
            // 
            this.tlpOverviewKlima.Dock = DockStyle.Fill;
            this.tlpOverviewKlima.AutoSize = true;
            Columns(this.tlpOverviewKlima, new ColumnStyle(SizeType.Absolute, 52F), new ColumnStyle(SizeType.AutoSize), new ColumnStyle(SizeType.Percent, 100F));
            Rows(this.tlpOverviewKlima, Auto(), Auto());
            this.tlpOverviewKlima.Controls.Add(this.pbOverviewKlima, 0, 0);
            this.tlpOverviewKlima.SetRowSpan(this.pbOverviewKlima, 2);
            this.tlpOverviewKlima.Controls.Add(L("Temperaturzone:"), 1, 0);
            this.tlpOverviewKlima.Controls.Add(this.lblOverviewTempZone, 2, 0);
            this.tlpOverviewKlima.Controls.Add(L("Ort:"), 1, 1);
            this.tlpOverviewKlima.Controls.Add(this.lblOverviewTempOrt, 2, 1);
            this.pbOverviewKlima.Size = new Size(32, 32);
            this.lblOverviewTempZone.AutoSize = true;
            this.lblOverviewTempZone.Anchor = AnchorStyles.Left;
            this.lblOverviewTempOrt.AutoSize = true;
            this.lblOverviewTempOrt.Anchor = AnchorStyles.Left;
            // 
            // tlpOverviewStruktur / dgvOverviewSchichten (its six rows come from SetupOverviewGUI)
            // 
            this.tlpOverviewStruktur.Dock = DockStyle.Fill;
            Columns(this.tlpOverviewStruktur, new ColumnStyle(SizeType.Absolute, 52F), new ColumnStyle(SizeType.Percent, 100F));
            Rows(this.tlpOverviewStruktur, new RowStyle(SizeType.Percent, 100F));
            this.tlpOverviewStruktur.Controls.Add(this.pbOverviewStruktur, 0, 0);
            this.tlpOverviewStruktur.Controls.Add(this.dgvOverviewSchichten, 1, 0);
            this.pbOverviewStruktur.Size = new Size(32, 32);
            this.dgvOverviewSchichten.AllowUserToAddRows = false;
            this.dgvOverviewSchichten.AllowUserToDeleteRows = false;
            this.dgvOverviewSchichten.ReadOnly = true;
            this.dgvOverviewSchichten.RowHeadersVisible = false;
            this.dgvOverviewSchichten.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvOverviewSchichten.ScrollBars = ScrollBars.Vertical;
            this.dgvOverviewSchichten.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvOverviewSchichten.Columns.AddRange(new DataGridViewColumn[] { this.colOverviewSchicht, this.colOverviewSchichtdicke, this.colOverviewBemessungsstufe,
                this.colOverviewBitumenart, this.colOverviewBitumenSorte, this.colOverviewSMin });
            this.dgvOverviewSchichten.Dock = DockStyle.Fill;
            this.colOverviewSchicht.HeaderText = "Schicht";
            this.colOverviewSchicht.FillWeight = 160F;
            this.colOverviewSchichtdicke.HeaderText = "Dicke [cm]";
            this.colOverviewSchichtdicke.FillWeight = 60F;
            this.colOverviewBemessungsstufe.HeaderText = "Bemessungsstufe";
            this.colOverviewBitumenart.HeaderText = "Bitumenart/Vertrauensniveau";
            this.colOverviewBitumenart.FillWeight = 160F;
            this.colOverviewBitumenSorte.HeaderText = "Bitumensorte";
            this.colOverviewSMin.HeaderText = "S_min/ε6";
            // 
            // pnlOverviewAnmerkung: remark, save and start
            // 
            this.pnlOverviewAnmerkung.Dock = DockStyle.Fill;
            this.pnlOverviewAnmerkung.Controls.Add(this.anmerkungTextBoxX);
            this.pnlOverviewAnmerkung.Controls.Add(flpOverviewButtons);
            this.pnlOverviewAnmerkung.Controls.Add(L("Anmerkung:"));
            this.pnlOverviewAnmerkung.Controls[2].Dock = DockStyle.Top;
            this.anmerkungTextBoxX.Dock = DockStyle.Fill;
            this.anmerkungTextBoxX.Multiline = true;
            this.anmerkungTextBoxX.ScrollBars = ScrollBars.Vertical;
            this.anmerkungTextBoxX.DataBindings.Add(new Binding("Text", this.berechnungBindingSource, "Anmerkung", true));
            flpOverviewButtons.Dock = DockStyle.Bottom;
            flpOverviewButtons.AutoSize = true;
            flpOverviewButtons.FlowDirection = FlowDirection.RightToLeft;
            flpOverviewButtons.Controls.Add(this.btnStartCalculation);
            flpOverviewButtons.Controls.Add(this.btnSaveData);
            this.btnStartCalculation.Size = new Size(190, 32);
            this.btnStartCalculation.Text = "Berechnung starten";
            this.btnStartCalculation.Click += new System.EventHandler(this.btnStartCalculation_Click);
            this.btnSaveData.Size = new Size(150, 32);
            this.btnSaveData.Text = "Speichern";
            this.btnSaveData.Click += new System.EventHandler(this.btnSaveData_Click);
            // 
            // AddEditBerechnung
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1000, 700);
            this.MinimumSize = new Size(800, 600);
            this.Controls.Add(this.tabControl);
            this.Name = "AddEditBerechnung";
            this.StartPosition = FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.AddBerechnung_Load);
            this.FormClosing += new FormClosingEventHandler(this.AddEditBerechnung_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.AddEditBerechnung_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.berechnungBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.berechnungSchichtBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.berechnungFahrzeugBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.berechnungTemperaturBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempzoneBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tempzoneOrtBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bemessungsstufeVerkehrBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bitumenBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFahrzeug)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvKlimaTemp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSchicht)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvStrukturEModOverview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvOverviewSchichten)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The vehicle grid is bound to BerechnungFahrzeug; name and icon of a vehicle class come
        /// from its parent Fahrzeug row. The icon image (blank without one) is made once per grid row
        /// and kept in its Tag.
        /// </summary>
        private void dgvFahrzeugKlasse_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || (e.ColumnIndex != colFahrzeugklasse.Index && e.ColumnIndex != colIcon.Index))
                return;
            DataGridViewRow gridRow = dgvFahrzeug.Rows[e.RowIndex];
            AsDimDataSet.FahrzeugRow fRow = ((gridRow.DataBoundItem as System.Data.DataRowView)?.Row as AsDimDataSet.BerechnungFahrzeugRow)?.FahrzeugRow;
            if (fRow == null)
                return;
            if (e.ColumnIndex == colFahrzeugklasse.Index)
                e.Value = fRow.Bezeichnung;
            else
                e.Value = gridRow.Tag ?? (gridRow.Tag = fRow.IsIconNull() ? new Bitmap(1, 1) : new ImageConverter().ConvertFrom(fRow.Icon));
        }

        private DevComponents.DotNetBar.SuperTabControl tabControl;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPnlVerkehr;
        private DevComponents.DotNetBar.SuperTabItem tabItemVerkehr;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPnlKlima;
        private DevComponents.DotNetBar.SuperTabItem tabItemKlima;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPnlBerechnung;
        private DevComponents.DotNetBar.SuperTabItem tabItemBerechnung;
        private DevComponents.DotNetBar.SuperTabControlPanel tabPnlStruktur;
        private DevComponents.DotNetBar.SuperTabItem tabItemStruktur;
        private DevComponents.Editors.IntegerInput jDTLVIntegerInput;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboVerkehrAchsabstand;
        private DevComponents.Editors.DoubleInput diVerkehrReifeninnendruck;
        private AsDimDataSet ds;
        private AsDim.AsDimDataSetTableAdapters.FahrzeugTableAdapter fahrzeugTableAdapter;
        private DevComponents.DotNetBar.PanelEx pnlVerkehrFahrzeuge;
        private AsDim.AsDimDataSetTableAdapters.KonstantenTableAdapter konstantenTableAdapter;
        private AsDim.AsDimDataSetTableAdapters.FahrzeugAchseTableAdapter fahrzeugAchseTableAdapter;
        private AsDim.AsDimDataSetTableAdapters.TempzoneTableAdapter tempzoneTableAdapter;
        private AsDim.AsDimDataSetTableAdapters.TempzonePolygonPointTableAdapter tempzonePolygonPointTableAdapter;
        private AsDim.AsDimDataSetTableAdapters.TempzonePolygonTableAdapter tempzonePolygonTableAdapter;
        private System.Windows.Forms.FlowLayoutPanel flpKlimaModus;
        private DevComponents.DotNetBar.Controls.TextBoxX tbKlimaSearch;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboKlimaModus;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboKlimaBundesland;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboKlimaOrt;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboKlimaZoneDirekt;
        private System.Windows.Forms.BindingSource berechnungBindingSource;
        private System.Windows.Forms.BindingSource berechnungTemperaturBindingSource;
        private AsDim.AsDimDataSetTableAdapters.BerechnungTemperaturTableAdapter berechnungTemperaturTableAdapter;
        private System.Windows.Forms.BindingSource tempzoneOrtBindingSource;
        private AsDim.AsDimDataSetTableAdapters.TempzoneOrtTableAdapter tempzoneOrtTableAdapter;
        private System.Windows.Forms.BindingSource tempzoneBindingSource;
        private XandolphControls.TableLayoutPanelFlickerFree tlpVerkehrLeft;
        private DevComponents.DotNetBar.PanelEx pnlVerkehrHeaderTop;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboVerkehrBemessungsstufe;
        private DevComponents.Editors.DoubleInput zuwachsrate_pDoubleInput;
        private DevComponents.Editors.DoubleInput bemessungsperiode_nDoubleInput;
        private DevComponents.DotNetBar.Controls.ComboBoxEx faktor_SComboBoxEx;
        private XandolphControls.XandolphDGV dgvFahrzeug;
        private System.Windows.Forms.BindingSource bemessungsstufeVerkehrBindingSource;
        private AsDim.AsDimDataSetTableAdapters.BemessungsstufeVerkehrTableAdapter bemessungsstufeVerkehrTableAdapter;
        private AsDim.AsDimDataSetTableAdapters.BerechnungTableAdapter berechnungTableAdapter;
        private XandolphControls.TableLayoutPanelFlickerFree tlpStrukturMain;
        private System.Windows.Forms.BindingSource berechnungSchichtBindingSource;
        private AsDim.AsDimDataSetTableAdapters.BerechnungSchichtTableAdapter berechnungSchichtTableAdapter;
        private DevComponents.DotNetBar.PanelEx pnlStrukturSchichtheader;
        private AsDim.Controls.OberbauSchichten oberbauSchichtControl;
        private DevComponents.DotNetBar.PanelEx pnlStrukturSchichtDetailHeader;
        private System.Windows.Forms.Panel pnlStrukturDGVSchicht;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbZementstabilisierteTragschicht;
        private XandolphControls.XandolphDGV dgvSchicht;
        private System.Windows.Forms.BindingSource bitumenBindingSource;
        private AsDim.AsDimDataSetTableAdapters.BitumenTableAdapter bitumenTableAdapter;
        private XandolphControls.TableLayoutPanelFlickerFree tlpKlimaMain;
        private System.Windows.Forms.Panel pnlKlimaMap;
        private System.Windows.Forms.Panel pnlKlimaMapLegend;
        private System.Windows.Forms.Label lblKlimaMapLegendColorZone2;
        private System.Windows.Forms.Label lblKlimaMapLegendColorZone1;
        private DevComponents.DotNetBar.LabelX lblKlimaMapLegendTempZone2;
        private DevComponents.DotNetBar.LabelX lblKlimaMapLegendTempZone1;
        protected internal GMapEnhanced.Map map;
        private DevComponents.DotNetBar.ButtonX btnKlimaCenterMap;
        private DevComponents.DotNetBar.LabelX lblKlimaTempZoneHeader;
        private DevComponents.DotNetBar.Controls.Slider sliderAlpha;
        private System.Windows.Forms.Panel pnlKlimaDGV;
        private DevComponents.DotNetBar.Controls.DataGridViewX dgvKlimaTemp;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn dataGridViewTextBoxColumn6;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn dataGridViewTextBoxColumn7;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.Panel pnlStrukturSchichtDetails;
        private AsDim.AsDimDataSetTableAdapters.TempprofilTableAdapter tempprofilTableAdapter;
        private AsDim.AsDimDataSetTableAdapters.BerechnungEModKonstantenTableAdapter berechnungEModKonstantenTableAdapter;
        private XandolphControls.TableLayoutPanelFlickerFree tlpOverviewMain;
        private DevComponents.DotNetBar.PanelEx pnlOverviewStruktur;
        private DevComponents.DotNetBar.PanelEx pnlOverviewKlima;
        private DevComponents.DotNetBar.PanelEx pnlOverviewVerkehr;
        private DevComponents.Editors.DoubleInput zuwachsrate_pDoubleInputOverview;
        private DevComponents.Editors.DoubleInput bemessungsperiode_nDoubleInputOverview;
        private DevComponents.DotNetBar.Controls.ComboBoxEx faktor_SComboBoxExOverview;
        private DevComponents.DotNetBar.Controls.ComboBoxEx faktor_VComboBoxExOverview;
        private DevComponents.Editors.IntegerInput iiOverviewJDTLV;
        private System.Windows.Forms.TableLayoutPanel tlpOverviewVerkehr;
        private System.Windows.Forms.PictureBox pbOverviewVerkehr;
        private System.Windows.Forms.PictureBox pbOverviewKlima;
        private XandolphControls.TableLayoutPanelFlickerFree tlpOverviewKlima;
        private DevComponents.DotNetBar.LabelX lblOverviewTempZone;
        private DevComponents.DotNetBar.LabelX lblOverviewTempOrt;
        private XandolphControls.TableLayoutPanelFlickerFree tlpOverviewStruktur;
        private System.Windows.Forms.PictureBox pbOverviewStruktur;
        private DevComponents.DotNetBar.ButtonX btnStartCalculation;
        private XandolphControls.XandolphDGV dgvOverviewSchichten;
        private DevComponents.DotNetBar.PanelEx pnlOverviewAnmerkung;
        private DevComponents.DotNetBar.Controls.TextBoxX anmerkungTextBoxX;
        private AsDim.AsDimDataSetTableAdapters.BerechnungFahrzeugTableAdapter berechnungFahrzeugTableAdapter;
        private AsDim.AsDimDataSetTableAdapters.BerechnungFahrzeugAchseTableAdapter berechnungFahrzeugAchseTableAdapter;
        private System.Windows.Forms.BindingSource berechnungFahrzeugBindingSource;
        protected System.Windows.Forms.ErrorProvider errorProvider;
        private DevComponents.DotNetBar.Validator.Highlighter highlighter;
        private AsDim.AsDimDataSetTableAdapters.FahrzeugGesamtgewichtTableAdapter fahrzeugGesamtgewichtTableAdapter;
        private System.Windows.Forms.TableLayoutPanel tlpVerkehrRight;
        private DevComponents.DotNetBar.LabelX lblAchsabstand;
        private DevComponents.DotNetBar.LabelX lblReifeninnendruck;
        private System.Windows.Forms.Panel pnlSumFahrzeugPercent;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX lblSumFahrzeugDGV;
        private XandolphControls.TableLayoutPanelFlickerFree tlpAnteilFahrzeuggruppen;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.Editors.DoubleInput diAnteilFahrzeuggruppe3Achser;
        private DevComponents.Editors.DoubleInput diAnteilFahrzeuggruppe2Achser;
        private DevComponents.Editors.DoubleInput diAnteilFahrzeuggruppe4PlusAchser;
        private DevComponents.DotNetBar.LabelX lblSumPercent;
        private System.Windows.Forms.TableLayoutPanel tlpAnteilFahrzeuggruppenOverview;
        private DevComponents.DotNetBar.LabelX lblSumPercentOverview;
        private DevComponents.Editors.DoubleInput diOverviewAnteilFahrzeuggruppe4PlusAchser;
        private DevComponents.Editors.DoubleInput diOverviewAnteilFahrzeuggruppe3Achser;
        private DevComponents.Editors.DoubleInput diOverviewAnteilFahrzeuggruppe2Achser;
        private DevComponents.DotNetBar.LabelX labelX47;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFahrzeuggruppe;
        private System.Windows.Forms.DataGridViewImageColumn colIcon;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFahrzeugklasse;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colHaeufigkeitgruppe;
        private DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn colVerkehrButton;
        private System.Windows.Forms.Panel pnlVerkehrSettingsTop;
        private DevComponents.DotNetBar.Controls.ComboBoxEx faktor_VComboBoxEx;
        private DevComponents.DotNetBar.SuperTooltip superTooltip;
        private DevComponents.DotNetBar.ButtonX btnSaveData;
        private XandolphControls.TableLayoutPanelFlickerFree tlpStrukturOuter;
        private DevComponents.DotNetBar.PanelEx pnlStrukturEStarInput;
        private System.Windows.Forms.Panel pnlStrukturMain;
        private System.Windows.Forms.TableLayoutPanel tlpStruktur;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboStrukturBitumenSorte;
        private DevComponents.DotNetBar.LabelX lblStrukturBitumenart;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboStrukturVertrauensniveau;
        private DevComponents.Editors.DoubleInput diStrukturSMin;
        private DevComponents.DotNetBar.LabelX lblStrukturVertrauensniveau;
        private DevComponents.DotNetBar.LabelX lblStrukturBitumenHeader1;
        private DevComponents.DotNetBar.LabelX lblStrukturSMin;
        private DevComponents.DotNetBar.LabelX lblStrukturBitumensorte;
        private DevComponents.DotNetBar.LabelX lblStrukturBitumenHeader2;
        private DevComponents.DotNetBar.PanelEx pnlStrukturEinstellungen;
        private DevComponents.DotNetBar.LabelX lblStrukturBitumenHeader6;
        private DevComponents.Editors.DoubleInput vFBDoubleInput;
        private DevComponents.Editors.DoubleInput vMADoubleInput;
        private DevComponents.DotNetBar.PanelEx pnlStrukturHMAHeader;
        private DevComponents.DotNetBar.LabelX lblStrukturHMAHeader;
        private DevComponents.DotNetBar.Controls.ComboBoxEx modus_HMAComboBoxEx;
        private DevComponents.DotNetBar.LabelX lblStrukturBitumenHeader5;
        private DevComponents.Editors.DoubleInput bindemittelgehaltDoubleInput;
        private DevComponents.Editors.DoubleInput hohlraumgehaltDoubleInput;
        private DevComponents.Editors.DoubleInput raumdichte_PKDoubleInput;
        private DevComponents.DotNetBar.LabelX lblStrukturBitumenHeader3;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboStrukturBitumenart;
        private DevComponents.Editors.DoubleInput rohdichte_bindemittelDoubleInput;
        private DevComponents.DotNetBar.LabelX lblStrukturBitumenHeader4;
        private DevComponents.DotNetBar.LabelX lblStrukturEpsilon6;
        private DevComponents.Editors.DoubleInput diStrukturEpsilon6;
        private XandolphControls.TableLayoutPanelFlickerFree tlpStrukturEStarInput;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX25;
        private DevComponents.DotNetBar.LabelX labelX26;
        private DevComponents.DotNetBar.LabelX lblStrukturEmodTemp1;
        private DevComponents.DotNetBar.LabelX lblStrukturEmodTemp2;
        private DevComponents.DotNetBar.LabelX lblStrukturEmodTemp3;
        private DevComponents.DotNetBar.LabelX lblStrukturEmodTemp4;
        private DevComponents.DotNetBar.LabelX lblStrukturEmodTemp5;
        private DevComponents.DotNetBar.LabelX lblStrukturEmodTemp6;
        private DevComponents.DotNetBar.LabelX lblStrukturEmodTemp7;
        private DevComponents.DotNetBar.LabelX lblStrukturEmodTemp8;
        private DevComponents.DotNetBar.LabelX lblStrukturEmodTemp9;
        private DevComponents.DotNetBar.LabelX lblStrukturEmodTemp10;
        private DevComponents.DotNetBar.LabelX lblStrukturEmodTemp11;
        private DevComponents.DotNetBar.LabelX lblStrukturEmodTemp12;
        private DevComponents.Editors.DoubleInput diStrukturEmod1;
        private DevComponents.Editors.DoubleInput diStrukturEmod2;
        private DevComponents.Editors.DoubleInput diStrukturEmod3;
        private DevComponents.Editors.DoubleInput diStrukturEmod4;
        private DevComponents.Editors.DoubleInput diStrukturEmod5;
        private DevComponents.Editors.DoubleInput diStrukturEmod6;
        private DevComponents.Editors.DoubleInput diStrukturEmod7;
        private DevComponents.Editors.DoubleInput diStrukturEmod8;
        private DevComponents.Editors.DoubleInput diStrukturEmod9;
        private DevComponents.Editors.DoubleInput diStrukturEmod10;
        private DevComponents.Editors.DoubleInput diStrukturEmod11;
        private DevComponents.Editors.DoubleInput diStrukturEmod12;
        private DevComponents.Editors.DoubleInput diStrukturZementstabilE;
        private XandolphControls.XandolphDGV dgvStrukturEModOverview;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboStrukturBemessungsstufe;
        private DevComponents.DotNetBar.LabelX lblStrukturBemessungsstufe;
        private DevComponents.DotNetBar.LabelX lblStrukturUKlasse2;
        private DevComponents.DotNetBar.LabelX lblStrukturZementstabilE;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboStrukturUKlasse2;
        private DevComponents.DotNetBar.LabelX lblStrukturUKlasse1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboStrukturUKlasse1;
        private System.Windows.Forms.DataGridViewTextBoxColumn bezeichnungDataGridViewTextBoxColumn;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colStrukturNu;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colSchichthoehe;
        private DevComponents.DotNetBar.Controls.DataGridViewDoubleInputColumn colSpringcompliance;
        private DevComponents.DotNetBar.PanelEx pnlStrukturEModOverviewHeader;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOverviewSchicht;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOverviewSchichtdicke;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOverviewBemessungsstufe;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOverviewBitumenart;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOverviewBitumenSorte;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOverviewSMin;

        private AsDim.Helpers.WaitDialog waitDialog;
        private long intID;
        private AsDimDataSet.BerechnungRow berechnungRow;
        private System.Collections.Generic.Dictionary<long, System.Collections.Generic.Dictionary<double, AsDimDataSet.TempprofilRow>> dictTempProfil;
        private DevComponents.DotNetBar.LabelX[] arrEModTempLabels;
        private DevComponents.Editors.DoubleInput[] arrEModTempDoubleInputs;
        private GMap.NET.WindowsForms.GMapRoute austriaOutline;
        private GMap.NET.WindowsForms.GMapOverlay mapOverlay;
        private System.Collections.Generic.Dictionary<long, System.Collections.Generic.List<GMap.NET.WindowsForms.GMapPolygon>> dictKlimaMapPolys;
        private System.Drawing.Font fontKlimaLegendSelected;
        private System.Drawing.Font fontKlimaLegend;
        private GMap.NET.WindowsForms.Markers.GMarkerGoogle markerTempzonePos;
        private bool bCallEventHandler;
        private AsDimDataSet.BerechnungSchichtDataTable dtOriginalBerechnungSchicht;
        private AsDimDataSet.BerechnungFahrzeugDataTable dtOriginalBerechnungFahrzeug;
        private AsDimDataSet.BerechnungFahrzeugAchseDataTable dtOriginalBerechnungFahrzeugAchse;
        private AsDimDataSet.BerechnungDataTable dtOriginalBerechnung;
        private System.Drawing.Font fontDGVBold;
        private System.Windows.Forms.BindingSource bemessungsStufeBindingSource;
        private System.Windows.Forms.BindingSource hmaModusBindingSource;
        private AsDimDataSet.KonstantenRow constants;
        private string[] arrSchichtBezeichnungen;
        private string[] arrSchichtBezeichnungenZementStabilisiert;
        private System.Collections.Generic.List<AsDimDataSet.BerechnungSchichtRow> schichtRows;
        private long tempZoneSearchID;
        private bool bCopyRow;
        private DevComponents.DotNetBar.SuperTooltipInfo stiComboVerkehrBemessungstufe;
        private bool bShowClosingWarning;
    }
}

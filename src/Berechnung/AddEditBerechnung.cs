/*
 * Builds the dialog for adding or editing a Berechnung. The constructor first creates the designer
 * controls, then applies branding and stores the record id and copy flag. It points every table
 * adapter at the application database and finally hides or restricts inputs according to the
 * current version mode. The twelve E-modulus temperature labels and inputs are gathered into two
 * parallel arrays, so one index reaches a matching pair. CreateParams adds a composited window
 * style to reduce flicker. All setup steps after InitializeComponent rely on the controls it
 * creates.
 */
using System;
using System.Windows.Forms;
using DevComponents.Editors;
using System.Drawing;

namespace AsDim.Berechnung
{
    partial class AddEditBerechnung
    {
        /// <summary>
        /// CreateParams should be overridden for flicker free UI
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // WS_EX_COMPOSITED makes Windows paint the form and all its child controls
                // bottom-to-top with double buffering, which suppresses flicker when many controls
                // redraw at once.
                cp.ExStyle |= 0x02000000;   // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public AddEditBerechnung(long id, bool copyRow)
        {
            // Must run first, because every control, grid and table adapter referenced below is
            // created here and would be null before this call.
            InitializeComponent();
            this.BorderColors = new DevComponents.DotNetBar.Metro.BorderColors[] { new DevComponents.DotNetBar.Metro.BorderColors(Utils.colFormBorder) };	    
            this.Icon = Utils.GetSoftwareIcon();
            this.Text = Utils.SoftwareName + " - Berechnung durchführen";

            // Um das DataGridView besser anzeigen zu können
            this.dgvFahrzeug.HighlightSelectedColumnHeaders = true;
            this.dgvSchicht.HighlightSelectedColumnHeaders = true;
            this.dgvSchicht.DisableFocusCues = true;

            // The id and the copy flag are only stored here, for use by the form after
            // construction.
            this.intID = id;
            this.bCopyRow = copyRow;

            this.SetupTableAdapters();
            this.SetupGUIForValidation();

            // Array gleich mit den Eingabeboxen füllen, einfacheres handling...
            arrEModTempLabels[0] = lblStrukturEmodTemp1;
            // Index k holds label number k+1 and matches index k in arrEModTempDoubleInputs, so
            // code can walk both arrays together over the twelve temperature entries.
            arrEModTempLabels[1] = lblStrukturEmodTemp2;
            arrEModTempLabels[2] = lblStrukturEmodTemp3;
            arrEModTempLabels[3] = lblStrukturEmodTemp4;
            arrEModTempLabels[4] = lblStrukturEmodTemp5;
            arrEModTempLabels[5] = lblStrukturEmodTemp6;
            arrEModTempLabels[6] = lblStrukturEmodTemp7;
            arrEModTempLabels[7] = lblStrukturEmodTemp8;
            arrEModTempLabels[8] = lblStrukturEmodTemp9;
            arrEModTempLabels[9] = lblStrukturEmodTemp10;
            arrEModTempLabels[10] = lblStrukturEmodTemp11;
            arrEModTempLabels[11] = lblStrukturEmodTemp12;

            arrEModTempDoubleInputs[0] = diStrukturEmod1;
            arrEModTempDoubleInputs[1] = diStrukturEmod2;
            arrEModTempDoubleInputs[2] = diStrukturEmod3;
            arrEModTempDoubleInputs[3] = diStrukturEmod4;
            arrEModTempDoubleInputs[4] = diStrukturEmod5;
            arrEModTempDoubleInputs[5] = diStrukturEmod6;
            arrEModTempDoubleInputs[6] = diStrukturEmod7;
            arrEModTempDoubleInputs[7] = diStrukturEmod8;
            arrEModTempDoubleInputs[8] = diStrukturEmod9;
            arrEModTempDoubleInputs[9] = diStrukturEmod10;
            arrEModTempDoubleInputs[10] = diStrukturEmod11;
            arrEModTempDoubleInputs[11] = diStrukturEmod12;

            // The bold variant of the vehicle grid font is created once here and kept in a field
            // instead of being rebuilt on each use.
            this.fontDGVBold = new Font(this.dgvFahrzeug.Font, FontStyle.Bold);            
            // Layer selections made in the structure control are routed to
            // oberbauSchichten_LayerSelected.
            this.oberbauSchichtControl.LayerSelected += new AsDim.Controls.LayerSelectedEventHandler(this.oberbauSchichten_LayerSelected);

            // Die erste Baustufe wird immer hinzuefügt
            for (int i = 0; i < 5; i++)
                this.oberbauSchichtControl.LstSchichtDicke.Add(0);

            // Runs after the controls exist and the five initial layer thicknesses have been
            // added, so it only changes visibility, filters and texts on a fully built form.
            this.SetupGUIForModus();

            // Damit dieses Tooltip nur einmal aufgerufen wird (hat einen Fehler bei MessageBox-Aufruf)
            this.stiComboVerkehrBemessungstufe = new DevComponents.DotNetBar.SuperTooltipInfo("Bemessungsstufe Verkehr", null, null, null, null, DevComponents.DotNetBar.eTooltipColor.Lime);
            // The tooltip info object is built a single time and attached to the design-level
            // combo box rather than being recreated later.
            this.superTooltip.SetSuperTooltip(this.comboVerkehrBemessungsstufe, this.stiComboVerkehrBemessungstufe);
        }

        /// <summary>
        /// Setup der GUI je nach Versionsmodus
        /// </summary>
        private void SetupGUIForModus()
        {
            switch (Utils.CurrentVersionMode)
            {
                // Advanced mode keeps the designer layout unchanged.
                case AsDimVersionMode.Advanced:
                    break;
                case AsDimVersionMode.Basic:
                    this.lblAchsabstand.Visible = false;
                    this.lblReifeninnendruck.Visible = false;
                    this.comboVerkehrAchsabstand.Visible = false;
                    this.diVerkehrReifeninnendruck.Visible = false;

                    // Filter setzen
                    this.bemessungsstufeVerkehrBindingSource.Filter = "ID_bemessungsstufe_verkehr <= 2";

                    this.sliderAlpha.Visible = false;

                    this.colSpringcompliance.Visible = false;

                    // The confidence-level combo is disabled, switched to Simple style and then
                    // hidden together with its label, so the user cannot change its value.
                    this.comboStrukturVertrauensniveau.Enabled = false;
                    this.comboStrukturVertrauensniveau.DropDownStyle = ComboBoxStyle.Simple;
                    this.lblStrukturVertrauensniveau.Visible = false;
                    this.comboStrukturVertrauensniveau.Visible = false;

                    // In Basic mode the design-level label is reused and reads "Eingabemodus:".
                    this.lblStrukturBemessungsstufe.Text = "Eingabemodus:";

                    this.colOverviewBitumenSorte.Visible = false;

                    this.colStrukturNu.Visible = false;

                    break;
                // Any other mode leaves the form exactly as the designer built it.
                default:
                    break;
            }
        }

        /// <summary>
        /// Setup der TableAdapters
        /// </summary>
        private void SetupTableAdapters()
        {
            // Every adapter gets the same Utils.AsDimConnString, replacing the designer's
            // connection string so all queries through them target one database; an adapter added
            // to the form later needs its own line here as well.
            this.fahrzeugTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.konstantenTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.fahrzeugAchseTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.fahrzeugGesamtgewichtTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.tempzoneTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.tempzonePolygonPointTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.tempzonePolygonTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.berechnungTemperaturTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.tempzoneOrtTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.bemessungsstufeVerkehrTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.tempprofilTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.berechnungTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.berechnungSchichtTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.bitumenTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.berechnungEModKonstantenTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.berechnungFahrzeugTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
            this.berechnungFahrzeugAchseTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;
        }
    }
}

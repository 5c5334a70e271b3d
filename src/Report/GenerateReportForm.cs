/*
 * Builds a PDF design report for a single calculation row, using MigraDoc and PdfSharp, from
 * project details the user edits in a small dialog. On load, the dialog fills the Projektdaten
 * table and creates an empty row if none exists, so the five bound inputs always have a row to
 * edit. When the user confirms and picks a file name, btnOK_Click lays out page one (project data,
 * traffic figures, a rendered picture of the layer structure and the result check) and page two
 * (input values, vehicle groups, layers, volumetric data). An optional note page follows, and then
 * a diagonal watermark is drawn on every page before saving. Any close commits the bound edits
 * back to the database through the table adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AsDim.Report
{
    using MigraDoc = MigraDocCore;
    using PdfSharp = PdfSharpCore;
    using ImageSource = MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource;

    /// <summary>
    /// Dialog holding the edited project data and the calculation row it reports on; it derives
    /// from AddEditBaseForm, which supplies the OK/Cancel buttons, the save dialog, the error
    /// provider and the data set ds used here.
    /// </summary>
    public class GenerateReportForm : AddEditBaseForm
    {
        /// <summary>
        /// Container that owns the binding source so Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpProject;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.TextBoxX tbProjekt;
        private DevComponents.DotNetBar.Controls.TextBoxX tbProjektNummer;
        private DevComponents.DotNetBar.Controls.TextBoxX tbSachbearbeiter;
        private DevComponents.DotNetBar.Controls.TextBoxX tbAuftraggeber;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dti;
        private DevComponents.DotNetBar.Controls.TextBoxX tbAnmerkung;
        private DevComponents.DotNetBar.LabelX labelX6;
        /// <summary>
        /// Binds all five inputs (project name, number, clerk, client, date and note) to the
        /// current row of ds.Projektdaten; FormClosed ends its edit so typed text reaches the row
        /// before the update.
        /// </summary>
        private System.Windows.Forms.BindingSource projektdatenBindingSource;
        private AsDim.AsDimDataSetTableAdapters.ProjektdatenTableAdapter projektdatenTableAdapter;

        /// <summary>
        /// Calculation whose layers, vehicles, traffic and result values fill the report; it is
        /// read here, never written.
        /// </summary>
        private AsDimDataSet.BerechnungRow berechnungRow;
        /// <summary>
        /// Layer-structure control owned by the caller; btnOK_Click changes its size, fonts and
        /// colours to draw a large bitmap, then puts them back and relabels it.
        /// </summary>
        private AsDim.Controls.OberbauSchichten oberbau;

        /// <summary>
        /// Light blue header shading and dark blue header text, shared by every table so all
        /// section headers look the same.
        /// </summary>
        private MigraDoc.DocumentObjectModel.Color colBlueBack = new MigraDoc.DocumentObjectModel.Color(219, 229, 241);
        private MigraDoc.DocumentObjectModel.Color colBlueText = new MigraDoc.DocumentObjectModel.Color(23, 54, 93);

        /// <summary>
        /// Releases the component container only on an explicit dispose, not from a finalizer, and
        /// then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a two-column, seven-row grid with a title row, five label/input rows and a note
        /// row, and binds each input to a Projektdaten column. The date input has AllowEmptyState
        /// off, so dti.Value stays a real date for the report, and the note box accepts up to 5000
        /// characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpProject = new System.Windows.Forms.TableLayoutPanel();
            this.tbAnmerkung = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.projektdatenBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.tbProjekt = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbProjektNummer = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbSachbearbeiter = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbAuftraggeber = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.dti = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.projektdatenTableAdapter = new AsDim.AsDimDataSetTableAdapters.ProjektdatenTableAdapter();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.tlpProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projektdatenBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dti)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(322, 245);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(210, 245);
            // 
            // tlpProject
            // 
            this.tlpProject.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpProject.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tlpProject.ColumnCount = 2;
            this.tlpProject.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpProject.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpProject.Controls.Add(this.tbAnmerkung, 1, 6);
            this.tlpProject.Controls.Add(this.panelEx1, 0, 0);
            this.tlpProject.Controls.Add(this.labelX1, 0, 1);
            this.tlpProject.Controls.Add(this.labelX2, 0, 2);
            this.tlpProject.Controls.Add(this.labelX3, 0, 3);
            this.tlpProject.Controls.Add(this.labelX4, 0, 4);
            this.tlpProject.Controls.Add(this.labelX5, 0, 5);
            this.tlpProject.Controls.Add(this.tbProjekt, 1, 1);
            this.tlpProject.Controls.Add(this.tbProjektNummer, 1, 2);
            this.tlpProject.Controls.Add(this.tbSachbearbeiter, 1, 3);
            this.tlpProject.Controls.Add(this.tbAuftraggeber, 1, 4);
            this.tlpProject.Controls.Add(this.dti, 1, 5);
            this.tlpProject.Controls.Add(this.labelX6, 0, 6);
            this.tlpProject.ForeColor = System.Drawing.Color.Black;
            this.tlpProject.Location = new System.Drawing.Point(12, 12);
            this.tlpProject.Name = "tlpProject";
            this.tlpProject.RowCount = 7;
            this.tlpProject.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpProject.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpProject.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpProject.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpProject.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpProject.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpProject.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpProject.Size = new System.Drawing.Size(582, 227);
            this.tlpProject.TabIndex = 1;
            // 
            // tbAnmerkung
            // 
            this.tbAnmerkung.BackColor = System.Drawing.Color.White;
            this.tbAnmerkung.Border.Class = "TextBoxBorder";
            this.tbAnmerkung.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbAnmerkung.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projektdatenBindingSource, "Anmerkung", true));
            this.tbAnmerkung.DisabledBackColor = System.Drawing.Color.White;
            this.tbAnmerkung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbAnmerkung.ForeColor = System.Drawing.Color.Black;
            this.tbAnmerkung.Location = new System.Drawing.Point(88, 160);
            this.tbAnmerkung.MaxLength = 5000;
            this.tbAnmerkung.Multiline = true;
            this.tbAnmerkung.Name = "tbAnmerkung";
            this.tbAnmerkung.PreventEnterBeep = true;
            this.tbAnmerkung.Size = new System.Drawing.Size(490, 63);
            this.tbAnmerkung.TabIndex = 4;
            // 
            // projektdatenBindingSource
            // 
            this.projektdatenBindingSource.DataMember = "Projektdaten";
            this.projektdatenBindingSource.DataSource = this.ds;
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.tlpProject.SetColumnSpan(this.panelEx1, 2);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelEx1.Location = new System.Drawing.Point(1, 1);
            this.panelEx1.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(580, 20);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(222)))));
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            this.panelEx1.Text = "Projektdaten";
            // 
            // labelX1
            // 
            this.labelX1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelX1.AutoSize = true;
            this.labelX1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(4, 27);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(37, 15);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "Projekt";
            // 
            // labelX2
            // 
            this.labelX2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelX2.AutoSize = true;
            this.labelX2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.ForeColor = System.Drawing.Color.Black;
            this.labelX2.Location = new System.Drawing.Point(4, 54);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(77, 15);
            this.labelX2.TabIndex = 1;
            this.labelX2.Text = "Projektnummer";
            // 
            // labelX3
            // 
            this.labelX3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelX3.AutoSize = true;
            this.labelX3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.ForeColor = System.Drawing.Color.Black;
            this.labelX3.Location = new System.Drawing.Point(4, 81);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(77, 15);
            this.labelX3.TabIndex = 1;
            this.labelX3.Text = "Sachbearbeiter";
            // 
            // labelX4
            // 
            this.labelX4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelX4.AutoSize = true;
            this.labelX4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.ForeColor = System.Drawing.Color.Black;
            this.labelX4.Location = new System.Drawing.Point(4, 108);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(66, 15);
            this.labelX4.TabIndex = 1;
            this.labelX4.Text = "Auftraggeber";
            // 
            // labelX5
            // 
            this.labelX5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelX5.AutoSize = true;
            this.labelX5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.ForeColor = System.Drawing.Color.Black;
            this.labelX5.Location = new System.Drawing.Point(4, 135);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(35, 15);
            this.labelX5.TabIndex = 1;
            this.labelX5.Text = "Datum";
            // 
            // tbProjekt
            // 
            this.tbProjekt.BackColor = System.Drawing.Color.White;
            this.tbProjekt.Border.Class = "TextBoxBorder";
            this.tbProjekt.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbProjekt.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projektdatenBindingSource, "Projektname", true));
            this.tbProjekt.DisabledBackColor = System.Drawing.Color.White;
            this.tbProjekt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbProjekt.ForeColor = System.Drawing.Color.Black;
            this.tbProjekt.Location = new System.Drawing.Point(88, 25);
            this.tbProjekt.Name = "tbProjekt";
            this.tbProjekt.PreventEnterBeep = true;
            this.tbProjekt.Size = new System.Drawing.Size(490, 20);
            this.tbProjekt.TabIndex = 2;
            // 
            // tbProjektNummer
            // 
            this.tbProjektNummer.BackColor = System.Drawing.Color.White;
            this.tbProjektNummer.Border.Class = "TextBoxBorder";
            this.tbProjektNummer.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbProjektNummer.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projektdatenBindingSource, "Projektnummer", true));
            this.tbProjektNummer.DisabledBackColor = System.Drawing.Color.White;
            this.tbProjektNummer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbProjektNummer.ForeColor = System.Drawing.Color.Black;
            this.tbProjektNummer.Location = new System.Drawing.Point(88, 52);
            this.tbProjektNummer.Name = "tbProjektNummer";
            this.tbProjektNummer.PreventEnterBeep = true;
            this.tbProjektNummer.Size = new System.Drawing.Size(490, 20);
            this.tbProjektNummer.TabIndex = 2;
            // 
            // tbSachbearbeiter
            // 
            this.tbSachbearbeiter.BackColor = System.Drawing.Color.White;
            this.tbSachbearbeiter.Border.Class = "TextBoxBorder";
            this.tbSachbearbeiter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbSachbearbeiter.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projektdatenBindingSource, "Sachbearbeiter", true));
            this.tbSachbearbeiter.DisabledBackColor = System.Drawing.Color.White;
            this.tbSachbearbeiter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbSachbearbeiter.ForeColor = System.Drawing.Color.Black;
            this.tbSachbearbeiter.Location = new System.Drawing.Point(88, 79);
            this.tbSachbearbeiter.Name = "tbSachbearbeiter";
            this.tbSachbearbeiter.PreventEnterBeep = true;
            this.tbSachbearbeiter.Size = new System.Drawing.Size(490, 20);
            this.tbSachbearbeiter.TabIndex = 2;
            // 
            // tbAuftraggeber
            // 
            this.tbAuftraggeber.BackColor = System.Drawing.Color.White;
            this.tbAuftraggeber.Border.Class = "TextBoxBorder";
            this.tbAuftraggeber.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.tbAuftraggeber.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projektdatenBindingSource, "Auftraggeber", true));
            this.tbAuftraggeber.DisabledBackColor = System.Drawing.Color.White;
            this.tbAuftraggeber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbAuftraggeber.ForeColor = System.Drawing.Color.Black;
            this.tbAuftraggeber.Location = new System.Drawing.Point(88, 106);
            this.tbAuftraggeber.Name = "tbAuftraggeber";
            this.tbAuftraggeber.PreventEnterBeep = true;
            this.tbAuftraggeber.Size = new System.Drawing.Size(490, 20);
            this.tbAuftraggeber.TabIndex = 2;
            // 
            // dti
            // 
            this.dti.AllowEmptyState = false;
            this.dti.BackColor = System.Drawing.Color.White;
            this.dti.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dti.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dti.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dti.ButtonDropDown.Visible = true;
            this.dti.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", this.projektdatenBindingSource, "Datum", true));
            this.dti.ForeColor = System.Drawing.Color.Black;
            this.dti.IsPopupCalendarOpen = false;
            this.dti.Location = new System.Drawing.Point(88, 133);
            this.dti.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dti.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dti.MonthCalendar.ClearButtonVisible = true;
            this.dti.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dti.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dti.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dti.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dti.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dti.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dti.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dti.MonthCalendar.DisplayMonth = new System.DateTime(2017, 4, 1, 0, 0, 0, 0);
            this.dti.MonthCalendar.FirstDayOfWeek = System.DayOfWeek.Monday;
            this.dti.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dti.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dti.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dti.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dti.MonthCalendar.TodayButtonVisible = true;
            this.dti.Name = "dti";
            this.dti.Size = new System.Drawing.Size(85, 20);
            this.dti.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dti.TabIndex = 3;
            // 
            // labelX6
            // 
            this.labelX6.AutoSize = true;
            this.labelX6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.ForeColor = System.Drawing.Color.Black;
            this.labelX6.Location = new System.Drawing.Point(4, 160);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(59, 15);
            this.labelX6.TabIndex = 1;
            this.labelX6.Text = "Anmerkung";
            // 
            // projektdatenTableAdapter
            // 
            this.projektdatenTableAdapter.ClearBeforeFill = true;
            // 
            // GenerateReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(606, 280);
            this.Controls.Add(this.tlpProject);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GenerateReportForm";
            this.Text = "GenerateReportForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GenerateReportForm_FormClosed);
            this.Load += new System.EventHandler(this.GenerateReportForm_Load);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.tlpProject, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.tlpProject.ResumeLayout(false);
            this.tlpProject.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.projektdatenBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dti)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Takes the calculation to report on and the caller's layer control; nothing is loaded
        /// here, since the database read waits for the Load event.
        /// </summary>
        public GenerateReportForm(AsDimDataSet.BerechnungRow br, AsDim.Controls.OberbauSchichten ob)
        {
            InitializeComponent();

            // The window title is set after InitializeComponent, so it replaces the designer's
            // placeholder text.
            this.Text = Utils.SoftwareName + " - Bericht erstellen";
            berechnungRow = br;
            oberbau = ob;
        }

        /// <summary>
        /// Builds, renders, watermarks and saves the whole report in one pass; cancelling the file
        /// dialog leaves the form open and changes nothing, including the layer control.
        /// </summary>
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            // Angaben-PDF in Bericht-Ordner speichern
            saveFileDialog.Title = "Bitte Dateinamen für PDF angeben:";
            saveFileDialog.Filter = "PDF-Dateien (*.pdf)|*.pdf";

            // Everything below runs only after a file name is chosen. Just before the document is
            // created, the static ImageSourceImpl is set; it must be in place before any
            // ImageSource.FromBinary call, and because it is static it holds for every later
            // report in the process.
            if (saveFileDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // Neues Dokument erstellen
                ImageSource.ImageSourceImpl = new PdfSharp.Utils.ImageSharpImageSource<SixLabors.ImageSharp.PixelFormats.Rgba32>();
                var doc = new MigraDoc.DocumentObjectModel.Document();

                // Standardstil ändern
                var style = doc.Styles["Normal"];
                // Changing the built-in Normal style sets Arial 10 pt as the base that every
                // paragraph and table inherits unless it overrides the font.
                style.Font.Name = "Arial";
                style.Font.Size = 10;

                // Section erstellen 
                var sec = doc.AddSection();
                // A4 is 210 mm wide; minus 25 mm left and 15 mm right margin this leaves 170 mm of
                // text width, which is why the full-width tables below add up to 170 mm.
                sec.PageSetup.PageFormat = MigraDoc.DocumentObjectModel.PageFormat.A4;
                sec.PageSetup.TopMargin = MigraDoc.DocumentObjectModel.Unit.FromCentimeter(1);
                sec.PageSetup.BottomMargin = MigraDoc.DocumentObjectModel.Unit.FromCentimeter(1);
                sec.PageSetup.RightMargin = MigraDoc.DocumentObjectModel.Unit.FromCentimeter(1.5);
                sec.PageSetup.LeftMargin = MigraDoc.DocumentObjectModel.Unit.FromCentimeter(2.5);

                // Footer mit Datum und Pagina-Nummer erstellen
                var footerParagraph = new MigraDoc.DocumentObjectModel.Paragraph();
                footerParagraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                
                var fotTxt = new MigraDoc.DocumentObjectModel.FormattedText();
                fotTxt.Font.Name = "Arial";
                fotTxt.Font.Size = 8;
                // The g format gives the short date plus short time of the current culture at the
                // moment of rendering.
                fotTxt.AddText(String.Format("Erstellungsdatum: {0:g}", DateTime.Now));
                fotTxt.AddLineBreak();
                // Reports the program version and the name of the current guideline data row, so a
                // printed report can be matched to the data it was computed with.
                fotTxt.AddText(String.Format("{0} - Version: {1} - basierend auf {2}", Utils.SoftwareName, 
                    Utils.GetVersion(Utils.VERSION_PARTS.ALL), Utils.CurrentRVSVersionDataRow.Name));
                fotTxt.AddLineBreak();
                fotTxt.AddText("Alle Angaben ohne Gewähr (vgl.AGB auf ");
                var hyperlink = fotTxt.AddHyperlink("http://www.renbedor.example", MigraDoc.DocumentObjectModel.HyperlinkType.Url);
                hyperlink.AddFormattedText("www.renbedor.example", MigraDoc.DocumentObjectModel.TextFormat.Underline);
                fotTxt.AddText(")!");
                fotTxt.AddLineBreak();
                fotTxt.AddText(String.Format("Lizenznehmer: {0}", Utils.PDFLizenznehmer));
                fotTxt.AddLineBreak();
                footerParagraph.Add(fotTxt);
                footerParagraph.AddLineBreak();
                footerParagraph.AddText("Seite ");
                // Page and page-count fields are filled in by the renderer, so the footer reads,
                // for example, "Seite 2/3" on the second of three pages.
                footerParagraph.AddPageField();
                footerParagraph.AddText("/");
                footerParagraph.AddNumPagesField();

                // Only the primary footer is set, and it repeats on every page of this single
                // section, including the pages after the page breaks.
                sec.Footers.Primary.Add(footerParagraph);

                #region Tabelle für Projektdaten

                // The project table is added directly to the section; the traffic table below
                // follows it with no spacer paragraph between them.
                MigraDoc.DocumentObjectModel.Tables.Table table = GetProjektdatenTable();
                sec.Add(table);

                #endregion

                #region Sonstige Angaben

                // A two-by-two grid with two 85 mm columns (170 mm together) for the traffic
                // volume and the design period.
                table = GetStandardTable(2, 2, bordersVisible : true);
                table.Columns[0].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(85);
                table.Columns[1].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(85);

                table[0, 0].AddParagraph("JDTLV");
                table[0, 1].AddParagraph(berechnungRow.JDTLV.ToString() + " Kfz/24h");
                table[1, 0].AddParagraph("Bemessungsperiode");
                table[1, 1].AddParagraph(berechnungRow.Bemessungsperiode.ToString() + " Jahre");

                // First draws a full box around the whole 2×2 grid, then removes the top line of
                // row 0, so the only line between this table and the project table above is that
                // table's bottom border.
                table.SetEdge(0, 0, 2, 2, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                table.SetEdge(0, 0, 2, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Top, MigraDoc.DocumentObjectModel.BorderStyle.None, 0);

                sec.Add(table);

                #endregion

                // Vertical Padding
                AddEmptyParagraph(sec, 7);

                #region Struktur
                
                // Table for Struktur
                table = GetStandardTable(1, 2, bordersVisible : true);
                // A one-column, two-row table: a title row and a 100 mm high row that holds the
                // rendered layer picture.
                table.Columns[0].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(170);
                table.Rows[0].Shading.Color = colBlueBack;
                table.Rows[0].Format.Font.Color = colBlueText;
                table.Rows[0].Format.Font.Bold = true;
                table.Rows[0].Format.Font.Size = MigraDoc.DocumentObjectModel.Unit.FromPoint(11);
                table.Rows[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                // The row is 100 mm high and the picture below is 95 mm high, which leaves room
                // for the cell's padding.
                table.Rows[1].Height = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(100);

                table[0, 0].AddParagraph("Übersicht Struktur");
                table[1, 0].Shading.Color = MigraDoc.DocumentObjectModel.Colors.White;
                table[1, 0].Borders.DistanceFromTop = 0;
                table[1, 0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                table[1, 0].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                // The control's font, planum font, back colour and padding are saved so they can
                // be put back after drawing with the larger report styles.
                var buLayerFont = oberbau.Font;
                var buFontUnterbauPlanum = oberbau.FontUnterbauPlanum;
                var buBackColor = oberbau.BackColor;
                var buPadding = oberbau.Padding;
                // The description list is rebuilt from the layer rows in Schichtnummer order, so
                // the text drawn into the bitmap follows the layer order of the calculation.
                oberbau.LstSchichtBeschreibung.Clear();
                var orderedBerechnungSchichtRows = berechnungRow.GetBerechnungSchichtRows().OrderBy(x => x.Schichtnummer);
                foreach(var bsRow in orderedBerechnungSchichtRows)
                {
                    // Layer 4 of a cement-stabilised structure is passed as cement-stabilised,
                    // which makes GetSchichtBeschreibung return its bare name without the bitumen
                    // prefix or extra values.
                    oberbau.LstSchichtBeschreibung.Add(GetSchichtBeschreibung(bsRow, bsRow.Schichtnummer == 4 && berechnungRow.Zementstabilisiert));
                }
                // These fonts are created only for the drawing and are disposed in the restore
                // block below.
                oberbau.FontUnterbauPlanum = new System.Drawing.Font("Arial", 17);
                oberbau.Font = new System.Drawing.Font("Arial", 15);
                oberbau.BackColor = System.Drawing.Color.White;
                // The very wide right padding keeps the drawn layers in the left part of the
                // 1200-pixel-wide bitmap, so the description text has room on the right.
                oberbau.Padding = new System.Windows.Forms.Padding(90, 10, 900, 40);
                oberbau.BorderStyle = System.Windows.Forms.BorderStyle.None;
                oberbau.Dock = System.Windows.Forms.DockStyle.None;
                // A fixed 1200×780 pixel size makes the bitmap independent of the control's
                // on-screen size; Dock is cleared first so these values are not overridden by the
                // parent layout.
                oberbau.Width = 1200;
                oberbau.Height = 780;
                
                var converter = new System.Drawing.ImageConverter();
                byte[] array = null;
                // The bitmap is disposed when the block ends, but the PDF image keeps the byte
                // array from the conversion, so the picture stays available to the renderer.
                using (var bmp = new System.Drawing.Bitmap(oberbau.Width, oberbau.Height))
                {
                    // Renders the control with the temporary report styles into the whole bitmap.
                    oberbau.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height));
                    array = (byte[])converter.ConvertTo(bmp, typeof(byte[]));
                    // The image gets its bytes from the array through the lambda, and its name is
                    // the Base64 text of the same bytes.
                    var image = new MigraDoc.DocumentObjectModel.Shapes.Image { Source = ImageSource.FromBinary(GetMigraDocFilenameFromByteArray(array), () => array) };
                    image.LockAspectRatio = true;
                    // With the aspect ratio locked, 95 mm of height gives a width of about 95 ×
                    // 1200 / 780 ≈ 146 mm, which fits inside the 170 mm column.
                    image.Height = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(95);
                    table[1, 0].AddParagraph().Add(image);
                }
                // This restores the styles saved above and disposes the report fonts. The
                // description list keeps the report text until Utils.SetOberbauSchichtBezeichnung
                // runs below.
                oberbau.FontUnterbauPlanum.Dispose();
                oberbau.FontUnterbauPlanum = buFontUnterbauPlanum;
                // The report font is captured before the old font is put back, so the control no
                // longer refers to it when it is disposed.
                var reportFont = oberbau.Font;
                oberbau.Font = buLayerFont;
                reportFont.Dispose();
                oberbau.BackColor = buBackColor;
                oberbau.Padding = buPadding;
                // Border and dock are set to fixed values, not saved ones; if the control's normal
                // border or docking is changed elsewhere, these two lines must be changed with it.
                oberbau.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                oberbau.Dock = System.Windows.Forms.DockStyle.Fill;
                // Simulate FormLoad:
                Utils.SetOberbauSchichtBezeichnung(oberbau, berechnungRow);

                // Boxes the title cell and then the whole two-row table, which gives a line under
                // the title and an outer frame.
                table.SetEdge(0, 0, 1, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                table.SetEdge(0, 0, 1, 2, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));

                sec.Add(table);

                #endregion

                // Vertical Padding
                AddEmptyParagraph(sec, 7);

                #region Ergebnis

                // The result table has 4 columns (30 + 30 + 55 + 55 = 170 mm) and 5 rows: title,
                // two header rows, values and a row for the status picture.
                table = GetStandardTable(4, 5, bordersVisible : true);
                table.Columns[0].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(30);
                table.Columns[1].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(30);
                table.Columns[2].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(55);
                table.Columns[3].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(55);

                // The title spans all four columns, and "Lastwechsel N" spans the first two. The
                // two right-hand headers merge down over rows 1 and 2 beside the
                // "Erwartet"/"Zulässig" subheaders, and the picture row spans all four columns.
                table[0, 0].MergeRight = 3;
                table[0, 0].Shading.Color = colBlueBack;
                table[1, 0].MergeRight = 1;
                table[4, 0].MergeRight = 3;
                table[1, 2].MergeDown = 1;
                table[1, 3].MergeDown = 1;

                // An exact height of 22 mm keeps row 4 fixed around the 20 mm status picture.
                table.Rows[4].HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;
                table.Rows[4].Height = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(22);
                table.Rows[4].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                table.Rows[1].Shading.Color = colBlueBack;
                table.Rows[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                table.Rows[1].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                table.Rows[1].Format.Font.Color = colBlueText;
                table.Rows[2].Shading.Color = colBlueBack;
                table.Rows[2].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                table.Rows[2].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                table.Rows[2].Format.Font.Color = colBlueText;
                table.Rows[3].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

                var paragraph = table[0, 0].AddParagraph("Ergebnisse");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Font.Bold = true;
                paragraph.Format.Font.Size = MigraDoc.DocumentObjectModel.Unit.FromPoint(11);
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

                // Header
                table[1, 0].AddParagraph("Lastwechsel N");
                table[1, 2].AddParagraph("Bemessungsnachweis");
                table[1, 3].AddParagraph("Technische Lebensdauer");
                table[2, 0].AddParagraph("Erwartet");
                table[2, 1].AddParagraph("Zulässig");

                // Werte
                table[3, 0].AddParagraph(berechnungRow.N_erwartet.ToString("N0"));
                // N0 formats whole numbers with the culture's group separators and no decimals.
                table[3, 1].AddParagraph(berechnungRow.N_zulaessig.ToString("N0"));
                // The check value is shown with two decimals and in bold; its colour is set by the
                // threshold below.
                paragraph = table[3, 2].AddParagraph(berechnungRow.Bemessungsnachweis.ToString("F2"));
                paragraph.Format.Font.Bold = true;

                System.Drawing.Bitmap smallImage = null;
                // A value of 1 or less counts as passed and gives green text and the OK picture;
                // for example 0.85 is green, while 1.02 is red with the fail picture.
                if(berechnungRow.Bemessungsnachweis <= 1)
                {
                    paragraph.Format.Font.Color = MigraDoc.DocumentObjectModel.Colors.Green;
                    smallImage = AsDim.Properties.Resources.OK_128;
                }
                else
                {
                    paragraph.Format.Font.Color = MigraDoc.DocumentObjectModel.Colors.Red;
                    smallImage = AsDim.Properties.Resources.Fail_128;
                }

                table[3, 3].AddParagraph(berechnungRow.TechnischeLebensdauer.ToString("F2") + " Jahre");

                // The converter object from the layer picture is reused; array now holds the
                // status icon bytes, and the image gets its own lambda over this new array.
                array = (byte[])converter.ConvertTo(smallImage, typeof(byte[]));
                var image2 = new MigraDoc.DocumentObjectModel.Shapes.Image { Source = ImageSource.FromBinary(GetMigraDocFilenameFromByteArray(array), () => array) };
                image2.LockAspectRatio = true;
                image2.Height = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(20);
                paragraph = table[4, 0].AddParagraph();
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                paragraph.Add(image2);

                // SetEdge(spalte, zeile, span spalte, span zeile, ...)
                table.SetEdge(0, 0, 4, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                // Boxes the title row, the whole table and the two header rows (rows 1–2), which
                // draws lines around the header band and the outer frame.
                table.SetEdge(0, 0, 4, 5, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                table.SetEdge(0, 1, 4, 2, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));

                sec.Add(table);

                // Unterschrift
                AddEmptyParagraph(sec, 56);
                // A borderless one-cell table for the signature label, placed after a 56 pt blank
                // paragraph that leaves room to sign.
                table = GetStandardTable(1, 1);
                table.Columns[0].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(170);

                table[0, 0].AddParagraph("Unterschrift:");
                // Einzige Border entlang der unteren Horizontale der Zelle fügen
                table.SetEdge(0, 0, 1, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Bottom, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(.5));
                // Only the bottom edge gets a thin 0.5 pt line, which forms the line to sign on.
                sec.Add(table);

                #endregion

                // Page two starts here and repeats the project data.
                sec.AddPageBreak();

                #region Angaben
                // A fresh project table is built for the second page; the one added to page one is
                // not reused.
                sec.Add(GetProjektdatenTable());

                // Vertical Padding
                AddEmptyParagraph(sec, 7);

                #region Eingangsgrößen

                // Six columns (30 + 30 + 40 + 20 + 25 + 25 = 170 mm) and seven fixed rows, each
                // exactly 6.5 mm high with 3 pt padding.
                table = GetStandardTable(6, 7, 3, true, 6.5);
                table.Columns[0].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(30);
                table.Columns[1].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(30);
                table.Columns[2].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(40);
                table.Columns[3].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(20);
                table.Columns[4].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(25);
                table.Columns[5].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(25);

                // Header
                table[0, 0].MergeRight = 5;
                table[0, 0].Shading.Color = colBlueBack;
                // The "Klima" and title rows span all six columns. The location value in row 2
                // spans columns 3–5, "Verkehr" spans columns 0–3 and "Anteil Fahrzeuggruppen"
                // spans columns 4–5.
                table[1, 0].MergeRight = 5;
                table[1, 0].Shading.Color = colBlueBack;
                table[2, 3].MergeRight = 2;
                table[3, 0].MergeRight = 3;
                table[3, 0].Shading.Color = colBlueBack;
                table[3, 4].MergeRight = 1;
                table[3, 4].Shading.Color = colBlueBack;
                // Columns 2–3 of the last row are merged and left empty, because that row has only
                // growth rate and a vehicle share.
                table[6, 2].MergeRight = 1;

                // Titel
                paragraph = table[0, 0].AddParagraph("Eingangsgrößen");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Font.Bold = true;
                paragraph.Format.Font.Size = MigraDoc.DocumentObjectModel.Unit.FromPoint(11);
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

                // Werte
                paragraph = table[1, 0].AddParagraph("Klima");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                table[2, 0].AddParagraph("Temperaturzone");
                // A temperature zone id of 1 prints as "I"; every other id prints as "II". The
                // numeral is set in Times New Roman.
                paragraph = table[2, 1].AddParagraph(berechnungRow.FID_tempzone == 1 ? "I" : "II");
                paragraph.Format.Font.Name = "Times New Roman";
                table[2, 2].AddParagraph("Ort/Bundesland");

                string value = "-";
                // A linked location row gives "Ort/Bundesland"; without one, the stored free-text
                // search is used, and if both are null a dash is shown.
                if (!berechnungRow.IsFID_tempzone_ortNull())
                {
                    value = berechnungRow.TempzoneOrtRow.Ort + "/" + berechnungRow.TempzoneOrtRow.Bundesland;
                }
                else if (!berechnungRow.IsTempzone_ort_sucheNull())
                {
                    value = berechnungRow.Tempzone_ort_suche;
                }
                table[2, 3].AddParagraph(value);

                paragraph = table[3, 0].AddParagraph("Verkehr");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                paragraph = table[3, 4].AddParagraph("Anteil Fahrzeuggruppen");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

                table[4, 0].AddParagraph("JDTLV");
                table[4, 1].AddParagraph(berechnungRow.JDTLV.ToString() + " Kfz/24h");
                table[5, 0].AddParagraph("Fahrstreifenbreite");
                // Maps the stored lane factor back to a width text; a factor outside the known
                // list makes GetFahrstreifenbreite throw, and that exception is not caught here.
                table[5, 1].AddParagraph(GetFahrstreifenbreite(berechnungRow.Faktor_S));
                table[6, 0].AddParagraph("Zuwachsrate");
                table[6, 1].AddParagraph(berechnungRow.Zuwachsrate + " %");
                table[4, 2].AddParagraph("Richtungsfahrstreifen");

                value = "1 oder 2";

                // A lane factor of exactly 0.9 means three or more lanes; any other value is shown
                // as one or two lanes.
                if (berechnungRow.Faktor_V == .9)
                {
                    value = "≥ 3";
                }
                table[4, 3].AddParagraph(value);

                table[5, 2].AddParagraph("Bemessungsperiode");
                table[5, 3].AddParagraph(berechnungRow.Bemessungsperiode + " Jahre");

                table[4, 4].AddParagraph("2-Achser");
                table[5, 4].AddParagraph("3-Achser");
                table[6, 4].AddParagraph("4+-Achser");
                table[4, 5].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;
                table[5, 5].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;
                table[6, 5].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;
                // The vehicle group shares are printed only for design stage 1, with two decimals
                // and a percent sign; every other stage shows dashes in the three cells.
                if (berechnungRow.Bemessungsstufe_verkehr == (int)BerechnungsglobalData.Bemessungsstufen.Stufe1)
                {
                    table[4, 5].AddParagraph(
                        String.Format("{0:F2} %", berechnungRow.Anteil_Fahrzeuggruppe2Achser));
                    table[5, 5].AddParagraph(
                        String.Format("{0:F2} %", berechnungRow.Anteil_Fahrzeuggruppe3Achser));
                    table[6, 5].AddParagraph(
                        String.Format("{0:F2} %", berechnungRow.Anteil_Fahrzeuggruppe4PlusAchser));
                }
                else
                {
                    table[4, 5].AddParagraph("-");
                    table[5, 5].AddParagraph("-");
                    table[6, 5].AddParagraph("-");
                }



                // SetEdge(column, row, column span, row span, ...)
                table.SetEdge(0, 0, 6, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                // Boxes the title, the whole table, the Klima band, the Verkehr header and the
                // block of traffic values below it, and then the group-share header, giving each
                // sub-area its own frame.
                table.SetEdge(0, 0, 6, 7, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                table.SetEdge(0, 1, 6, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                table.SetEdge(0, 3, 4, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                table.SetEdge(0, 3, 4, 4, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                // außen, rechts von Eingangsgrößentabelle
                table.SetEdge(4, 3, 2, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));

                sec.Add(table);

                #endregion

                // Vertical Padding
                AddEmptyParagraph(sec, 7);

                #region Fahrzeuge

                // Vehicle groups are sorted by the vehicle name, so the two halves of the table
                // read in name order.
                List<AsDimDataSet.BerechnungFahrzeugRow> fahrzeugGruppen =
                    berechnungRow.GetBerechnungFahrzeugRows().OrderBy(x => x.FahrzeugRow.Bezeichnung).ToList();

                int rowCount = fahrzeugGruppen.Count;

                // Two groups share a table row (left and right half), so the row count is half the
                // number of groups rounded up: 5 groups need 3 rows and 4 groups need 2.
                if (rowCount % 2 != 0)
                {
                    rowCount = rowCount / 2 + 1;
                }
                else
                {
                    rowCount = rowCount / 2;
                }

                // Adds two rows for the title and the column headers; with 5 groups this gives 5
                // rows, each exactly 6.5 mm high.
                table = GetStandardTable(6, rowCount + 2, padding : 3, bordersVisible : true, standardRowHeight : 6.5);

                for (int i = 0; i < table.Columns.Count; i++)
                {
                    // Six equal columns of 170 / 6 ≈ 28.3 mm: icon, name and share for the left
                    // half, then the same three for the right half.
                    table.Columns[i].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(170 / 6.0);
                }
                table.Columns[1].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                table.Columns[4].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

                // Header
                table[0, 0].MergeRight = 5;
                table.Rows[0].Shading.Color = colBlueBack;
                table.Rows[0].Format.Font.Color = colBlueText;
                table.Rows[0].Format.Font.Bold = true;
                table.Rows[0].Format.Font.Size = MigraDoc.DocumentObjectModel.Unit.FromPoint(11);
                table.Rows[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                paragraph = table[0, 0].AddParagraph(
                    String.Format("Fahrzeuge (Bemessungsstufe {0})",
                        berechnungRow.Bemessungsstufe_verkehr));

                table.Rows[1].Shading.Color = colBlueBack;
                paragraph = table[1, 1].AddParagraph("Fahrzeugklasse");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                paragraph = table[1, 2].AddParagraph("Häufigkeit");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                paragraph = table[1, 4].AddParagraph("Fahrzeugklasse");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                paragraph = table[1, 5].AddParagraph("Häufigkeit");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

                // Fahrzeuge

                int rowPos = 2;
                // rowSum counts the groups placed so far; rowPos is the table row for the next one
                // and starts below the two header rows.
                int rowSum = 0;
                bool first = true;
                int offsetLR = 0;
                foreach (AsDimDataSet.BerechnungFahrzeugRow fgRow in fahrzeugGruppen)
                {
                    // When the left half is full, output moves to columns 3–5 and restarts at row
                    // 2, and this happens once. With 5 groups, rows 2–4 get the first three on the
                    // left and rows 2–3 get the last two on the right.
                    if (first && rowSum >= rowCount)
                    {
                        offsetLR = 3;
                        rowPos = 2;
                        first = false;
                    }

                    table[rowPos, 1 + offsetLR].AddParagraph(fgRow.FahrzeugRow.Bezeichnung);
                    table[rowPos, 2 + offsetLR].AddParagraph(String.Format("{0:F2} %", fgRow.Haeufigkeit_gruppe));
                    table[rowPos, 2 + offsetLR].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;

                    // Only groups whose vehicle has an icon get a 5.5 mm high picture in the icon
                    // column; the cell stays empty otherwise.
                    if (!fgRow.FahrzeugRow.IsIconNull())
                    {
                        var image = new MigraDoc.DocumentObjectModel.Shapes.Image { Source = ImageSource.FromBinary(
                            GetMigraDocFilenameFromByteArray(fgRow.FahrzeugRow.Icon), () => fgRow.FahrzeugRow.Icon) };
                        image.LockAspectRatio = true;
                        image.Height = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(5.5);

                        table[rowPos, 0 + offsetLR].Add(image);
                    }
                    rowPos++;
                    rowSum++;
                }


                // Border entlang Column-Rows der jeweiligen Fahrzeugbeschreibung
                table.SetEdge(2, 1, 1, table.Rows.Count - 1, MigraDoc.DocumentObjectModel.Tables.Edge.Right, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));

                // SetEdge(column, row, column span, row span, ...)
                table.SetEdge(0, 0, 6, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                // Boxes the title row, the header row and the whole table; a line before this one
                // has already drawn a divider to the right of column 2, from row 1 down to the
                // last row, between the two halves.
                table.SetEdge(0, 1, 6, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                table.SetEdge(0, 0, 6, table.Rows.Count, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));

                sec.Add(table);

                #endregion

                // Vertical Padding
                AddEmptyParagraph(sec, 7);

                #region Struktur
                
                // Five columns (32 + 15 + 30 + 61 + 32 = 170 mm) and seven rows: title, header and
                // room for five layers.
                table = GetStandardTable(5, 7, bordersVisible : true);
                table.Columns[0].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(32);
                table.Columns[1].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(15);
                table.Columns[2].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(30);
                table.Columns[3].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(61);
                table.Columns[4].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(32);

                table.Columns[1].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;
                table.Columns[2].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                table.Columns[3].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                table.Columns[4].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

                // Header
                table[0, 0].MergeRight = 4;
                table[0, 0].Shading.Color = colBlueBack;
                table.Rows[1].Shading.Color = colBlueBack;
                table.Rows[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                // Titel
                paragraph = table[0, 0].AddParagraph("Struktur");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Font.Bold = true;
                paragraph.Format.Font.Size = MigraDoc.DocumentObjectModel.Unit.FromPoint(11);
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

                paragraph = table[1, 0].AddParagraph("Schicht");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                paragraph = table[1, 1].AddParagraph("Dicke");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                paragraph = table[1, 2].AddParagraph("Eingabemodus");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                paragraph = table[1, 3].AddParagraph("Bitumenart / Vertrauensniveau");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                // Builds the header "Smin / ɛ6" with "min" and "6" as subscripts.
                paragraph = table[1, 4].AddParagraph("S");
                var ft = paragraph.AddFormattedText();
                ft.Subscript = true;
                ft.AddText("min");
                paragraph.AddText(" / ɛ");
                ft = paragraph.AddFormattedText();
                ft.Subscript = true;
                ft.AddText("6");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

                // Struktur aus DB abfragen
                var schichten = berechnungRow
                    .GetBerechnungSchichtRows()
                    .OrderBy(x => x.Schichtnummer).ToArray();

                rowPos = 2;

                // Fills one row per layer in Schichtnummer order for all layers but the last one
                // in that order.
                for (int i = 0; i < schichten.Length - 1; i++)
                {
                    table.Rows[rowPos].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;

                    var schicht = schichten[i];

                    // Schichtname
                    table[rowPos, 0].AddParagraph(schicht.Bezeichnung);
                    // Dicke
                    table[rowPos, 1].AddParagraph(String.Format("{0:F1} cm", schicht.Schichthoehe));

                    // Eingabemodus
                    value = "-";
                    // Asphalt layers (number 3 or less) show their input mode: stage 1 is model
                    // asphalt, stage 3 is test results, and any other stage is a dash.
                    if (schicht.Schichtnummer <= 3)
                    {
                        if (schicht.Bemessungstufe == 1)
                        {
                            value = "Modellasphalt";
                        }
                        else if (schicht.Bemessungstufe == 3)
                        {
                            value = "GVO-Prüfungen";
                        }
                    }
                    else if (schicht.Schichtnummer == 5 || !berechnungRow.Zementstabilisiert)
                    {
                        // Non-asphalt layers show their U class when they are layer 5 or the
                        // structure is not cement-stabilised; a cement-stabilised layer 4 keeps
                        // the dash.
                        value = String.Format("U-Klasse: U{0}", schicht.U_klasse);
                    }

                    table[rowPos, 2].AddParagraph(value);

                    // Bitumenart / Vertrauensniveau
                    value = "-";
                    // Bitumen type and confidence level appear only for asphalt layers in stage 1
                    // or 3. For example, type 1 at 95 gives "Straßenbaubitumen / 95 %", and only
                    // type 2 gives the polymer-modified name.
                    if (schicht.Schichtnummer <= 3 && (schicht.Bemessungstufe == 1 || schicht.Bemessungstufe == 3))
                    {
                        string bart = "Straßenbaubitumen";
                        if (schicht.Bitumenart == 2)
                            bart = "Polymermodifiziertes Bitumen";
                        value = string.Format("{0} / {1} %", bart, schicht.Vertrauensniveau_bitumen);
                    }

                    table[rowPos, 3].AddParagraph(value);

                    // Smin / e6
                    value = "- / -";

                    // Layers 1 and 2 show only a stiffness minimum, and only in stage 3.
                    if (schicht.Schichtnummer <= 2 && schicht.Bemessungstufe == 3)
                    {
                        value = string.Format("{0} N/mm² / -", schicht.S_min);
                    }

                    // Layer 3 also shows ε6: in stage 3 with S_min 5000 and ε6 130 the cell reads
                    // "5000 N/mm² / 130", and in other stages "- / 130".
                    if (schicht.Schichtnummer == 3)
                    {
                        value = "- / ";
                        if (schicht.Bemessungstufe == 3)
                            value = string.Format("{0} N/mm² / ", schicht.S_min);

                        value += schicht.Epsilon6;
                    }
                    table[rowPos, 4].AddParagraph(value);

                    rowPos++;
                }

                // SetEdge(column, row, column span, row span, ...)
                table.SetEdge(0, 0, 5, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                table.SetEdge(0, 0, 5, 7, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                table.SetEdge(0, 1, 5, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));

                sec.Add(table);

                #endregion

                // Vertical Padding
                AddEmptyParagraph(sec, 7);

                #region Voltumetrische Daten
                // Seven columns (25 + 5 × 24 + 25 = 170 mm) and five rows: title, header and three
                // rows for the asphalt layers numbered 3 or less.
                table = GetStandardTable(7, 5, bordersVisible : true);

                table.Columns[0].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(25);
                table.Columns[1].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(24);
                table.Columns[2].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(24);
                table.Columns[3].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(24);
                table.Columns[4].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(24);
                table.Columns[5].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(24);
                table.Columns[6].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(25);

                // All columns are right-aligned for numbers, and then the layer-name column is set
                // back to left.
                foreach (MigraDoc.DocumentObjectModel.Tables.Column c in table.Columns)
                    c.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Right;
                table.Columns[0].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Left;

                // Header
                table[0, 0].MergeRight = 6;
                table[0, 0].Shading.Color = colBlueBack;
                table.Rows[1].Shading.Color = colBlueBack;
                table.Rows[1].VerticalAlignment = MigraDoc.DocumentObjectModel.Tables.VerticalAlignment.Center;
                table.Rows[1].Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;
                table.Rows[1].Format.Font.Color = colBlueText;

                paragraph = table[0, 0].AddParagraph("Volumetrische Daten Asphalt");
                paragraph.Format.Font.Color = colBlueText;
                paragraph.Format.Font.Bold = true;
                paragraph.Format.Font.Size = MigraDoc.DocumentObjectModel.Unit.FromPoint(11);
                paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

                // Header
                table[1, 0].AddParagraph("Schicht");
                table[1, 1].AddParagraph("Bindemittel- gehalt B");
                paragraph = table[1, 2].AddParagraph("Hohlraum- gehalt V");
                ft = paragraph.AddFormattedText();
                ft.Subscript = true;
                ft.AddText("m");
                table[1, 3].AddParagraph("Raumdichte Mischgut");
                table[1, 4].AddParagraph("Rohdichte Bitumen");
                table[1, 5].AddParagraph("Hohlraum Korngerüst VMA");
                table[1, 6].AddParagraph("Auffüllungs- grad VFB");

                rowPos = 2;
                // Nur die Asphaltschichten haben volumetrische Daten
                var schichtenAux = schichten.Where(x=>x.Schichtnummer <= 3);
                // Each value below is printed with its unit when present, or as a dash when the
                // column is null; densities get three decimals and percentages one.
                foreach (var schicht in schichtenAux)
                {
                    table[rowPos, 0].AddParagraph(schicht.Bezeichnung);

                    value = "-";

                    if (!schicht.IsBindemittelgehaltNull())
                    {
                        value = String.Format("{0:F1} M-%",
                            schicht.Bindemittelgehalt);
                    }

                    table[rowPos, 1].AddParagraph(value);

                    value = "-";

                    if (!schicht.IsHohlraumgehaltNull())
                    {
                        value = String.Format("{0:F1} V-%",
                            schicht.Hohlraumgehalt);
                    }

                    table[rowPos, 2].AddParagraph(value);

                    value = "-";

                    if (!schicht.IsRaumdichte_PKNull())
                    {
                        value = String.Format("{0:F3} Mg/m³",
                            schicht.Raumdichte_PK);
                    }

                    table[rowPos, 3].AddParagraph(value);

                    value = "-";

                    if (!schicht.IsRohdichte_bindemittelNull())
                    {
                        value = String.Format("{0:F3} Mg/m³",
                            schicht.Rohdichte_bindemittel);
                    }

                    table[rowPos, 4].AddParagraph(value);

                    value = "-";

                    if (!schicht.IsVMANull())
                    {
                        value = String.Format("{0:F1} V-%", schicht.VMA);
                    }

                    table[rowPos, 5].AddParagraph(value);

                    value = "-";

                    if (!schicht.IsVFBNull())
                    {
                        value = String.Format("{0:F1} V-%", schicht.VFB);
                    }

                    table[rowPos, 6].AddParagraph(value);

                    rowPos++;
                }

                // SetEdge(column, row, column span, row span, ...)
                table.SetEdge(0, 0, 7, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                table.SetEdge(0, 0, 7, 5, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                table.SetEdge(0, 1, 7, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));

                sec.Add(table);

                #endregion

                #region Anmerkung
                // The note page is added only when the note box holds text, and it always starts
                // on a new page.
                if(!String.IsNullOrEmpty(tbAnmerkung.Text))
                {
                    sec.AddPageBreak();
                    AddEmptyParagraph(sec, 7);

                    table = GetStandardTable(1, 2, bordersVisible : true);
                    table.Columns[0].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(170);

                    table[0, 0].Shading.Color = colBlueBack;

                    paragraph = table[0, 0].AddParagraph("Anmerkung");
                    paragraph.Format.Font.Color = colBlueText;
                    paragraph.Format.Font.Bold = true;
                    paragraph.Format.Font.Size = MigraDoc.DocumentObjectModel.Unit.FromPoint(11);
                    paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

                    table[1, 0].AddParagraph(tbAnmerkung.Text);

                    table.SetEdge(0, 0, 1, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
                    table.SetEdge(0, 0, 1, 2, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));

                    sec.Add(table);
                }

                #endregion

                #endregion

                // The true argument makes the renderer embed text as Unicode, which the "ɛ", "≥"
                // and umlaut characters in the tables need.
                var renderer = new MigraDoc.Rendering.PdfDocumentRenderer(true);
                renderer.Document = doc;

                try
                {
                    // Rendering lays out the document into renderer.PdfDocument; the watermark
                    // below draws onto those pages, so it must come after this call.
                    renderer.RenderDocument();
                }
                catch (Exception ex)
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(
                        "Fehler bei PDF-Erstellung:\r\n" + ex.Message, Utils.SoftwareName,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    // Nothing is watermarked, saved or opened after a failed rendering.
                    return;
                }

                // DEMO-Version Wasserzeichen drucken
                string text = "DEMOVERSION";

                // The watermark uses a 100 pt Arial font and red at alpha 80 of 255, so the text
                // below stays visible through it.
                var fontT = new PdfSharp.Drawing.XFont("Arial", 100);

                var brush = new PdfSharp.Drawing.XSolidBrush(
                    PdfSharp.Drawing.XColor.FromArgb(80, 255, 0, 0));

                // Each page gets its own XGraphics object, and the same transform steps run on
                // every page.
                foreach (PdfSharp.Pdf.PdfPage page in renderer.PdfDocument.Pages)
                {
                    var gfx = PdfSharp.Drawing.XGraphics.FromPdfPage(page);
                    PdfSharp.Drawing.XSize size = gfx.MeasureString(text, fontT);

                    // Wasserzeichen in Mitte und in 45 Grad rotiert
                    gfx.TranslateTransform((double)page.Width / 2, (double)page.Height / 2);
                    // Rotating about the page centre by minus atan(height / width) lines the text
                    // up with the diagonal from bottom-left to top-right; for A4 (about 595 × 842
                    // pt) that is about −54.7 degrees.
                    gfx.RotateTransform(
                        -Math.Atan(
                            ((double)page.Height / (double)page.Width)) * 180 / Math.PI);
                    gfx.TranslateTransform(-(double)page.Width / 2, -(double)page.Height / 2);
                    var format = new PdfSharp.Drawing.XStringFormat();
                    format.Alignment = PdfSharp.Drawing.XStringAlignment.Near;
                    format.LineAlignment = PdfSharp.Drawing.XLineAlignment.Near;
                    // With the translation undone, the text is placed so that its measured box is
                    // centred on the page, which keeps it centred after the rotation.
                    gfx.DrawString(text, fontT, brush,
                        new PdfSharp.Drawing.XPoint(((double)page.Width - size.Width) / 2, ((double)page.Height - size.Height) / 2),
                        format);
                }

                // PDF-Datei speichern
                try
                {
                    // Save writes the watermarked PDF to the chosen path; an error here is
                    // reported, and the form still closes afterwards.
                    renderer.PdfDocument.Save(saveFileDialog.FileName);

                    // Opening the saved file with the system's default handler is optional; if
                    // that fails it is ignored, because the file has already been written.
                    try
                    {
                        // PDF anzeigen
                        System.Diagnostics.Process.Start(saveFileDialog.FileName);
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception ex)
                {
                    DevComponents.DotNetBar.MessageBoxEx.Show(
                        "Fehler beim Speichern der PDF-Datei:\r\n" + ex.Message, Utils.SoftwareName,
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }

                // The form closes whether or not saving succeeded; only cancelling the file dialog
                // or a failed rendering keeps it open.
                Close();
            }
        }

        /// <summary>
        /// Builds a 4×4 project table (30 + 55 + 30 + 55 = 170 mm) from the dialog's current input
        /// texts; it is called once for each page, so each page gets its own table object.
        /// </summary>
        private MigraDoc.DocumentObjectModel.Tables.Table GetProjektdatenTable()
        {
            MigraDoc.DocumentObjectModel.Tables.Table table = GetStandardTable(4, 4, padding : 3, bordersVisible : true, standardRowHeight : 6.5);

            table.Columns[0].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(30);
            table.Columns[1].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(55);
            table.Columns[2].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(30);
            table.Columns[3].Width = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(55);

            // Header
            table[0, 0].MergeRight = 3;
            table[0, 0].Shading.Color = colBlueBack;
            // The client value spans columns 1–3 of the last row, because that row has no second
            // label/value pair.
            table[3, 1].MergeRight = 2;

            // Titel
            var paragraph = table[0, 0].AddParagraph("Projektdaten");
            paragraph.Format.Font.Color = colBlueText;
            paragraph.Format.Font.Bold = true;
            paragraph.Format.Font.Size = MigraDoc.DocumentObjectModel.Unit.FromPoint(11);
            paragraph.Format.Alignment = MigraDoc.DocumentObjectModel.ParagraphAlignment.Center;

            // Werte
            table[1, 0].AddParagraph("Projekt");
            table[1, 2].AddParagraph("Projektnummer");
            table[2, 0].AddParagraph("Sachbearbeiter");
            table[2, 2].AddParagraph("Datum");
            table[3, 0].AddParagraph("Auftraggeber");

            // Empty inputs print as a dash so that no value cell is left blank.
            table[1, 1].AddParagraph(String.IsNullOrEmpty(tbProjekt.Text) ? "-" : tbProjekt.Text);
            table[1, 3].AddParagraph(String.IsNullOrEmpty(tbProjektNummer.Text) ? "-" : tbProjektNummer.Text);
            table[2, 1].AddParagraph(String.IsNullOrEmpty(tbSachbearbeiter.Text) ? "-" : tbSachbearbeiter.Text);
            // The date is printed as the culture's short date; dti does not allow an empty state,
            // so Value is always set.
            table[2, 3].AddParagraph(dti.Value.ToShortDateString());
            table[3, 1].AddParagraph(String.IsNullOrEmpty(tbAuftraggeber.Text) ? "-" : tbAuftraggeber.Text);

            // SetEdge(column, row, column span, row span, ...)
            table.SetEdge(0, 0, 4, 1, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));
            table.SetEdge(0, 0, 4, 4, MigraDoc.DocumentObjectModel.Tables.Edge.Box, MigraDoc.DocumentObjectModel.BorderStyle.Single, MigraDoc.DocumentObjectModel.Unit.FromPoint(1));

            return table;
        }

        /// <summary>
        /// Builds the text line for one layer in the drawn structure picture; detail fields are
        /// added only in Basic mode and are joined with " | ".
        /// </summary>
        private string GetSchichtBeschreibung(AsDimDataSet.BerechnungSchichtRow schichtRow, bool zementStabil)
        {
            var stb = new System.Text.StringBuilder();

            // A cement-stabilised layer gets only its bare name, with no prefix and no detail
            // fields in any mode.
            if (zementStabil)
            {
                stb.Append(schichtRow.Bezeichnung);
            }
            else
            {
                // Layers 1–3 get the "Bituminöse" prefix; higher layers keep their plain name.
                if (schichtRow.Schichtnummer < 4)
                {
                    stb.Append("Bituminöse " +
                    schichtRow.Bezeichnung);
                }
                else
                {
                    stb.Append(schichtRow.Bezeichnung);
                }

                // Together with the check below, this means only Basic mode adds details; Advanced
                // mode and any other mode leave the name alone.
                if (Utils.CurrentVersionMode != AsDimVersionMode.Advanced)
                {
                    if (Utils.CurrentVersionMode == AsDimVersionMode.Basic)
                    {
                        if (schichtRow.Schichtnummer < 4)
                        {
                            string value = "";

                            // In stages 1 and 3 the layer's own bitumen type gives "B" for 1 or
                            // "pmB" for 2, and any other value adds nothing. In stage 2 the type
                            // comes from the linked bitumen row, and only type 2 gives "pmB".
                            if (schichtRow.Bemessungstufe == 1
                                || schichtRow.Bemessungstufe == 3)
                            {
                                if (schichtRow.Bitumenart == 1)
                                    value = "B";
                                else if (schichtRow.Bitumenart == 2)
                                    value = "pmB";
                            }
                            else if (schichtRow.Bemessungstufe == 2 &&
                                     schichtRow.BitumenRow !=
                                     null)
                            {
                                value = "B";
                                if (schichtRow.BitumenRow.Bitumenart == 2)
                                    value = "pmB";
                            }

                            if (!String.IsNullOrWhiteSpace(value))
                                stb.Append(" | " + value);

                            value = "";

                            // The stiffness minimum is added only in stage 3 and only when it is
                            // not null, rounded to whole numbers.
                            if (schichtRow.Bemessungstufe == 3 && !schichtRow.IsS_minNull())
                            {
                                value += String.Format("Smin: {0:F0} N/mm²", schichtRow.S_min);
                            }

                            if (!String.IsNullOrWhiteSpace(value))
                                stb.Append(" | " + value);

                            value = "";

                            // Only layer 3 shows ε6, and only when it is not null.
                            if (schichtRow.Schichtnummer == 3)
                            {
                                if (!schichtRow.IsEpsilon6Null())
                                {
                                    value += String.Format("ε6: {0:F0}", schichtRow.Epsilon6);
                                }
                            }

                            if (!String.IsNullOrWhiteSpace(value))
                                stb.Append(" | " + value);

                            value = "";

                            // Binder content wins over VMA, and only one of the two is shown. The
                            // 0.# format keeps at most one decimal and drops a trailing zero, so
                            // 4.0 prints as "4".
                            if (!schichtRow.IsBindemittelgehaltNull())
                            {
                                value += String.Format("BMG: {0:0.#} M-%",
                                    schichtRow.Bindemittelgehalt);
                            }
                            else if (!schichtRow.IsVMANull())
                            {
                                value += String.Format("VMA: {0:0.#} V-%",
                                    schichtRow.VMA);
                            }

                            if (!String.IsNullOrWhiteSpace(value))
                                stb.Append(" | " + value);

                            value = "";

                            // Void content wins over VFB in the same way; a layer 3 in stage 3
                            // could end as "Bituminöse … | B | Smin: 7000 N/mm² | ε6: 120 | BMG:
                            // 4.5 M-% | VFB: 70 V-%".
                            if (!schichtRow.IsHohlraumgehaltNull())
                            {
                                value += String.Format("HRG: {0:0.#} V-%",
                                    schichtRow.Hohlraumgehalt);
                            }
                            else if (!schichtRow.IsVFBNull())
                            {
                                value += String.Format("VFB: {0:0.#} V-%", schichtRow.VFB);
                            }

                            if (!String.IsNullOrWhiteSpace(value))
                                stb.Append(" | " + value);
                        }
                        else if (!schichtRow.IsU_klasseNull())
                        {
                            // Non-asphalt layers in Basic mode only add their U class, and only
                            // when it is not null.
                            stb.AppendFormat(" | U{0}", schichtRow.U_klasse);
                        }
                    }
                }
            }

            return stb.ToString();
        }

        /// <summary>
        /// Adds a blank paragraph as vertical space. Its height comes from the font size, since
        /// spacing before and after is zero, so 7 pt gives a small gap and 56 pt a large one.
        /// </summary>
        private void AddEmptyParagraph(MigraDoc.DocumentObjectModel.Section sec, double sizeInPoints)
        {
            var p = sec.AddParagraph();
            p.Format.Font.Size = MigraDoc.DocumentObjectModel.Unit.FromPoint(sizeInPoints);
            p.Format.SpaceBefore = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(0);
            p.Format.SpaceAfter = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(0);
        }

        /// <summary>
        /// The whole image is encoded, so the name grows to about 4/3 of the byte count; 3000 bytes
        /// give 4000 Base64 characters plus the seven-character prefix.
        /// </summary>
        private string GetMigraDocFilenameFromByteArray(byte[] image)
        {
            // The "base64:" text names the image for ImageSource.FromBinary, which takes the
            // bytes straight from memory, with no temporary files.
            return "base64:" + Convert.ToBase64String(image);
        }

        /// <summary>
        /// Berechnet anhand des Faktors S die eingestellte Fahrstreifenbreite
        /// </summary>
        /// <param name="faktorS"></param>
        /// <returns></returns>
        private string GetFahrstreifenbreite(double faktorS)
        {
            // Each factor is compared for exact equality, so only a stored value equal to one of
            // these literals matches; 0.85 maps to "3,25 m".
            if (faktorS == 1.0)
            {
                return "< 3,00 m";
            }

            if (faktorS == .9)
            {
                return "3,00 m";
            }

            if (faktorS == .85)
            {
                return "3,25 m";
            }

            if (faktorS == .8)
            {
                return "3,50 m";
            }

            if (faktorS == .75)
            {
                return "3,75 m";
            }

            if (faktorS == .7)
            {
                return "≥ 4,00 m";
            }

            // Any factor outside the six listed values ends report building with this exception.
            throw new Exception(
                "Wrong value for Faktor S: " + faktorS);
        }
        
        /// <summary>
        /// Creates a table with the given number of columns and rows and sets the same padding on
        /// all four sides, in points. Borders are optional, and when a height above zero is given
        /// every row gets that exact height in millimetres.
        /// </summary>
        private MigraDoc.DocumentObjectModel.Tables.Table GetStandardTable(int cols, int rows, int padding = 3, bool bordersVisible = false, double standardRowHeight = 0)
        {
            var table = new MigraDoc.DocumentObjectModel.Tables.Table();

            // Spalten hinzufügen
            for (int i = 0; i < cols; i++)
            {
                table.AddColumn();
            }

            // Rows hinzufügen
            for (int i = 0; i < rows; i++)
            {
                table.AddRow();
            }

            // Paddings setzen
            table.RightPadding = padding;
            // The int padding converts to a MigraDoc Unit in points, so the default of 3 gives 3
            // pt on each side.
            table.LeftPadding = padding;
            table.TopPadding = padding;
            table.BottomPadding = padding;

            table.Borders.Visible = bordersVisible;

            // With the default height of 0 the rows keep their automatic height; the height
            // applies only to rows created here, before callers merge or fill cells.
            if (standardRowHeight > 0)
            {
                foreach (MigraDoc.DocumentObjectModel.Tables.Row row in table.Rows)
                {
                    row.Height = MigraDoc.DocumentObjectModel.Unit.FromMillimeter(standardRowHeight);
                    row.HeightRule = MigraDoc.DocumentObjectModel.Tables.RowHeightRule.Exactly;
                }
            }

            return table;
        }

        /// <summary>
        /// Runs on every close, including Cancel and the close after saving, so edits typed into
        /// the project fields are stored in each case.
        /// </summary>
        private void GenerateReportForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            //Validate the DataBound TextBoxes before closing
            this.projektdatenBindingSource.EndEdit();

            // Writes the added or changed Projektdaten row back through the adapter, using the
            // connection string set in Load.
            this.projektdatenTableAdapter.Update(this.ds);

            // Application settings are saved together with the project data, on the same close.
            AsDim.Properties.Settings.Default.Save();
        }
        
        /// <summary>
        /// The connection string must be set before Fill, because the adapter opens its connection
        /// during Fill.
        /// </summary>
        private void GenerateReportForm_Load(object sender, EventArgs e)
        {
            // Connectionstring zuweisen
            this.projektdatenTableAdapter.Connection.ConnectionString = Utils.AsDimConnString;

            // Eventuell vorhandene Projektdaten aus der DB laden
            this.projektdatenTableAdapter.Fill(this.ds.Projektdaten);

            // Wenn noch keine Projektdaten gespeichert wurde, neuen Datensatz anlegen
            if (this.ds.Projektdaten.Count == 0)
            {
                // With no stored row, a new one is added and committed at once, so the bindings
                // have a current row to show and edit and the Update on close has a row to insert.
                projektdatenBindingSource.AddNew();
                projektdatenBindingSource.EndEdit();
            }

            tlpProject.BackColor = System.Drawing.Color.White;
        }
    }
}

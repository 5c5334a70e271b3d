namespace AsDim.Einstellungen
{
    partial class SettingsForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonControl = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.ribbonBarEinstellungen = new DevComponents.DotNetBar.RibbonBar();
            this.btnParameters = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBarTempZone = new DevComponents.DotNetBar.RibbonBar();
            this.btnTempzone = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBarFahrzeugverwaltung = new DevComponents.DotNetBar.RibbonBar();
            this.iiAbstandQ = new DevComponents.Editors.IntegerInput();
            this.btnFahrzeugAdd = new DevComponents.DotNetBar.ButtonItem();
            this.btnFahrzeugEdit = new DevComponents.DotNetBar.ButtonItem();
            this.btnFahrzeugDel = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.btnCalcQ = new DevComponents.DotNetBar.ButtonItem();
            this.tabItemVerwaltung = new DevComponents.DotNetBar.RibbonTabItem();
            this.sgFahrzeug = new XandolphControls.XandolphSuperGrid();
            this.gridColumn1 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn2 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn3 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn14 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn4 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn11 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.gridColumn12 = new DevComponents.DotNetBar.SuperGrid.GridColumn();
            this.fahrzeugBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.asDimDataSet = new AsDim.AsDimDataSet();
            this.fahrzeugTableAdapter = new AsDim.AsDimDataSetTableAdapters.FahrzeugTableAdapter();
            this.fahrzeugGesamtgewichtTableAdapter = new AsDim.AsDimDataSetTableAdapters.FahrzeugGesamtgewichtTableAdapter();
            this.fahrzeugAchseTableAdapter = new AsDim.AsDimDataSetTableAdapters.FahrzeugAchseTableAdapter();
            this.tableAdapterManager = new AsDim.AsDimDataSetTableAdapters.TableAdapterManager();
            this.ribbonControl.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.ribbonBarFahrzeugverwaltung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iiAbstandQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fahrzeugBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.asDimDataSet)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl
            // 
            this.ribbonControl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonControl.CanCustomize = false;
            this.ribbonControl.CaptionVisible = true;
            this.ribbonControl.Controls.Add(this.ribbonPanel1);
            this.ribbonControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonControl.EnableQatPlacement = false;
            this.ribbonControl.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tabItemVerwaltung});
            this.ribbonControl.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonControl.Location = new System.Drawing.Point(5, 1);
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ribbonControl.Size = new System.Drawing.Size(1014, 170);
            this.ribbonControl.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonControl.SystemText.MaximizeRibbonText = "&Maximize the Ribbon";
            this.ribbonControl.SystemText.MinimizeRibbonText = "Mi&nimize the Ribbon";
            this.ribbonControl.SystemText.QatAddItemText = "&Add to Quick Access Toolbar";
            this.ribbonControl.SystemText.QatCustomizeMenuLabel = "<b>Customize Quick Access Toolbar</b>";
            this.ribbonControl.SystemText.QatCustomizeText = "&Customize Quick Access Toolbar...";
            this.ribbonControl.SystemText.QatDialogAddButton = "&Add >>";
            this.ribbonControl.SystemText.QatDialogCancelButton = "Cancel";
            this.ribbonControl.SystemText.QatDialogCaption = "Customize Quick Access Toolbar";
            this.ribbonControl.SystemText.QatDialogCategoriesLabel = "&Choose commands from:";
            this.ribbonControl.SystemText.QatDialogOkButton = "OK";
            this.ribbonControl.SystemText.QatDialogPlacementCheckbox = "&Place Quick Access Toolbar below the Ribbon";
            this.ribbonControl.SystemText.QatDialogRemoveButton = "&Remove";
            this.ribbonControl.SystemText.QatPlaceAboveRibbonText = "&Place Quick Access Toolbar above the Ribbon";
            this.ribbonControl.SystemText.QatPlaceBelowRibbonText = "&Place Quick Access Toolbar below the Ribbon";
            this.ribbonControl.SystemText.QatRemoveItemText = "&Remove from Quick Access Toolbar";
            this.ribbonControl.TabGroupHeight = 14;
            this.ribbonControl.TabIndex = 1;
            this.ribbonControl.Text = "ribbonControl1";
            this.ribbonControl.UseCustomizeDialog = false;
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonPanel1.Controls.Add(this.ribbonBarEinstellungen);
            this.ribbonPanel1.Controls.Add(this.ribbonBarTempZone);
            this.ribbonPanel1.Controls.Add(this.ribbonBarFahrzeugverwaltung);
            this.ribbonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ribbonPanel1.Location = new System.Drawing.Point(0, 53);
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.ribbonPanel1.Size = new System.Drawing.Size(1014, 114);
            // 
            // 
            // 
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.TabIndex = 1;
            // 
            // ribbonBarEinstellungen
            // 
            this.ribbonBarEinstellungen.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBarEinstellungen.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarEinstellungen.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarEinstellungen.ContainerControlProcessDialogKey = true;
            this.ribbonBarEinstellungen.DragDropSupport = true;
            this.ribbonBarEinstellungen.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.ribbonBarEinstellungen.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnParameters});
            this.ribbonBarEinstellungen.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBarEinstellungen.Location = new System.Drawing.Point(434, 0);
            this.ribbonBarEinstellungen.Name = "ribbonBarEinstellungen";
            this.ribbonBarEinstellungen.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.ribbonBarEinstellungen.Size = new System.Drawing.Size(83, 108);
            this.ribbonBarEinstellungen.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBarEinstellungen.TabIndex = 4;
            this.ribbonBarEinstellungen.Text = "Einstellungen";
            // 
            // 
            // 
            this.ribbonBarEinstellungen.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarEinstellungen.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnParameters
            // 
            this.btnParameters.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnParameters.Image = global::AsDim.Properties.Resources.Settings48;
            this.btnParameters.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnParameters.Name = "btnParameters";
            this.btnParameters.SubItemsExpandWidth = 14;
            this.btnParameters.Text = "Parameter\r\ndefinieren";
            this.btnParameters.Click += new System.EventHandler(this.btnParameters_Click);
            // 
            // ribbonBarTempZone
            // 
            this.ribbonBarTempZone.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBarTempZone.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarTempZone.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarTempZone.ContainerControlProcessDialogKey = true;
            this.ribbonBarTempZone.DragDropSupport = true;
            this.ribbonBarTempZone.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnTempzone});
            this.ribbonBarTempZone.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBarTempZone.Location = new System.Drawing.Point(328, 0);
            this.ribbonBarTempZone.Name = "ribbonBarTempZone";
            this.ribbonBarTempZone.Size = new System.Drawing.Size(104, 108);
            this.ribbonBarTempZone.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBarTempZone.TabIndex = 3;
            this.ribbonBarTempZone.Text = "Klima";
            // 
            // 
            // 
            this.ribbonBarTempZone.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarTempZone.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // btnTempzone
            // 
            this.btnTempzone.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnTempzone.Image = global::AsDim.Properties.Resources.Klima48;
            this.btnTempzone.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnTempzone.Name = "btnTempzone";
            this.btnTempzone.SubItemsExpandWidth = 14;
            this.btnTempzone.Text = "Temperaturzonen\r\nverwalten";
            this.btnTempzone.Click += new System.EventHandler(this.btnTempzone_Click);
            // 
            // ribbonBarFahrzeugverwaltung
            // 
            this.ribbonBarFahrzeugverwaltung.AutoOverflowEnabled = true;
            // 
            // 
            // 
            this.ribbonBarFahrzeugverwaltung.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarFahrzeugverwaltung.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarFahrzeugverwaltung.ContainerControlProcessDialogKey = true;
            this.ribbonBarFahrzeugverwaltung.Controls.Add(this.iiAbstandQ);
            this.ribbonBarFahrzeugverwaltung.DragDropSupport = true;
            this.ribbonBarFahrzeugverwaltung.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnFahrzeugAdd,
            this.btnFahrzeugEdit,
            this.btnFahrzeugDel,
            this.itemContainer1});
            this.ribbonBarFahrzeugverwaltung.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBarFahrzeugverwaltung.Location = new System.Drawing.Point(3, 0);
            this.ribbonBarFahrzeugverwaltung.Name = "ribbonBarFahrzeugverwaltung";
            this.ribbonBarFahrzeugverwaltung.Size = new System.Drawing.Size(323, 108);
            this.ribbonBarFahrzeugverwaltung.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.ribbonBarFahrzeugverwaltung.TabIndex = 0;
            this.ribbonBarFahrzeugverwaltung.Text = "Fahrzeugverwaltung";
            // 
            // 
            // 
            this.ribbonBarFahrzeugverwaltung.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarFahrzeugverwaltung.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // iiAbstandQ
            // 
            this.iiAbstandQ.AllowEmptyState = false;
            // 
            // 
            // 
            this.iiAbstandQ.BackgroundStyle.Class = "DateTimeInputBackground";
            this.iiAbstandQ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.iiAbstandQ.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this.iiAbstandQ.Location = new System.Drawing.Point(241, 35);
            this.iiAbstandQ.MinValue = 1;
            this.iiAbstandQ.Name = "iiAbstandQ";
            this.iiAbstandQ.ShowUpDown = true;
            this.iiAbstandQ.Size = new System.Drawing.Size(63, 20);
            this.iiAbstandQ.TabIndex = 4;
            this.iiAbstandQ.Value = 1;
            // 
            // btnFahrzeugAdd
            // 
            this.btnFahrzeugAdd.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnFahrzeugAdd.Image = global::AsDim.Properties.Resources.TruckAdd48;
            this.btnFahrzeugAdd.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnFahrzeugAdd.Name = "btnFahrzeugAdd";
            this.btnFahrzeugAdd.SubItemsExpandWidth = 14;
            this.btnFahrzeugAdd.Text = "Fahrzeug\r\nhinzufügen";
            this.btnFahrzeugAdd.Click += new System.EventHandler(this.btnFahrzeugAdd_Click);
            // 
            // btnFahrzeugEdit
            // 
            this.btnFahrzeugEdit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnFahrzeugEdit.Image = global::AsDim.Properties.Resources.TruckEdit48;
            this.btnFahrzeugEdit.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnFahrzeugEdit.Name = "btnFahrzeugEdit";
            this.btnFahrzeugEdit.SubItemsExpandWidth = 14;
            this.btnFahrzeugEdit.Text = "Fahrzeug\r\nbearbeiten";
            this.btnFahrzeugEdit.Click += new System.EventHandler(this.btnFahrzeugEdit_Click);
            // 
            // btnFahrzeugDel
            // 
            this.btnFahrzeugDel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnFahrzeugDel.Image = global::AsDim.Properties.Resources.TruckDelete48;
            this.btnFahrzeugDel.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnFahrzeugDel.Name = "btnFahrzeugDel";
            this.btnFahrzeugDel.SubItemsExpandWidth = 14;
            this.btnFahrzeugDel.Text = "Fahrzeug\r\nlöschen";
            this.btnFahrzeugDel.Click += new System.EventHandler(this.btnFahrzeugDel_Click);
            // 
            // itemContainer1
            // 
            // 
            // 
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.BeginGroup = true;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.itemContainer2,
            this.btnCalcQ});
            // 
            // 
            // 
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.PaddingBottom = 5;
            this.labelItem1.Text = "Gesamtgewichtsverteilung \r\nberechnen";
            this.labelItem1.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // itemContainer2
            // 
            // 
            // 
            // 
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem2,
            this.controlContainerItem1});
            // 
            // 
            // 
            this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem2
            // 
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Text = "Intervall:";
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = true;
            this.controlContainerItem1.Control = this.iiAbstandQ;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            this.controlContainerItem1.Text = "controlContainerItem1";
            // 
            // btnCalcQ
            // 
            this.btnCalcQ.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnCalcQ.Image = global::AsDim.Properties.Resources.Calculator24;
            this.btnCalcQ.Name = "btnCalcQ";
            this.btnCalcQ.Text = "GW berechnen";
            this.btnCalcQ.Click += new System.EventHandler(this.btnCalcQ_Click);
            // 
            // tabItemVerwaltung
            // 
            this.tabItemVerwaltung.Checked = true;
            this.tabItemVerwaltung.Name = "tabItemVerwaltung";
            this.tabItemVerwaltung.Panel = this.ribbonPanel1;
            this.tabItemVerwaltung.Text = "Einstellungen";
            // 
            // sgFahrzeug
            // 
            this.sgFahrzeug.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sgFahrzeug.FilterExprColors.SysFunction = System.Drawing.Color.DarkRed;
            this.sgFahrzeug.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.sgFahrzeug.Location = new System.Drawing.Point(5, 171);
            this.sgFahrzeug.Name = "sgFahrzeug";
            // 
            // 
            // 
            this.sgFahrzeug.PrimaryGrid.AutoGenerateColumns = false;
            this.sgFahrzeug.PrimaryGrid.Columns.Add(this.gridColumn1);
            this.sgFahrzeug.PrimaryGrid.Columns.Add(this.gridColumn2);
            this.sgFahrzeug.PrimaryGrid.Columns.Add(this.gridColumn3);
            this.sgFahrzeug.PrimaryGrid.Columns.Add(this.gridColumn14);
            this.sgFahrzeug.PrimaryGrid.Columns.Add(this.gridColumn4);
            this.sgFahrzeug.PrimaryGrid.Columns.Add(this.gridColumn11);
            this.sgFahrzeug.PrimaryGrid.Columns.Add(this.gridColumn12);
            this.sgFahrzeug.PrimaryGrid.DataSource = this.fahrzeugBindingSource;
            this.sgFahrzeug.PrimaryGrid.InitialSelection = DevComponents.DotNetBar.SuperGrid.RelativeSelection.CurrentCellActive;
            this.sgFahrzeug.PrimaryGrid.MultiSelect = false;
            this.sgFahrzeug.PrimaryGrid.ReadOnly = true;
            this.sgFahrzeug.PrimaryGrid.SelectionGranularity = DevComponents.DotNetBar.SuperGrid.SelectionGranularity.Cell;
            this.sgFahrzeug.PrimaryGrid.ShowRowHeaders = false;
            this.sgFahrzeug.PrimaryGrid.ShowTreeButtons = true;
            this.sgFahrzeug.PrimaryGrid.ShowTreeLines = true;
            this.sgFahrzeug.Size = new System.Drawing.Size(1014, 595);
            this.sgFahrzeug.TabIndex = 3;
            this.sgFahrzeug.Text = "superGridControl1";
            this.sgFahrzeug.BeforeExpand += new System.EventHandler<DevComponents.DotNetBar.SuperGrid.GridBeforeExpandEventArgs>(this.sgFahrzeug_BeforeExpand);
            this.sgFahrzeug.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sgFahrzeug_KeyUp);
            // 
            // gridColumn1
            // 
            this.gridColumn1.DataPropertyName = "ID_fahrzeug";
            this.gridColumn1.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDoubleIntInputEditControl);
            this.gridColumn1.HeaderText = "Anzahl Achsen";
            this.gridColumn1.Name = "ID_fahrzeug";
            // 
            // gridColumn2
            // 
            this.gridColumn2.DataPropertyName = "Bezeichnung";
            this.gridColumn2.HeaderText = "Bezeichnung";
            this.gridColumn2.Name = "Bezeichnung";
            // 
            // gridColumn3
            // 
            this.gridColumn3.DataPropertyName = "Icon";
            this.gridColumn3.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridImageEditControl);
            this.gridColumn3.HeaderText = "Icon";
            this.gridColumn3.Name = "Icon";
            // 
            // gridColumn14
            // 
            this.gridColumn14.DataPropertyName = "Haeufigkeit_gruppe";
            this.gridColumn14.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDoubleInputEditControl);
            this.gridColumn14.HeaderStyles.Default.AllowWrap = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
            this.gridColumn14.HeaderText = "Häufigkeit in Fahrzeuggruppe [%]";
            this.gridColumn14.Name = "Haeufigkeit_gruppe";
            // 
            // gridColumn4
            // 
            this.gridColumn4.DataPropertyName = "Anmerkung";
            this.gridColumn4.HeaderText = "Anmerkung";
            this.gridColumn4.Name = "Anmerkung";
            // 
            // gridColumn11
            // 
            this.gridColumn11.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            this.gridColumn11.DataPropertyName = "Gewichtsbereich_start";
            this.gridColumn11.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDoubleInputEditControl);
            this.gridColumn11.HeaderText = "Von";
            this.gridColumn11.Name = "Gewichtsbereich_start";
            this.gridColumn11.Width = 90;
            // 
            // gridColumn12
            // 
            this.gridColumn12.AutoSizeMode = DevComponents.DotNetBar.SuperGrid.ColumnAutoSizeMode.None;
            this.gridColumn12.DataPropertyName = "Gewichtsbereich_ende";
            this.gridColumn12.EditorType = typeof(DevComponents.DotNetBar.SuperGrid.GridDoubleInputEditControl);
            this.gridColumn12.HeaderText = "Bis";
            this.gridColumn12.Name = "Gewichtsbereich_ende";
            this.gridColumn12.Width = 90;
            // 
            // fahrzeugBindingSource
            // 
            this.fahrzeugBindingSource.DataMember = "Fahrzeug";
            this.fahrzeugBindingSource.DataSource = this.asDimDataSet;
            // 
            // asDimDataSet
            // 
            this.asDimDataSet.DataSetName = "AsDimDataSet";
            this.asDimDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // fahrzeugTableAdapter
            // 
            this.fahrzeugTableAdapter.ClearBeforeFill = true;
            // 
            // fahrzeugGesamtgewichtTableAdapter
            // 
            this.fahrzeugGesamtgewichtTableAdapter.ClearBeforeFill = true;
            // 
            // fahrzeugAchseTableAdapter
            // 
            this.fahrzeugAchseTableAdapter.ClearBeforeFill = true;
            // 
            // tableAdapterManager
            // 
            this.tableAdapterManager.BackupDataSetBeforeUpdate = false;
            this.tableAdapterManager.BemessungsstufeVerkehrTableAdapter = null;
            this.tableAdapterManager.BerechnungEModKonstantenTableAdapter = null;
            this.tableAdapterManager.BerechnungFahrzeugAchseTableAdapter = null;
            this.tableAdapterManager.BerechnungFahrzeugTableAdapter = null;
            this.tableAdapterManager.BerechnungSchichtTableAdapter = null;
            this.tableAdapterManager.BerechnungTableAdapter = null;
            this.tableAdapterManager.BerechnungTemperaturTableAdapter = null;
            this.tableAdapterManager.BitumenTableAdapter = null;
            this.tableAdapterManager.FahrzeugAchseTableAdapter = this.fahrzeugAchseTableAdapter;
            this.tableAdapterManager.FahrzeugGesamtgewichtTableAdapter = this.fahrzeugGesamtgewichtTableAdapter;
            this.tableAdapterManager.FahrzeugTableAdapter = this.fahrzeugTableAdapter;
            this.tableAdapterManager.KonstantenTableAdapter = null;
            this.tableAdapterManager.TempprofilTableAdapter = null;
            this.tableAdapterManager.TempzoneOrtTableAdapter = null;
            this.tableAdapterManager.TempzonePolygonPointTableAdapter = null;
            this.tableAdapterManager.TempzonePolygonTableAdapter = null;
            this.tableAdapterManager.TempzoneTableAdapter = null;
            this.tableAdapterManager.UpdateOrder = AsDim.AsDimDataSetTableAdapters.TableAdapterManager.UpdateOrderOption.InsertUpdateDelete;
            // 
            // SettingsForm
            // 
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.sgFahrzeug);
            this.Controls.Add(this.ribbonControl);
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "SettingsForm";
            this.Text = "SettingsForm";
            this.ribbonControl.ResumeLayout(false);
            this.ribbonControl.PerformLayout();
            this.ribbonPanel1.ResumeLayout(false);
            this.ribbonBarFahrzeugverwaltung.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iiAbstandQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fahrzeugBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.asDimDataSet)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.RibbonControl ribbonControl;
        private DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
        private DevComponents.DotNetBar.RibbonBar ribbonBarTempZone;
        private DevComponents.DotNetBar.ButtonItem btnTempzone;
        private DevComponents.DotNetBar.RibbonBar ribbonBarFahrzeugverwaltung;
        private DevComponents.DotNetBar.ButtonItem btnFahrzeugAdd;
        private DevComponents.DotNetBar.ButtonItem btnFahrzeugEdit;
        private DevComponents.DotNetBar.ButtonItem btnFahrzeugDel;
        private DevComponents.DotNetBar.RibbonTabItem tabItemVerwaltung;
        private XandolphControls.XandolphSuperGrid sgFahrzeug;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn1;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn2;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn3;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn14;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn4;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn11;
        private DevComponents.DotNetBar.SuperGrid.GridColumn gridColumn12;
        private System.Windows.Forms.BindingSource fahrzeugBindingSource;
        private AsDimDataSet asDimDataSet;
        private AsDimDataSetTableAdapters.FahrzeugTableAdapter fahrzeugTableAdapter;
        private DevComponents.Editors.IntegerInput iiAbstandQ;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        private DevComponents.DotNetBar.ButtonItem btnCalcQ;
        private AsDimDataSetTableAdapters.FahrzeugGesamtgewichtTableAdapter fahrzeugGesamtgewichtTableAdapter;
        private AsDimDataSetTableAdapters.FahrzeugAchseTableAdapter fahrzeugAchseTableAdapter;
        private DevComponents.DotNetBar.RibbonBar ribbonBarEinstellungen;
        private DevComponents.DotNetBar.ButtonItem btnParameters;
        private AsDimDataSetTableAdapters.TableAdapterManager tableAdapterManager;
    }
}

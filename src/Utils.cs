/*
 * Static helpers and shared settings for the Windows Forms UI and the typed AsDimDataSet. The
 * class holds global state that other code reads: the version mode that SetOverviewStrukturDGV
 * branches on, the group colours used by the vehicle grid formatter, palette colours, and product
 * and licence strings. It fills the layer overview grid and the layer drawing control from a
 * calculation row's layer rows, sorted by layer number. It also maps worker progress onto a wait
 * dialog, computes the normal distribution through an approximated error function, and copies
 * DataRows between same-named tables. SetupOberbauSchichten must run before SetupOberbauUSchicht,
 * because the second method replaces an entry in the brush lists that the first one builds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using AsDim.Helpers;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.SuperGrid.Style;
using XandolphControls;

namespace AsDim
{
    public static class Utils
    {
        /// <summary>
        /// Selects the branch that SetOverviewStrukturDGV runs. It starts as Basic, and any value
        /// other than Advanced or Basic leaves the overview grid untouched.
        /// </summary>
        internal static AsDimVersionMode CurrentVersionMode = AsDimVersionMode.Basic;

        /// <summary>
        /// The version label is readonly, so it and its date are fixed once the type is
        /// initialised.
        /// </summary>
        internal static readonly string RVSVersion = "RVS 03.08.68 Stand: Jänner 2018";
        internal static readonly DateTime RVSVersionDate = new DateTime(2018, 1, 01);

        /// <summary>
        /// Stays null until it is assigned elsewhere; nothing in this class reads it.
        /// </summary>
        internal static AsDimDataSet.RVSVersionRow CurrentRVSVersionDataRow = null;


        internal static string SoftwareName = "RENBEDOR AsDim DEMOVERSION";

        /// <summary>
        /// Because this is a const, its text is compiled into every place that uses it.
        /// </summary>
        internal const string PDFKeinGewaehr = "Der RENBEDOR übernimmt keine Haftung für die Korrektheit der Ergbnisse!";

        /// <summary>
        /// Row background colours that dgvFahrzeug_CellFormatting applies to the 2-, 3- and
        /// 4/5-axle groups. This class never assigns them, so they stay Color.Empty until code
        /// elsewhere does.
        /// </summary>
        internal static Color colorGruppe2Achser;
        internal static Color colorGruppe3Achser;
        internal static Color colorGruppe4Achser;

        public static string AsDimConnString;

        public static Color ExcelGreenForeColor = Color.FromArgb(0, 97, 0);
        public static Color ExcelGreenBackColor = Color.FromArgb(198, 239, 206);

        /// <summary>
        /// Fixed palette colours for ribbon, buttons, borders and captions; being readonly, they
        /// cannot be reassigned after type initialisation.
        /// </summary>
        internal static readonly Color colRibbonBackground = Color.FromArgb(229,229,229);
        internal static readonly Color colRedText = Color.FromArgb(185, 5, 20);
        internal static readonly Color colSuperTabItemBackground = Color.FromArgb(241, 241, 241);
        internal static readonly Color colRibbonBorder = Color.FromArgb(198, 198, 198);

        internal static readonly Color colButtonBorder = Color.FromArgb(171, 171, 171);
        internal static readonly Color colButtonHoverBorderInner = Color.FromArgb(213, 225, 242);
        internal static readonly Color colButtonHoverBorderOuter = Color.FromArgb(146, 192, 224);
        internal static readonly Color colFormBorder = Color.FromArgb(131, 131, 131);

        internal static readonly Color colButtonRibbonHoverBackground = Color.FromArgb(213, 225, 242);


        internal static readonly Color colButtonHoverBackground = Color.FromArgb(205,230,247);
        internal static readonly Color colButtonPressedBackground = Color.FromArgb(146, 192, 224);
        internal static readonly Color colButtonPressedBorderInner = Color.FromArgb(42, 141, 212);
        internal static readonly Color colButtonPressedBorderOuter = Color.FromArgb(100, 100, 100);

        internal static readonly Color colButtonRibbonPressedBackground = Color.FromArgb(163, 189, 227);
        internal static readonly Color colFormCaptionActive = Color.FromArgb(100, 100, 100);
        internal static readonly Color colFormCaptionInactive = Color.FromArgb(200, 200, 200);
        internal static readonly Color colSupergridBG = Color.FromArgb(176, 212, 247);

        /// <summary>
        /// Holds the placeholder text until it is assigned elsewhere.
        /// </summary>
        internal static string PDFLizenznehmer = "Unbekannt";
        /// <summary>
        /// CellFormatting handler that replaces the vehicle group cell's value with an axle-class
        /// label and recolours the whole row. The column is looked up by name on every call, so the
        /// grid must contain colFahrzeuggruppe. Each row must also be bound to a DataRowView over a
        /// BerechnungFahrzeugRow, otherwise the casts throw.
        /// </summary>
        internal static void dgvFahrzeug_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            XandolphDGV sndr = (XandolphDGV)sender;

            DataGridViewColumn columnFZg = sndr.Columns["colFahrzeuggruppe"];
            // A RowIndex below zero is the header row, which has no bound item to read.
            if (e.RowIndex >= 0 && e.ColumnIndex == columnFZg.Index)
            {
                DataGridViewRow currRow = sndr.Rows[e.RowIndex];

                AsDimDataSet.BerechnungFahrzeugRow berechnungFZg = (AsDimDataSet.BerechnungFahrzeugRow)((DataRowView)currRow.DataBoundItem).Row;

                int achsen = berechnungFZg.FahrzeugRow.Anzahl_achsen;

                // For example, 3 axles gives colorGruppe3Achser and "3-Achser", while 4 and 5
                // axles share one group. Any other count keeps the original value and leaves the
                // row colour as it was.
                switch (achsen)
                {
                    case 2:
                        currRow.DefaultCellStyle.BackColor = colorGruppe2Achser;
                        e.Value = "2-Achser";
                        break;
                    case 3:
                        currRow.DefaultCellStyle.BackColor = colorGruppe3Achser;
                        e.Value = "3-Achser";
                        break;
                    case 4:
                    case 5:
                        currRow.DefaultCellStyle.BackColor = colorGruppe4Achser;
                        e.Value = "4+-Achser";
                        break;
                }
                // This is set even when no case matched, so for other axle counts the unchanged
                // value is passed on as the formatted value.
                e.FormattingApplied = true;
            }
        }

        /// <summary>
        /// Writes one overview grid row per layer of the calculation. Layer n goes to grid row n -
        /// 1, so the grid must already hold a row for every layer number present, or the indexer
        /// throws. Columns are: 0 name, 1 height, 2 stage or test text, 3 bitumen, 4 binder
        /// (Advanced only), 5 an "S_min/Epsilon6" pair, with "-" where a part does not apply.
        /// </summary>
        internal static void SetOverviewStrukturDGV(DataGridView dgvOverviewSchichten, AsDimDataSet ds, AsDimDataSet.BerechnungRow berechnungRow)
        {
            if (CurrentVersionMode == AsDimVersionMode.Advanced)
            {
                // Each layer writes only its own grid row, so the sort order does not change the
                // result, only the order of writing.
                foreach (AsDimDataSet.BerechnungSchichtRow berechnungsSchichtRow in berechnungRow.GetBerechnungSchichtRows().OrderBy(x => x.Schichtnummer))
                {
                    // Layer numbers start at 1 and grid rows at 0.
                    int rowIndex = berechnungsSchichtRow.Schichtnummer -1;
                    dgvOverviewSchichten[0, rowIndex].Value = berechnungsSchichtRow.Bezeichnung;

                    // Layers 1 to 5 show their height with one decimal in the current culture;
                    // layer 6 and deeper show "-".
                    if (berechnungsSchichtRow.Schichtnummer < 6)
                        dgvOverviewSchichten[1, rowIndex].Value = berechnungsSchichtRow.Schichthoehe.ToString("F1");
                    else
                        dgvOverviewSchichten[1, rowIndex].Value = "-";

                    // Layers 1 and 2 show only the stage, layer 3 adds the GVO requirement and
                    // Epsilon6, and deeper layers show "-".
                    if (berechnungsSchichtRow.Schichtnummer < 3)
                    {
                        dgvOverviewSchichten[2, rowIndex].Value = "Stufe " + berechnungsSchichtRow.Bemessungstufe;
                    }
                    else if (berechnungsSchichtRow.Schichtnummer == 3)
                    {
                        string gvoString = "Stufe " + berechnungsSchichtRow.Bemessungstufe;

                        if (berechnungsSchichtRow.IsGVO_anforderungNull())
                        {
                            gvoString = gvoString + "/-";
                        }
                        else
                        {
                            // For example, stage 3 with GVO_anforderung 2 and Epsilon6 95 reads
                            // "Stufe 3/E2 (ε6 = 95)".
                            gvoString = gvoString + String.Format("/E{0} (ε6 = {1})", berechnungsSchichtRow.GVO_anforderung, berechnungsSchichtRow.Epsilon6);
                        }
                        dgvOverviewSchichten[2, rowIndex].Value = gvoString;
                    }
                    else if (berechnungsSchichtRow.Schichtnummer > 3)
                    {
                        dgvOverviewSchichten[2, rowIndex].Value = "-";
                    }

                    if (berechnungsSchichtRow.Schichtnummer < 4)
                    {
                        string bitText = "";
                        // For stages 1 and 3 the bitumen kind comes from the layer's own
                        // Bitumenart. A kind other than 1 or 2 leaves the name empty and yields,
                        // for example, "/95 %". A stage outside 1 to 3 leaves the cell as an empty
                        // string in this branch.
                        if (berechnungsSchichtRow.Bemessungstufe == 1 || berechnungsSchichtRow.Bemessungstufe == 3)
                        {
                            if (berechnungsSchichtRow.Bitumenart == 1)
                                bitText = "Straßenbaubitumen";
                            else if (berechnungsSchichtRow.Bitumenart == 2)
                                bitText = "Polymermodifiziertes Bitumen";

                            bitText = bitText + String.Format("/{0} %", berechnungsSchichtRow.Vertrauensniveau_bitumen);
                        }
                        else if (berechnungsSchichtRow.Bemessungstufe == 2)
                        {
                            // Stage 2 takes the kind from the linked bitumen row instead: kind 2
                            // is shown as polymer-modified, anything else as road bitumen, and a
                            // missing link gives "-".
                            if (berechnungsSchichtRow.BitumenRow != null)
                            {
                                string bitTypText = "Straßenbaubitumen";
                                if (berechnungsSchichtRow.BitumenRow.Bitumenart == 2)
                                    bitTypText = "Polymermodifiziertes Bitumen";
                                bitText = bitText + String.Format("{0}/{1} %", bitTypText, berechnungsSchichtRow.Vertrauensniveau_bitumen);
                            }
                            else
                            {
                                bitText = "-";
                            }
                        }

                        dgvOverviewSchichten[3, rowIndex].Value = bitText;
                    }
                    else
                    {
                        dgvOverviewSchichten[3, rowIndex].Value = "-";
                    }

                    if (berechnungsSchichtRow.Schichtnummer < 4)
                    {
                        string bindemittelText = "";
                        // Only stage 2 with a linked bitumen row names a binder; every other case,
                        // and layers 4 and deeper, show "-".
                        if (berechnungsSchichtRow.Bemessungstufe == 2)
                        {
                            if (berechnungsSchichtRow.BitumenRow != null)
                            {
                                bindemittelText = bindemittelText + String.Format("{0}", berechnungsSchichtRow.BitumenRow.Bezeichnung);
                            }
                            else
                            {
                                bindemittelText = "-";
                            }
                        }
                        else
                        {
                            bindemittelText = "-";
                        }

                        dgvOverviewSchichten[4, rowIndex].Value = bindemittelText;
                    }
                    else
                    {
                        dgvOverviewSchichten[4, rowIndex].Value = "-";
                    }

                    // Column 5 holds two slash-separated parts. The first is S_min rounded to a
                    // whole number, given only for stage 3 when S_min is set. The second is
                    // Epsilon6, given only for layer 3. For example, layer 3 at stage 3 with S_min
                    // 1234.6 and Epsilon6 110.2 gives "1235/110".
                    if (berechnungsSchichtRow.Schichtnummer < 4) //bis Schicht 3
                    {
                        string BwertText = "";
                        if (berechnungsSchichtRow.Bemessungstufe == 3)
                        {
                            if (!berechnungsSchichtRow.IsS_minNull())
                            {
                                BwertText = BwertText + String.Format("{0:F0}", berechnungsSchichtRow.S_min);
                            }
                            else
                            {
                                BwertText = "-";
                            }
                        }
                        else
                        {
                            BwertText = "-";
                        }

                        if(berechnungsSchichtRow.Schichtnummer == 3)
                        {
                            // In Advanced mode Epsilon6 appears here only when no GVO requirement
                            // is set, because column 2 already shows it together with the
                            // requirement.
                            if (berechnungsSchichtRow.IsGVO_anforderungNull() && !berechnungsSchichtRow.IsEpsilon6Null())
                                    {
                                BwertText = BwertText + String.Format("/{0:F0}", berechnungsSchichtRow.Epsilon6);
                            }
                            else
                            {
                                BwertText = BwertText + "/-";
                            }
                        }
                        else
                        {
                            BwertText = BwertText + "/-";

                        }

                        dgvOverviewSchichten[5, rowIndex].Value = BwertText;
                    }
                    else
                    {
                        dgvOverviewSchichten[5, rowIndex].Value = "-/-";
                    }
                }
            }
            else if (CurrentVersionMode == AsDimVersionMode.Basic)
            {
                // Basic mode fills the same columns except column 4, which it leaves unchanged,
                // and uses short test names in column 2.
                foreach (AsDimDataSet.BerechnungSchichtRow berechnungsSchichtRow in berechnungRow.GetBerechnungSchichtRows().OrderBy(x => x.Schichtnummer))
                {
                    int rowIndex = berechnungsSchichtRow.Schichtnummer -1;
                    dgvOverviewSchichten[0, rowIndex].Value = berechnungsSchichtRow.Bezeichnung;

                    if (berechnungsSchichtRow.Schichtnummer < 6)
                        dgvOverviewSchichten[1, rowIndex].Value = berechnungsSchichtRow.Schichthoehe.ToString("F1");
                    else
                        dgvOverviewSchichten[1, rowIndex].Value = "-";

                    if (berechnungsSchichtRow.Schichtnummer < 4)
                    {
                        string pruefungText = "-";

                        // Stage 1 reads "Modellasphalt" and stage 3 "GVO-Prüfungen"; any other
                        // stage keeps "-".
                        switch (berechnungsSchichtRow.Bemessungstufe)
                        {
                            case 1:
                                pruefungText = "Modellasphalt";
                                break;
                            case 3:
                                pruefungText = "GVO-Prüfungen";
                                break;
                        }
                        dgvOverviewSchichten[2, rowIndex].Value = pruefungText;
                    }
                    else if (berechnungsSchichtRow.Schichtnummer > 3)
                    {
                        dgvOverviewSchichten[2, rowIndex].Value = "-";
                    }

                    if (berechnungsSchichtRow.Schichtnummer < 4)
                    {
                        // Starting from "-" means a stage outside 1 to 3 shows "-" instead of the
                        // empty cell that Advanced mode produces.
                        string bitText = "-";
                        if (berechnungsSchichtRow.Bemessungstufe == 1 || berechnungsSchichtRow.Bemessungstufe == 3)
                        {
                            if (berechnungsSchichtRow.Bitumenart == 1)
                                bitText="Straßenbaubitumen";
                            else if (berechnungsSchichtRow.Bitumenart == 2)
                                bitText = "Polymermodifiziertes Bitumen";

                            bitText = bitText + String.Format("/{0} %", berechnungsSchichtRow.Vertrauensniveau_bitumen);
                        }
                        else if (berechnungsSchichtRow.Bemessungstufe == 2)
                        {
                            if (berechnungsSchichtRow.BitumenRow != null)
                            {
                                string bitTypText = "Straßenbaubitumen";
                                if (berechnungsSchichtRow.BitumenRow.Bitumenart == 2)
                                    bitTypText = "Polymermodifiziertes Bitumen";
                                bitText = String.Format("{0}/{1} %", bitTypText, berechnungsSchichtRow.Vertrauensniveau_bitumen);
                            }
                            else
                            {
                                bitText = "-";
                            }
                        }

                        dgvOverviewSchichten[3, rowIndex].Value = bitText;
                    }
                    else
                    {
                        dgvOverviewSchichten[3, rowIndex].Value = "-";
                    }

                    if (berechnungsSchichtRow.Schichtnummer < 4) //bis Schicht 3
                    {
                        string BwertText = "";
                        if (berechnungsSchichtRow.Bemessungstufe == 3)
                        {
                            if (!berechnungsSchichtRow.IsS_minNull())
                            {
                                BwertText = BwertText + String.Format("{0:F0}", berechnungsSchichtRow.S_min);
                            }
                            else
                            {
                                BwertText = "-";
                            }
                        }
                        else
                        {
                            BwertText = "-";
                        }

                        if (berechnungsSchichtRow.Schichtnummer == 3) //Schicht 3
                        {
                            // Unlike Advanced mode, Epsilon6 is shown whenever it is set,
                            // regardless of the GVO requirement.
                            if (!berechnungsSchichtRow.IsEpsilon6Null())
                            {
                                BwertText = BwertText + String.Format("/{0:F0}", berechnungsSchichtRow.Epsilon6);
                            }
                            else
                            {
                                BwertText = BwertText + "/-";
                            }
                        }
                        else
                        {
                            BwertText = BwertText + "/-";

                        }

                        dgvOverviewSchichten[5, rowIndex].Value = BwertText;
                    }
                    else
                    {
                        dgvOverviewSchichten[5, rowIndex].Value = "-/-";
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the brushes used by the layer drawing control: three U-class textures, five
        /// layer brushes and a subsoil brush. The old brushes are disposed before the lists are
        /// cleared, so callers must not keep references to them. Index 3 of the layer list is the
        /// slot that SetupOberbauUSchicht later replaces.
        /// </summary>
        internal static void SetupOberbauSchichten(AsDim.Controls.OberbauSchichten ob,bool zementstabilisiert)
        {
            //textured brushes for the Schichten
            foreach (Brush br in ob.LstUKlassenSchichtBrushes)
            {
                br.Dispose();
            }

            ob.LstUKlassenSchichtBrushes.Clear();

            // The order is U-class 1, U-class 2, then one texture shared by classes 3 and 4,
            // matching the indices that SetupOberbauUSchicht reads.
            ob.LstUKlassenSchichtBrushes.Add(new TextureBrush(Properties.Resources.UngebObereTragschichtU1, WrapMode.Tile));
            ob.LstUKlassenSchichtBrushes.Add(new TextureBrush(Properties.Resources.UngebObereTragschichtU2, WrapMode.Tile));
            ob.LstUKlassenSchichtBrushes.Add(new TextureBrush(Properties.Resources.UngebObereTragschichtU3U4, WrapMode.Tile));



            foreach (Brush br in ob.LstSchichtBrushes)
            {
                br.Dispose();
            }

            ob.LstSchichtBrushes.Clear();

            // The two branches differ only at index 3. Cement-stabilised layers get their own
            // vertical hatch. Otherwise index 3 reuses the first U-class texture as the very same
            // object, so that brush sits in both lists.
            if (zementstabilisiert)
            {
                ob.LstSchichtBrushes.Add(new HatchBrush(HatchStyle.Percent25, Color.DarkGray, Color.White));
                ob.LstSchichtBrushes.Add(new HatchBrush(HatchStyle.Percent10, Color.Black, Color.White));
                ob.LstSchichtBrushes.Add(new TextureBrush(Properties.Resources.Tragschicht, WrapMode.Tile));
                ob.LstSchichtBrushes.Add(new HatchBrush(HatchStyle.Vertical, Color.Black, Color.White));
                ob.LstSchichtBrushes.Add(new TextureBrush(Properties.Resources.UngebUntereTS, WrapMode.Tile));
            }
            else
            {
                ob.LstSchichtBrushes.Add(new HatchBrush(HatchStyle.Percent25, Color.DarkGray, Color.White));
                ob.LstSchichtBrushes.Add(new HatchBrush(HatchStyle.Percent10, Color.Black, Color.White));
                ob.LstSchichtBrushes.Add(new TextureBrush(Properties.Resources.Tragschicht, WrapMode.Tile));
                ob.LstSchichtBrushes.Add(ob.LstUKlassenSchichtBrushes[0]);
                ob.LstSchichtBrushes.Add(new TextureBrush(Properties.Resources.UngebUntereTS, WrapMode.Tile));
            }
            ob.BrushUntergrund = new HatchBrush(HatchStyle.Percent50, Color.LightGray, Color.White);
        }

        /// <summary>
        /// How many parts of the version GetVersion returns.
        /// </summary>
        internal enum VERSION_PARTS
        {
            /// <summary>
            /// The value is the field count passed to Version.ToString, so ALL gives
            /// major.minor.build.revision.
            /// </summary>
            ALL = 4
        }

        internal static string GetVersion(VERSION_PARTS versionCount)
        {
            Version v;

            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                v = System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion;
            }
            else
            {
                v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            }

            return v.ToString((int)versionCount);
        }

        /// <summary>
        /// Points layer slot 3 at the texture for the given U-class: class 1 uses the first, class
        /// 2 the second, and classes 3 and 4 share the third. Both lists must already be filled by
        /// SetupOberbauSchichten. A class outside 1 to 4 throws ArgumentException before the list
        /// is changed.
        /// </summary>
        internal static void SetupOberbauUSchicht(AsDim.Controls.OberbauSchichten ob, int uKlasse)
        {
            if (uKlasse == 1)
                ob.LstSchichtBrushes[3] = ob.LstUKlassenSchichtBrushes[0];
            else if (uKlasse == 2)
                ob.LstSchichtBrushes[3] = ob.LstUKlassenSchichtBrushes[1];
            else if (uKlasse == 3 || uKlasse == 4)
                ob.LstSchichtBrushes[3] = ob.LstUKlassenSchichtBrushes[2];
            else
                throw new ArgumentException("U-Klasse must be between 1 and 4");

        }

        /// <summary>
        /// Replaces the control's layer thicknesses with the row's layer heights in layer-number
        /// order and repaints, so list position matches layer number minus one, as in the brush
        /// list.
        /// </summary>
        internal static void SetOberbauLayerHeights(AsDim.Controls.OberbauSchichten ob, AsDimDataSet.BerechnungRow berechnungRow)
        {
            ob.LstSchichtDicke.Clear();
            ob.LstSchichtDicke.AddRange(berechnungRow.GetBerechnungSchichtRows().OrderBy(x => x.Schichtnummer).Select(x => x.Schichthoehe));
            ob.Refresh();
        }

        /// <summary>
        /// Fills the layer names in the same order as SetOberbauLayerHeights, which keeps names and
        /// thicknesses aligned by layer number.
        /// </summary>
        internal static void SetOberbauSchichtBezeichnung(AsDim.Controls.OberbauSchichten ob, AsDimDataSet.BerechnungRow berechnungRow)
        {
            ob.LstSchichtBeschreibung.Clear();
            ob.LstSchichtBeschreibung.AddRange(berechnungRow.GetBerechnungSchichtRows().OrderBy(x => x.Schichtnummer).Select(x => x.Bezeichnung));
            ob.Refresh();
        }

        internal static Icon GetSoftwareIcon()
        {
            return Properties.Resources.AsDimIcon;
        }

        /// <summary>
        /// Localize handler that answers only the Yes, No and Cancel message box button keys with
        /// German captions and marks them handled; any other key is left unhandled, so the
        /// library's default text applies.
        /// </summary>
        internal static void LocalizeString(object sender, LocalizeEventArgs e)
        {
            if (e.Key == LocalizationKeys.MessageBoxYesButton)
            {
                e.LocalizedValue = "Ja";
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.MessageBoxNoButton)
            {
                e.LocalizedValue = "Nein";
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.MessageBoxCancelButton)
            {
                e.LocalizedValue = "Abbrechen";
                e.Handled = true;
            }
        }

        /// <summary>
        /// Derives the directory of the running assembly from its CodeBase URI. UriBuilder gives
        /// the escaped path, unescaping turns sequences like %20 back into spaces, and
        /// GetDirectoryName drops the file name.
        /// </summary>
        internal static string AssemblyDirectory
        {
            get
            {
                string codeBase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }


        /// <summary>
        /// Returns the normal distribution with mean mu and standard deviation sigma. When cumulate
        /// is false it gives the density; otherwise it gives the cumulative probability 0.5 * (1 +
        /// erf((x - mu) / (sigma * sqrt 2))). For example, mu 0, sigma 1 and x 0 give a density of
        /// about 0.3989 and a cumulative value of about 0.5. sigma must be positive for a
        /// meaningful result.
        /// </summary>
        internal static double Normalverteilung(double x, double mu, double sigma, bool cumulate)
        {
            double result = 0;
            if (!cumulate)
                result = 1 / (sigma * Math.Sqrt(2 * Math.PI)) * Math.Exp(-0.5 * ((x - mu) / sigma) * ((x - mu) / sigma));
            else
            {
                // For positive sigma, sqrt(2 * sigma²) equals sigma * sqrt 2, which scales the
                // distance from the mean into the error function's argument.
                double z = (x - mu) / Math.Sqrt(2 * (sigma * sigma));
                result = 0.5 * (1 + ErrorFunction(z));
            }
            return result;
        }

        /// <summary>
        /// Approximates erf(z) as 1 - t * exp(-z² + polynomial in t), with t = 1 / (1 + |z|/2).
        /// Because t uses |z| and the exponent uses z², ans is computed for |z|.
        /// </summary>
        private static double ErrorFunction(double z)
        {
            double t = 1.0 / (1.0 + 0.5 * Math.Abs(z));
            // use Horner's method
            double ans = 1 - t * Math.Exp(-z * z - 1.26551223 +
                                                t * (1.00002368 +
                                                t * (0.37409196 +
                                                t * (0.09678418 +
                                                t * (-0.18628806 +
                                                t * (0.27886807 +
                                                t * (-1.13520398 +
                                                t * (1.48851587 +
                                                t * (-0.82215223 +
                                                t * (0.17087277))))))))));
            // erf is odd, so the sign is restored afterwards; for example, erf(-1) = -erf(1).
            if (z >= 0) return ans;
            else return -ans;
        }

        /// <summary>
        /// Forwards a progress report to the wait dialog. With topAndBottom, UserState must be a
        /// ProgressReporter that selects the top or bottom bar; any other UserState is ignored.
        /// Without it, only the top bar is driven, from ProgressPercentage.
        /// </summary>
        internal static void SetWaitdialogProgress(System.ComponentModel.ProgressChangedEventArgs e, WaitDialog waitDialog, bool topAndBottom)
        {
            if (topAndBottom)
            {
                if (e.UserState != null && e.UserState is ProgressReporter)
                {
                    ProgressReporter progressReporter = (ProgressReporter)e.UserState;

                    switch (progressReporter.SelectedProgressBar)
                    {
                        case ProgressReporter.ProgressBarSelection.TopProgressBar:
                            waitDialog.SetTopProgressBarText(progressReporter.CurrentProgressText);

                            // A percentage of -1 switches the bar to marquee and leaves its value
                            // alone; any other value switches it back to a standard bar and sets
                            // that value.
                            if (progressReporter.CurrentProgressPercentage == -1)
                                waitDialog.TopProgressBar.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
                            else
                            {
                                waitDialog.TopProgressBar.ProgressType = DevComponents.DotNetBar.eProgressItemType.Standard;

                                waitDialog.SetTopProgressBarValue(progressReporter.CurrentProgressPercentage);
                            }
                            break;
                        case ProgressReporter.ProgressBarSelection.BottomProgressBar:
                            waitDialog.SetBottomProgressBarText(progressReporter.CurrentProgressText);

                            if (progressReporter.CurrentProgressPercentage == -1)
                                waitDialog.BottomProgressBar.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;
                            else
                            {
                                waitDialog.BottomProgressBar.ProgressType = DevComponents.DotNetBar.eProgressItemType.Standard;
                                waitDialog.SetBottomProgressBarValue(progressReporter.CurrentProgressPercentage);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // As in the two-bar path, -1 means marquee; any other percentage makes the top bar
                // standard and sets its value.
                if (e.ProgressPercentage != -1)
                {
                    if (waitDialog.TopProgressBar.ProgressType != DevComponents.DotNetBar.eProgressItemType.Standard)
                        waitDialog.TopProgressBar.ProgressType = DevComponents.DotNetBar.eProgressItemType.Standard;
                    waitDialog.SetTopProgressBarValue(e.ProgressPercentage);
                }
                else
                    waitDialog.TopProgressBar.ProgressType = DevComponents.DotNetBar.eProgressItemType.Marquee;

                // UserState is shown through ToString, so any object becomes the bar's text.
                if(e.UserState != null)
                    waitDialog.SetTopProgressBarText(e.UserState.ToString());
            }
        }

        /// <summary>
        /// Copies a row into a table with the same name, matching columns by name. Columns missing
        /// from the source keep the new row's defaults, columns only in the source are ignored, and
        /// same-named columns of different types throw. The target table must have exactly one
        /// primary key column, or Single throws.
        /// </summary>
        internal static DataRow CloneDataRow(DataRow originalRow, DataTable newRowtable, bool addToDataTable, bool autoIDs)
        {
            if (!originalRow.Table.TableName.Equals(newRowtable.TableName))
                throw new Exception(String.Format("The names of the tables are different!\r\nFirst table: \"{0}\"\r\nSecond table: \"{1}\"", originalRow.Table.TableName, newRowtable.TableName));

            DataRow newRow = newRowtable.NewRow();

            //turn off autoincrement
            if(!autoIDs)
                newRowtable.PrimaryKey.Single().AutoIncrement = false;

            // With autoIDs and an auto-incrementing key, NewRow has already assigned a fresh ID
            // that the column copy would overwrite. It is saved here and restored afterwards, and
            // reading it this way requires an Int64 key. For example, a source ID of 7 and a fresh
            // ID of 12 leave the result with 12.
            bool moveID = newRowtable.PrimaryKey.Single().AutoIncrement && autoIDs;
            Int64 newID = -1;
            if (moveID)
                newID = newRow.Field<Int64>(newRowtable.PrimaryKey.Single());

            foreach (DataColumn newColumn in newRowtable.Columns)
            {
                int colIndex = originalRow.Table.Columns.IndexOf(newColumn.ColumnName);
                if (-1 != colIndex)
                {
                    if (originalRow.Table.Columns[colIndex].DataType.Equals(newColumn.DataType))
                    {
                        newRow[newColumn] = originalRow[colIndex];
                    }
                    else
                    {
                        throw new Exception(String.Format("The datatypes of column {0} are not the same: In table \"{1}\" the type is {2}, in table \"{3}\" the type is {4}!",
                            newColumn.ColumnName, originalRow.Table.TableName, originalRow.Table.Columns[colIndex].DataType, newRowtable.TableName, newColumn.DataType));
                    }
                }
            }

            if (moveID)
                newRow[newRowtable.PrimaryKey.Single()] = newID;

            // Without addToDataTable the row stays detached, and the caller can add it later.
            if (addToDataTable)
                newRowtable.Rows.Add(newRow);
            return newRow;
        }
    }
}

/*
 * Checks the calculation input, writes the form's values into the data rows, runs the calculation
 * on a BackgroundWorker behind a wait dialog, then saves the data set and closes the form. The
 * start button calls SetBerechnungsData first, so ValidateInput checks the row values that step
 * produced, and the worker starts only when every check passes. bgw_RunWorkerCompleted passes any
 * error text to SaveAndExit, which either reports the error or writes all five tables, and closes
 * the form in both cases. bCallEventHandler is cleared while data is transferred or calculated and
 * set again whenever the form stays open. bShowClosingWarning is cleared before the form closes
 * itself, so the closing question is skipped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;

using AsDim.Berechnung;
using AsDim.Controls;
using AsDim.Helpers;

using GMap.NET;
using GMap.NET.WindowsForms;
using GMap.NET.WindowsForms.Markers;


namespace AsDim.Berechnung
{
	public partial class AddEditBerechnung : MetroForm
	{
		/// <summary>
        /// Prüft, ob alle notwendigen Eingaben eingegeben worden sind
		/// </summary>
		/// <returns></returns>
		private bool ValidateInput()
		{
            // Checks run in groups. Each failing group marks its controls or switches to its tab,
            // shows one message box and returns false, so later groups are only reached once the
            // earlier ones pass.
            bool bNoError = true;
            string errorMsg = "";
            // Verkehr
            if (diVerkehrReifeninnendruck.Value == 0)
            {
                // The tyre pressure is read from its control, not from berechnungRow, and this
                // check fails alone with an immediate return.
                SetError(diVerkehrReifeninnendruck, "Der Reifeninnendruck muss größer als 0 sein!");
                tabControl.SelectedPanel = tabPnlVerkehr;
                MessageBoxEx.Show("Der Reifeninnendruck muss größer als 0 sein!", Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // JDTLV and Bemessungsperiode are checked together. Both errors are marked on the
            // detail and the overview controls and then shown in one combined message.
            if (berechnungRow.JDTLV == 0)
            {
                errorMsg += "JDTLV muss größer als 0 sein!\r\n";
                SetError(jDTLVIntegerInput, "JDTLV muss größer als 0 sein!");
                SetError(iiOverviewJDTLV, "JDTLV muss größer als 0 sein!");
                bNoError = false;
            }
            if (berechnungRow.Bemessungsperiode == 0)
            {
                errorMsg += "Die Bemessungsperiode muss größer als 0 sein!";
                SetError(bemessungsperiode_nDoubleInput, "Die Bemessungsperiode muss größer als 0 sein!");
                SetError(bemessungsperiode_nDoubleInputOverview, "Die Bemessungsperiode muss größer als 0 sein!");
                bNoError = false;
            }
            if (!bNoError)
            {
                MessageBoxEx.Show(errorMsg, Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // At design stage 1 the three vehicle group shares must add up to exactly 100 by
            // equality. For example, 60 + 30 + 10 passes and 60 + 30 + 5 fails.
            if (berechnungRow.Bemessungsstufe_verkehr == (int)BerechnungsglobalData.Bemessungsstufen.Stufe1)
            {
                if ((berechnungRow.Anteil_Fahrzeuggruppe2Achser + berechnungRow.Anteil_Fahrzeuggruppe3Achser + berechnungRow.Anteil_Fahrzeuggruppe4PlusAchser) != 100)
                {
                    SetError(diAnteilFahrzeuggruppe2Achser, "Die Summe der Anteile der Fahrzeuggruppen muss genau 100 % betragen!");
                    SetError(diAnteilFahrzeuggruppe3Achser, "Die Summe der Anteile der Fahrzeuggruppen muss genau 100 % betragen!");
                    SetError(diAnteilFahrzeuggruppe4PlusAchser, "Die Summe der Anteile der Fahrzeuggruppen muss genau 100 % betragen!");
                    SetError(diOverviewAnteilFahrzeuggruppe2Achser, "Die Summe der Anteile der Fahrzeuggruppen muss genau 100 % betragen!");
                    SetError(diOverviewAnteilFahrzeuggruppe3Achser, "Die Summe der Anteile der Fahrzeuggruppen muss genau 100 % betragen!");
                    SetError(diOverviewAnteilFahrzeuggruppe4PlusAchser, "Die Summe der Anteile der Fahrzeuggruppen muss genau 100 % betragen!");
                    MessageBoxEx.Show("Die Summe der Anteile der Fahrzeuggruppen muss genau 100 % betragen!", Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            // For stage 2, the frequency sum from GetFahrzeugHaeufigkeitSum must equal 100
            // exactly. No control is marked here; only the traffic tab is selected.
            if (berechnungRow.Bemessungsstufe_verkehr == 2)
            {
                double hsum = GetFahrzeugHaeufigkeitSum();
                if (hsum != 100)
                {
                    tabControl.SelectedPanel = tabPnlVerkehr;
                    MessageBoxEx.Show("Die Summe der Häufigkeiten der Fahrzeugklassen muss genau 100 % betragen!", Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            // Klima
            if (berechnungRow.IsFID_tempzoneNull() ||
                (!berechnungRow.IsFID_tempzoneNull() && berechnungRow.FID_tempzone == 0))
            {
                // A missing or zero temperature zone is an error in every temperature mode except
                // the one where the zone is given by the WTZ layer. bNoError is still true at this
                // point, because every earlier failure has already returned.
                if (berechnungRow.Temperaturmodus != (int)BerechnungsglobalData.Temperaturmodus.InFormeiner_WTZ_Layer_angegeben)
                {
                    bNoError = false;
                }
            }
            if (!bNoError)
            {
                tabControl.SelectedPanel = tabPnlKlima;
                MessageBoxEx.Show("Es muss eine Temperaturzone ausgewählt werden!", Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Strukturdaten
            AsDimDataSet.BerechnungSchichtRow deckschicht = schichtRows.Single(x => x.Schichtnummer == 1);
            // Single throws if schichtRows does not hold exactly one row for each layer number
            // from 1 to 6, so this six-layer structure is a precondition of the checks below.
            AsDimDataSet.BerechnungSchichtRow binder = schichtRows.Single(x => x.Schichtnummer == 2);
            AsDimDataSet.BerechnungSchichtRow tragschicht = schichtRows.Single(x => x.Schichtnummer == 3);
            AsDimDataSet.BerechnungSchichtRow obereTragschicht = schichtRows.Single(x => x.Schichtnummer == 4);
            AsDimDataSet.BerechnungSchichtRow untereTragschicht = schichtRows.Single(x => x.Schichtnummer == 5);
            AsDimDataSet.BerechnungSchichtRow untergrund = schichtRows.Single(x => x.Schichtnummer == 6);
            // Only layers 1, 3 and 5 are checked for a positive thickness. Their messages are
            // concatenated, so all failing layers appear in one box.
            string msg = "";
            msg += GetSchichthoeheErrorString(deckschicht);
            msg += GetSchichthoeheErrorString(tragschicht);
            msg += GetSchichthoeheErrorString(untereTragschicht);
            if (!String.IsNullOrWhiteSpace(msg))
            {
                bNoError = false;
                tabControl.SelectedPanel = tabPnlStruktur;
                MessageBoxEx.Show(msg, Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Outside WTZ layer mode, the zone row limits the combined thickness of layers 1 to 3.
            // With Max_hoehe 30, 4 + 8 + 20 = 32 cm fails and 4 + 8 + 18 = 30 passes, because the
            // test is strictly greater. The zone check above ensures a zone id is set in this
            // case.
            if (berechnungRow.Temperaturmodus != (int)BerechnungsglobalData.Temperaturmodus.InFormeiner_WTZ_Layer_angegeben)
            {
                AsDimDataSet.TempzoneRow tempzoneRow = berechnungRow.TempzoneRow;
                if ((deckschicht.Schichthoehe + binder.Schichthoehe + tragschicht.Schichthoehe) > tempzoneRow.Max_hoehe)
                {
                    bNoError = false;
                    tabControl.SelectedPanel = tabPnlStruktur;
                    MessageBoxEx.Show(String.Format("Die Summe der Schichtdickenn der Deck-, Binder- und Tragschicht darf nicht größer als {0} cm sein, wenn eine vorgegebene Temperaturzone verwendet wird!", tempzoneRow.Max_hoehe), 
                        Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            // E-modulus errors are gathered for all six layers, with at most one line for each
            // failing layer.
            msg = "";
            msg += GetEModErrorString(deckschicht);
            msg += GetEModErrorString(binder);
            msg += GetEModErrorString(tragschicht);
            msg += GetEModErrorString(obereTragschicht);
            msg += GetEModErrorString(untereTragschicht);
            msg += GetEModErrorString(untergrund);
            if (!String.IsNullOrWhiteSpace(msg))
            {
                bNoError = false;
                tabControl.SelectedPanel = tabPnlStruktur;
                MessageBoxEx.Show(msg, Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Epsilon6 is required only for layer 3, and only when the structure is not
            // cement-stabilised. A null value counts as missing.
            if (!berechnungRow.Zementstabilisiert)
            {
                if (tragschicht.IsEpsilon6Null() || tragschicht.Epsilon6 <= 0)
                {
                    bNoError = false;
                    tabControl.SelectedPanel = tabPnlStruktur;
                    MessageBoxEx.Show(String.Format("Fehler bei Schicht {0} ({1}): ɛ\u200B6 muss größer als 0 sein!\r\n", tragschicht.Schichtnummer, tragschicht.Bezeichnung),
                        Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            // Every failing path has returned false before this point, so the result here is true.
            return bNoError;
		}

        /// <summary>
        /// Returns one CRLF-terminated line for the layer if any of its twelve moduli is zero,
        /// negative, NaN or infinite, and an empty string otherwise. NaN passes the first test
        /// because NaN &lt;= 0 is false, so only the second test catches it. Both tests write the
        /// same text, so a layer adds at most one line.
        /// </summary>
        private string GetEModErrorString(AsDimDataSet.BerechnungSchichtRow sr)
        {
            string errorMsg = "";
            if (sr.EMod1 <= 0 ||
                sr.EMod2 <= 0 ||
                sr.EMod3 <= 0 ||
                sr.EMod4 <= 0 ||
                sr.EMod5 <= 0 ||
                sr.EMod6 <= 0 ||
                sr.EMod7 <= 0 ||
                sr.EMod8 <= 0 ||
                sr.EMod9 <= 0 ||
                sr.EMod10 <= 0 ||
                sr.EMod11 <= 0 ||
                sr.EMod12 <= 0)
            {
                errorMsg = String.Format("Fehler bei Schicht {0} ({1}): Der E-Modul muss für jede Temperaturperiode größer als 0 N/mm² sein!\r\n", sr.Schichtnummer, sr.Bezeichnung);
            }
            if (!DoubleOK(sr.EMod1) ||
                !DoubleOK(sr.EMod2) ||
                !DoubleOK(sr.EMod3) ||
                !DoubleOK(sr.EMod4) ||
                !DoubleOK(sr.EMod5) ||
                !DoubleOK(sr.EMod6) ||
                !DoubleOK(sr.EMod7) ||
                !DoubleOK(sr.EMod8) ||
                !DoubleOK(sr.EMod9) ||
                !DoubleOK(sr.EMod10) ||
                !DoubleOK(sr.EMod11) ||
                !DoubleOK(sr.EMod12))
            {
                errorMsg = String.Format("Fehler bei Schicht {0} ({1}): Der E-Modul muss für jede Temperaturperiode größer als 0 N/mm² sein!\r\n", sr.Schichtnummer, sr.Bezeichnung);
            }
            return errorMsg;
        }

        /// <summary>
        /// Returns false for NaN and for positive or negative infinity. It returns true for every
        /// finite value, including zero and negatives, which GetEModErrorString tests separately.
        /// </summary>
        private bool DoubleOK(double d)
        {
            if (double.IsInfinity(d) ||
                double.IsNaN(d) ||
                double.IsNegativeInfinity(d) ||
                double.IsPositiveInfinity(d))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns an empty string for a positive thickness. Otherwise it returns one line ending
        /// in CRLF, so several results can be concatenated.
        /// </summary>
        private string GetSchichthoeheErrorString(AsDimDataSet.BerechnungSchichtRow sr)
        {
            string errorMsg = "";
            if (sr.Schichthoehe <= 0)
            {
                errorMsg = String.Format("Die Dicke der Schicht {0} ({1}) muss größer als 0 cm sein!\r\n", sr.Schichtnummer, sr.Bezeichnung);
            }
            return errorMsg;
        }

        /// <summary>
        /// The question is asked only while bShowClosingWarning is set, and it asks whether to
        /// continue input. No lets the form close; Yes, Cancel or dismissing the box set e.Cancel
        /// and keep the form open.
        /// </summary>
        private void AddEditBerechnung_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bShowClosingWarning)
            {
                if (MessageBoxEx.Show("Achtung! Die gesamte Eingabe geht verloren, wenn Sie das Fenster schließen! Wollen Sie die Eingabe fortsetzen?", Utils.SoftwareName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.No)
                {
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }

        private void AddEditBerechnung_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stops GMap tile caching before the window state is stored.
            GMaps.Instance.CancelTileCaching();
            // When the form is maximised, RestoreBounds holds its normal size and position.
            // Storing these means a later non-maximised start gets the normal bounds rather than
            // screen-sized ones.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.BerechnungsformMaximized = true;
                Properties.Settings.Default.BerechnungsformSize = RestoreBounds.Size;
                Properties.Settings.Default.BerechnungsformPosition = RestoreBounds.Location;
            }
            else
            {
                Properties.Settings.Default.BerechnungsformMaximized = false;
                Properties.Settings.Default.BerechnungsformSize = this.Size;
                Properties.Settings.Default.BerechnungsformPosition = this.Location;
            }
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Reverses what FormClosed stores. Size and location are applied before maximising, so
        /// restoring the window later returns to the saved normal bounds.
        /// </summary>
        private void ApplyFormSettings()
        {
            this.Size = Properties.Settings.Default.BerechnungsformSize;
            this.Location = Properties.Settings.Default.BerechnungsformPosition;
            if (Properties.Settings.Default.BerechnungsformMaximized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Saves without ValidateInput and without a calculation. A null error and false make
        /// SaveAndExit write all tables silently and close with OK, unless an update throws.
        /// </summary>
        private void btnSaveData_Click(object sender, EventArgs e)
        {
            SetBerechnungsData();
            SaveAndExit(null, false);
        }

		/// <summary>
        /// Starten der Bemessung
		/// </summary>
        private void btnStartCalculation_Click(object sender, EventArgs e)
        {
            // The values must be transferred first, because ValidateInput reads most of them from
            // berechnungRow rather than from the controls.
            SetBerechnungsData();
            if (!ValidateInput())
            {
                // Validation failed, so the form stays open and bCallEventHandler, which
                // SetBerechnungsData cleared, is turned back on.
                bCallEventHandler = true;
                return;
            }
            // The form stays disabled during the run. bgw_RunWorkerCompleted re-enables it only
            // after a cancel, because every other outcome closes the form.
            this.Enabled = false;
            bCallEventHandler = false;
            // Berechnung starten (mit WaitDialog)
            System.ComponentModel.BackgroundWorker bw = new System.ComponentModel.BackgroundWorker();
            bw.WorkerSupportsCancellation = true;
            bw.WorkerReportsProgress = true;
            bw.DoWork +=
                new DoWorkEventHandler(bgw_DoWork);
            bw.ProgressChanged +=
                new ProgressChangedEventHandler(bgw_ProgressChanged);
            bw.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(bgw_RunWorkerCompleted);
            waitDialog = new WaitDialog();
            waitDialog.BGW = bw;
            waitDialog.ShowBottomProgressBar = false;
            waitDialog.CancelButtonVisible = true;
            waitDialog.SetTopLabelText("Die Berechnung wird durchgeführt, bitte warten...");
            waitDialog.SetTopProgressBarValue(0);
            waitDialog.SetTopProgressBarText(null);
            waitDialog.TopProgressBar.ProgressType = eProgressItemType.Standard;
            waitDialog.Show(this);
            Cursor = Cursors.WaitCursor;
            // Vorgang starten
            bw.RunWorkerAsync();
        }

        private void SetBerechnungsData()
        {
            // bCallEventHandler is cleared before the rows are changed. It is set again only on
            // the paths where the form stays open.
            bCallEventHandler = false;
            // daten übertragen
            berechnungBindingSource.EndEdit();
            // EndEdit commits pending edits of the bound controls into the rows. The assignments
            // from the overview controls below then replace what was committed for those fields.
            berechnungFahrzeugBindingSource.EndEdit();
            berechnungSchichtBindingSource.EndEdit();
            // anwendungshinweise
            berechnungRow.JDTLV = iiOverviewJDTLV.Value;
            // SelectedValue is cast directly to double, so each of these combo boxes needs a
            // selected item whose value is a double; otherwise the cast throws.
            berechnungRow.Faktor_V = (double)faktor_VComboBoxExOverview.SelectedValue;
            berechnungRow.Faktor_S = (double)faktor_SComboBoxExOverview.SelectedValue;
            berechnungRow.Bemessungsperiode = bemessungsperiode_nDoubleInputOverview.Value;
            berechnungRow.Zuwachsrate = zuwachsrate_pDoubleInputOverview.Value;
            berechnungRow.Anteil_Fahrzeuggruppe2Achser = diOverviewAnteilFahrzeuggruppe2Achser.Value;
            berechnungRow.Anteil_Fahrzeuggruppe3Achser = diOverviewAnteilFahrzeuggruppe3Achser.Value;
            berechnungRow.Anteil_Fahrzeuggruppe4PlusAchser = diOverviewAnteilFahrzeuggruppe4PlusAchser.Value;
            // Häufigkeit der Fahrzeuguppen bei Bemessungsstufe 1 entsprechend der Anteile der Fahrzeugguppen berechnen
            if (berechnungRow.Bemessungsstufe_verkehr == (int)BerechnungsglobalData.Bemessungsstufen.Stufe1)
            {
                // Shares become fractions. With a two-axle share of 60, a vehicle whose base group
                // frequency is 40 gets 40 × 0.6 = 24.
                double rel2AchserGruppen = berechnungRow.Anteil_Fahrzeuggruppe2Achser / 100;
                double rel3AchserGruppen = berechnungRow.Anteil_Fahrzeuggruppe3Achser / 100;
                double rel4PlusAchserGruppen = berechnungRow.Anteil_Fahrzeuggruppe4PlusAchser / 100; 
                foreach (AsDimDataSet.BerechnungFahrzeugRow row in berechnungRow.GetBerechnungFahrzeugRows())
                {
                    double value = 0;
                    // Four- and five-axle vehicles share the 4+ group. Any other axle count leaves
                    // the value at 0.
                    switch (row.FahrzeugRow.Anzahl_achsen)
                    {
                        case 2:
                            value = row.FahrzeugRow.Haeufigkeit_gruppe * rel2AchserGruppen;
                            break;
                        case 3:
                            value = row.FahrzeugRow.Haeufigkeit_gruppe * rel3AchserGruppen;
                            break;
                        case 4:
                        case 5:
                            value = row.FahrzeugRow.Haeufigkeit_gruppe * rel4PlusAchserGruppen;
                            break;
                    }
                     // Only the BerechnungFahrzeug row is overwritten. The base frequency on
                     // FahrzeugRow is unchanged, so repeated calls give the same result.
                     row.Haeufigkeit_gruppe = value;

                }
            }
            // Datum
            berechnungRow.Datum = DateTime.Now;
            // Temperaturmodus === In Graphik des WTZ-Layers einzeichnen
            if (berechnungRow.Temperaturmodus == (int)BerechnungsglobalData.Temperaturmodus.InGrafikmitWTZLayereinzeichnen)
            {
                // In drawing mode, the marker's position is stored as the zone location.
                berechnungRow.Tempzone_ort_latitude = markerTempzonePos.Position.Lat;
                berechnungRow.Tempzone_ort_longitude = markerTempzonePos.Position.Lng;
            }
            else
            {
                // In every other mode the location fields are cleared. The selected place id is
                // also cleared, but only in the mode that loads all layer data.
                berechnungRow.SetTempzone_ort_latitudeNull();
                berechnungRow.SetTempzone_ort_longitudeNull();
                berechnungRow.SetTempzone_ort_sucheNull();
                if (berechnungRow.Temperaturmodus == (int)BerechnungsglobalData.Temperaturmodus.AlleHeinrichLayerDatenInDieDatenbankLaden)
                {
                    berechnungRow.SetFID_tempzone_ortNull();
                }
            }
            // Ausgabewerte (dummy) setzen
            berechnungRow.N_erwartet = 0;
            // Both result values are reset to 0 before every save or calculation.
            berechnungRow.N_zulaessig = 0;
        }

        /// <summary>
        /// Runs on the worker thread. After the calculation the loop only moves the bar from 0 to
        /// 99, which takes about 100 × 25 ms = 2.5 s, and stops early when the wait dialog's
        /// cancel button was pressed.
        /// </summary>
        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Hier wird die Berechnung durchgeführt
            Berechnung.CalculateBemessungsnachweis(berechnungRow);
            // The calculation above runs on the worker thread and changes berechnungRow directly.
            // A cancel pressed while it runs takes effect only in this loop, after the row has
            // already changed. An exception from the calculation ends the worker and reaches
            // bgw_RunWorkerCompleted as e.Error.
            BackgroundWorker worker = (BackgroundWorker)sender;
            for (int i = 0; i < 100; i++)
            {
                if (worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                worker.ReportProgress(i);
                System.Threading.Thread.Sleep(25);
            }
        }

        private void bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // BackgroundWorker raises ProgressChanged on the thread that started it, here the UI
            // thread, so the dialog can be updated directly.
            Utils.SetWaitdialogProgress(e, waitDialog, false);
        }

        /// <summary>
        /// An exception of the calculation, or any non-empty text in Result, is treated as an error
        /// message, and the data is then not saved. A cancelled run saves nothing and leaves the
        /// form open for further input.
        /// </summary>
        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            waitDialog.Close();
            Cursor = Cursors.Default;
            if (e.Cancelled)
            {
                // After a cancel nothing is saved. The form is enabled again and bCallEventHandler
                // is restored, as after a failed validation.
                this.Enabled = true;
                bCallEventHandler = true;
                return;
            }
            string error = ""; 
            if (e.Error != null)
            {
                error = e.Error.Message;
            }
            else if (e.Result != null && !String.IsNullOrEmpty(e.Result.ToString()))
            {
                error = e.Result.ToString();
            }
            // The form closes after every run that is not cancelled, whether it succeeds or fails.
            SaveAndExit(error, true);
        }

        private void SaveAndExit(string error, bool showSuccessMsg)
        {
            // The flag is cleared first so the Close below does not ask the closing question,
            // whether saving succeeds or not.
            bShowClosingWarning = false; // Nachfrage beim Schließen des Fensters ausschalten
            if (!String.IsNullOrEmpty(error))
            {
                // With an error nothing is written, and the dialog result is Cancel.
                MessageBoxEx.Show(this, "Fehler beim Berechnen!\r\n" + error, Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            }
            else
            {
            
                try
                {
                    // The parent Berechnung table is written before its child tables. All five
                    // updates share one try block, so a failure in any of them shows the save
                    // error and sets Cancel.
                    berechnungTableAdapter.Update(ds.Berechnung);
                    berechnungSchichtTableAdapter.Update(ds.BerechnungSchicht);
                    berechnungTemperaturTableAdapter.Update(ds.BerechnungTemperatur);
                    berechnungFahrzeugTableAdapter.Update(ds.BerechnungFahrzeug);
                    berechnungFahrzeugAchseTableAdapter.Update(ds.BerechnungFahrzeugAchse);
                    if (showSuccessMsg)
                    {
                        MessageBoxEx.Show(this, "Die Berechnung wurde erfolgreich abgeschlossen!\r\nACHTUNG! In der Demo-Version werden für die zulässigen Lastwechseln unabhängig von der konkreten Eingabe nur Beispielwerte verwendet (10 % mehr als die erwarteten Lastwechsel)!", 
                            Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // OK is set only after all five updates have succeeded.
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
                catch (Exception ex)
                {
                    MessageBoxEx.Show(this, "Fehler beim Speichern der Daten!\r\n" + ex.Message, Utils.SoftwareName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }
            }
            // The form closes in every case, and FormClosed then stores the window settings.
            this.Close();
        }
    }
}

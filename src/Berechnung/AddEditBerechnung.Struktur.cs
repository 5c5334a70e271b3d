/*
 * The partial form code drives a calculation editor's layer-structure tab: a layer grid bound to
 * berechnungSchichtBindingSource, a layer picture, a detail panel and a grid of E-modulus values.
 * Picking a layer in the grid or the picture runs SchichtChanged, which shows that layer's
 * controls and loads its row through SetSchichtControlValues. Edits go back through
 * SetSchichtDataRowValues and trigger CalcEModul. The shared flag bCallEventHandler is cleared
 * while code fills controls, so guarded handlers don't write half-loaded values into the row or
 * recalculate. Layer 4 can be switched to cement-stabilised, which changes its nu, renames every
 * layer and replaces its moduli with one value.
 */
#region "Using"

using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.Editors;
using AsDim.Controls;

#endregion

namespace AsDim.Berechnung
{
    public partial class AddEditBerechnung : MetroForm
    {
        #region Event-Handler

        /// <summary>
        /// Derives VMA = Hohlraumgehalt + Bindemittelgehalt × Raumdichte_PK / Rohdichte_bindemittel
        /// and VFB = Bindemittelgehalt × Raumdichte_PK / Rohdichte_bindemittel / VMA × 100 from the
        /// current layer's four inputs, shows both, and saves them to the row before recalculating
        /// its moduli.
        /// </summary>
        private void CalculateVMAandVFB()
        {
            // A cleared flag means controls are being filled by code, so no derived values are
            // written in that state.
            if(!bCallEventHandler)
                return;

            DataRowView rowView = (DataRowView)berechnungSchichtBindingSource.Current;

            if(rowView != null)
            {
                AsDimDataSet.BerechnungSchichtRow row = (AsDimDataSet.BerechnungSchichtRow)rowView.Row;

                // All four inputs must hold a value. If any is empty, both outputs show 0 and the
                // row's moduli are reset through ResetEMod.
                if(bindemittelgehaltDoubleInput.ValueObject != null &&
                    raumdichte_PKDoubleInput.ValueObject != null &&
                    rohdichte_bindemittelDoubleInput.ValueObject != null &&
                    hohlraumgehaltDoubleInput.ValueObject != null)
                {
                    double hohlraumgehalt = hohlraumgehaltDoubleInput.Value;
                    double bindemittelgehalt = bindemittelgehaltDoubleInput.Value;
                    double raumdichte_PK = raumdichte_PKDoubleInput.Value;
                    double rohdichte_bindemittel = rohdichte_bindemittelDoubleInput.Value;

                    // A zero binder density would divide by zero, so both outputs show 0. Neither
                    // the row nor the moduli are touched on this path.
                    if(rohdichte_bindemittel != 0)
                    {
                        // Example: Hohlraumgehalt 4, Bindemittelgehalt 5, Raumdichte_PK 2.4,
                        // Rohdichte_bindemittel 1.2 gives 4 + 5 × 2 = 14.
                        double vma = hohlraumgehalt + bindemittelgehalt *
                                    (raumdichte_PK / rohdichte_bindemittel);

                        // The flag is cleared around this write so that any handler guarded by
                        // bCallEventHandler ignores the change made by code.
                        bCallEventHandler = false;
                        vMADoubleInput.Value = vma;
                        bCallEventHandler = true;

                        if(vma != 0)
                        {
                            // With the numbers above, VFB = 5 × (2.4 / 1.2 / 14) × 100 ≈ 71.4.
                            double vfb = bindemittelgehalt * (raumdichte_PK / rohdichte_bindemittel / vma) * 100;

                            bCallEventHandler = false;
                            vFBDoubleInput.Value = vfb;
                            bCallEventHandler = true;

                            //save vma and vfb
                            row.VMA = vma;
                            row.VFB = vfb;

                            // CalcEModul runs only after both derived values are stored in the
                            // row.
                            CalcEModul(row);
                        }
                        else
                        {
                            // VFB has no meaning when VMA is 0, so only the display is set to 0.
                            // The row keeps its earlier VMA and VFB, and the moduli are not
                            // recalculated.
                            vFBDoubleInput.Value = 0.0;
                        }
                    }
                    else
                    {
                        vMADoubleInput.Value = 0.0;
                        vFBDoubleInput.Value = 0.0;
                    }
                }
                else
                {
                    vMADoubleInput.Value = 0.0;
                    vFBDoubleInput.Value = 0.0;

                    ResetEMod(row);
                }
            }
        }

        /// <summary>
        /// Applies the cement-stabilised modulus to the base layer. Single requires exactly one
        /// layer numbered 4 and throws otherwise.
        /// </summary>
        private void diStrukturZementstabilE_ValueChanged(object sender, EventArgs e)
        {
            if(!bCallEventHandler)
                return;

            var tragSchicht = berechnungRow.GetBerechnungSchichtRows().Single(x=>x.Schichtnummer == 4);
            CalcEModulZementsabilisiert(tragSchicht, diStrukturZementstabilE.Value);
        }

        /// <summary>
        /// Switches the base layer (number 4) between cement-stabilised and normal. Each branch
        /// sets nu, renames all layers from the matching name array, rebuilds the detail panel and
        /// the layer picture, and fills the moduli.
        /// </summary>
        private void cbZementstabilisierteTragschicht_CheckedChanged(object sender, EventArgs e)
        {
            if(!bCallEventHandler)
                return;

            var tragSchicht = berechnungRow.GetBerechnungSchichtRows().Single(x=>x.Schichtnummer == 4);
            if (cbZementstabilisierteTragschicht.Checked)
            {
                // Cement-stabilised sets nu to 0.2, and the unchecked branch sets it back to 0.3.
                tragSchicht.nu = 0.2;
                foreach (var schicht in schichtRows.OrderBy(x => x.Schichtnummer))
                {
                    // The name array and the overview grid row are both indexed by Schichtnummer -
                    // 1. This assumes layer numbers start at 1 and that SetupEModOverviewDGV added
                    // the grid rows in layer order.
                    schicht.Bezeichnung = arrSchichtBezeichnungenZementStabilisiert[schicht.Schichtnummer - 1];
                    dgvStrukturEModOverview[0, schicht.Schichtnummer - 1].Value = schicht.Bezeichnung;
                }
                // SchichtChanged runs after the rename so that the panel header shows the new
                // name. It also swaps layer 4's panel from the U-class combo to the modulus input.
                SchichtChanged();
                // The single modulus from the input replaces the modulus that CalcEModul would
                // compute.
                CalcEModulZementsabilisiert(tragSchicht, diStrukturZementstabilE.Value);
                Utils.SetupOberbauSchichten(oberbauSchichtControl, true);
            }
            else
            {
                tragSchicht.nu = 0.3;
                foreach(var schicht in schichtRows.OrderBy(x => x.Schichtnummer))
                {
                    schicht.Bezeichnung = arrSchichtBezeichnungen[schicht.Schichtnummer - 1];
                    dgvStrukturEModOverview[0, schicht.Schichtnummer - 1].Value = schicht.Bezeichnung;
                }

                Utils.SetupOberbauSchichten(oberbauSchichtControl, false);
                SchichtChanged();
                // Back in normal mode the moduli are computed again through CalcEModul, replacing
                // the uniform value.
                CalcEModul(tragSchicht);
            }
            // The picture's labels are refreshed from berechnungRow after the names in both
            // branches have changed.
            Utils.SetOberbauSchichtBezeichnung(oberbauSchichtControl, berechnungRow);
        }

        /// <summary>
        /// Writes the same modulus into all twelve EMod columns, matching the twelve E columns of
        /// the overview grid, then mirrors the row into that grid.
        /// </summary>
        private void CalcEModulZementsabilisiert(AsDimDataSet.BerechnungSchichtRow tragSchicht, double eMod)
        {
            tragSchicht.EMod1 = eMod;
            tragSchicht.EMod2 = eMod;
            tragSchicht.EMod3 = eMod;
            tragSchicht.EMod4 = eMod;
            tragSchicht.EMod5 = eMod;
            tragSchicht.EMod6 = eMod;
            tragSchicht.EMod7 = eMod;
            tragSchicht.EMod8 = eMod;
            tragSchicht.EMod9 = eMod;
            tragSchicht.EMod10 = eMod;
            tragSchicht.EMod11 = eMod;
            tragSchicht.EMod12 = eMod;
            SetEModOverviewDGV(tragSchicht);
        }

        /// <summary>
        /// Commits a dirty cell at once, so CellValueChanged runs without waiting for the user to
        /// leave the cell.
        /// </summary>
        private void dgvSchicht_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if(dgvSchicht.IsCurrentCellDirty)
            {
                dgvSchicht.CommitEdit(DataGridViewDataErrorContexts.Commit);   
            }
        }

        /// <summary>
        /// Reacts only to thickness changes in the first five grid rows. The sixth row cannot be
        /// edited (see CellBeginEdit).
        /// </summary>
        private void dgvSchicht_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if(e.RowIndex >= 0 &&
                e.RowIndex < 5 &&
                e.ColumnIndex == colSchichthoehe.Index)
            {
                // Unboxing requires the cell to hold a boxed double. The grid row index is used as
                // the picture's layer index, so grid order must match layer order.
                double newHeight = (double)dgvSchicht[e.ColumnIndex, e.RowIndex].Value;
                oberbauSchichtControl.LstSchichtDicke[e.RowIndex] = newHeight;
                oberbauSchichtControl.Refresh();

                DataRowView schichtRowView = (DataRowView)dgvSchicht.Rows[e.RowIndex].DataBoundItem;
                AsDimDataSet.BerechnungSchichtRow schichtRow = (AsDimDataSet.BerechnungSchichtRow)schichtRowView.Row;

                // A new thickness changes the modulus calculation and the temperature zone, so
                // both are recomputed for the edited layer.
                CalcEModul(schichtRow);
                SetTempZone();
            }
        }

        /// <summary>
        /// A new design stage changes the visible inputs and also recomputes the moduli (recalcEMod
        /// true).
        /// </summary>
        private void bemessungStufeBindingSource_PositionChanged(object sender, EventArgs e)
        {
            BemessungsstufeChanged(true);
        }

        /// <summary>
        /// Switching layers rebuilds the panel first, then lays out the stage-dependent controls
        /// without recalculating. BemessungsstufeChanged still writes the current stage ID into the
        /// newly selected row.
        /// </summary>
        private void berechnungSchichtBindingSource_PositionChanged(object sender, EventArgs e)
        {
            SchichtChanged();
            BemessungsstufeChanged(false);
        }

        /// <summary>
        /// Runs when the grid leaves a row. It stores the detail controls into the row being left
        /// before SchichtChanged loads the next one.
        /// </summary>
        private void dgvSchicht_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            if(!bCallEventHandler)
                return;
            
            DataRowView rowView = (DataRowView)dgvSchicht.Rows[e.RowIndex].DataBoundItem;
            AsDimDataSet.BerechnungSchichtRow schichtRow = (AsDimDataSet.BerechnungSchichtRow)rowView.Row;

            SetSchichtDataRowValues(schichtRow);
        }

        private void dgvSchicht_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Grid row index 5 is the sixth layer, which the comment names as not editable.
            if(e.RowIndex == 5) //die 6. Zeile ist die Plantumsschicht, die nicht geänder werden soll
                e.Cancel = true;
        }

        #endregion


        #region ui funcs

        /// <summary>
        /// Copies one layer row into the detail controls. A null column leaves its combo unselected
        /// (index -1) or its input empty (ValueObject null).
        /// </summary>
        private void SetSchichtControlValues(AsDimDataSet.BerechnungSchichtRow schichtRow)
        {
            // The flag stays cleared for the whole load. Otherwise each control's change handler
            // would write the half-loaded state back into the row or trigger a recalculation.
            bCallEventHandler = false;

            // Epsilon6 belongs only to layer 3, and the two U-class combos belong to layers 4 and
            // 5. Their values for other layers are left as they were.
            if(schichtRow.Schichtnummer == 3)
            {
                if(!schichtRow.IsEpsilon6Null())
                {
                    diStrukturEpsilon6.Value = schichtRow.Epsilon6;
                }
                else
                {
                    diStrukturEpsilon6.Value = 0.0;
                }
            }

            if(!schichtRow.IsBemessungstufeNull())
            {
                comboStrukturBemessungsstufe.SelectedValue = schichtRow.Bemessungstufe;
            }
            else
            {
                comboStrukturBemessungsstufe.SelectedIndex = -1;
            }

            if(!schichtRow.IsBitumenartNull())
            {
                comboStrukturBitumenart.SelectedValue = schichtRow.Bitumenart;
            }
            else
            {
                comboStrukturBitumenart.SelectedIndex = -1;
            }

            if(!schichtRow.IsFID_bitumenNull())
            {
                comboStrukturBitumenSorte.SelectedValue = schichtRow.FID_bitumen;
            }
            else
            {
                comboStrukturBitumenSorte.SelectedIndex = -1;
            }

            if(!schichtRow.IsVertrauensniveau_bitumenNull())
            {
                comboStrukturVertrauensniveau.SelectedValue = schichtRow.Vertrauensniveau_bitumen;
            }
            else
            {
                comboStrukturVertrauensniveau.SelectedIndex = -1;
            }

            if(!schichtRow.IsS_minNull())
            {
                diStrukturSMin.Value = schichtRow.S_min;
            }
            else
            {
                diStrukturSMin.ValueObject = null;
            }

            if(schichtRow.Schichtnummer == 4)
            {
                if(!schichtRow.IsU_klasseNull())
                {
                    comboStrukturUKlasse1.SelectedValue = schichtRow.U_klasse;
                }
                else
                {
                    comboStrukturUKlasse1.SelectedIndex = -1;
                }
            }
            
            if(schichtRow.Schichtnummer == 5)
            {
                if(!schichtRow.IsU_klasseNull())
                {
                    comboStrukturUKlasse2.SelectedValue = schichtRow.U_klasse;
                }
                else
                {
                    comboStrukturUKlasse2.SelectedIndex = -1;
                }
            }

            if(!schichtRow.IsHMA_modusNull())
            {
                modus_HMAComboBoxEx.SelectedValue = schichtRow.HMA_modus;
            }
            else
            {
                modus_HMAComboBoxEx.SelectedIndex = -1;
            }

            if(!schichtRow.IsBindemittelgehaltNull())
            {
                bindemittelgehaltDoubleInput.Value = schichtRow.Bindemittelgehalt;
            }
            else
            {
                bindemittelgehaltDoubleInput.ValueObject = null;
            }

            if(!schichtRow.IsHohlraumgehaltNull())
            {
                hohlraumgehaltDoubleInput.Value = schichtRow.Hohlraumgehalt;
            }
            else
            {
                hohlraumgehaltDoubleInput.ValueObject = null;
            }

            if(!schichtRow.IsRohdichte_bindemittelNull())
            {
                rohdichte_bindemittelDoubleInput.Value = schichtRow.Rohdichte_bindemittel;
            }
            else
            {
                rohdichte_bindemittelDoubleInput.ValueObject = null;
            }

            if(!schichtRow.IsRaumdichte_PKNull())
            {
                raumdichte_PKDoubleInput.Value = schichtRow.Raumdichte_PK;
            }
            else
            {
                raumdichte_PKDoubleInput.ValueObject = null;
            }

            if(!schichtRow.IsVMANull())
            {
                vMADoubleInput.Value = schichtRow.VMA;
            }
            else
            {
                vMADoubleInput.ValueObject = null;
            }

            if(!schichtRow.IsVFBNull())
            {
                vFBDoubleInput.Value = schichtRow.VFB;
            }
            else
            {
                vFBDoubleInput.ValueObject = null;
            }

            // The flag is restored before SetHMA, so any handlers it triggers run normally for
            // layers 1 to 3.
            bCallEventHandler = true;

            if(schichtRow.Schichtnummer < 4)
            {
                SetHMA(false);
            }
        }
        

        /// <summary>
        /// Does the reverse of SetSchichtControlValues: each control's value goes into its column,
        /// and an empty control sets the column to DBNull.
        /// </summary>
        private void SetSchichtDataRowValues(AsDimDataSet.BerechnungSchichtRow schichtRow)
        {
            if(!bCallEventHandler)
                return;

            if(comboStrukturBemessungsstufe.SelectedValue != null)
            {
                // The direct (int) cast unboxes and needs the combo's value to be a boxed int.
                // FID_bitumen uses Convert.ToInt32, so it also accepts other numeric types.
                schichtRow.Bemessungstufe = (int)comboStrukturBemessungsstufe.SelectedValue;
            }
            else
            {
                schichtRow.SetBemessungstufeNull();
            }

            if(comboStrukturBitumenart.SelectedValue != null)
            {
                schichtRow.Bitumenart = (int)comboStrukturBitumenart.SelectedValue;
            }
            else
            {
                schichtRow.SetBitumenartNull();
            }

            if(comboStrukturBitumenSorte.SelectedValue != null)
            {
                schichtRow.FID_bitumen = Convert.ToInt32(comboStrukturBitumenSorte.SelectedValue);
            }
            else
            {
                schichtRow.SetFID_bitumenNull();
            }

            if(comboStrukturVertrauensniveau.SelectedValue != null)
            {
                // The confidence level is unboxed as a double, so that combo's values must be
                // boxed doubles.
                schichtRow.Vertrauensniveau_bitumen = (double)comboStrukturVertrauensniveau.SelectedValue;
            }
            else
            {
                schichtRow.SetVertrauensniveau_bitumenNull();
            }

            if(diStrukturSMin.ValueObject != null)
            {
                schichtRow.S_min = diStrukturSMin.Value;
            }
            else
            {
                schichtRow.SetS_minNull();
            }

            if(schichtRow.Schichtnummer == 4)
            {
                if(comboStrukturUKlasse1.SelectedValue != null)
                {
                    schichtRow.U_klasse = (int)comboStrukturUKlasse1.SelectedValue;
                }
                else
                {
                    schichtRow.SetU_klasseNull();
                }
            }
            
            if(schichtRow.Schichtnummer == 5)
            {
                if(comboStrukturUKlasse2.SelectedValue != null)
                {
                    schichtRow.U_klasse = (int)comboStrukturUKlasse2.SelectedValue;
                }
                else
                {
                    schichtRow.SetU_klasseNull();
                }
            }

            if(modus_HMAComboBoxEx.SelectedValue != null)
            {
                schichtRow.HMA_modus = (int)modus_HMAComboBoxEx.SelectedValue;
            }
            else
            {
                schichtRow.SetHMA_modusNull();
            }
            
            if(bindemittelgehaltDoubleInput.ValueObject != null)
            {
                schichtRow.Bindemittelgehalt = bindemittelgehaltDoubleInput.Value;
            }
            else
            {
                schichtRow.SetBindemittelgehaltNull();
            }

            if(hohlraumgehaltDoubleInput.ValueObject != null)
            {
                schichtRow.Hohlraumgehalt = hohlraumgehaltDoubleInput.Value;
            }
            else
            {
                schichtRow.SetHohlraumgehaltNull();
            }

            if(rohdichte_bindemittelDoubleInput.ValueObject != null)
            {
                schichtRow.Rohdichte_bindemittel = rohdichte_bindemittelDoubleInput.Value;
            }
            else
            {
                schichtRow.SetRohdichte_bindemittelNull();
            }

            if(raumdichte_PKDoubleInput.ValueObject != null)
            {
                schichtRow.Raumdichte_PK = raumdichte_PKDoubleInput.Value;
            }
            else
            {
                schichtRow.SetRaumdichte_PKNull();
            }

            if(vMADoubleInput.ValueObject != null)
            {
                schichtRow.VMA = vMADoubleInput.Value;
            }
            else
            {
                schichtRow.SetVMANull();
            }

            if(vFBDoubleInput.ValueObject != null)
            {
                schichtRow.VFB = vFBDoubleInput.Value;
            }
            else
            {
                schichtRow.SetVFBNull();
            }

            // Epsilon6 is written for layer 3 without a null check, whatever the input holds.
            if(schichtRow.Schichtnummer == 3)
            {
                schichtRow.Epsilon6 = diStrukturEpsilon6.Value;
            }
        }

        /// <summary>
        /// Rebuilds the detail panel for the current layer: everything is hidden first, then each
        /// case shows only its own controls. Then the layer's values are loaded into them, so that
        /// leaving the layer writes back its own values. Layer 6 shows none.
        /// </summary>
        private void SchichtChanged()
        {
            DataRowView rowView = (DataRowView)berechnungSchichtBindingSource.Current;
            
            if(rowView != null)
            {
                AsDimDataSet.BerechnungSchichtRow row = (AsDimDataSet.BerechnungSchichtRow)rowView.Row;

                oberbauSchichtControl.SelectedSchicht = row.Schichtnummer;
                oberbauSchichtControl.Refresh();

                // The header is built from Bezeichnung, which is why the renaming in the checkbox
                // handler calls SchichtChanged afterwards.
                pnlStrukturSchichtDetailHeader.Text = "Einstellungen für " + row.Bezeichnung;

                lblStrukturBemessungsstufe.Visible = false;
                comboStrukturBemessungsstufe.Visible = false;

                tlpStruktur.Visible = false;
                lblStrukturUKlasse1.Visible = false;
                comboStrukturUKlasse1.Visible = false;
                lblStrukturUKlasse2.Visible = false;
                comboStrukturUKlasse2.Visible = false;

                pnlStrukturEStarInput.Visible = false;
                tlpStrukturEStarInput.Visible = false;

                lblStrukturEpsilon6.Visible = false;
                diStrukturEpsilon6.Visible = false;
                lblStrukturZementstabilE.Visible = false;
                diStrukturZementstabilE.Visible = false;

                switch(row.Schichtnummer)
                {
                    case 1:
                    case 2:
                        lblStrukturBemessungsstufe.Visible = true;
                        comboStrukturBemessungsstufe.Visible = true;
                        
                        // For layers 1 to 3, tlpStruktur is only switched on here.
                        // BemessungsstufeChanged hides it again and shows it only for stages 1 to
                        // 3.
                        tlpStruktur.Visible = true;
                        break;
                    case 3:
                        lblStrukturBemessungsstufe.Visible = true;
                        comboStrukturBemessungsstufe.Visible = true;

                        tlpStruktur.Visible = true;

                        lblStrukturEpsilon6.Visible = true;
                        diStrukturEpsilon6.Visible = true;
                        break;
                    case 4:
                        // A cement-stabilised base shows only its modulus input, and only in
                        // Advanced mode.
                        if (cbZementstabilisierteTragschicht.Checked)
                        {
                            lblStrukturZementstabilE.Visible = Utils.CurrentVersionMode == AsDimVersionMode.Advanced;
                            diStrukturZementstabilE.Visible = Utils.CurrentVersionMode == AsDimVersionMode.Advanced;
                        }
                        else
                        {
                            lblStrukturUKlasse1.Visible = true;
                            comboStrukturUKlasse1.Visible = true;
                        }
                        break;
                    case 5:
                        lblStrukturUKlasse2.Visible = true;
                        comboStrukturUKlasse2.Visible = true;
                        break;
                }

                SetSchichtControlValues(row);
            }
        }

        /// <summary>
        /// Applies the current design stage to the current layer. It needs both binding sources to
        /// have a current row, and otherwise does nothing.
        /// </summary>
        private void BemessungsstufeChanged(bool recalcEMod)
        {
            DataRowView rowView = (DataRowView)berechnungSchichtBindingSource.Current;
            DataRowView bemessungsstufeView = (DataRowView)bemessungsStufeBindingSource.Current;

            if(rowView != null && bemessungsstufeView != null)
            {
                // Every stage-dependent control is hidden first, so each stage case only has to
                // show its own. For layers 4 to 6 they all stay hidden.
                tlpStruktur.Visible = false;

                lblStrukturBitumenart.Visible = false;
                comboStrukturBitumenart.Visible = false;

                lblStrukturBitumensorte.Visible = false;
                comboStrukturBitumenSorte.Visible = false;

                lblStrukturVertrauensniveau.Visible = false;
                comboStrukturVertrauensniveau.Visible = false;

                lblStrukturSMin.Visible = false;
                diStrukturSMin.Visible = false;

                pnlStrukturEStarInput.Visible = false;
                tlpStrukturEStarInput.Visible = false;

                AsDimDataSet.BerechnungSchichtRow schichtRow = (AsDimDataSet.BerechnungSchichtRow)rowView.Row;
                int bemessungsstufe = (int)bemessungsstufeView["ID"];

                // The stage ID is written into the row for every layer number, including 4 to 6,
                // where the switch below does nothing.
                schichtRow.Bemessungstufe = bemessungsstufe;

                switch(schichtRow.Schichtnummer)
                {
                    case 1:
                    case 2:
                    case 3:
                        SetupGUIForBemessungsstufe(schichtRow, bemessungsstufe);
                        // The moduli are recalculated only when the stage selection itself
                        // changed, not when switching layers.
                        if(recalcEMod)
                        {
                            CalcEModul(schichtRow);
                        }
                        break;
                    case 4:
                    case 5:
                    case 6:
                        break;
                }
            }
        }

        /// <summary>
        /// Shows the inputs for each stage. Stage 1 shows bitumen type; stage 2 shows bitumen
        /// grade; stage 3 shows type and S_min; stage 4 shows the E* input panel. The confidence
        /// level appears only in Advanced mode, and stage values other than these show nothing.
        /// </summary>
        private void SetupGUIForBemessungsstufe(
            AsDimDataSet.BerechnungSchichtRow schichtRow,
            int bemessungsstufe)
        {
            switch(bemessungsstufe)
            {
                case 1:
                    tlpStruktur.Visible = true;
                    lblStrukturBitumenart.Visible = true;
                    comboStrukturBitumenart.Visible = true;

                    lblStrukturVertrauensniveau.Visible = Utils.CurrentVersionMode == AsDimVersionMode.Advanced;
                    comboStrukturVertrauensniveau.Visible = Utils.CurrentVersionMode == AsDimVersionMode.Advanced;

                    // In stage 1, layer 3's Epsilon6 is read-only and fixed by bitumen type: type
                    // 1 gives 130 and type 2 gives 190. Any other type leaves the value as it was.
                    if(schichtRow.Schichtnummer == 3)
                    {
                        diStrukturEpsilon6.ShowUpDown = false;
                        diStrukturEpsilon6.IsInputReadOnly = true;

                        if(comboStrukturBitumenart.SelectedValue == null)
                        {
                            // With no type selected, the first entry is chosen so the unboxing
                            // cast below has a value.
                            comboStrukturBitumenart.SelectedIndex = 0;
                        }

                        int bitumenArt = (int)comboStrukturBitumenart.SelectedValue;

                        switch(bitumenArt)
                        {
                            case 1:
                                diStrukturEpsilon6.Value = 130.0;
                                break;
                            case 2:
                                diStrukturEpsilon6.Value = 190.0;
                                break;
                        }
                    }
                    break;
                case 2:
                    tlpStruktur.Visible = true;
                    lblStrukturBitumensorte.Visible = true;
                    comboStrukturBitumenSorte.Visible = true;

                    lblStrukturVertrauensniveau.Visible = Utils.CurrentVersionMode == AsDimVersionMode.Advanced;
                    comboStrukturVertrauensniveau.Visible = Utils.CurrentVersionMode == AsDimVersionMode.Advanced;
                    break;
                case 3:
                    tlpStruktur.Visible = true;
                    lblStrukturBitumenart.Visible = true;
                    comboStrukturBitumenart.Visible = true;

                    lblStrukturVertrauensniveau.Visible = Utils.CurrentVersionMode == AsDimVersionMode.Advanced;
                    comboStrukturVertrauensniveau.Visible = Utils.CurrentVersionMode == AsDimVersionMode.Advanced;

                    lblStrukturSMin.Visible = true;
                    diStrukturSMin.Visible = true;

                    if(schichtRow.Schichtnummer == 3)
                    {
                        // In stage 3, layer 3's Epsilon6 is editable again.
                        diStrukturEpsilon6.ShowUpDown = true;
                        diStrukturEpsilon6.IsInputReadOnly = false;
                    }
                    break;
                case 4:
                    pnlStrukturEStarInput.Visible = true;
                    tlpStrukturEStarInput.Visible = true;

                    // Each period's temperature label is filled from the temperature column that
                    // matches the layer: Deckschicht for 1, Binderschicht for 2, Tragschicht for
                    // 3. Labels are indexed by Periode - 1 and use two decimals.
                    if(schichtRow.Schichtnummer == 1)
                    {
                        foreach(var berTemperatur in berechnungRow.GetBerechnungTemperaturRows())
                        {
                            arrEModTempLabels[berTemperatur.Periode - 1].Text =
                                berTemperatur.Temperatur_deckschicht.ToString("F2");
                        }
                    }
                    else
                    if(schichtRow.Schichtnummer == 2)
                    {
                        foreach(var berTemperatur in berechnungRow.GetBerechnungTemperaturRows())
                        {
                            arrEModTempLabels[berTemperatur.Periode - 1].Text =
                                berTemperatur.Temperatur_binderschicht.ToString("F2");
                        }
                    }
                    else
                    if(schichtRow.Schichtnummer == 3)
                    {
                        foreach(var berTemperatur in berechnungRow.GetBerechnungTemperaturRows())
                        {
                            arrEModTempLabels[berTemperatur.Periode - 1].Text =
                                berTemperatur.Temperatur_tragschicht.ToString("F2");
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Turns a click in the layer picture into a grid selection. Setting CurrentCell on the
        /// bound grid moves its position, so the same path runs as for a click in the grid. Single
        /// throws unless exactly one row has the clicked layer number.
        /// </summary>
        private void oberbauSchichten_LayerSelected(object sender, LayerSelectedEventArgs e)
        {
            AsDimDataSet.BerechnungSchichtRow schichtRow =
                schichtRows.Single(x=>x.Schichtnummer == e.LayerNumber);

            foreach(DataGridViewRow row in dgvSchicht.Rows)
            {
                DataRowView rowView = (DataRowView)row.DataBoundItem;

                AsDimDataSet.BerechnungSchichtRow currRow =
                    (AsDimDataSet.BerechnungSchichtRow)rowView.Row;

                if(currRow.Schichtnummer == schichtRow.Schichtnummer)
                {
                    dgvSchicht.CurrentCell = row.Cells[0];
                    break;
                }
            }
        }

        /// <summary>
        /// Builds the overview grid: a name column, then twelve modulus columns E 1 to E 12 with no
        /// decimals. It adds one row per layer in layer order, filled with 0.0, so row index
        /// Schichtnummer - 1 matches each layer. Columns and rows are appended, not replaced.
        /// </summary>
        private void SetupEModOverviewDGV()
        {
            dgvStrukturEModOverview.SuspendLayout();

            var schichtCol = new DataGridViewTextBoxColumn();
            schichtCol.HeaderText = "Schicht";
            schichtCol.Name = "colEModOverviewSchicht";
            schichtCol.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvStrukturEModOverview.Columns.Add(schichtCol);

            for(int i = 1; i <= 12; i++)
            {
                string emodCol = "colEModOverview" + i;
                string descr = string.Format("E {0} [N/mm²]", i);

                schichtCol = new DataGridViewTextBoxColumn();
                schichtCol.SortMode = DataGridViewColumnSortMode.NotSortable;
                schichtCol.HeaderText = descr;
                schichtCol.Name = emodCol;
                schichtCol.DefaultCellStyle.Format = "F0";
                dgvStrukturEModOverview.Columns.Add(schichtCol);
            }

            foreach(var schichtRow in schichtRows.OrderBy(x=>x.Schichtnummer))
            {
                var arr = new object[13];
                arr[0] = schichtRow.Bezeichnung;
                for(int i = 1; i < arr.Length; i++)
                {
                    arr[i] = 0.0;
                }

                dgvStrukturEModOverview.Rows.Add(arr);
            }

            dgvStrukturEModOverview.ResumeLayout();
            
            // Each E* input is tagged with its 1-based position. Column 0 holds the name, so the
            // tag is the matching overview column.
            for(int i = 0; i < arrEModTempDoubleInputs.Length; i++)
            {
                arrEModTempDoubleInputs[i].Tag = i+1;
                arrEModTempDoubleInputs[i].ValueChanged += EMod_ValueChanged;
            }
        }
        
        /// <summary>
        /// Mirrors a changed E* input into the overview grid at column Tag and row Schichtnummer -
        /// 1. Example: the third input (Tag 3) on layer 2 writes cell [3, 1]. Only the grid changes
        /// here, not the layer row.
        /// </summary>
        private void EMod_ValueChanged(object sender, EventArgs e)
        {
            DataRowView rowView = (DataRowView)berechnungSchichtBindingSource.Current;

            if(rowView != null)
            {
                DoubleInput diInput = (DoubleInput)sender;

                AsDimDataSet.BerechnungSchichtRow schichtRow = 
                    (AsDimDataSet.BerechnungSchichtRow)rowView.Row;
                
                int schichtIndex = schichtRow.Schichtnummer - 1;
                int colIndex = (int)diInput.Tag;

                dgvStrukturEModOverview[colIndex, schichtIndex].Value = diInput.Value;
            }
        }

        /// <summary>
        /// Shared handler for controls that affect the modulus: stores all detail controls into the
        /// current row, then recomputes its moduli.
        /// </summary>
        private void RecalcEmodOn_SelectedValueChanged(object sender, EventArgs e)
        {
            if(!bCallEventHandler)
                return;

            DataRowView rowView = (DataRowView)berechnungSchichtBindingSource.Current;

            if(rowView != null)
            {
                AsDimDataSet.BerechnungSchichtRow schichtRow = 
                    (AsDimDataSet.BerechnungSchichtRow)rowView.Row;

                SetSchichtDataRowValues(schichtRow);
                CalcEModul(schichtRow);

                // Only the first U-class combo (base layer) repaints the picture, and only when
                // the base is not cement-stabilised.
                if(sender == comboStrukturUKlasse1 &&
                   !cbZementstabilisierteTragschicht.Checked)
                {
                    SetOberbauUKlassebrush();
                }
            }
        }

        private void SetOberbauUKlassebrush()
        {
            // The unboxing cast requires a selected value that is a boxed int.
            int uKlasse = (int)comboStrukturUKlasse1.SelectedValue;

            Utils.SetupOberbauUSchicht(oberbauSchichtControl, uKlasse);

            oberbauSchichtControl.Refresh();
        }

        #endregion
    }
}

/*
 * Starts the main window through TestDatabase.StartMainForm and reads its private grid and layer
 * control with TestDatabase.Field. It checks that the layer drawing follows the selected
 * calculation row.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AsDim.Controls;
using Xunit;

namespace AsDim.Tests
{
    public class MainFormTests
    {
        // The start builds AsDim.db from the script, lists the saved calculations and draws
        // the layers (thickness, name, U-class texture) of the selected one.
        [Fact]
        public void StartListsSavedCalculationsAndShowsTheSelectedOnesLayers()
        {
            using (MainForm main = TestDatabase.StartMainForm())
            {
                Assert.True(File.Exists(Path.Combine(Utils.AssemblyDirectory, "AsDim.db")));
                DataGridView dgv = TestDatabase.Field<DataGridView>(main, "dgvBerechnung");
                OberbauSchichten ob = TestDatabase.Field<OberbauSchichten>(main, "oberbauSchichten");
                Assert.Equal(2, dgv.Rows.Count);
                Assert.StartsWith("Beispiel: Landesstraße", dgv.Rows[0].Cells[1].FormattedValue.ToString());
                Assert.Equal(new double[] { 4, 8, 14, 20, 30, 0 }, ob.LstSchichtDicke);
                Assert.Equal("Deckschicht", ob.LstSchichtBeschreibung[0]);
                // The same brush object is expected: for the first calculation, layer index 3 is
                // drawn with U-class texture 0.
                Assert.Same(ob.LstUKlassenSchichtBrushes[0], ob.LstSchichtBrushes[3]);

                // Selecting the second row alone is enough to redraw the layers: thicknesses 3 to
                // 35 and texture 1.
                dgv.CurrentCell = dgv.Rows[1].Cells[0];
                Assert.Equal(new double[] { 3, 6, 12, 25, 35, 0 }, ob.LstSchichtDicke);
                Assert.Same(ob.LstUKlassenSchichtBrushes[1], ob.LstSchichtBrushes[3]);
            }
        }
    }
}

/*
 * Event arguments carrying one layer number, set only through the constructor.
 */
using System;


namespace AsDim.Controls
{
    public class LayerSelectedEventArgs : EventArgs
    {
        public int LayerNumber { get; private set; }

        public LayerSelectedEventArgs(int layer)
        {
            this.LayerNumber = layer;
        }
    }
}

/*
 * Declares the handler signature for layer-selection events, which carry a LayerSelectedEventArgs
 * payload.
 */
namespace AsDim.Controls
{
	public delegate void LayerSelectedEventHandler(object sender, LayerSelectedEventArgs e);
}

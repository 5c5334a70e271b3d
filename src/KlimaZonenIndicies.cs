/*
 * Holds one static map from string keys to integer indices.
 */
using System.Collections.Generic;

internal class KlimaZonenIndicies
{
	/// <summary>
	/// The field starts as null until something assigns it.
	/// </summary>
	internal static Dictionary<string, int> Indices;
}

namespace AsDim
{
	/// <summary>
	/// AsDimVersionMode starts at 1, so a default value of 0 names no member; in KlimaModus, 0 is
	/// None, no climate mode chosen.
	/// </summary>
	public enum AsDimVersionMode : int
	{
		Advanced = 1,
		Basic = 2
	}

    public enum KlimaModus : int
    {
        None = 0,
        Search = 1,
        SelectFromList = 2,
        SelectZone = 3,
        FreeEntry = 4
    }

    /// <summary>
    /// Names under which the calculation compares its stored climate mode and traffic level.
    /// </summary>
    internal static class BerechnungsglobalData
    {
        internal enum Temperaturmodus
        {
            InGrafikmitWTZLayereinzeichnen = (int)KlimaModus.Search,
            AlleHeinrichLayerDatenInDieDatenbankLaden = (int)KlimaModus.SelectZone,
            InFormeiner_WTZ_Layer_angegeben = (int)KlimaModus.FreeEntry
        }

        internal enum Bemessungsstufen
        {
            Stufe1 = 1
        }
    }
}

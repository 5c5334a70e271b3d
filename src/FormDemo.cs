namespace AsDim
{
	/// <summary>
	/// Both enums start at 1, so a default value of 0 names no member.
	/// </summary>
	public enum AsDimVersionMode : int
	{
		Advanced = 1,
		Basic = 2
	}

    public enum KlimaModus : int
    {
        Search = 1,
        SelectFromList = 2,
        SelectZone = 3,
        FreeEntry = 4
    }
}

namespace Places.Framework.Model
{
	/// <summary>
	/// Video matches provider names against these members case-insensitively, so member names must
	/// match the server's spelling.
	/// </summary>
	public enum Provider
	{
        Unknown,                // The provider is unknown to the client library
		SevenDigital,           // The provider is 7digital
        Acetrax, 
        Viewster, 
        Txtr, 
        Numilog, 
        Wildtangent, 
        Aupeo, 
        Arvato, 
        Solvimex,
        AccuWeather
	}
}

namespace Places.Framework.Model.Music
{
    /// <summary>
    /// Unknown is first so it is the default value.
    /// </summary>
    public enum ReleaseType
    {
        /// <summary>
        /// If the provider doesn't deliver any type
        /// </summary>
        Unknown,
        Single, 
        Album, 
        Video, 
        Exclusive,
        Item
    }
}

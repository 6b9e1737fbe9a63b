namespace Places.Framework.Model.MyMusic
{
    /// <summary>
    /// Specifies the My Music item.
    /// </summary>
    public sealed class MyMusic
    {
    }
}

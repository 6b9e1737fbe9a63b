/*
 * Enumerates three fixed static tile kinds, identified only by name.
 */
namespace Places.Tapas.UI.Model
{
    public enum StaticHubItemType
    {
        MyPlayListStaticTile,
        MyMusicStaticTile,
        LoginAndContinueStaticTyle
    }
}

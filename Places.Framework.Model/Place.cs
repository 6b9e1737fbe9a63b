/*
 * Areas of the model an item belongs to; Unknown is first and thus the default value.
 */
namespace Places.Framework.Model
{
	public enum Place
	{
		Unknown,
		Music,
		Video, 
		Book,
		Game,
        App,
        Product,
        Service,
        Support,
        Spotlight,
        Toppics,
        MyMusic,
        Radio,
        Search,
		Weather,
	}
}

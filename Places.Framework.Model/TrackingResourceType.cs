/*
 * Kinds of resource a tracking event refers to; Book, not None, is the default value.
 */
namespace Places.Framework.Model
{
	public enum TrackingResourceType
	{
		Book,
		Release,
		Track,
		Video,
		Game,
        Service,
        Products,
        Software,
        None,
        Artist,
        Station,
        Genre
	}
}

/*
 * Carries a search keyword, which the constructor sets and callers may change.
 */
namespace Places.Tapas.UI.Model
{
    public class Search
    {
        public Search(string keyword)
        {
            Keyword = keyword;
        }

        public string Keyword { get; set; }
    }
}

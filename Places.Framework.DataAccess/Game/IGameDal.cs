/*
 * Declares four parameterless asynchronous game list fetches, one per category. All of them return
 * a GamesResponse document and take no paging arguments.
 */
namespace Places.Framework.DataAccess.Game
{
    using System.Threading.Tasks;
    using Places.Framework.Model;
    using Places.Framework.Model.Game;

    public interface IGameDal
    {
        Task<ResponseDocument<GamesResponse>> GetNew();
        Task<ResponseDocument<GamesResponse>> GetCasual();
        Task<ResponseDocument<GamesResponse>> GetFamily();
        Task<ResponseDocument<GamesResponse>> GetEnthusiast();
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic.User;
using Places.Framework.Model;
using Xunit;

namespace Places.Tests.BusinessLogic
{
    /// <summary>Shorthands of the business-logic tests: the ids of what came back, and the data file's user.</summary>
    static class Server
    {
        public static string Ids(IEnumerable<PlaceItem> items)
        {
            return string.Join(",", items.Select(item => item.Id));
        }

        public static async Task LogIn()
        {
            Assert.True(await LoginManager.GetInstance().Login(PlacesServerFixture.User, PlacesServerFixture.Password));
        }

        public static async Task LogOut()
        {
            Assert.False(await LoginManager.GetInstance().Logout());
        }
    }
}

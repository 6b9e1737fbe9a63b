/*
 * Checks the game, product, service, software and support lookups against the stub server's data.
 * Each test compares the ids or names that a call returns, in order, with a fixed string. Both
 * tests belong to the shared "Places" collection, so they see the same server and settings as the
 * other collection tests.
 */
using System.Linq;
using System.Threading.Tasks;
using Places.Framework.BusinessLogic.Game;
using Places.Framework.BusinessLogic.Product;
using Places.Framework.BusinessLogic.Service;
using Places.Framework.BusinessLogic.Software;
using Places.Framework.BusinessLogic.Support;
using Places.Framework.Model.Game;
using Places.Framework.Model.Product;
using Places.Framework.Model.Service;
using Places.Framework.Model.Software;
using Places.Framework.Model.Support;
using Xunit;
using static Places.Tests.BusinessLogic.Server;

namespace Places.Tests.BusinessLogic
{
    /// <summary>B12: games; B13: products, services, software and support.</summary>
    [Collection("Places")]
    public class StoreTests
    {
        [Fact]
        public async Task Games_NewCasualFamilyEnthusiast()
        {
            // One Game instance serves all four list calls. The expected strings are compared
            // exactly, so the order each call returns matters as much as its members.
            var game = new Game();

            Assert.Equal("gm1,gm2,gm3,gm4", Ids((await game.GetNew()).Response.Games.Games));
            // The casual, family and enthusiast lists split the new list: gm1 and gm4 are casual,
            // gm2 is family and gm3 is enthusiast.
            Assert.Equal("gm1,gm4", Ids((await game.GetCasual()).Response.Games.Games));
            Assert.Equal("gm2", Ids((await game.GetFamily()).Response.Games.Games));
            Assert.Equal("gm3", Ids((await game.GetEnthusiast()).Response.Games.Games));
        }

        [Fact]
        public async Task Store_ProductsServicesSoftwareBySupport()
        {
            // Software comes back as categories, each holding its applications, so it is fetched
            // here and checked category by category below.
            var software = (await new Application().Get()).Response.Categories;

            Assert.Equal("pr1,pr2", Ids((await new Product().Get()).Response.Products.Products));
            // Services are compared by their names rather than through Ids.
            Assert.Equal("Cloud Backup,Extended Warranty", string.Join(",", (await new Service().Get()).Response.Services.Services.Select(service => service.Name)));
            // Each category is written as "id:applications", so c1 holding ap1 reads "c1:ap1", and
            // the categories are joined by spaces.
            Assert.Equal("c1:ap1 c2:ap2", string.Join(" ", software.Select(category => category.Id + ":" + Ids(category.Applications))));
            Assert.Equal("su1,su2", Ids((await new SupportItem().Get()).Response.SupportItems.SupportItems));
        }
    }
}

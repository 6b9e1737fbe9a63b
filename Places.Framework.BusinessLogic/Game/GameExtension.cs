using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Places.Framework.Model;
using Places.Framework.Model.Game;
using Places.Framework.DataAccess.Game;
using System.Globalization;

namespace Places.Framework.BusinessLogic.Game
{
    using Game = Places.Framework.Model.Game.Game;

    /// <summary>
    /// Class <see cref="GameExtension"/> extends the <see cref="Game"/> class with game operations.
    /// </summary>
    public static class GameExtension
    {        
        /// <summary>
        /// Gets the new <see cref="Game"/>.
        /// </summary>
        /// <returns>The asynchronous response.</returns>
        public static async Task<ResponseDocument<GamesResponse>> GetNew(this Game game)
        {
            IGameDal dal = new GameJsonDal();
            return await dal.GetNew();
        }

        /// <summary>
        /// Gets the casual <see cref="Game"/>.
        /// </summary>
        /// <returns>The asynchronous response.</returns>
        public static async Task<ResponseDocument<GamesResponse>> GetCasual(this Game game)
        {
            IGameDal dal = new GameJsonDal();
            return await dal.GetCasual();
        }
        
        /// <summary>
        /// Gets the family <see cref="Game"/>.
        /// </summary>
        /// <returns>The asynchronous response.</returns>
        public static async Task<ResponseDocument<GamesResponse>> GetFamily(this Game game)
        {
            IGameDal dal = new GameJsonDal();
            return await dal.GetFamily();
        }

        /// <summary>
        /// Gets the enthusiast <see cref="Game"/>.
        /// </summary>
        /// <returns>The asynchronous response.</returns>                
        public static async Task<ResponseDocument<GamesResponse>> GetEnthusiast(this Game game)
        {
            IGameDal dal = new GameJsonDal();
            return await dal.GetEnthusiast();
        }
        
        /// <summary>
        /// Gets the detail URI for this game.
        /// </summary>
        /// <param name="game"><see cref="Game"/> on which the operation will be performed.</param>
        /// <returns>Detail URI</returns>
        public static Uri GetDetailUri(this Game game)
        {
            // A null or empty DetailUrl gives a null Uri instead of throwing; a non-empty but
            // malformed value still throws from the Uri constructor.
            if (!String.IsNullOrEmpty(game.DetailUrl))
                return new Uri(game.DetailUrl);
            return null;
        }
        
        /// <summary>
        /// Gets the dictionary with Commercial Tracking data for the given game and operation.
        /// </summary>
        /// <param name="game"><see cref="Game"/> on which the operation will be performed.</param>
        /// <param name="transactionType">The transaction type (basket_add, detail)</param>        
        /// <returns>Comercial tracking values</returns>
        public static Dictionary<string, string> CommercialTrackInfo(this Game game, TrackingTransactionType transactionType)
        {
            // Keys are only written for basket_add and detail, so any other transaction type
            // returns an empty dictionary.
            Dictionary<string, string> values = new Dictionary<string, string>();
            // Any exception, such as a null Prices list, is swallowed, so the caller gets
            // whichever keys were set before the failure.
            try 
            { 
                // A basket_add also records the currency and price of the first entry in Prices.
                if (transactionType == TrackingTransactionType.basket_add)
                {
                    values[TrackingData.ID] = game.Id;
                    values[TrackingData.ITEM_NAME] = game.Name ;
                    // An empty Prices list gives empty strings for currency and price rather than
                    // failing.
                    values[TrackingData.CURRENCY] = game.Prices.Count() > 0 ? game.Prices.FirstOrDefault().Currency : "";
                    // InvariantCulture keeps the decimal separator a dot whatever the device
                    // culture, e.g. 4.99 instead of 4,99.
                    values[TrackingData.PRICE] = game.Prices.Count() > 0 ? String.Format(CultureInfo.InvariantCulture, "{0}", game.Prices.FirstOrDefault().Value) : "";
                }
                else if (transactionType == TrackingTransactionType.detail)
                {
                    values[TrackingData.ID] = game.Id;
                    values[TrackingData.ITEM_NAME] = game.Name;
                }
            } 
            catch(Exception) { }
            return values;
        }
    }
}

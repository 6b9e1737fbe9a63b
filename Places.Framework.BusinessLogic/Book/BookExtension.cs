/*
 * Extension methods on a book that pass paging, search and detail requests to a JSON-backed data
 * access object, build a storefront detail link from settings and the book's provider data, and
 * gather fields for commercial tracking. Each data method creates its own BookJsonDal and awaits
 * its result, so no state is shared between calls. The tracking method fills a dictionary
 * according to the transaction type.
 */
using Places.Framework.DataAccess.Book;
using Places.Framework.Model;
using Places.Framework.Model.Book;
using Places.Framework.Model.Client;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Places.Framework.BusinessLogic.Book
{
    public static class BookExtension
    {
        public static async Task<ResponseDocument<BooksResponse>> GetHighlights(
               this Places.Framework.Model.Book.Book book, int page, int pageSize)
        {
            // A new BookJsonDal is created on each call, so nothing is cached between requests.
            IBookDal bookDal = new BookJsonDal();
            return await bookDal.GetHighlights(page, pageSize);
        }

        public static async Task<ResponseDocument<BooksResponse>> Search(
               this Places.Framework.Model.Book.Book book, string query, OrderField orderField, OrderDirection orderDirection, int page, int pageSize)
        {
             IBookDal bookDal = new BookJsonDal();
             return await bookDal.Search(query, orderField, orderDirection, page, pageSize);
        }
		
		public static async Task<ResponseDocument<BooksResponse>> SearchByTitle(
               this Places.Framework.Model.Book.Book book, string query, OrderField orderField, OrderDirection orderDirection, int page, int pageSize)
        {
            IBookDal bookDal = new BookJsonDal();
            return await bookDal.SearchByTitle(query, orderField, orderDirection, page, pageSize);
        }
               
        public static async Task<ResponseDocument<BooksResponse>> SearchByAuthor(
               this Places.Framework.Model.Book.Book book, string query, OrderField orderField, OrderDirection orderDirection, int page, int pageSize)
        {
            IBookDal bookDal = new BookJsonDal();
            return await bookDal.SearchByAuthor(query, orderField, orderDirection, page, pageSize);
        }

        public static async Task<ResponseDocument<BooksResponse>> GetDetails(
               this Places.Framework.Model.Book.Book book)
        {
            IBookDal bookDal = new BookJsonDal();
            // Only the book's Id is passed, so no other property of this instance affects the
            // lookup.
            return await bookDal.GetDetails(book.Id);
        }

        public static Uri GetDetailUri(this Places.Framework.Model.Book.Book book)
        {
            // With a null or empty Id the method returns null instead of a Uri, so callers must
            // check for it. Once the check passes, the link is built from Provider and
            // ProviderIdentifier rather than Id. The provider name is lowercased, so a Provider
            // whose ToString is "Abc" is sent as "abc".
            if (!String.IsNullOrEmpty(book.Id))
                return new Uri(String.Format("http://{0}?place=book&{1}={2}&{3}={4}&oid_hash_arg_name_0=provider&oid_hash_arg_value_0={5}&oid_hash_arg_name_1=identifier&oid_hash_arg_value_1={6}&oid_hashSplitted=2", 
                                            "storefront.example/promo/detailProxy.do", 
                                            Settings.CountryParam, 
                                            Settings.Country, 
                                            Settings.LocaleParam, 
                                            Settings.Locale, 
                                            book.Provider.ToString().ToLower(),
                                            book.ProviderIdentifier));

            return null;
        }

        public static Dictionary<String, String> CommercialTrackInfo(this Places.Framework.Model.Book.Book book, TrackingTransactionType transactionType)
        {
			var commercialTrackParams = new Dictionary<string, string>();
			
            // Any exception raised here, such as from null Authors or Prices, is swallowed. Keys
            // set before the failure stay in the returned dictionary.
            try
            {
                if (transactionType == TrackingTransactionType.basket_add) //Purhcased
                {
					 // An empty author list gives an empty string; otherwise only the first author
					 // is sent.
					 commercialTrackParams[TrackingData.AUTHORS] = book.Authors.Count() > 0 ? book.Authors.FirstOrDefault() : "";
					 commercialTrackParams[TrackingData.ID] = book.Id;
					 commercialTrackParams[TrackingData.TITLE] = book.Name;
					 commercialTrackParams[TrackingData.CURRENCY] = book.Prices.Count() > 0 ? book.Prices.FirstOrDefault().Currency : "";
					 // Currency and price both come from the first price entry. The invariant
					 // culture keeps the decimal point fixed, so 9.5 is sent as "9.5" on any
					 // device locale rather than "9,5".
					 commercialTrackParams[TrackingData.PRICE] = book.Prices.Count() > 0 ? String.Format(CultureInfo.InvariantCulture, "{0}", book.Prices.FirstOrDefault().Value) : "";
                    
                }
				else if(transactionType == TrackingTransactionType.detail) //View detail
				{
					 // The detail case sends only author, id and title, with no currency or price
					 // keys.
					 commercialTrackParams[TrackingData.AUTHORS] = book.Authors.Count() > 0 ? book.Authors.FirstOrDefault() : "";
					 commercialTrackParams[TrackingData.ID] = book.Id;
					 commercialTrackParams[TrackingData.TITLE] = book.Name;
				}
            }
            catch (Exception) { }
			
			// Transaction types other than basket_add and detail yield an empty dictionary.
			return commercialTrackParams;
        }
    }
}

/*
 * Maps a video's JSON onto the shared item model and builds simpler views of it. Raw keys go into
 * private Internal* properties or wrapper lists. Public properties such as Prices, Languages,
 * Actors, Directors and RentOptions build their result from that data on first read and cache it
 * in the matching field; the image URLs are cached only once a URL is found. A setter replaces the
 * cache, and assigning null makes the next read rebuild it. Id, title and description pass
 * straight through to the base-class members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
    [DataContract(Name = "video")]
    public sealed class Video : PlaceItem
    {
        #region Intern variables
        private TimeSpan duration;
        /// <summary>
        /// These fields stay null until their property is first read or set, and a null field is
        /// what makes the next read rebuild its value.
        /// </summary>
        private string imageUrl;
        private string imageHqUrl;
        private List<Price> prices;
        private List<string> languages;
        private List<string> actors;
        private List<string> directors;
        private List<RentType> rentOptions;
		#endregion

		#region Internal properties that are used for deserialize and serialize to JSON

		[DataMember(Name = "id")]
		private string InternalId { get { return base.Id; } set { base.Id = value; } }

		[DataMember(Name = "title")]
		private string InternalTitle { get { return base.Name; } set { base.Name = value; } }

		[DataMember(Name = "description")]
		private string InternalDescription { get { return base.Description; } set { base.Description = value; } }

        /// <summary>
        /// Duration is carried in JSON as whole minutes: 95 becomes a 95-minute TimeSpan, and on
        /// output 95.5 minutes truncates to 95.
        /// </summary>
        [DataMember(Name = "duration")]
        private int InternalDuration
        {
            get { return (int)Duration.TotalMinutes; }
            set { Duration = TimeSpan.FromMinutes(value); }
        }

		/// <summary>
		/// The release date stays the raw JSON string and is never parsed.
		/// </summary>
		[DataMember(Name = "release_date")]
		public string Released { get; set; }

        [DataMember(Name = "artworks")]
        private ArtworksList InternalArtworks { get; set;}

        /// <summary>
        /// These three keys describe one rent price, which Prices repeats once for each language.
        /// </summary>
        [DataMember(Name = "price_isSet")]
        private bool InternalIsPriceSet { get; set; }
        [DataMember(Name = "price_currency")]
        private string InternalPriceCurrency { get; set; }
        [DataMember(Name = "price_value")]
        private double InternalPriceValue { get; set; }
        /// <summary>
        /// Each subscription offer becomes one additional Price.
        /// </summary>
        [DataMember(Name = "subscription")]
        private List<Subscription> InternalSubscriptions { get; set; }

        [DataMember(Name = "languages")]
        private LanguagesList InternalLanguages { get; set; }
        [DataMember(Name = "actors")]
        private ActorsList InternalActors { get; set; }
        [DataMember(Name = "directors")]
        private DirectorsList InternalDirectors { get; set; }
        [DataMember(Name = "rent_types")]
        private RentOptionsList InternalRentOptions { get; set; }

        /// <summary>
        /// Provider name parsing ignores case; null, empty or unparseable input all end as
        /// Provider.Unknown, because a failed TryParse writes the enum default, which is Unknown.
        /// </summary>
        [DataMember(Name = "provider")]
        private string InternalProvider { get { return Provider.ToString(); } set
			{
				Provider provider = Places.Framework.Model.Provider.Unknown;
				if (!String.IsNullOrEmpty(value))
				{
					Provider.TryParse(value, true, out provider);
				}
				
				Provider = provider;
			}
		}

		public TimeSpan Duration { get { return duration; } set { duration = value; } }
		[DataMember(Name = "genre")]
		public string Genre { get; set; }

        [DataMember(Name = "streaming_url")]
        public string StreamingUrl { get; set; }


        /// <summary>
        /// Built on first read: one Rent price per language when a price is set with a currency,
        /// followed by one price per subscription.
        /// </summary>
        public override List<Price> Prices
        { 
            get 
            {
                if (prices == null)
                {
                    prices = new List<Price>();
                    // All four conditions must hold; e.g. price_isSet true, currency "EUR", value
                    // 3.99 and languages ["de", "en"] give two Rent prices of 3.99 EUR, one for
                    // "de" and one for "en". Without languages, no rent price is added even when a
                    // price is set.
                    if (this.InternalIsPriceSet && this.InternalPriceCurrency != null && this.InternalLanguages != null && this.InternalLanguages.Languages != null)
                    {
                        foreach (var language in this.InternalLanguages.Languages)
                        {
                            prices.Add(new Price()
                            {
                                Currency = this.InternalPriceCurrency,
                                Value = this.InternalPriceValue,
                                Language = language,
                                OnSale = true,
                                OfferType = OfferType.Rent
                            });
                        }
                    }
                    // Subscription prices are appended after the rent prices; a Type of "1" maps
                    // to Rent and any other value maps to Buy.
                    if (this.InternalSubscriptions != null)
                    {
                        foreach (Subscription subscription in this.InternalSubscriptions)
                        {
                            prices.Add(new Price()
                            {
                                Currency = subscription.Currency,
                                Language = subscription.Language,
                                Value = subscription.Value,
                                OfferType = subscription.Type.Equals("1") ? OfferType.Rent : OfferType.Buy,
                                OnSale = true
                            });
                        }
                    }
                }
                return prices; 
            }
            // Assigning replaces the built list; assigning null makes the next read rebuild it.
            set { prices = value; }
        }

        public List<string> Languages
        {
            get
            {
                if (languages == null)
                {
                    // The wrapper's list is copied, so edits to the returned list leave the
                    // deserialized data untouched; a missing wrapper or list gives an empty list.
                    if (InternalLanguages != null && InternalLanguages.Languages != null)
                    {
                        languages = new List<string>(InternalLanguages.Languages);
                    }
                    else
                    {
                        languages = new List<string>();
                    }
                }
                return languages;
            }
            set { languages = value; }   
        }

        public List<string> Actors
        {
            get
            {
                if (actors == null)
                {
                    // Follows the same copy-or-empty rule as Languages.
                    if (InternalActors != null && InternalActors.Actors != null)
                    {
                        actors = new List<string>(InternalActors.Actors);
                    }
                    else
                    {
                        actors = new List<string>();
                    }
                }
                return actors;
            }
            set { actors = value; }      
        }

        public List<string> Directors
        {
            get
            {
                if (directors == null)
                {
                    // Follows the same copy-or-empty rule as Languages.
                    if (InternalDirectors != null && InternalDirectors.Directors != null)
                    {
                        directors = new List<string>(InternalDirectors.Directors);
                    }
                    else
                    {
                        directors = new List<string>();
                    }
                }
                return directors;
            }
            set { directors = value; }      
        }

        /// <summary>
        /// URL to the medium size artwork of the video
        /// </summary>
        public override string ImageUrl
        {
            get 
            {
                // Prefers the first Medium artwork, and if that is missing or its URL is null,
                // takes the first artwork of any size. Only a non-null URL is cached, so a video
                // without one re-runs the search on each read and returns an empty string rather
                // than null.
                if (imageUrl == null && InternalArtworks != null && InternalArtworks.Artworks != null)
                {
                     IEnumerable<Artwork> artworks = InternalArtworks.Artworks.Where(artwork => ArtworkSize.Medium.Equals(artwork.Size));
                     if (artworks.Count() > 0)
                     {
                         imageUrl = artworks.First().Url;
                     }
                     if (imageUrl == null && InternalArtworks.Artworks.Count > 0)
                     {
                         imageUrl = InternalArtworks.Artworks.First<Artwork>().Url;
                     }
                }
                if (imageUrl != null)
                {
                    return imageUrl;
                }
                return string.Empty;
            }
            // An assigned URL takes precedence over artwork selection; assigning null turns the
            // selection back on.
            set { imageUrl = value; }
        }

        public override string ImageHqUrl
        {
            get 
            {
                // Uses the same selection as ImageUrl but prefers Large artwork, so without a
                // Large entry it falls back to the first artwork, whatever its size.
                if (imageHqUrl == null && InternalArtworks != null && InternalArtworks.Artworks != null)
                {
                    IEnumerable<Artwork> artworks = InternalArtworks.Artworks.Where(artwork => ArtworkSize.Large.Equals(artwork.Size));
                    if (artworks.Count() > 0)
                    {
                        imageHqUrl = artworks.First().Url;
                    }
                    if (imageHqUrl == null && InternalArtworks.Artworks.Count > 0)
                    {
                        imageHqUrl = InternalArtworks.Artworks.First<Artwork>().Url;
                    }
                }
                if (imageHqUrl != null)
                {
                    return imageHqUrl;
                }
                return string.Empty;
            }
            set { imageHqUrl = value; }
        }

        public List<RentType> RentOptions
        {
            get
            {
                if (rentOptions == null)
                {
                    // Reading InternalRentOptions.RentOptions triggers that wrapper's own
                    // parse-and-cache step; its result is copied, so edits made here do not reach
                    // the wrapper.
                    if (InternalRentOptions != null && InternalRentOptions.RentOptions != null)
                    {
                        rentOptions = new List<RentType>(InternalRentOptions.RentOptions);
                    }
                    else
                    {
                        rentOptions = new List<RentType>();
                    }
                }
                return rentOptions;
            }
            set { rentOptions = value; }         
        }

        #endregion
	}
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixrinor.Foundation.Core.Enumeration;

namespace Places.Framework.Model.Music
{
    /// <summary>
    /// Specifies a Track.
    /// </summary>
    /// <seealso cref="Places.Framework.Model.PlaceItem" />
    [DataContract(Name = "track")]
    public sealed class Track : PlaceItem
    {
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Track" /> class.
        /// </summary>
        public Track() : base()
        {
            // No implementation is necessary.
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets urls info.
        /// </summary>
        /// <value>
        /// Represents a UrlsInfo.
        /// </value>
        [DataMember(Name = "urls")]
        private UrlsInfo InternalUrlInfo { get; set; }

        /// <summary>
        /// Gets streaming url of the track.
        /// </summary>
        /// <value>
        /// Represents a StreamingUrl.
        /// </value>
        public StreamingUrl StreamingUrl
        {
            get
            {
                // With no "urls" object, each read returns a fresh empty StreamingUrl. Two reads
                // therefore never give the same instance, and changes to the returned object are
                // lost.
                return InternalUrlInfo != null ? InternalUrlInfo.StreamingUrl : new StreamingUrl();
            }

            private set
            {
            }
        }

        /// <inheritdoc />
        [DataMember(Name = "id")]
        // ReSharper disable once UnusedMember.Local
        private string InternalId
        {
            get { return Id; }
            set { Id = value; }
        }

        /// <inheritdoc />
        [DataMember(Name = "title")]
        // ReSharper disable once UnusedMember.Local
        private string InternalName
        {
            get { return Name; }
            set { Name = value; }
        }

        /// <summary>
        /// Gets or sets duration of releace in seconds.
        /// </summary>
        /// <value>
        /// The duration.
        /// </value>
        [DataMember(Name = "duration")]
        // ReSharper disable once UnusedMember.Local
        private int InternalDuration
        {
            // The cast drops any fractional seconds, so a Duration of 3.9 s is written as 3.
            get { return (int)Duration.TotalSeconds; }
            // Reads whole seconds. For example, 215 gives 00:03:35. A negative value gives a
            // negative TimeSpan.
            set { Duration = new TimeSpan(0, 0, value); }
        }

        /// <inheritdoc />
        [DataMember(Name = "imageUrl")]
        // ReSharper disable once UnusedMember.Local
        private string InternalImageUrl
        {
            get { return ImageUrl; }
            set { ImageUrl = value; }
        }

        /// <summary>
        /// Gets or sets is set price.
        /// </summary>
        /// <value>
        ///   <c>true</c> if price is set; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "price_isSet")]
        private bool InternalIsPriceSet { get; set; }

        /// <summary>
        /// Gets or sets internal currency for price.
        /// </summary>
        /// <value>
        /// The internal price currency.
        /// </value>
        [DataMember(Name = "price_currency")]
        private string InternalPriceCurrency { get; set; }

        /// <summary>
        /// Gets or sets internal value for price.
        /// </summary>
        /// <value>
        /// The internal price value.
        /// </value>
        [DataMember(Name = "price_value")]
        private double InternalPriceValue { get; set; }

        /// <summary>
        /// Gets or sets is on sale for price.
        /// </summary>
        /// <value>
        ///   <c>true</c> if on sale; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "price_onSale")]
        private bool InternalPriceOnSale { get; set; }

        /// <inheritdoc />
        [DataMember(Name = "provider")]
        // ReSharper disable once UnusedMember.Local
        private string InternalProvider
        {
            get { return Provider.ToString(); }
            set
            {
                var provider = Model.Provider.Unknown;
                if (!string.IsNullOrEmpty(value))
                {
                    // Null or empty keeps Unknown; unparsable text leaves Provider's zero value.
                    Enum.TryParse(value, true, out provider);
                }

                Provider = provider;
            }
        }

        /// <summary>
        /// Gets or sets the duration of release.
        /// </summary>
        /// <value>
        /// The duration.
        /// </value>
        public TimeSpan Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        /// <inheritdoc />
        public override string ImageHqUrl
        {
            get
            {
                if (internalImageHqUrl == null && !string.IsNullOrEmpty(ImageUrl))
                {
                    // Derives the high-quality image from ImageUrl up to the first '_' plus the
                    // 350 size string and ".jpg". It is cached after the first read, so a later
                    // ImageUrl change needs this set to null to take effect.
                    internalImageHqUrl = ImageUrl.Substring(0, ImageUrl.IndexOf('_') + 1) + ReleaseImageSize.ImageSize_350.GetStringValue() + ".jpg";
                }

                if (internalImageHqUrl != null)
                {
                    return internalImageHqUrl;
                }

                // An empty string, never null, when neither a stored nor a derivable URL exists.
                return string.Empty;
            }

            set
            {
                internalImageHqUrl = value;
            }
        }

        /// <summary>
        /// Gets or sets artist identifier.
        /// </summary>
        /// <value>
        /// The artist identifier.
        /// </value>
        [DataMember(Name = "artist_id")]
        public string ArtistId { get; set; }

        /// <summary>
        /// Gets or sets name of artist.
        /// </summary>
        /// <value>
        /// The name of the artist.
        /// </value>
        [DataMember(Name = "artist_name")]
        public string ArtistName { get; set; }

        /// <summary>
        /// Gets or sets release identifier.
        /// </summary>
        /// <value>
        /// The release identifier.
        /// </value>
        [DataMember(Name = "release_id")]
        public string ReleaseId { get; set; }

        /// <summary>
        /// Gets or sets title of the release.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        [DataMember(Name = "release_title")]
        public string ReleaseTitle { get; set; }

        /// <inheritdoc />
        public override List<Price> Prices
        {
            get
            {
                if (prices == null)
                {
                    prices = new List<Price>();
                    // Built once from the flat price fields. It needs both the set flag and a
                    // currency, otherwise the list is empty.
                    if (InternalIsPriceSet && InternalPriceCurrency != null)
                    {
                        // Unlike Release, the service's "price_onSale" is read here as a JSON
                        // boolean and passed on directly.
                        prices.Add(new Price
                        {
                            Currency = InternalPriceCurrency,

                            Value = InternalPriceValue,

                            OnSale = InternalPriceOnSale,

                            OfferType = OfferType.Buy
                        });
                    }
                }

                return prices;
            }

            set
            {
                prices = value;
            }
        }

        #endregion

        #region data members

        private TimeSpan duration;
        private List<Price> prices;

        string internalImageHqUrl;

        #endregion
    }

    /// <summary>
    /// Holds a list of Track.
    /// </summary>
    [DataContract(Name = "tracks")]
    internal sealed class TracksList
    {
        /// <summary>
        /// Gets or sets the tracks.
        /// </summary>
        /// <value>
        /// The tracks.
        /// </value>
        [DataMember(Name = "track")]
        internal List<Track> Tracks { get; set; }
    }
}

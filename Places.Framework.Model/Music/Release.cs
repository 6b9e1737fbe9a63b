using System.Collections.Generic;
using System.Runtime.Serialization;
using System;
using Ixrinor.Foundation.Core.Enumeration;

namespace Places.Framework.Model.Music
{
    /// <summary>
    /// Set of tracks and other content. Can contain an album, a single or an ep.
    /// </summary>
    [DataContract(Name = "release")]
    public sealed class Release : PlaceItem
    {
        private string imageUrl;
        private string imageHqUrl;
        private ReleaseType type;

        private List<Price> prices;
        private List<Format> formats;
        private List<Track> tracks;

        #region properties

        /// <inheritdoc />
        /// <value>
        /// The identifier.
        /// </value>
        [DataMember(Name = "id")]
        // ReSharper disable once UnusedMember.Local
        private string InternalId
        {
            get { return Id; }
            set { Id = value; }
        }

        /// <inheritdoc />
        /// <value>
        /// The name.
        /// </value>
        [DataMember(Name = "title")]
        // ReSharper disable once UnusedMember.Local
        private string InternalName
        {
            get { return Name; }
            set { Name = value; }
        }

        /// <inheritdoc />
        [DataMember(Name = "description")]
        // ReSharper disable once UnusedMember.Local
        private string InternalDescription
        {
            get { return Description; }
            set { Description = value; }
        }

        /// <summary>
        /// Gets or sets internal release type.
        /// </summary>
        /// <value>
        /// The internal type.
        /// </value>
        [DataMember(Name = "type")]
        // ReSharper disable once UnusedMember.Local
        private string InternalType
        {
            get { return type.ToString(); }
            set
            {
                // The field is reset before parsing so an empty value leaves Unknown rather than
                // the previous type. An unparsable value still ends as ReleaseType's zero value,
                // because TryParse overwrites type.
                type = ReleaseType.Unknown;
                if (!string.IsNullOrEmpty(value))
                {
                    Enum.TryParse(value, true, out type);
                }
            }
        }

        /// <inheritdoc />
        /// <value>
        /// The image URL.
        /// </value>
        [DataMember(Name = "imageUrl")]
        private string InternalImageUrl { get; set; }

        /// <summary>
        /// Gets or sets is set price.
        /// </summary>
        /// <value>
        ///   Represents either it is price set or not.
        /// </value>
        [DataMember(Name = "price_isSet")]
        private bool InternalIsPriceSet { get; set; }

        /// <summary>
        /// Gets or sets internal price currency.
        /// </summary>
        /// <value>
        /// The internal price currency.
        /// </value>
        [DataMember(Name = "price_currency")]
        private string InternalPriceCurrency { get; set; }

        /// <summary>
        /// Gets or sets internal price value.
        /// </summary>
        /// <value>
        /// The internal price value.
        /// </value>
        [DataMember(Name = "price_value")]
        private double InternalPriceValue { get; set; }

        /// <summary>
        /// Gets or sets internal price on sale.
        /// </summary>
        /// <value>
        ///  Represents price is on sale or not.
        /// </value>
        [DataMember(Name = "price_onSale")]
        private string InternalPriceOnSale { get; set; }

        /// <summary>
        /// Gets or sets internal formats.
        /// </summary>
        /// <value>
        /// The internal formats.
        /// </value>
        [DataMember(Name = "formats")]
        private FormatsList InternalFormats { get; set; }

        /// <summary>
        /// Gets or sets internal tracks.
        /// </summary>
        /// <value>
        /// The internal tracks.
        /// </value>
        [DataMember(Name = "tracks")]
        private TracksList InternalTracks { get; set; }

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
                    Enum.TryParse(value, true, out provider);
                }

                Provider = provider;
            }
        }

        /// <summary>
        /// Gets or sets release type.
        /// </summary>
        /// <value>
        /// The type of release.
        /// </value>
        public ReleaseType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Gets or sets year of release.
        /// </summary>
        /// <value>
        /// The year.
        /// </value>
        [DataMember(Name = "year")]
        public int Year { get; set; }

        /// <summary>
        /// Gets or sets label.
        /// </summary>
        /// <value>
        /// The label.
        /// </value>
        [DataMember(Name = "label")]
        public string Label { get; set; }

        /// <inheritdoc />
        public override string ImageUrl
        {
            get
            {
                // A value set through the setter wins over the derived one. Setting null makes the
                // next read derive it again from InternalImageUrl.
                if (imageUrl == null && !string.IsNullOrEmpty(InternalImageUrl))
                {
                    // The small image is built from the raw "imageUrl" by keeping text up to the
                    // first '_' and adding the 180 size string and ".jpg". For example, "r_9.jpg"
                    // becomes "r_" + size + ".jpg". With no '_', only the size string plus ".jpg"
                    // is left.
                    imageUrl = InternalImageUrl.Substring(0, InternalImageUrl.IndexOf('_') + 1) + ReleaseImageSize.ImageSize_180.GetStringValue() + ".jpg";
                }

                if (imageUrl != null)
                {
                    return imageUrl;
                }

                return string.Empty;
            }

            set
            {
                imageUrl = value;
            }
        }

        /// <inheritdoc />
        public override string ImageHqUrl
        {
            get
            {
                if (imageHqUrl == null && !string.IsNullOrEmpty(InternalImageUrl))
                {
                    // Same derivation as ImageUrl but with the 200 size string, so both URLs share
                    // the prefix before the first '_'.
                    imageHqUrl = InternalImageUrl.Substring(0, InternalImageUrl.IndexOf('_') + 1) + ReleaseImageSize.ImageSize_200.GetStringValue() + ".jpg";
                }

                if (imageHqUrl != null)
                {
                    return imageHqUrl;
                }

                return string.Empty;
            }

            set
            {
                imageHqUrl = value;
            }
        }

        /// <summary>
        /// Gets or sets is explicit content.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [explicit content]; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "explicit_content")]
        public bool ExplicitContent { get; set; }

        /// <summary>
        /// Gets or sets artist identifier.
        /// </summary>
        /// <value>
        /// The artist identifier.
        /// </value>
        [DataMember(Name = "artist_id")]
        public string ArtistId { get; set; }

        /// <summary>
        /// Gets or sets artist name.
        /// </summary>
        /// <value>
        /// The name of the artist.
        /// </value>
        [DataMember(Name = "artist_name")]
        public string ArtistName { get; set; }

        /// <inheritdoc />
        public override List<Price> Prices
        {
            get
            {
                // The list is built on first read from the flat price_* fields and then cached.
                // Later changes to those fields are ignored unless Prices is set to null.
                if (prices == null)
                {
                    prices = new List<Price>();
                    // A price is added only when the service flags it as set and gives a currency.
                    // Otherwise the list stays empty, never null.
                    if (InternalIsPriceSet && InternalPriceCurrency != null)
                    {
                        // OnSale here comes from a string and is true only for exactly "true" in
                        // lower case. "True" or "1" give false. At most one Buy offer is ever
                        // produced.
                        prices.Add(new Price
                        {
                            Currency = InternalPriceCurrency,

                            Value = InternalPriceValue,

                            OnSale = "true".Equals(InternalPriceOnSale),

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

        /// <summary>
        /// Gets or sets the formats.
        /// </summary>
        /// <value>
        /// The formats.
        /// </value>
        public List<Format> Formats
        {
            get
            {
                if (formats == null)
                {
                    if (InternalFormats != null && InternalFormats.Formats != null)
                    {
                        // Copies the deserialized list, so adding to or removing from Formats
                        // leaves InternalFormats untouched. Items are shared, not cloned.
                        formats = new List<Format>(InternalFormats.Formats);
                    }
                    else
                    {
                        // A missing "formats" object or inner list yields an empty list, so
                        // callers need no null check.
                        formats = new List<Format>();
                    }
                }

                return formats;
            }

            set
            {
                formats = value;
            }
        }

        /// <summary>
        /// Gets or sets the tracks.
        /// </summary>
        /// <value>
        /// The tracks.
        /// </value>
        public List<Track> Tracks
        {
            get
            {
                if (tracks == null)
                {
                    if (InternalTracks != null && InternalTracks.Tracks != null)
                    {
                        // Same copy-on-first-read as Formats. Setting null makes the next read
                        // rebuild the list from InternalTracks.
                        tracks = new List<Track>(InternalTracks.Tracks);
                    }
                    else
                    {
                        tracks = new List<Track>();
                    }
                }

                return tracks;
            }

            set
            {
                tracks = value;
            }
        }

        #endregion
    }
}

using System.Collections.Generic;
using System.Runtime.Serialization;
using System;

namespace Places.Framework.Model.Product
{
    /// <summary>
    /// Specifies a Product item.
    /// </summary>
    /// <seealso cref="Places.Framework.Model.PlaceItem" />
    [DataContract(Name = "product")]
    public sealed class Product : PlaceItem
    {
        #region properties

        /// <inheritdoc />
        [DataMember(Name = "id")]
        // ReSharper disable once UnusedMember.Local
        private string InternalId
        {
            get { return Id; }
            set { Id = value; }
        }

        /// <inheritdoc />
        [DataMember(Name = "name")]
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

        /// <inheritdoc />
        [DataMember(Name = "detailUrl")]
        // ReSharper disable once UnusedMember.Local
        private string InternalDetailUrl
        {
            get { return DetailUrl; }
            set { DetailUrl = value; }
        }

        /// <inheritdoc />
        [DataMember(Name = "imageUrl")]
        // ReSharper disable once UnusedMember.Local
        private string InternalImageUrl
        {
            get { return ImageUrl; }
            set
            {
                ImageUrl = value;
                // The service sends one image, so the high-quality URL is the same as the normal
                // one.
                ImageHqUrl = value;
            }
        }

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
                    // Null or empty stays Unknown; an unrecognised name gives Provider's zero
                    // value.
                    Enum.TryParse(value, true, out provider);
                }

                Provider = provider;
            }
        }

        #region price properties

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
        /// Gets or sets a value indicating whether this <see cref="Product"/> is price set.
        /// </summary>
        /// <value>
        ///   <c>true</c> if price is set; otherwise, <c>false</c>.
        /// </value>
        [DataMember(Name = "price_isSet")]
        private bool InternalIsPriceSet { get; set; }

        /// <inheritdoc />
        public override List<Price> Prices
        {
            get
            {
                // Cached after the first read; setting null rebuilds it from the price fields.
                if (prices == null)
                {
                    prices = new List<Price>();
                    
                    // The set flag and a non-null currency are both required; otherwise Prices is
                    // an empty list.
                    if (InternalIsPriceSet)
                    {
                        if (InternalPriceCurrency != null)
                        {
                            // Product has no on-sale field from the service, so every derived
                            // price is marked on sale.
                            prices.Add(new Price
                            {
                                Currency = InternalPriceCurrency,

                                Value = InternalPriceValue,

                                OnSale = true,

                                OfferType = OfferType.Buy
                            });
                        }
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

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Product"/> class.
        /// </summary>
        public Product() : base()
        {
            // No implementation is necessary.
        }

        #endregion

        private List<Price> prices;

        #endregion
    }
}

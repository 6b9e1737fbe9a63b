/*
 * Maps an application from a feed onto the inherited item properties. Price fields arrive flat and
 * become a one-element price list, built and cached on first read. The category id and name stay
 * internal so that ApplicationsResponse can group applications into categories.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Places.Framework.Model.Software
{
	[DataContract(Name = "application")]
    public sealed class Application : PlaceItem
    {
		private List<Price> prices;

		[DataMember(Name = "id")]
		private string InternalId
		{
			get
			{
				return this.Id;
			}
			set
			{
				Id = value;
			}
		}

		[DataMember(Name = "name")]
		private string InternalName
		{
			get
			{
				return this.Name;
			}
			set
			{
				this.Name = value;
			}
		}

		[DataMember(Name = "detailUrl")]
		private string InternalDetailUrl
		{
			get
			{
				return this.DetailUrl;
			}
			set
			{
				this.DetailUrl = value;
			}
		}

		[DataMember(Name = "description")]
		private string InternalDescription
		{
			get
			{
				return this.Description;
			}
			set
			{
				Description = value;
			}
		}

		[DataMember(Name = "imageUrl")]
		private string InternalImageUrl
		{
			get
			{
				return this.ImageUrl;
			}

			set
			{
				// One image URL serves both image slots.
				this.ImageUrl = value;
				this.ImageHqUrl = value;
			}
		}

		[DataMember(Name = "provider")]
		private string InternalProvider
		{
			get
			{
				return Provider.ToString();
			}
			set
			{
				// Null or empty input keeps Unknown; other text is parsed ignoring case, and a
				// failed parse leaves default(Provider).
				Provider provider = Provider.Unknown;
				if(string.IsNullOrEmpty(value) == false)
				{
					Enum.TryParse<Provider>(value, true, out provider);
				}

				Provider = provider;
			}
		}

		[DataMember(Name = "price_currency")]
		private string InternalPriceCurrency
		{
			get; set;
		}

		[DataMember(Name = "price_value")]
		private double InternalPriceValue
		{
			get; set;
		}

		[DataMember(Name = "price_onSale")]
		private string InternalPriceOnSale
		{
			get; set;
		}

		/// <summary>
		/// ApplicationsResponse reads this when it builds categories, so it needs at least internal
		/// access.
		/// </summary>
		[DataMember(Name = "category_id")]
		internal string InternalCategoryId
		{
			get; set;
		}

		[DataMember(Name = "category_name")]
		internal string InternalCategoryName
		{
			get; set;
		}

		public override List<Price> Prices
		{
			get
			{
				if(prices == null)
				{
					prices = new List<Price>();
					// A price exists whenever a currency is given. OnSale is true only for the
					// exact, case-sensitive string "true", so "True" counts as not on sale.
					if (InternalPriceCurrency != null)
					{
						prices.Add(new Price
						{
							Currency = InternalPriceCurrency,
							Value = InternalPriceValue,
							OnSale = string.Equals(InternalPriceOnSale, "true"),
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
    }
}

/*
 * Maps a service from a feed onto the inherited item properties and derives richer views from its
 * flat fields. Price fields arrive as separate members and become a price list. Raw details arrive
 * as group and value pairs and are grouped into DetailGroups, which LongDescription and ItemList
 * then search by the names "desc" and "list". Both derived lists are built on first read and
 * cached, so later changes to the raw members are not seen unless the cached list is set to null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;


namespace Places.Framework.Model.Service
{
	[DataContract(Name = "service")]
    public sealed class Service : PlaceItem
    {
		private List<Price> prices;
		private List<DetailGroup> detailGroups;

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
				// One image URL serves both the normal and the high-quality image.
				this.ImageUrl = value;
				this.ImageHqUrl = value;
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

		[DataMember(Name = "price_isSet")]
		private bool InternalIsPriceSet
		{
			get; set;
		}

		[DataMember(Name = "details")]
		private DetailsList InternalDetailsList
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
					// A price is added only when the feed marks it as set and gives a currency. It
					// is always marked as on sale and as a purchase.
					if(this.InternalIsPriceSet)
					{
						if(InternalPriceCurrency != null)
						{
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

		public List<DetailGroup> DetailGroups
		{
			get
			{
				if (detailGroups == null)
				{
					detailGroups = new List<DetailGroup>();
					if(InternalDetailsList != null && InternalDetailsList.Details != null)
					{
						// Example: the details (desc, "A"), (list, "x") and (list, "y") give two
						// groups, desc holding ["A"] and list holding ["x", "y"].
						List<string> groupNames = InternalDetailsList.Details.Select(detail => detail.Group).Distinct().ToList();
						foreach(string detailGroupName in groupNames)
						{
							IEnumerable<Detail> details = InternalDetailsList.Details.Where(detail => detail.Group.Equals(detailGroupName));
							detailGroups.Add(new DetailGroup
							{
								Name = detailGroupName,
								Details = details.Select(groupDetail => groupDetail.Value).ToList()
							});
						}
					}
				}

				return detailGroups;
			}

			set
			{
				this.detailGroups = value;
			}
		}

		public string LongDescription
		{
			get
			{
				// Returns the first value of the "desc" group, or an empty string when that group
				// is absent or has no values.
				DetailGroup detailsGroup = DetailGroups.Where(detailGroup => detailGroup.Name.Equals("desc")).FirstOrDefault();
				if(detailsGroup == null || detailsGroup.Details == null || detailsGroup.Details.Count() <= 0)
				{
					return string.Empty;
				}
				return detailsGroup.Details.First();
			}
		}

		public List<string> ItemList
		{
			get
			{
				// Returns a new list copied from the values of the "list" group, so callers can
				// change it without touching DetailGroups.
				DetailGroup detailsGroup = DetailGroups.Where(detailGroup => detailGroup.Name.Equals("list")).FirstOrDefault();
				if (detailsGroup == null || detailsGroup.Details == null)
				{
					return new List<string>();
				}
				return detailsGroup.Details.ToList();
			}
		}
    }
}

/*
 * Base type for listed items. Each string getter turns a null field into an empty string and
 * stores it, so reads never return null, even right after assigning null. Prices likewise creates
 * and keeps one empty list, so items added to it stay. Subclasses map serialized fields onto these
 * properties and may override them.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model
{
	[DataContract]
	public abstract class PlaceItem
	{
		string id;
		public virtual string Id
		{
			get { return id ?? (id = string.Empty); }
			set { id = value; }
		}

		string name;
		public virtual string Name
		{
			get { return name ?? (name = string.Empty); }
			set { name = value; }
		}

		public virtual Provider Provider { get; set; }

		string description;
		public virtual string Description
		{
			get { return description ?? (description = string.Empty); }
			set { description = value; }
		}

		string imageUrl;
		public virtual string ImageUrl
		{
			get { return imageUrl ?? (imageUrl = string.Empty); }
			set { imageUrl = value; }
		}

        string imageHqUrl;
        public virtual string ImageHqUrl
        {
            get { return imageHqUrl ?? (imageHqUrl = string.Empty); }
            set { imageHqUrl = value; }
        }

		string detailUrl;
		public virtual string DetailUrl
		{
			get { return detailUrl ?? (detailUrl = string.Empty); }
			set { detailUrl = value; }
		}

		List<Price> prices;
		/// <summary>
		/// Uses the Price type of this namespace, not the raw Book price.
		/// </summary>
		public virtual List<Price> Prices
		{
			get { return prices ?? (prices = new List<Price>()); }
			set { prices = value; }
		}

		/// <summary>
		/// Excluded from serialization; it is set only in code.
		/// </summary>
		[IgnoreDataMember]
		public bool MyItem { get; set; }
	}
}

/*
 * Maps a support item from a feed onto the inherited item properties. Each private member carries
 * a wire name and forwards to the base property, so the id, name, description, detail link, image
 * and provider are read straight into the shared fields.
 */
using System;
using System.Runtime.Serialization;


namespace Places.Framework.Model.Support
{
	[DataContract(Name = "supportItem")]
    public sealed class SupportItem : PlaceItem
    {
		[DataMember(Name = "id")]
		private string InternalId
		{
			get
			{
				return this.Id;
			}
			set
			{
				this.Id = value;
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

		[DataMember(Name = "description")]
		private string InternalDescription
		{
			get
			{
				return this.Description;
			}
			set
			{
				this.Description = value;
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

		[DataMember(Name = "provider")]
		private string InternalProvider
		{
			get
			{
				return this.Provider.ToString();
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
    }
}

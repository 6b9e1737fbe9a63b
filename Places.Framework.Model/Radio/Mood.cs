/*
 * Maps a mood entry from a radio feed onto the inherited radio item properties. Each private
 * member carries a wire name and forwards to a base property, so the serializer reads and writes
 * the shared fields directly.
 */
using System.Runtime.Serialization;


namespace Places.Framework.Model.Radio
{
	[DataContract(Name = "mood")]
    public sealed class Mood : PlayableRadioItem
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

		[DataMember(Name = "imageUrl")]
		private string InternalImageUrl
		{
			get
			{
				return this.ImageUrl;
			}
			set
			{
				// The high-quality image has its own member here, so ImageUrl is not copied into
				// ImageHqUrl.
				base.ImageUrl = value;
			}
		}

		[DataMember(Name = "imageHqUrl")]
		private string InternalImageHqUrl
		{
			get
			{
				return this.ImageHqUrl;
			}
			set
			{
				base.ImageHqUrl = value;
			}
		}
	}
}

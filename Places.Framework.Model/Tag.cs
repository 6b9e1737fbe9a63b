/*
 * Maps a serialized tag's id, name and image URLs onto the properties it inherits, through private
 * members that the data contract serializer reads and writes; unlike Service, the normal and
 * high-quality image URLs are filled separately.
 */
using System.Runtime.Serialization;


namespace Places.Framework.Model
{
	/// <summary>
	/// Server "tag" object; private members fill inherited properties.
	/// </summary>
	[DataContract(Name = "tag")]
    public sealed class Tag : PlaceItem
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
				base.ImageUrl = value;
			}
		}

		/// <summary>
		/// Tags send their own high-quality image URL.
		/// </summary>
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

        /// <summary>
        /// Forwards to the base property unchanged, so the name stored by InternalName during
        /// deserialization is the value returned here.
        /// </summary>
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }
    }
}

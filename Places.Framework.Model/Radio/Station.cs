/*
 * Maps a radio station from a feed onto the inherited playable item properties. Private members
 * carry the wire names and forward to base properties, converting values on the way: one image URL
 * fills both image slots, and the provider string becomes an enum. The genre list is exposed
 * lazily through Genres.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Places.Framework.Model.Radio
{
    [DataContract(Name = "station")]
    public sealed class Station : PlayableRadioItem
    {
        [DataMember(Name = "id")]
        private string InternalId
        {
            get
            {
                return Id;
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
                return Name;
            }
            set
            {
                Name = value;
            }
        }

        [DataMember(Name = "imageUrl")]
        private string InternalImageUrl
        {
            get
            {
                return ImageUrl;
            }
            set
            {
                // The feed carries only one image, so it also serves as the high-quality image.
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
				// failed parse leaves default(Provider), which Enum.TryParse writes on failure.
				Provider provider = Provider.Unknown;
				if(string.IsNullOrEmpty(value) == false)
				{
					Enum.TryParse<Provider>(value, true, out provider);
				}

				Provider = provider;
            }
        }

        [DataMember(Name = "description")]
        private string InternalDescription
        {
            get
            {
                return Description;
            }
            set
            {
                Description = value;
            }
        }

		[DataMember(Name = "genres")]
		private GenresList InternalGenres
		{
			get; set;
		}

		private List<Genre> genres;
		public List<Genre> Genres
		{
			get
			{
				// Falls back to the deserialized list only while no list has been set. The
				// returned list is the same instance InternalGenres holds, and assigning null
				// makes the next read fall back again.
				if (this.genres == null && InternalGenres != null && InternalGenres.Genres != null)
				{
					genres = InternalGenres.Genres;
				}

				return this.genres;
			}
			set
			{
				this.genres = value;
			}
		}
    }
}

using System.Runtime.Serialization;

namespace Places.Framework.Model.Radio
{
    /// <summary>
    /// Specifies a Genre item playable by radio services.
    /// </summary>
    /// <seealso cref="Places.Framework.Model.Radio.PlayableRadioItem" />
    [DataContract(Name = "genre")]
    public sealed class Genre : PlayableRadioItem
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
        [DataMember(Name = "imageUrl")]
        // ReSharper disable once UnusedMember.Local
        private string InternalImageUrl
        {
            get { return ImageUrl; }
            // Sets only the normal image. A reply without "imageHqUrl" leaves the high-quality URL
            // as the base class keeps it.
            set { ImageUrl = value; }
        }

        /// <inheritdoc />
        [DataMember(Name = "imageHqUrl")]
        // ReSharper disable once UnusedMember.Local
        private string InternalImageHqUrl
        {
            get { return ImageHqUrl; }
            // Genres receive a separate "imageHqUrl", so unlike radio artists the two URLs are not
            // tied together.
            set { ImageHqUrl = value; }
        }

        #endregion
    }
}

using System;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Game
{
    /// <summary>
    /// Specifies a Game item.
    /// </summary>
    /// <seealso cref="Places.Framework.Model.PlaceItem" />
    [DataContract(Name = "application")]
    public sealed class Game : PlaceItem
    {
        #region contructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Game"/> class.
        /// </summary>
        public Game() : base()
        {
            // No implementation is necessary.
        }

        #endregion

        #region data members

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
        [DataMember(Name = "imageUrl")]
        // ReSharper disable once UnusedMember.Local
        private string InternalImageUrl
        {
            get { return ImageUrl; }
            set { ImageUrl = value; }
        }

        /// <inheritdoc />
        [DataMember(Name = "imageHqUrl")]
        // ReSharper disable once UnusedMember.Local
        private string InternalImageHqUrl
        {
            get { return ImageHqUrl; }
            set { ImageHqUrl = value; }
        }

        /// <summary>
        /// Gets or sets the download link for the game.
        /// </summary>
        [DataMember(Name = "downloadUrl")]
        // ReSharper disable once UnusedMember.Local
        private string DownloadUrl
        {
            // The service's "downloadUrl" is stored as the base DetailUrl, so reading DetailUrl on
            // a Game gives the download link.
            get { return DetailUrl; }
            set { DetailUrl = value; }
        }

        /// <inheritdoc />
        [DataMember(Name = "provider")]
        // ReSharper disable once UnusedMember.Local
        private string InternalProvider
        {
            // Writes the enum name back out, so a value read in as null or unparsable is written
            // out again as the enum name.
            get { return Provider.ToString(); }
            set
            {
                var provider = Model.Provider.Unknown;
                // A null or empty value keeps Unknown. When the text names no member,
                // Enum.TryParse sets the out value to the enum's zero value, so Unknown remains
                // only if Unknown is that zero value. The match ignores case.
                if (!string.IsNullOrEmpty(value))
                {
                    Enum.TryParse(value, true, out provider);
                }

                Provider = provider;
            }
        }

        #endregion
    }
}

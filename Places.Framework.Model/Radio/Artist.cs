using System;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Radio
{
    /// <summary>
    /// Specifies an Artist item playable by radio services.
    /// </summary>
    /// <seealso cref="Places.Framework.Model.Radio.PlayableRadioItem" />
    [DataContract(Name = "artist")]
    public sealed class Artist : PlayableRadioItem
    {       
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Artist" /> class.
        /// </summary>
        public Artist() : base()
        {
            // No implementation is necessary.
        }

        #endregion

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
            set
            {
                ImageUrl = value;
                // Only one image URL is received, so it also serves as the high-quality URL. A
                // later direct ImageHqUrl set overrides it.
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
                    // Case-insensitive. Null or empty keeps Unknown; unparsable text gives the
                    // enum's zero value.
                    Enum.TryParse(value, true, out provider);
                }

                Provider = provider;
            }
        }

        #endregion
    }
}

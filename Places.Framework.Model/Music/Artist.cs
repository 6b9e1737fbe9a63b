/*
 * Maps a serialized artist record onto the shared place-item base. Private data-member properties
 * forward id, name, image URL and provider text to the base properties, and the provider string is
 * parsed into the Provider enum. The high-quality image URL is derived from the regular image URL
 * on first read and cached until it is set explicitly.
 */
using System;
using System.Runtime.Serialization;
using Ixrinor.Foundation.Core.Enumeration;

namespace Places.Framework.Model.Music
{
    /// <summary>
    /// Specifies an Artist.
    /// </summary>
    /// <seealso cref="Places.Framework.Model.PlaceItem" />
    [DataContract(Name = "artist")]
    public sealed class Artist : PlaceItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Artist"/> class.
        /// </summary>
        public Artist() : base()
        {
            // No implementation is necessary.
        }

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
            set { ImageUrl = value; }
        }

        /// <inheritdoc />
        [DataMember(Name = "provider")]
        // ReSharper disable once UnusedMember.Local
        private string InternalProvider
        {
            get { return Provider.ToString(); }
            set
            {
                // Null or empty provider text yields Unknown; otherwise the parse ignores case,
                // and text it cannot parse leaves the enum's default value.
                var provider = Model.Provider.Unknown;
                if (!string.IsNullOrEmpty(value))
                {
                    Enum.TryParse(value, true, out provider);
                }

                Provider = provider;
            }
        }

        /// <inheritdoc />
        public override string ImageHqUrl
        {
            get
            {
                // Derived only while nothing is cached and ImageUrl has text, so later ImageUrl
                // changes are not reflected unless the setter first clears the cache with null.
                if (internalImageHqUrl == null && !string.IsNullOrEmpty(ImageUrl))
                {
                    // Keeps ImageUrl up to and including the first underscore, then appends the
                    // size string and ".jpg"; e.g. "a/b_60.jpg" becomes "a/b_" plus that string
                    // plus ".jpg". With no underscore IndexOf gives -1, so the prefix is empty.
                    internalImageHqUrl = ImageUrl.Substring(0, ImageUrl.IndexOf('_') + 1) + ArtistImageSize.ImageSize_300.GetStringValue() + ".jpg";
                }

                if (internalImageHqUrl != null)
                {
                    return internalImageHqUrl;
                }

                // Returns empty rather than null when nothing is cached and ImageUrl is null or
                // empty.
                return string.Empty;
            }

            set
            {
                // An explicit value, even an empty string, overrides derivation; assigning null
                // lets the getter derive it again.
                internalImageHqUrl = value;
            }
        }

        /// <summary>
        /// Cache shared by the ImageHqUrl getter and setter.
        /// </summary>
        string internalImageHqUrl;

        #endregion
    }
}

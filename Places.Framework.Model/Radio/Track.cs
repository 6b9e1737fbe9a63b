/*
 * Maps a radio track from a feed onto the inherited item properties and adds data that only tracks
 * have. Private members carry the wire names and convert values on the way. The duration arrives
 * as whole milliseconds and is stored as a TimeSpan that Duration shares, one image URL fills both
 * image slots, and the streaming address is taken lazily from the nested urls block. StationName
 * has no wire name, so callers fill it after deserialization.
 */
using Places.Framework.Model.Support;
using System;
using System.Runtime.Serialization;


namespace Places.Framework.Model.Radio
{
    [DataContract(Name = "track")]
    public sealed class Track : PlaceItem
    {
        /// <summary>
        /// Backing field shared by the serialized milliseconds member and the public Duration.
        /// </summary>
        private TimeSpan duration;
        private string streamingUrl;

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

        [DataMember(Name = "title")]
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

        [DataMember(Name = "duration")]
        private int InternalDuration
        {
            get
            {
                // Truncates to whole milliseconds, so a TimeSpan of 1.5 ms serializes as 1.
                return (int)duration.TotalMilliseconds;
            }
            set
            {
                // Reads the value as milliseconds, so 215000 becomes 3 minutes 35 seconds.
                this.duration = new TimeSpan(0, 0, 0, 0, value);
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
                this.ImageUrl = value;
                this.ImageHqUrl = value;
            }
        }

		[DataMember(Name = "urls")]
		private Urls InternalUrls
		{
			get; set;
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

        public TimeSpan Duration
        {
            get
            {
                return duration;
            }
            set
            {
                duration = value;
            }
        }

        [DataMember(Name = "artist_id")]
        public string ArtistId
        {
            get; set;
        }

        [DataMember(Name = "artist_name")]
        public string ArtistName
        {
            get; set;
        }

        [DataMember(Name = "release_id")]
        public string ReleaseId
        {
            get; set;
        }

        [DataMember(Name = "release_title")]
        public string ReleaseTitle
        {
            get; set;
        }

        [DataMember(Name = "skipable")]
        public bool IsSkipable
        {
            get; set;
        }

        public string StationName
        {
            get; set;
        }

        public string StreamingUrl
        {
            get
            {
                // Uses only the first streaming URL, and only while the field is null or empty.
                // Setting the property to an empty string therefore makes the next read fall back
                // to the feed value again.
                if (string.IsNullOrEmpty(streamingUrl) && InternalUrls != null && InternalUrls.StreamingUrls != null && InternalUrls.StreamingUrls.Count > 0)
                {
                    streamingUrl = InternalUrls.StreamingUrls[0].Url;
                }

                return streamingUrl;
            }
            set
            {
                streamingUrl = value;
            }
        }
    }
}

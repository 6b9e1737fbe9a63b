/*
 * One artwork entry of a video: a URL plus a size parsed from the JSON "size" string.
 */
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
    [DataContract(Name = "artwork")]
    internal sealed class Artwork
    {
        /// <summary>
        /// Intern representation of the enum. For simplicity
        /// during JSON deserialisation. Do not use!
        /// </summary>
        [DataMember(Name = "size")]
        private string InternalSize
        {
            get
            {
                return size.ToString();
            }
            // Parsing ignores case, so "medium" gives Medium; an unparseable string leaves size at
            // Unknown because a failed TryParse writes the enum default, and null or empty gives
            // Unknown directly.
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    ArtworkSize.TryParse(value, true, out size);
                }
                else
                {
                    size = ArtworkSize.Unknown;
                }
            }
        }

        internal ArtworkSize size;
        [DataMember(Name = "url")]
        internal string Url { get; set; }
        internal ArtworkSize Size { get { return size; } set { size = value; } }
    }
}

using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Radio
{
    /// <summary>
    /// Specifies a radio service item that can be played.
    /// </summary>
    [DataContract]
    public abstract class PlayableRadioItem : PlaceItem
    {
        #region properties
        
        /// <summary>
        /// Gets or sets the latest tracks played by services radio.
        /// </summary>
        /// <value>
        /// The latest tracks played by service.
        /// </value>
        public List<Track> Tracks { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayableRadioItem"/> class.
        /// </summary>
        protected PlayableRadioItem() : base()
        {
            // No implementation is necessary.
        }
    }
}

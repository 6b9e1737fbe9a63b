using Places.Framework.Model.Music;
using System;
using System.Collections.Generic;

namespace Places.Tapas.UI.Model
{
    public class TrackArtistComparer : IEqualityComparer<Track>
    {
        /// <summary>
        /// Two tracks are equal when their artist ids match; a null ArtistId on x throws.
        /// </summary>
        public bool Equals(Track x, Track y)
        {
            return x.ArtistId.Equals(y.ArtistId);
        }

        public int GetHashCode(Track obj)
        {
            // A null ArtistId hashes to 0, consistent with the null check.
            return obj.ArtistId == null ? 0 : obj.ArtistId.GetHashCode();
        }
    }
}

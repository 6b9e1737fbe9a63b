using Places.Framework.Model.Music;
using System;
using System.Collections.Generic;

namespace Places.Tapas.UI.Model
{
    public class TrackArtistComparer : IEqualityComparer<Track>
    {
        /// <summary>
        /// Two tracks are equal when their artist ids match; two null ArtistIds match.
        /// </summary>
        public bool Equals(Track x, Track y)
        {
            return string.Equals(x.ArtistId, y.ArtistId);
        }

        public int GetHashCode(Track obj)
        {
            // A null ArtistId hashes to 0, consistent with the null check.
            return obj.ArtistId == null ? 0 : obj.ArtistId.GetHashCode();
        }
    }
}

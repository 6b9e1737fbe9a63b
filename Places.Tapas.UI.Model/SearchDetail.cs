/*
 * Serializable pairing of one hub item with a collection of other hub items.
 */
using Places.Framework.Model;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Tapas.UI.Model
{
    [DataContract]
    public class SearchDetail
    {
        public SearchDetail(HubItem item)
        {
            HubItem = item;
        }


        [DataMember]
        public HubItem HubItem { get; set; }


        /// <summary>
        /// The constructor does not set this, so it stays null until assigned.
        /// </summary>
        [DataMember]
        public IEnumerable<HubItem> Items { get; set; }

    }
}

/*
 * A named group of items with place, channel and provider details, which can be enumerated
 * directly as its items. Only GroupName and Items are marked for data-contract serialization; the
 * other properties are left out.
 */
using System.Collections.Generic;
using System.Linq;
using Places.Framework.Model;
using System.Runtime.Serialization;

namespace Places.Tapas.UI.Model
{
    [DataContract]
    public class ChannelGroup<T> : IEnumerable<T>
    {
        public ChannelGroup()
        {
            // Starting empty means Items reads and enumeration see no null unless null is assigned
            // later.
            Items = Enumerable.Empty<T>();
        }

        [DataMember]
        public string GroupName { get; set; }

        [DataMember]
        public IEnumerable<T> Items { get; set; }

        public IEnumerable<T> SpotlightItem { get; set; }

        public Place Place { get; set; }

        public ChannelsType Channel { get; set; }

        public Provider GroupProvider { get; set; }

        public string ChannelID { get; set; }

        private List<Provider> _providers;

        public List<Provider> Providers
        {
            get { return _providers; }
            set { _providers = value; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Items may be null after an explicit null assignment, so an empty enumerator is
            // returned in that case.
            if (Items != null)
            {
                return Items.GetEnumerator();
            }
            else
            {
                return Enumerable.Empty<T>().GetEnumerator();
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            if (this.Items != null)
            {
                return this.Items.GetEnumerator();
            }
            else
            {
                return Enumerable.Empty<T>().GetEnumerator();
            }
        }
    }
}

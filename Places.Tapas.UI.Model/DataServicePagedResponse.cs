/*
 * Holds one page of HubItems plus a VirtualCount, both fixed at construction; VirtualCount is
 * stored as given and is not checked against the items.
 */
using System.Collections.Generic;
using Places.Framework.Model;

namespace Places.Tapas.UI.Model
{
    public class DataServicePagedResponse : IPagedResponse<HubItem>
    {
        public DataServicePagedResponse(IEnumerable<HubItem> items, int virtualCount)
        {
            Items = items;
            VirtualCount = virtualCount;
        }


        public int VirtualCount
        {
            get;
            private set;
        }

        public IEnumerable<HubItem> Items
        {
            get;
            private set;
        }
    }
}

/*
 * Pairs a key with either a HubItem or a string value; each constructor sets one of them and
 * leaves the other null.
 */
using System;

namespace Places.Tapas.UI.Model
{
    public class CategoryComboItem
    {
        public CategoryComboItem(string key, HubItem hubItem)
        {
            Key = key;
            HubItem = hubItem;
        }


        public CategoryComboItem(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public String Key { get; set; }
        public HubItem HubItem { get; set; }

        public String Value { get; set; }
    }
}

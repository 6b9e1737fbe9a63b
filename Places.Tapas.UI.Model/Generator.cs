/*
 * Builds sample data sets and wraps PlaceItems into HubItems that take their channel, channel ID
 * and theme from another HubItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Places.Framework.Model;

namespace Places.Tapas.UI.Model
{
    public static class Generator
    {
        public static IEnumerable<T> GeneratePlaceItem<T>(int count, Func<T, T> populate) where T : PlaceItem, new()
        {
            // Deferred: each enumeration creates fresh items and calls populate again. A negative
            // count throws at once from Enumerable.Range.
            return Enumerable.Range(0, count).Select(i =>
            {
                // The index i sets the Id and the name suffix, so i = 3 gives Id "3" and a name
                // ending in " 3".
                var item = new T
                {
                    Id = i.ToString(),
                    Name = "Lorem ipsum dolor sit amet " + i,
                    ImageUrl = "",
                    ImageHqUrl = "",
                    Prices = new List<Price> {
                            new Price {
                                Currency = "EUR",
                                Language = "en",
                                Value = 1.23
                            }
                        },
                    Description = "Lorem ipsum dolor sit amet, consectetur adipiscing elit. Morbi blandit, leo et elementum malesuada, quam erat tristique libero, eu rutrum."
                };
                // Whatever populate returns is yielded, so it may change the item or replace it.
                return populate(item);
            });
        }

        public static void Generate<T>(ICollection<T> items, int count, Action<T, int> populate) where T : new()
        {
            // Runs eagerly and adds count new items; a count of zero or less adds none.
            for (int i = 0; i < count; i++)
            {
                var item = new T();
                populate(item, i);
                items.Add(item);
            }
        }

        public static HubItem WrapItem<T>(this T item, HubItem model) where T : PlaceItem
        {
            return new HubItem(item, model.Channel, model.ChannelID, model.Theme);
        }

        public static IEnumerable<HubItem> WrapItems<T>(this IEnumerable<T> items, HubItem model) where T : PlaceItem
        {
            return items.Select(i => i.WrapItem(model));
        }
    }
}

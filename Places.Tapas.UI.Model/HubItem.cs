/*
 * Wraps a PlaceItem (a game, music release, book or video) as a bindable hub tile that can be
 * serialized with DataContract. The constructor fills the item's detail URL, picking the video
 * service from the channel, and then stores the item as Detail. Most serialized properties forward
 * to Detail, so Detail must already be set before they are read or written. FillItem is awaited
 * separately to load extra content: tracks for releases, and a missing description for books and
 * videos. Tile row and column spans default to 1 until they are set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Input;

using Places.Framework.BusinessLogic;
using Places.Framework.BusinessLogic.Book;
using Places.Framework.BusinessLogic.Game;
using Places.Framework.BusinessLogic.Music;
using Places.Framework.BusinessLogic.Video.Acetrax;
using Places.Framework.BusinessLogic.Video.Viewster;
using Places.Framework.Model;
using Places.Framework.Model.Book;
using Places.Framework.Model.Game;
using Places.Framework.Model.Music;
using Places.Framework.Model.Video;

namespace Places.Tapas.UI.Model
{
    [DataContract]
    public class HubItem : IActionable, INotifyPropertyChanged, IVariableSizeUIElement
    {
        #region IActionable Implementation

        #region INotifyPropertyChanged Implementation

        /// <summary>
        /// Raised by RaisePropertyChanged and by the Action setter; nothing else in this class
        /// raises it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void RaisePropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        private ICommand action;
        /// <summary>
        /// Not serialized, so after DataContract deserialization Action is null until it is
        /// assigned again.
        /// </summary>
        [IgnoreDataMember]
        public ICommand Action
        {
            get { return this.action; }
            set
            {
                // Compares by reference, so assigning the same command again raises no
                // notification.
                if (this.action != value)
                {
                    this.action = value;
                    if (this.PropertyChanged != null)
                        this.PropertyChanged(this, new PropertyChangedEventArgs("Action"));
                }
            }
        }

        #endregion

        /// <summary>
        /// Throws ArgumentNullException when detail is null; the other arguments are stored as
        /// given. DataContract deserialization does not run this constructor, so a deserialized
        /// item gets its DetailUrl from the stored data instead.
        /// </summary>
        public HubItem(PlaceItem detail, ChannelsType channel, string channelID, object theme)
        {
            if (detail == null) throw new ArgumentNullException("detail");

            // Writes DetailUrl onto the passed item itself, so the caller's PlaceItem is changed
            // as well.
            this.LoadDetailUrl(detail, channel);
            this.Detail = detail;

            this.Channel = channel;
            this.ChannelID = channelID;
            this.Theme = theme;
        }

        #region PlaceItem Properties

        /// <summary>
        /// Without an Order, members are read alphabetically, so Detail comes before DetailUrl, Id,
        /// ImageHqUrl, ImageUrl, Name and Prices, whose setters all write through it.
        /// </summary>
        [DataMember]
        public PlaceItem Detail { get; set; }

        [DataMember]
        public List<Price> Prices
        {
            get { return this.Detail.Prices; }
            set { this.Detail.Prices = value; }
        }

        [DataMember]
        public string Name
        {
            get { return this.Detail.Name; }
            set { this.Detail.Name = value; }
        }

        [DataMember]
        public string ImageUrl
        {
            get { return this.Detail.ImageUrl; }
            set { this.Detail.ImageUrl = value; }
        }

        [DataMember]
        public string ImageHqUrl
        {
            get { return this.Detail.ImageHqUrl; }
            set { this.Detail.ImageHqUrl = value; }
        }

        [DataMember]
        public string DetailUrl
        {
            get { return this.Detail.DetailUrl; }
            set { this.Detail.DetailUrl = value; }
        }

        // Read after Detail (members without an Order come first), as its setter writes through Detail.
        [DataMember(Order = 1)]
        public string Description
        {
            get { return this.Detail.Description; }
            set { this.Detail.Description = value; }
        }

        [DataMember]
        public string Id
        {
            get { return this.Detail.Id; }
            set { this.Detail.Id = value; }
        }

        /// <summary>
        /// Maps the runtime type of Detail to a Place value through the converter.
        /// </summary>
        public Place DetailPlaceType
        {
            get { return PlacesThemeTypesConverter.GetPlaceByType(this.DetailType); }
        }

        /// <summary>
        /// Returns the runtime type, so a subclass of Book or Video reports the subclass and not
        /// the base type.
        /// </summary>
        public Type DetailType
        {
            get { return this.Detail.GetType(); }
        }

        #endregion

        #region HubItem Properties

        [DataMember]
        public ChannelsType Channel { get; set; }

        [DataMember]
        public string ChannelID { get; set; }

        /// <summary>
        /// Theme and UserData are not serialized and are null after deserialization.
        /// </summary>
        [IgnoreDataMember]
        public object Theme { get; set; }

        [IgnoreDataMember]
        public object UserData { get; set; }

        #endregion

        #region FillItem

        /// <summary>
        /// Release is tested first, so a Release always reloads its tracks. Books and videos make a
        /// request only while the description is null or empty. A Game, or a video whose provider
        /// is neither Acetrax nor Viewster, is left unchanged.
        /// </summary>
        public async Task FillItem()
        {
            if (this.Detail is Release)
            {
                await ((Release)this.Detail).FillTracks();
            }
            else if (this.Detail is Book)
            {
                if (string.IsNullOrEmpty(this.Detail.Description))
                {
                    var result = await BookExtension.GetDetails((Book)this.Detail);

                    // The description is taken only when the status is Ok and exactly one book
                    // comes back. For zero or two results it stays empty, so a later call to
                    // FillItem asks again.
                    if (result.Response.Status == ResponseStatusType.Ok && result.Response.Books.Books.Count() == 1)
                    {
                        this.Detail.Description = result.Response.Books.Books.First().Description;
                    }
                }
            }
            else if (this.Detail is Video)
            {
                // The lookup service is chosen from the video's own Provider. LoadDetailUrl
                // chooses the service from the channel instead.
                var provider = ((Video)this.Detail).Provider;

                switch (provider)
                {
                    case Provider.Acetrax:

                        if (string.IsNullOrEmpty(this.Detail.Description))
                        {
                            var result = await ((Video)this.Detail).GetAcetraxDetails();

                            // Same rule as for books: the status must be Ok and exactly one video
                            // must come back, or the description stays empty.
                            if (result.Response.Status == ResponseStatusType.Ok && result.Response.Videos.Videos.Count() == 1)
                            {
                                this.Detail.Description = result.Response.Videos.Videos.First().Description;
                            }
                        }
                        break;

                    case Provider.Viewster:

                        if (string.IsNullOrEmpty(this.Detail.Description))
                        {
                            var result = await ((Video)this.Detail).GetViewsterDetails();

                            if (result.Response.Status == ResponseStatusType.Ok && result.Response.Videos.Videos.Count() == 1)
                            {
                                this.Detail.Description = result.Response.Videos.Videos.First().Description;
                            }
                        }
                        break;

                    default:
                        break;
                }

            }
        }

        #endregion

        #region LoadDetailUrl

        /// <summary>
        /// Games, releases and books get their URL whatever the channel.
        /// </summary>
        private void LoadDetailUrl(PlaceItem item, ChannelsType ct)
        {
            if (item is Game)
            {
                item.DetailUrl = ((Game)item).GetDetailUri().AbsoluteUri;
            }
            else if (item is Release)
            {
                item.DetailUrl = ((Release)item).GetDetailUri().AbsoluteUri;
            }
            else if (item is Book)
            {
                item.DetailUrl = ((Book)item).GetDetailUri().AbsoluteUri;
            }
            else if (item is Video)
            {
                // For a video on any other channel, DetailUrl keeps whatever value the item
                // already had.
                switch (ct)
                {
                    case ChannelsType.ViewsterTags:
                    case ChannelsType.ViewsterHighlights:
                    case ChannelsType.ViewsterFree:
                    case ChannelsType.ViewsterTop:

                        item.DetailUrl = ((Video)item).GetViewsterDetailUri().AbsoluteUri;
                        break;

                    case ChannelsType.AcetraxTags:
                        item.DetailUrl = ((Video)item).GetAcetraxDetailUri().AbsoluteUri;
                        break;

                    // Produces the same Acetrax URI as the AcetraxTags case.
                    case ChannelsType.AcetraxToplists:
                        item.DetailUrl = ((Video)item).GetAcetraxDetailUri().AbsoluteUri;
                        break;

                    default:
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Null means "not set". The public properties report 1 in that case. These spans have no
        /// DataMember, so they are not serialized and come back as 1.
        /// </summary>
        private int? identityRowSpan;

        private int? identityColSpan;

        /// <summary>
        /// Once a value has been set, this property cannot make the span null again. Setting 0 is
        /// stored and returned as 0.
        /// </summary>
        public int IdentityRowSpan
        {
            get { return this.identityRowSpan ?? 1; }
            set { this.identityRowSpan = value; }
        }

        public int IdentityColSpan
        {
            get { return this.identityColSpan ?? 1; }
            set { this.identityColSpan = value; }
        }

        /// <summary>
        /// Returns the same value as IdentityRowSpan, including its default of 1.
        /// </summary>
        public int GetIdentityRowSpan()
        {
            return IdentityRowSpan;
        }

        public int GetIdentityColSpan()
        {
            return IdentityColSpan;
        }
    }
}

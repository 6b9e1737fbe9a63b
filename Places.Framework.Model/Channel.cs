/*
 * Describes a channel tile. Type, place and provider arrive as text through private data members,
 * which parse them case-insensitively into enum fields. The public enum properties read and write
 * those same fields. Row and column spans default to 1 until assigned.
 */
using System;
using System.Runtime.Serialization;

namespace Places.Framework.Model
{
	[DataContract(Name="channel")]
	public class Channel : IVariableSizeUIElement
	{
		[DataMember(Name="tag_id")]
		public string TagId{get;set;}

		ChannelsType type;

		/// <summary>
		/// The field is reset to None before parsing, so null or empty text yields None. The getter
		/// writes the enum name.
		/// </summary>
		[DataMember(Name="type")]
		private string InternalType
		{
			get
			{
				return this.Type.ToString();
			}
			set
			{
				type = ChannelsType.None;
				
				if (!string.IsNullOrEmpty(value))
				{
					Enum.TryParse<ChannelsType>(value, true, out type);
				}
			}
		}

		public ChannelsType Type
		{
			get { return type; }
			set { type = value; }
		}

		[DataMember(Name="name")]
		public string Name{get;set;}

		Place place;

		[DataMember(Name="place")]
		private string InternalPlace
		{
			get
			{
				return this.Place.ToString();
			}
			set
			{
				// Unlike type, there is no reset here: empty text gives Unknown, and other text is
				// parsed ignoring case. The provider member below follows the same pattern.
				if (!string.IsNullOrEmpty(value))
				{
					Enum.TryParse<Place>(value, true, out place);
				}
				else
				{
					place = Place.Unknown;
				}
			}
		}

		public Place Place
		{
			get { return place; }
			set { place = value; }
		}

		Provider provider;

		[DataMember(Name = "provider")]
		private string InternalProvider
		{
			get
			{
				return this.Provider.ToString();
			}
			set
			{
				if (!string.IsNullOrEmpty(value))
				{
					Enum.TryParse<Provider>(value, true, out provider);
				}
				else
				{
					provider = Provider.Unknown;
				}
			}
		}

		public Provider Provider
		{
			get { return provider; }
			set { provider = value; }
		}

		[DataMember(Name="imageUrl")]
		public string ImageUrl{get;set;}

		[DataMember(Name = "is_localized")]
		public bool IsLocalized { get; set; }

		[DataMember(Name = "is_spotlight")]
		public bool IsSpotlight { get; set; }

		[DataMember(Name="detailUrl")]
		public string DetailUrl{get;set;}

		/// <summary>
		/// Set on a home tile whose place is not available, so the hub leaves it out; not serialized.
		/// </summary>
		public bool Hidden { get; set; }

		/// <summary>
		/// Null until assigned, so the property reports 1. The Get method returns the same value.
		/// An assigned value is kept because the property takes only non-null ints.
		/// </summary>
		private int? _IdentityRowSpan = null;
		public int GetIdentityRowSpan()
		{
			return this.IdentityRowSpan;
		}
		public int IdentityRowSpan
		{
			get { return _IdentityRowSpan??1; }
			set { _IdentityRowSpan = value; }
		}

		private int? _IdentityColSpan = null;
		public int GetIdentityColSpan()
		{
			return this.IdentityColSpan;
		}
		public int IdentityColSpan
		{
			get { return _IdentityColSpan??1; }
			set { _IdentityColSpan = value; }
		}
	}
}

/*
 * Turns a serialized book record into a PlaceItem. Private data-member properties receive the raw
 * fields. Id, title and provider go straight to the base class, while images, contributors, prices
 * and notes stay in wrapper lists. Public properties such as Authors, Prices, Description and
 * ImageUrl derive their values from those lists on first read and keep the result in a field, so
 * later reads return the stored value. The setters of these derived properties overwrite that
 * field, and assigning null makes the next read derive the value again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace Places.Framework.Model.Book
{
    [DataContract(Name = "book")]
    public sealed class Book : PlaceItem
    {
		/// <summary>
		/// Forwards to the base Id, so the serialized id is stored in PlaceItem; the title member
		/// below does the same for Name.
		/// </summary>
		[DataMember(Name = "id")]
		private string InternalId { get { return base.Id; } set { base.Id = value; } }

		[DataMember(Name = "title")]
		private string InternalName { get { return base.Name; } set { base.Name = value; } }

		[DataMember(Name = "provider")]
		private string InternalProvider
		{
			get { return base.Provider.ToString(); }
			// A null or empty value gives Unknown; otherwise the text is matched to a Provider
			// name ignoring case. The getter writes the enum name back out.
			set
			{
				Provider provider = Model.Provider.Unknown;
				if (!string.IsNullOrEmpty(value))
				{
					Enum.TryParse<Provider>(value, true, out provider);
				}

				base.Provider = provider;
			}
		}

		[DataMember(Name = "publication_date")]
        private string InternalPubDateStr{ get; set;}

        /// <summary>
        /// Recomputed from the raw string on every read, not cached; a missing string gives null.
        /// </summary>
        public DateTime? PubDate
        {
            get
            {
                if (InternalPubDateStr != null)
                {
                    try
                    {
                        DateTime date;
                        // Plus signs become spaces before parsing, so "2012-05-01+10:00" is parsed
                        // as "2012-05-01 10:00".
                        string pubDateStr = InternalPubDateStr.Replace("+", " ");
                        DateTime.TryParse(pubDateStr, out date);
                        return date;
                    }
                    catch
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            set
            {
            }
        }

        [DataMember(Name = "provider_identifier")]
        public string ProviderIdentifier { get; set; }

        [DataMember(Name = "images")]
		private ImagesList InternalImages{ get; set; }

		[DataMember(Name = "contributors")]
		private ContributorsList InternalContributors { get; set; }

		[DataMember(Name = "prices")]
		private PricesList InternalPrices { get; set; }

		[DataMember(Name = "notes")]
		private NotesList InternalNotes { get; set; }

		List<Image> lazySortedImages;
		/// <summary>
		/// Images sorted ascending by Size read as a number, built once and cached; with no images
		/// it is an empty list. A size that does not parse, including null, counts as 0 and sorts
		/// first. OrderBy is stable, so ties keep their original order. Sizes "120", "abc", "60"
		/// give the order "abc", "60", "120".
		/// </summary>
		private List<Image> LazyOrderedImages
		{
			get
			{
				if (lazySortedImages == null)
				{
					lazySortedImages = new List<Image>();
					if (InternalImages != null && InternalImages.Images != null)
					{
						lazySortedImages = new List<Image>(InternalImages.Images.OrderBy((image) =>
						{
							double size = 0;
							double.TryParse(image.Size, out size);
							return size;
						}));
					}
				}
				
				return lazySortedImages;
			}
		}

		public override Provider Provider
		{
			get { return base.Provider; }
			set { base.Provider = value; }
		}

		List<string> authors;
		/// <summary>
		/// Built from contributors whose Type equals "A01"; Publishers below uses "01". The lists
		/// keep contributor order and can hold duplicates.
		/// </summary>
		public List<string> Authors
		{
			get 
			{
				if (authors == null)
				{
					if (InternalContributors != null && InternalContributors.Contributors != null)
					{
						authors = new List<string>(InternalContributors.Contributors.Where((contributor)=>contributor.Type.Equals("A01")).Select((contributor)=>contributor.Name).ToList());
					}
					else
					{
						authors = new List<string>();
					}
				}

				return authors; 
			}
			set { authors = value; }
		}

		List<string> publishers;
		public List<string> Publishers
		{
			get
			{
				if (publishers == null)
				{
					if (InternalContributors != null && InternalContributors.Contributors != null)
					{
						publishers = new List<string>(InternalContributors.Contributors.Where((contributor) => contributor.Type.Equals("01")).Select((contributor) => contributor.Name).ToList());
					}
					else
					{
						publishers = new List<string>();
					}
				}

				return publishers;
			}
			set { publishers = value; }
		}

		List<Model.Price> prices;
		/// <summary>
		/// Each raw price becomes a model price with currency and value copied. OfferType is always
		/// Buy and OnSale is always true; the raw Type is not consulted. The result is cached, so
		/// edits to the returned list persist.
		/// </summary>
		public override List<Model.Price> Prices
		{
			get
			{
				if (prices == null)
				{
					prices = new List<Model.Price>();
					if (InternalPrices != null && InternalPrices.Prices != null)
					{
						foreach (Price bookPrice in InternalPrices.Prices)
						{
							prices.Add(new Model.Price
							{
								Currency = bookPrice.Currency,
								Value = bookPrice.Value,
								OfferType = OfferType.Buy,
								OnSale = true
							});
						}
					}
				}

				return prices;
			}
			set
			{
				prices = value;
			}
		}

		string description;
		public override string Description
		{
			get
			{
				if (description == null)
				{
					if (InternalNotes != null && InternalNotes.Notes != null && InternalNotes.Notes.Count > 0)
					{
						// Starts from the first note, then switches to the first note of type "01"
						// if there is one. Notes ("02","a"), ("01","b") give "b".
						description = InternalNotes.Notes.First().Value;

						IEnumerable<Note> publisherNotes = InternalNotes.Notes.Where((note) => note.Type.Equals("01"));
						if (publisherNotes.Count() > 0)
						{
							description = publisherNotes.First().Value;
						}
					}
				}

                // HTML is stripped on every read, including from text assigned through the setter;
                // no text at all reads as an empty string.
                if (description != null)
                {
                    return CleanFromHtml(description);
                }
                else
                {
                    return string.Empty;
                }
			}
			set { description = value; }
		}

		/// <summary>
		/// Removes everything from a "&lt;" to the nearest "&gt;", across newlines too, so
		/// "&lt;p&gt;Hi&lt;/p&gt;" becomes "Hi". A "&lt;" with no closing "&gt;" stays. If
		/// Regex.Replace throws, for example on null input, the input is returned as given.
		/// </summary>
		public static string CleanFromHtml(string html)
		{
			try
			{
				return Regex.Replace(html, @"<(.|\n)*?>", string.Empty);
			}
			catch (Exception )
			{
				return html;
			}
		}

		string imageUrl;
		/// <summary>
		/// Uses the URL of the last, that is largest, image. With no images the field stays null,
		/// so every read checks the list again and returns an empty string. ImageHqUrl below picks
		/// the same image.
		/// </summary>
		public override string ImageUrl
		{
			get
			{
				if (imageUrl == null)
				{
					if (LazyOrderedImages.Count() > 0)
					{
						imageUrl = LazyOrderedImages.Last().Url;
					}
				}

                if (imageUrl != null)
                {
                    return imageUrl;
                }
                else
                {
                    return string.Empty;
                }
			}
			set{ imageUrl = value; }
		}

        string imageHqUrl;
        public override string ImageHqUrl
        {
            get
            {
                if (imageHqUrl == null)
                {
                    if (LazyOrderedImages.Count() > 0)
                    {
                        imageHqUrl = LazyOrderedImages.Last().Url;
                    }
                }

                if (imageHqUrl != null)
                {
                    return imageHqUrl;
                }
                else
                {
                    return string.Empty;
                }
            }
            set { imageHqUrl = value; }
        }
    }
}

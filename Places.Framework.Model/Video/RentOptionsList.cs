/*
 * Turns the "rent_type" JSON strings into RentType values, parsed once on the first read of
 * RentOptions and then cached.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Video
{
    [DataContract(Name = "rent_types")]
    internal sealed class RentOptionsList
    {

        [DataMember(Name = "rent_type")]
        private List<string> InternalRentOptions { get; set; }

        private List<RentType> rentOptions;
        internal List<RentType> RentOptions
        {
            get
            {
				// Parsing ignores case, and empty or unparseable entries become Unknown, so each
				// input string yields one result, e.g. ["free", "", "x"] gives [Free, Unknown,
				// Unknown]; a null source yields an empty list.
				if (rentOptions == null)
				{
					rentOptions = new List<RentType>();
					var type = RentType.Unknown;
					if (InternalRentOptions != null)
					{
						foreach (var rentOption in InternalRentOptions)
						{
							type = RentType.Unknown;
							if (!string.IsNullOrEmpty(rentOption))
							{
								RentType.TryParse(rentOption, true, out type);
							}
	                        rentOptions.Add(type);
						}
					}
				}
                return rentOptions;
            }
            set
            {
                // Assigning null makes the next read rebuild the list from the raw strings.
                rentOptions = value;
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model
{
    /// <summary>
    /// Holds a Place and related Providers.
    /// </summary>
    [DataContract(Name = "place")]
    public sealed class PlaceProvider
    {
        #region data member

        /// <summary>
        /// Gets or sets internal value for place.
        /// </summary>
        [DataMember(Name = "value")]
        private string InternalValue
        {
            get { return place.ToString(); }
            set
            {
                // Reset first so a null or empty value gives Unknown. Unparsable text becomes
                // Place's zero value, because TryParse overwrites the field.
                place = Model.Place.Unknown;

                if (!string.IsNullOrEmpty(value))
                {
                    Enum.TryParse(value, true, out place);
                }
            }
        }

        /// <summary>
        /// Gets or sets internal providers.
        /// </summary>
        [DataMember(Name = "providers")]
        private ProvidersList InternalProviders { get; set; }

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets place.
        /// </summary>
        /// <value>
        /// The place.
        /// </value>
        public Place Place
        {
            get { return place; }
            set { place = value; }
        }

        /// <summary>
        /// Gets or sets the providers.
        /// </summary>
        /// <value>
        /// The providers.
        /// </value>
        public List<Provider> Providers
        {
            get
            {
                // Parsed once and cached. Later changes to InternalProviders are seen only after
                // setting Providers to null.
                if (providers == null)
                {
                    providers = new List<Provider>();
                    if (InternalProviders != null && InternalProviders.Providers != null)
                    {
                        foreach (var provider in InternalProviders.Providers)
                        {
                            // Each provider string is parsed on its own. An unknown name becomes
                            // the enum's zero value rather than being skipped, and duplicates are
                            // kept in order.
                            var providerTemp = Model.Provider.Unknown;
                            Enum.TryParse(provider, true, out providerTemp);
                            providers.Add(providerTemp);
                        }
                    }
                }

                return providers;
            }

            set
            {
                providers = value;
            }
        }

        #endregion

        #region data member

        private Place place;
        private List<Provider> providers;

        #endregion
    }
}

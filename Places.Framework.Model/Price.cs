namespace Places.Framework.Model
{
    /// <summary>
    /// Specifies a Price Information.
    /// </summary>
    public sealed class Price
    {
        /// <summary>
        /// Gets or sets the currency.
        /// </summary>
        /// <value>
        /// The currency.
        /// </value>
        public string Currency { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public double Value { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is on sale.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is on sale; otherwise, <c>false</c>.
        /// </value>
        public bool OnSale { get; set; }

        /// <summary>
        /// Gets or sets the type of the offer.
        /// </summary>
        /// <value>
        /// The type of the offer.
        /// </value>
        public OfferType OfferType { get; set; }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>
        /// The language.
        /// </value>
        public string Language { get; set; }
    }
}

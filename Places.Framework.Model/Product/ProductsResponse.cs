using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Places.Framework.Model.Product
{
    /// <summary>
    /// Specifies a list of products. This Response's root page.
    /// </summary>
    [DataContract(Name = "response")]
    public sealed class ProductsResponse : Response
    {
        #region data member

        /// <summary>
        /// Gets or sets the products.
        /// </summary>
        /// <value>
        /// The products.
        /// </value>
        [DataMember(Name = "products")]
        public ProductsResponsePage Products { get; set; }

        #endregion
    }

    /// <summary>
    /// Specifies list of products.
    /// </summary>
    [DataContract(Name = "products")]
    public sealed class ProductsResponsePage
    {        
        /// <summary>
        /// Gets or sets the products.
        /// </summary>
        /// <value>
        /// The products.
        /// </value>
        [DataMember(Name = "product")]
        public List<Product> Products { get; set; }
    }
}

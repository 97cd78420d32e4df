namespace Torvavo.Core
{
    using System;
    using System.Xml.Serialization;
    using System.Linq;

    /// <summary>
    /// The product release difference factory class constructs <see cref="IProductReleaseDifference"/> instances.
    /// </summary>
    public class ProductReleaseDifferenceFactory : IProductReleaseDifferenceFactory
    {
        /// <summary>
        /// One stamp per factory describes the application writing the difference. It fills the
        /// Product fields, separate from the compared product's Name.
        /// </summary>
        private ApplicationVersionStamp versionStamp = new ApplicationVersionStamp();

        /// <summary>
        /// Instantiates a factory.
        /// </summary>
        /// <param name="productName"></param>
        /// <param name="fromVersion"></param>
        /// <param name="toVersion"></param>
        public ProductReleaseDifferenceFactory(string productName, string fromVersion, string toVersion)
        {
            ProductName = productName;
            FromVersion = fromVersion;
            ToVersion = toVersion;
        }

        /// <summary>
        /// Overload.
        /// </summary>
        /// <param name="project"></param>
        public ProductReleaseDifferenceFactory(ProductReleaseProject project)
        {
            // This takes the project's values at construction; later changes to the project are
            // not seen.
            ProductName = project.Name;
            FromVersion = project.FromVersion;
            ToVersion = project.ToVersion;
        }

        /// <summary>
        /// Gets or sets the name of the product.
        /// </summary>
        private string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the version of the product from which this difference will be computed.
        /// </summary>
        private string FromVersion { get; set; }

        /// <summary>
        /// Gets or sets the version of the product to which this difference will be computed.
        /// </summary>
        private string ToVersion { get; set; }

        /// <summary>
        /// Creates an instance of the <see cref="IProductReleaseDifference"/> interface.
        /// </summary>
        /// <returns></returns>
        public IProductReleaseDifference Create()
        {
            // Each call returns a new, empty difference. Identifier is left unset and the assembly
            // lists are filled later by other code.
            return new ProductReleaseDifference()
            {
                Name = ProductName,
                FromVersion = FromVersion,
                ToVersion = ToVersion,
                ProductName = versionStamp.Name,
                ProductLink = versionStamp.Link,
                ProductVersion = versionStamp.Version
            };
        }
    }
}

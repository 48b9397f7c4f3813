using System.Web.Routing;

namespace MvcMicrodata.Infrastructure
{
    /// <summary>
    /// This is based on http://www.w3.org/TR/microdata/#microdata-dom-ext
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class MicrodataAttribute : System.Attribute
    {
        #region Constructors

        public MicrodataAttribute()
        {}

        /// <summary>
        /// The single string becomes the itemprop value; the other properties stay unset until
        /// named arguments fill them.
        /// </summary>
        public MicrodataAttribute(string property)
        {
            ItemProperty = property;
        }

        #endregion

        #region Properties

        /// <summary>
        /// the microdata item scope
        /// </summary>
        public bool ItemScope { get; set; }

        /// <summary>
        /// the microdata item type (the schema)
        /// </summary>
        public string ItemType { get; set; }

        /// <summary>
        /// the microdata item id (the unique identification)
        /// this could be for example an ISBN or a personal id (customer id, employee id...)
        /// </summary>
        public string ItemId { get; set; }

        /// <summary>
        /// the microdata item property (the properties name)
        /// </summary>
        public string ItemProperty { get; set; }

        /// <summary>
        /// the microdata item reference a space-separated list of item identifiers
        /// that refers to each ancestor's globally unique identifier
        /// </summary>
        public string ItemReference { get; set; } 
        #endregion

        #region public Methods

        /// <summary>
        /// Builds a fresh dictionary on every call, so callers may change the result without
        /// touching the attribute. Empty and null strings are both skipped, and an all-default
        /// attribute yields an empty dictionary.
        /// </summary>
        public RouteValueDictionary GetAttributes()
        {
            RouteValueDictionary attributes = new RouteValueDictionary();

            // HTML renders this boolean attribute as itemscope="itemscope".
            if (ItemScope) attributes.Add("itemscope", "itemscope");
            if (!string.IsNullOrEmpty(ItemType)) attributes.Add("itemtype", ItemType);
            if (!string.IsNullOrEmpty(ItemId)) attributes.Add("itemid", ItemId);
            if (!string.IsNullOrEmpty(ItemProperty)) attributes.Add("itemprop", ItemProperty);
            if (!string.IsNullOrEmpty(ItemReference)) attributes.Add("itemref", ItemReference);

            return attributes;
        }

        #endregion
    }
}

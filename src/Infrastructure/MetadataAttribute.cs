using System.Collections.Generic;
using System.Web.Mvc;

namespace MvcMicrodata.Infrastructure
{
    /// <summary>
    /// Subclasses change metadata in Process and describe their HTML output in GetAttributes.
    /// </summary>
    public abstract class MetadataAttribute : System.Attribute
    {
        /// <summary>
        /// Changes the value of the <see cref="System.Web.Mvc.ModelMetadata"/> object.
        /// </summary>
        /// <param name="modelMetaData">The model metadata to change.</param>
        public abstract void Process(ModelMetadata modelMetaData);

        /// <summary>
        /// Returns a <see cref="System.Collections.Generic.Dictionary{TKey, TValue}"/> object that contains a list of
        /// attributes to be applied to the HTML output.
        /// </summary>
        /// <returns>Returns a Dictionary object that contains a list of attributes to be applied to the HTML output</returns>
        public abstract Dictionary<string, object> GetAttributes();
    }
}

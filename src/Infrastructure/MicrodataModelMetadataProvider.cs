/*
 * Extends the data-annotations metadata provider so that, after the base metadata is built, the
 * first MicrodataAttribute found on a type or property is turned into its HTML attribute
 * dictionary and stored in AdditionalValues.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace MvcMicrodata.Infrastructure
{
    public class MicrodataModelMetadataProvider : DataAnnotationsModelMetadataProvider
    {
        protected override ModelMetadata CreateMetadata(IEnumerable<System.Attribute> attributes, System.Type containerType, System.Func<object> modelAccessor, System.Type modelType, string propertyName)
        {
            ModelMetadata metadata = base.CreateMetadata(attributes, containerType, modelAccessor, modelType, propertyName);

            // Type-level metadata has no property name, so the type's full name, e.g.
            // MvcMicrodata.Models.Person, becomes the key.
            string propName = string.IsNullOrEmpty(propertyName) ? modelType.FullName : propertyName;

            // attributes that inherits from 'MicrodataAttribute' are used for microdata
            MicrodataAttribute microdataAttribute = attributes.OfType<MicrodataAttribute>().FirstOrDefault();
            if (microdataAttribute != null)
                metadata.AdditionalValues[propName] = microdataAttribute.GetAttributes();

            return metadata;
        }
    }
}

/*
 * Reads the microdata attributes that MicrodataModelMetadataProvider stored in
 * ModelMetadata.AdditionalValues and returns them as a RouteValueDictionary for use as HTML
 * attributes. Each public helper gets metadata for a lambda, a string path or the model type,
 * builds the key the provider used, and passes both to GetValuesFromMetadata. Missing metadata or
 * a missing key gives an empty dictionary.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;
using System.Web.Routing;

namespace MvcMicrodata.Infrastructure.Extensions
{
    public static class MicrodataExtensions
    {
        public static RouteValueDictionary GetMicrodataFor<TModel, TProperty>(this HtmlHelper<TModel> htmlHelper, Expression<Func<TModel, TProperty>> expression)
        {
            var metadata = ModelMetadata.FromLambdaExpression(expression, htmlHelper.ViewData);
            // The member name, e.g. Email for m => m.Email, is the key the provider stored the
            // entry under.
            string memberName = GetMemberName(expression);
            return GetValuesFromMetadata(metadata, memberName);
        }

        public static RouteValueDictionary GetMicrodata<TModel>(this HtmlHelper<TModel> htmlHelper, string propertyName)
        {
            ModelMetadata metadata = ModelMetadata.FromStringExpression(propertyName, htmlHelper.ViewData);
            // The provider keys the entry by the bare member name, the last part of a dotted path.
            return GetValuesFromMetadata(metadata, propertyName.Substring(propertyName.LastIndexOf('.') + 1));
        }

        public static RouteValueDictionary GetMicrodataForType<TModel>(this HtmlHelper<TModel> htmlHelper)
        {
            // With no property name the provider keys the entry by the type's full name, so the
            // same key is built here.
            var metadata = ModelMetadataProviders.Current.GetMetadataForType(null, typeof(TModel));
            string memberName = typeof(TModel).FullName;
            return GetValuesFromMetadata(metadata, memberName);
        }

        private static RouteValueDictionary GetValuesFromMetadata(ModelMetadata metadata, string propertyName)
        {
            RouteValueDictionary htmlAttributes;

            if (metadata == null)
                return new RouteValueDictionary();
            else
                htmlAttributes = metadata.AdditionalValues.Any(x => x.Key == propertyName) ? (metadata.AdditionalValues[propertyName] as RouteValueDictionary) : new RouteValueDictionary();

            return htmlAttributes;
        }

        private static string GetMemberName<TModel, TProperty>(Expression<Func<TModel, TProperty>> expression)
        {
            if (expression == null)
                return typeof(TModel).FullName;

            MemberExpression memberExpression = expression.Body as MemberExpression;

            // For a body that is not a member access, such as m => m, the empty name matches no
            // stored key and the result is empty.
            if (memberExpression == null)
                return string.Empty;

            return memberExpression.Member.Name;
        }

    }
}

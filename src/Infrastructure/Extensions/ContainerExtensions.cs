/*
 * Opens any HTML element in the view output and returns an MvcContainer that writes the matching
 * end tag when it is disposed, so a using block wraps its body in that element.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;

namespace MvcMicrodata.Infrastructure.Extensions
{
    public static class ContainerExtensions
    {
        public static MvcContainer BeginContainer(this HtmlHelper htmlHelper, string htmlElement, IDictionary<string, object> htmlAttributes)
        {
            TagBuilder tagBuilder = new TagBuilder(htmlElement);

            // With null attributes the start tag is written with no attributes.
            if (htmlAttributes != null)
                tagBuilder.MergeAttributes(htmlAttributes);

            htmlHelper.ViewContext.Writer.Write(tagBuilder.ToString(TagRenderMode.StartTag) + Environment.NewLine);
            MvcContainer container = new MvcContainer(htmlHelper.ViewContext, htmlElement);
            return container;
        }
    }
}

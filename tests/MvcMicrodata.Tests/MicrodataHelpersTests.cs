/*
 * Exercises the microdata attribute, the metadata provider and the HtmlHelper extensions in the
 * test process, with no web server. The constructor swaps in the microdata provider before
 * building an HtmlHelper<Person> over an empty ViewDataDictionary, so every helper call reads
 * Person's microdata through that provider. The container test reads its own output back from the
 * StringWriter held by the shared ViewContext.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Mvc;
using MvcMicrodata.Infrastructure;
using MvcMicrodata.Infrastructure.Extensions;
using MvcMicrodata.Models;
using Xunit;

namespace MvcMicrodata.Tests
{
    /// <summary>
    /// Runs the microdata attribute, provider and helpers in-process, with the provider that
    /// Application_Start installs.
    /// </summary>
    public class MicrodataHelpersTests
    {
        /// <summary>
        /// Bare IViewDataContainer, just enough to construct an HtmlHelper without a controller or
        /// a view.
        /// </summary>
        private class ViewDataContainer : IViewDataContainer
        {
            public ViewDataDictionary ViewData { get; set; }
        }

        /// <summary>
        /// Every helper and container built from this context writes into this StringWriter, so
        /// ToString returns everything written so far.
        /// </summary>
        private readonly ViewContext _viewContext = new ViewContext { Writer = new StringWriter() };
        private readonly HtmlHelper<Person> _html;

        public MicrodataHelpersTests()
        {
            // ModelMetadataProviders.Current is static, so this setting also stays in force for
            // any later test in the same process.
            ModelMetadataProviders.Current = new MicrodataModelMetadataProvider();
            _html = new HtmlHelper<Person>(_viewContext, new ViewDataContainer { ViewData = new ViewDataDictionary() });
        }

        /// <summary>
        /// Both sides are copied into new Dictionary instances so the result depends only on keys
        /// and values, not on which dictionary type the helpers return.
        /// </summary>
        private static void AssertAttributes(IDictionary<string, object> expected, IDictionary<string, object> actual)
        {
            Assert.Equal(new Dictionary<string, object>(expected), new Dictionary<string, object>(actual));
        }

        [Fact]
        public void GetAttributesMapsEachPropertyAndSkipsEmptyOnes()
        {
            // With every property set, each maps to its own lower-case attribute, and ItemScope
            // becomes the pair itemscope="itemscope".
            var full = new MicrodataAttribute("name") { ItemScope = true, ItemType = "http://schema.org/Person", ItemId = "1", ItemReference = "a b" };
            AssertAttributes(new Dictionary<string, object>
            {
                { "itemscope", "itemscope" }, { "itemtype", "http://schema.org/Person" }, { "itemid", "1" }, { "itemprop", "name" }, { "itemref", "a b" }
            }, full.GetAttributes());

            // A null itemprop and an empty ItemType are both dropped, so only itemid remains.
            var partial = new MicrodataAttribute(null) { ItemType = "", ItemId = "7" };
            AssertAttributes(new Dictionary<string, object> { { "itemid", "7" } }, partial.GetAttributes());

            Assert.Empty(new MicrodataAttribute().GetAttributes());
        }

        [Fact]
        public void HelpersReadTheMicrodataOfPerson()
        {
            AssertAttributes(new Dictionary<string, object> { { "itemprop", "email" }, { "itemref", "abc" } }, _html.GetMicrodataFor(m => m.Email));
            AssertAttributes(new Dictionary<string, object> { { "itemprop", "telephone" }, { "itemid", "123" } }, _html.GetMicrodata("PhoneNumber"));
            AssertAttributes(new Dictionary<string, object> { { "itemscope", "itemscope" }, { "itemtype", "http://schema.org/Person" } }, _html.GetMicrodataForType());
            // Length belongs to string and has no microdata, so the result is an empty dictionary
            // rather than an error.
            Assert.Empty(_html.GetMicrodataFor(m => m.Name.Length));

            // A dotted path reaches the nested property's own microdata.
            var outer = new ViewDataDictionary(Tuple.Create(new Person()));
            var outerHtml = new HtmlHelper<Tuple<Person>>(_viewContext, new ViewDataContainer { ViewData = outer });
            // The prefix Item1 is resolved against the Tuple model first, and PhoneNumber is then
            // read on Person, giving the same attributes as the direct lookup above.
            AssertAttributes(new Dictionary<string, object> { { "itemprop", "telephone" }, { "itemid", "123" } }, outerHtml.GetMicrodata("Item1.PhoneNumber"));
        }

        [Fact]
        public void ContainerWritesItsTagsOnceAndNeedsAnElement()
        {
            MvcContainer container = _html.BeginContainer("section", new Dictionary<string, object> { { "itemprop", "address" } });
            // EndForm followed by Dispose must still produce only one closing tag: the expected
            // output is the opening tag, a newline and a single </section>.
            container.EndForm();
            container.Dispose();
            Assert.Equal("<section itemprop=\"address\">" + Environment.NewLine + "</section>", _viewContext.Writer.ToString());

            // A null tag name and an empty one both raise ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new MvcContainer(_viewContext, null));
            Assert.Throws<ArgumentNullException>(() => new MvcContainer(_viewContext, ""));
        }
    }
}

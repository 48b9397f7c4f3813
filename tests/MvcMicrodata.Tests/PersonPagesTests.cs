using System.Collections.Specialized;
using System.Net;
using System.Text;
using Xunit;

namespace MvcMicrodata.Tests
{
    /// <summary>
    /// Runs against the site that ./test.sh has started with ./start.sh.
    /// </summary>
    public class PersonPagesTests
    {
        private const string Site = "http://127.0.0.1:8080/";

        /// <summary>
        /// Site ends with a slash, so an empty path requests the root page.
        /// </summary>
        private static string Get(string path)
        {
            // Each request gets a fresh WebClient, which is disposed once the reply has been read.
            using (var client = new WebClient())
                return client.DownloadString(Site + path);
        }

        private static string Post(NameValueCollection form)
        {
            using (var client = new WebClient())
                return Encoding.UTF8.GetString(client.UploadValues(Site + "Person/Create", form));
        }

        [Fact]
        public void StartPageShowsTheFormWithItsMicrodata()
        {
            string html = Get("");

            Assert.Contains("<div itemscope=\"itemscope\" itemtype=\"http://schema.org/Person\">", html);
            Assert.Contains("<input id=\"Name\" itemprop=\"name\" name=\"Name\" type=\"text\" value=\"\" />", html);
            Assert.Contains("<input id=\"Email\" itemprop=\"email\" itemref=\"abc\" name=\"Email\" type=\"text\" value=\"\" />", html);
            Assert.Contains("<input id=\"PhoneNumber\" itemid=\"123\" itemprop=\"telephone\" name=\"PhoneNumber\" type=\"text\" value=\"\" />", html);
            Assert.Contains("<input id=\"BirthDate\" itemprop=\"birthDate\" name=\"BirthDate\" type=\"text\" value=\"\" />", html);
        }

        [Fact]
        public void PostingTheFormKeepsTheValuesAndShowsBindingErrors()
        {
            string html = Post(new NameValueCollection
            {
                { "Name", "Ann Lee" }, { "Email", "ann@example.org" }, { "PhoneNumber", "555-1234" }, { "BirthDate", "1990-04-01" }
            });
            // Each posted value must be written back into its input, next to that field's
            // microdata attributes.
            Assert.Contains("itemprop=\"name\" name=\"Name\" type=\"text\" value=\"Ann Lee\"", html);
            Assert.Contains("itemref=\"abc\" name=\"Email\" type=\"text\" value=\"ann@example.org\"", html);
            Assert.Contains("itemprop=\"telephone\" name=\"PhoneNumber\" type=\"text\" value=\"555-1234\"", html);
            Assert.Contains("itemprop=\"birthDate\" name=\"BirthDate\" type=\"text\" value=\"1990-04-01\"", html);
            // With every field valid, no validation summary may be rendered.
            Assert.DoesNotContain("validation-summary-errors", html);

            // Email and PhoneNumber are left out and BirthDate cannot be parsed as a date, so the
            // page must show the binding error, with apostrophes encoded as &#39;, and put the raw
            // text back into the field.
            html = Post(new NameValueCollection { { "Name", "Ann Lee" }, { "BirthDate", "notadate" } });
            Assert.Contains("The value &#39;notadate&#39; is not valid for BirthDate.", html);
            Assert.Contains("name=\"BirthDate\" type=\"text\" value=\"notadate\"", html);
        }

        [Fact]
        public void IndexPageLinksToTheForm()
        {
            string html = Get("Person/Index");

            Assert.Contains("<h1>People</h1>", html);
            // The link must point to the site root, where the start page serves the form.
            Assert.Contains("<a href=\"/\">Create a Person</a>", html);
        }
    }
}

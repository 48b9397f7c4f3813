using System;
using System.IO;
using System.Web.Mvc;

namespace MvcMicrodata.Infrastructure
{
    /// <summary>
    /// This class is based on 
    /// http://www.asp.net/mvc/tutorials/older-versions/views/reusable-html-helpers-cs
    /// 
    /// You may pass any customized HTML element as parameter
    /// e.g.
    /// using (Html.BeginContainer("ul", new Dictionary&lt;string, object&gt;() { { "id", "test" } }))
    /// {
    ///     &lt;li&gt;any&lt;/li&gt;
    ///     &lt;li&gt;list&lt;/li&gt;
    ///     &lt;li&gt;here&lt;/li&gt;
    /// }
    /// </summary>
    public class MvcContainer : IDisposable
    {
        private string _element;
        private bool _disposed;
        private readonly ViewContext _viewContext;
        private readonly TextWriter _writer;

        /// <summary>
        /// Initializes an instance of the <see cref="MvcContainer"/>. A div
        /// element string will be stored and referenced when <see cref="Dispose()"/>
        /// is called.
        /// </summary>
        /// <param name="viewContext">The <see cref="ViewContext"/> for the current controller</param>
        public MvcContainer(ViewContext viewContext)
            : this(viewContext, "div")
        { }

        /// <summary>
        /// Initializes an instance of the <see cref="MvcContainer"/> with a given element. 
        /// The element will be stored and referenced when <see cref="Dispose()"/> is called.
        /// </summary>
        /// <param name="viewContext">The <see cref="ViewContext"/> for the current controller</param>
        public MvcContainer(ViewContext viewContext, string element)
        {
            if (viewContext == null)
                throw new ArgumentNullException("viewContext");

            // An empty element would render an empty end tag, so it is rejected just like null.
            if (string.IsNullOrEmpty(element))
                throw new ArgumentNullException("element");

            _element = element;
            _viewContext = viewContext;
            // The writer is captured here so the end tag goes to the same output as the start tag.
            _writer = viewContext.Writer;
        }

        /// <summary>
        /// Renders the ending element tag to the response.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // There is no finalizer; this call keeps the usual dispose pattern for subclasses.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Renders the ending element tag to the response. It's possible
        /// to have a subclass override with a specific tag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes the end tag appear only once, even if both Dispose and EndForm are
            // called.
            if (!_disposed)
            {
                _disposed = true;
                // Writes to the writer captured at construction, not to whatever
                // viewContext.Writer is at disposal time.
                _writer.Write(string.Format("</{0}>", _element));
            }
        }

        /// <summary>
        /// Ends the element without a using block; it gives the same result as Dispose.
        /// </summary>
        public void EndForm()
        {
            Dispose(true);
        }
    }
}

// Stand-in for Siberix.Report.Element (third-party Siberix report library): the base of the report elements: an id (bookmark target) and the elements inside.
using System.Collections.Generic;

namespace Siberix.Report
{
    public abstract class Element
    {
        public string Id { get; set; }

        public Spacings Spacings { get; } = new Spacings();

        /// <summary>The elements inside, in order.</summary>
        public List<Element> Items { get; } = new List<Element>();

        /// <summary>The text lines the element shows (PDF output).</summary>
        public virtual IEnumerable<string> Lines()
        {
            foreach (Element item in Items)
            {
                foreach (string line in item.Lines())
                {
                    yield return line;
                }
            }
        }

        protected T Add<T>(T item) where T : Element
        {
            Items.Add(item);
            return item;
        }
    }
}

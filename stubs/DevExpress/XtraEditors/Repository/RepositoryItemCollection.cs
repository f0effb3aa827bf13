// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCollection (third-party DevExpress).
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                Add(item);
            }
        }

        /// <summary>The item with the given name, or null.</summary>
        public RepositoryItem this[string name] => this.FirstOrDefault(i => i.Name == name);
    }
}

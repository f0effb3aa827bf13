// Stand-in for DevExpress.XtraEditors.Repository.PersistentRepository (third-party DevExpress): editors shared by grids.
using System.ComponentModel;

namespace DevExpress.XtraEditors.Repository
{
    public class PersistentRepository : Component
    {
        public PersistentRepository()
        {
        }

        public PersistentRepository(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
        }

        public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
    }
}

// Stand-in for DevExpress.XtraEditors.Repository.ContextImageOptions (third-party DevExpress): the image a text editor shows before its text.
using System.Drawing;

namespace DevExpress.XtraEditors.Repository
{
    public class ContextImageOptions
    {
        public Image Image { get; set; }
    }
}

using System.Windows.Forms;
using Obnevex.com.Downloader;

namespace MivaZa.TiebaAlbum
{
    /// <summary>
    /// 贴吧-相册
    /// </summary>
    public partial class TiebaAlbumForm : Form
    {
    }
}

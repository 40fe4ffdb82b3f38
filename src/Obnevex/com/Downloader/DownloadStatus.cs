namespace Obnevex.com.Downloader
{
    /// <summary>
    /// Task status; each name is also the key of its image in the downloader's image list. A new
    /// task has none of them (0) until it is started or queued, so it never counts as running.
    /// </summary>
    public enum DownloadStatus
    {
        下载中 = 1,
        出错,
        已完成,
        已暂停,
        等待中
    }
}

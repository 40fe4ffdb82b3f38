namespace MivaZa
{
    /// <summary>
    /// 图片的查看方式；顺序与工具栏按钮的Tag 0-3 相同
    /// </summary>
    public enum View
    {
        List,
        ThumbnailImage,
        Slide,
        File
    }
}

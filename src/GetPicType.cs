/// <summary>
/// GetPicType类型
/// </summary>
enum GetPicType
{
    /// <summary>
    /// 通过网址下载获取图片
    /// </summary>
    DownLoad,
    /// <summary>
    /// 加载本地图片
    /// </summary>
    LocalLoad,
}

using System.Drawing;

namespace BELNEZA.OfficeOper.Interface
{
    /// <summary>
    /// 书签接口
    /// </summary>
    public interface IBookmark : IOfficeObject
    {
        /// <summary>
        /// 获取名称
        /// </summary>
        /// <returns>名称</returns>
        string GetName();

        /// <summary>
        /// 设置名称
        /// </summary>
        /// <param name="name">名称</param>
        void SetName(string name);

        /// <summary>
        /// 获取标记文本
        /// </summary>
        /// <returns>标记文本</returns>
        string GetMarkText();

        /// <summary>
        /// 设置标记文本
        /// </summary>
        /// <param name="markText">标记文本</param>
        void SetMarkText(string markText);

        /// <summary>
        /// 用指定的图片替换当前书签位置
        /// </summary>
        /// <param name="replaceImage">替换的图片</param>
        /// <param name="width">替换的图片宽度</param>
        /// <param name="height">替换的图片高度</param>
        /// <returns>设置是否成功</returns>
        bool SetImage(Image replaceImage, int width, int height);
    }
}

namespace BELNEZA.OfficeOper.Interface
{
    /// <summary>
    /// Office操作模块接口
    /// </summary>
    public interface IOfficeOper : IOfficeObject
    {
        /// <summary>
        /// 获取Office操作类型
        /// </summary>
        /// <returns>操作类型</returns>
        OfficeOperType GetOfficeType();

        /// <summary>
        /// 打开指定的Office文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns>打开是否成功</returns>
        bool Open(string filePath);

        /// <summary>
        /// 保存Office文档
        /// </summary>
        /// <returns>保存是否成功</returns>
        bool Save();

        /// <summary>
        /// Office文档另存为
        /// </summary>
        /// <param name="filePath">保存路径</param>
        bool SaveAs(string filePath);

        /// <summary>
        /// 刷新文档中的域
        /// </summary>
        /// <returns></returns>
        bool RefreshField();

        /// <summary>
        /// 刷新公式
        /// </summary>
        /// <returns></returns>
        bool RefreshFormula();
    }
}

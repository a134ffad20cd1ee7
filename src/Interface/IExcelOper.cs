using System.Collections.Generic;

namespace BELNEZA.OfficeOper.Interface
{
    /// <summary>
    /// Excel操作模块接口
    /// </summary>
    public interface IExcelOper : IOfficeOper, IOfficeObject
    {
        /// <summary>
        /// 打开Excel文件并设置活动Sheet
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="sheetName">Sheet名称</param>
        /// <returns>打开是否成功</returns>
        bool Open(string filePath, string sheetName);

        /// <summary>
        /// 获取活动Sheet
        /// </summary>
        /// <returns>活动Sheet</returns>
        ISheet GetActiveSheet();

        /// <summary>
        /// 设置当前活动Sheet
        /// </summary>
        /// <param name="sheet">Sheet</param>
        /// <returns>设置是否成功</returns>
        bool SetActiveSheet(ISheet sheet);

        /// <summary>
        /// 设置指定Sheet为当前活动Sheet
        /// </summary>
        /// <param name="sheetIndex">Sheet索引</param>
        /// <returns>设置是否成功</returns>
        bool SetActiveSheet(int sheetIndex);

        /// <summary>
        /// 获取Sheet索引
        /// </summary>
        /// <param name="sheet">Sheet</param>
        /// <returns>Sheet索引</returns>
        int GetSheetIndex(ISheet sheet);

        /// <summary>
        /// 获取Sheet索引
        /// </summary>
        /// <param name="sheetName">Sheet名字</param>
        /// <returns>Sheet索引</returns>
        int GetSheetIndex(string sheetName);

        /// <summary>
        /// 获取Sheet
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>Sheet</returns>
        ISheet GetSheet(int index);

        /// <summary>
        /// 获取Sheet
        /// </summary>
        /// <param name="sheetName">名称</param>
        /// <returns>Sheet</returns>
        ISheet GetSheet(string sheetName);

        /// <summary>
        /// 获取所有Sheet名称
        /// </summary>
        /// <returns>Sheet名称</returns>
        List<string> GetAllSheetName();
    }
}

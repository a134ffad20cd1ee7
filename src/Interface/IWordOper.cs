using System.Collections.Generic;

namespace BELNEZA.OfficeOper.Interface
{
    /// <summary>
    /// Word操作接口
    /// </summary>
    public interface IWordOper : IOfficeOper, IOfficeObject
    {
        /// <summary>
        /// 获取所有标签
        /// </summary>
        /// <returns>标签列表</returns>
        List<IBookmark> GetAllBookmarks();

        /// <summary>
        /// 获取所有Table
        /// </summary>
        /// <returns>Table列表</returns>
        List<ITable> GetAllTables();

        /// <summary>
        /// 获取所有图表数据
        /// </summary>
        /// <returns>图表列表</returns>
        List<IChartData> GetAllChartData();
    }
}

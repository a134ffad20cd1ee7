/*
 * Base Word operator that reports the Word document type and returns null for its bookmark, table
 * and chart-data lists until a library subclass overrides them.
 */
using System.Collections.Generic;
using BELNEZA.OfficeOper.Interface;

namespace BELNEZA.OfficeOper.Implement
{
    public class BasWordOpr : BasOfficeOpr, IWordOper
    {
        public override OfficeOperType GetOfficeType()
        {
            return OfficeOperType.Word;
        }

        public virtual List<IBookmark> GetAllBookmarks()
        {
            return null;
        }

        public virtual List<ITable> GetAllTables()
        {
            return null;
        }

        public virtual List<IChartData> GetAllChartData()
        {
            return null;
        }
    }
}

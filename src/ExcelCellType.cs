/*
 * Cell kinds cast by number to NPOI's CellType, so the values must match.
 */
using System;

namespace BELNEZA.OfficeOper
{
    public enum ExcelCellType
    {
        Unknown = -1,
        Numeric = 0,
        String = 1,
        Formula = 2,
        Blank = 3,
        Boolean = 4,
        Error = 5
    }
}

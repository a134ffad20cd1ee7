/*
 * Adapts an NPOI row to the shared row interface, keeping the row and its owning NPOISheet. Cell
 * lookups and creation return a fresh NPOICell wrapper around the NPOI cell, or null when NPOI
 * gives none. DelCell and the format-copying CreateCell accept only NPOICell arguments. NPOISheet
 * uses GetHeight, GetFstCellIndex, GetLastCellIndex and the format-copying CreateCell to clone a
 * row's layout.
 */
using BELNEZA.OfficeOper.Interface;

namespace BELNEZA.OfficeOper.DataModel.NPOI
{
    public class NPOIRow : BasRow
    {
        protected global::NPOI.SS.UserModel.IRow m_attachRow;
        protected NPOISheet m_attachSheet;

        public global::NPOI.SS.UserModel.IRow AttachNPOIRow => m_attachRow;

        public NPOIRow(global::NPOI.SS.UserModel.IRow attachRow, NPOISheet attachSheet) : base()
        {
            m_attachRow = attachRow;
            m_attachSheet = attachSheet;
        }

        public override OperType GetOperType()
        {
            return OperType.NPOI;
        }

        /// <summary>
        /// 获取单元格
        /// </summary>
        /// <param name="index">单元格索引</param>
        /// <returns>单元格</returns>
        public override ICell GetCell(int index)
        {
            // A column with no cell yields null rather than an empty wrapper, so callers must test
            // for null.
            global::NPOI.SS.UserModel.ICell attachCell = m_attachRow.GetCell(index);
            if (attachCell == null)
            {
                return null;
            }

            return new NPOICell(attachCell, this);
        }

        /// <summary>
        /// 获取所属Sheet
        /// </summary>
        /// <returns>Sheet</returns>
        public override ISheet GetAttachSheet()
        {
            return m_attachSheet;
        }
        /// <summary>
        /// 获取第一个单元格索引
        /// </summary>
        /// <returns>第一个单元格索引</returns>
        public override int GetFstCellIndex()
        {
            // NPOI gives -1 when the row has no cells.
            return m_attachRow.FirstCellNum;
        }
        /// <summary>
        /// 获取最后一个单元格索引
        /// </summary>
        /// <returns>最后一个单元格索引</returns>
        public override int GetLastCellIndex()
        {
            // NPOI's LastCellNum is one past the last cell's index, for example 3 for cells at
            // 0..2, and -1 for an empty row, so loops over cells use < with it.
            return m_attachRow.LastCellNum;
        }
        /// <summary>
        /// 获取行高
        /// </summary>
        /// <returns>行高</returns>
        public override int GetHeight()
        {
            // Height is in twips, one twentieth of a point; for example, 300 is 15 pt.
            return m_attachRow.Height;
        }
        /// <summary>
        /// 设置行高
        /// </summary>
        /// <param name="height">行高</param>
        public override void SetHeight(int height)
        {
            // The cast to short keeps only the low 16 bits, so values above 32767 are not stored
            // as given.
            m_attachRow.Height = (short)height;
        }
        /// <summary>
        /// 删除指定单元格
        /// </summary>
        /// <param name="cell">单元格</param>
        /// <returns>是否成功删除</returns>
        public override bool DelCell(ICell cell)
        {
            // Only cells wrapped by this layer can be removed; any other ICell returns false.
            NPOICell npoiCell = cell as NPOICell;
            if (npoiCell == null)
            {
                return false;
            }

            m_attachRow.RemoveCell(npoiCell.AttachNPOICell);
            return true;
        }
        /// <summary>
        /// 创建一个新单元格
        /// </summary>
        /// <param name="index">单元格索引</param>
        /// <returns>新单元格</returns>
        public override ICell CreateCell(int index)
        {
            var attachCell = m_attachRow.CreateCell(index);
            if (attachCell == null)
            {
                return null;
            }

            return new NPOICell(attachCell, this);
        }
        /// <summary>
        /// 创建一个新单元格
        /// </summary>
        /// <param name="index">单元格索引</param>
        /// <param name="cellType">单元格类型</param>
        /// <returns>新单元格</returns>
        public override ICell CreateCell(int index, ExcelCellType cellType)
        {
            // The cast works because ExcelCellType numbers match NPOI's CellType numbers; for
            // example, Formula is 2 in both.
            var attachCell = m_attachRow.CreateCell(index, (global::NPOI.SS.UserModel.CellType)cellType);
            if (attachCell == null)
            {
                return null;
            }

            return new NPOICell(attachCell, this);
        }
        /// <summary>
        /// 创建一个新单元格，并参考另一个单元格的样式
        /// </summary>
        /// <param name="index">单元格索引</param>
        /// <param name="formatCell">参考单元格</param>
        /// <returns>新单元格</returns>
        public override ICell CreateCell(int index, ICell formatCell)
        {
            // 验证类型一致性
            NPOICell otherCell = formatCell as NPOICell;
            // A format cell that is not an NPOICell returns null before any cell is created.
            if (otherCell == null)
            {
                return null;
            }

            // 创建新的单元格并设置继承属性
            var newCell = m_attachRow.CreateCell(index);
            if (newCell == null)
            {
                return null;
            }

            // 继承样式
            newCell.CellStyle = otherCell.AttachNPOICell.CellStyle;
            // The new cell first takes the format cell's style object, then its type. Only a
            // formula's text is carried over; other values are not copied.
            newCell.SetCellType(otherCell.AttachNPOICell.CellType);
            if (otherCell.AttachNPOICell.CellType == global::NPOI.SS.UserModel.CellType.Formula)
            {
                newCell.SetCellFormula(otherCell.StringValue);
            }

            return new NPOICell(newCell, this);
        }
    }
}

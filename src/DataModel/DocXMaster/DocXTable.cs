/*
 * Adapts an Xceed Word table to the shared table interface. The caption and description pass
 * through, rows are read back as text, new rows are cloned from a format row and then filled, and
 * rows can be removed or shaded. Row indexes are zero-based and checked against Rows.Count; an
 * out-of-range index gives an empty list or false, except in SetCellFillColor, which widens to
 * every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BELNEZA.OfficeOper.Implement.DocXMaster;
using BELNEZA.OfficeOper.Interface;
using Xceed.Words.NET;

namespace BELNEZA.OfficeOper.DataModel.DocXMaster
{
    public class DocXTable : BasTable
    {
        private DocXWordOpr m_attachOpr;
        private Xceed.Words.NET.Table m_attachTable;
        private DocX m_attachDoc;
        //参数
        /// <summary>
        /// 表格标题
        /// </summary>
        public override string Caption
        {
            get { return m_attachTable.TableCaption; }
            set { m_attachTable.TableCaption = value; }
        }
        /// <summary>
        /// 说明
        /// </summary>
        public override string Description
        {
            get { return m_attachTable.TableDescription; }
            set { m_attachTable.TableDescription = value; }
        }

        public override OperType GetOperType() => OperType.DOCX;
        public DocXTable(Xceed.Words.NET.Table attachTable, DocX attachDoc, DocXWordOpr attachOpr)
        {
            m_attachOpr = attachOpr;
            m_attachTable = attachTable;
            m_attachDoc = attachDoc;
        }

        public override List<string> GetRowValue(int rowIndex)
        {
            List<string> sList = new List<string>();
            if (rowIndex >= m_attachTable.Rows.Count || rowIndex < 0)
            {
                return sList;
            }
            // Each cell's text is its paragraph texts joined with no separator, so paragraphs "a"
            // and "b" give "ab".
            foreach (var cell in m_attachTable.Rows[rowIndex].Cells)
            {
                string s = "";
                foreach (var paragraph in cell.Paragraphs)
                {
                    s += paragraph.Text;
                }
                sList.Add(s);
            }
            return sList;
        }

        public override bool AppendRow(Dictionary<string, string> cellValMap, int formatRowIndex = 1)
        {
            // The format row must exist, which also ensures the table has at least one row before
            // RowCount - 1 is used.
            if (formatRowIndex >= m_attachTable.Rows.Count || formatRowIndex < 0)
            {
                return false;
            }
            // A copy of the format row is inserted at index RowCount - 1, ahead of the current
            // last row. For a 3-row table with the default format row 1, the copy lands at index 2
            // and the old last row moves to 3.
            var newRow = m_attachTable.InsertRow(m_attachTable.Rows[formatRowIndex], m_attachTable.RowCount - 1, false);
            foreach (var item in cellValMap)
            {
                // Each key is replaced by its value across the new row, so placeholders copied
                // from the format row become data.
                newRow.ReplaceText(item.Key, item.Value, false, RegexOptions.None);
            }
            return true;
        }

        public override bool AppendRow(List<string> cellValList, int formatRowIndex = 1)
        {
            if (formatRowIndex >= m_attachTable.Rows.Count || formatRowIndex < 0)
            {
                return false;
            }
            var newRow = m_attachTable.InsertRow(m_attachTable.Rows[formatRowIndex], m_attachTable.RowCount - 1, false);
            // When there are fewer values than cells, the cells past the end of the list keep the
            // text copied from the format row.
            for (int i = 0; i < cellValList.Count && i < newRow.Cells.Count; i++)
            {
                // Each cell's text is cleared and the value is written into its first paragraph, in
                // order; extra values beyond the row's cell count are ignored.
                var paragraphs = newRow.Cells[i].Paragraphs;
                // RemoveText(0) clears each non-empty paragraph from its start; the paragraphs
                // themselves remain, so the first one can take the new value.
                paragraphs.Where(p => p.Text.Length > 0).ToList().ForEach(p => p.RemoveText(0));
                paragraphs[0].InsertText(cellValList[i]);
            }
            return true;
        }

        public override bool RemoveRow(int rowIndex)
        {
            if (rowIndex >= m_attachTable.Rows.Count || rowIndex < 0)
            {
                return false;
            }
            m_attachTable.Rows[rowIndex].Remove();
            return true;
        }

        public override bool SetCellFillColor(int rowIndex, int cellIndex, System.Drawing.Color fillColor)
        {
            int startRowIndex = rowIndex;
            int endRowIndex = rowIndex;
            int startColumnIndex = cellIndex;
            int endColumnIndex = cellIndex;
            if (m_attachTable.Rows.Count <= rowIndex || rowIndex < 0)
            {
                startRowIndex = 0;
                endRowIndex = m_attachTable.Rows.Count - 1;
            }
            if (cellIndex < 0)
            {
                startColumnIndex = 0;
                endColumnIndex = int.MaxValue;
            }
            // An out-of-range row means every row, and a negative column means every column; a
            // column past a row's cell count shades nothing in that row. For example, rowIndex -1
            // with cellIndex 2 shades column 2 in each row that has at least 3 cells. The result
            // is always true.
            for (int i = startRowIndex; i <= endRowIndex; i++)
            {
                var row = m_attachTable.Rows[i];
                int count = row.Cells.Count;
                for (int j = startColumnIndex; j < count && j <= endColumnIndex; j++)
                {
                    row.Cells[j].FillColor = fillColor;
                }
            }

            return true;
        }
    }
}

// Stand-in for the DocX library (namespace Xceed.Words.NET), which no registry serves here,
// built on the Open XML SDK; it holds only the members that BELNEZA.OfficeOper calls.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Xceed.Words.NET
{
    /// <summary>
    /// A table; its caption and description are the table's alt-text title and description.
    /// </summary>
    public class Table
    {
        private readonly W.Table m_table;

        internal Table(W.Table table)
        {
            m_table = table;
        }

        public List<Row> Rows => m_table.Elements<W.TableRow>().Select(r => new Row(r)).ToList();

        public int RowCount => m_table.Elements<W.TableRow>().Count();

        public string TableCaption
        {
            get => m_table.GetFirstChild<W.TableProperties>()?.TableCaption?.Val?.Value;
            set => Properties.TableCaption = new W.TableCaption { Val = value };
        }

        public string TableDescription
        {
            get => m_table.GetFirstChild<W.TableProperties>()?.TableDescription?.Val?.Value;
            set => Properties.TableDescription = new W.TableDescription { Val = value };
        }

        private W.TableProperties Properties => m_table.GetFirstChild<W.TableProperties>() ?? m_table.PrependChild(new W.TableProperties());

        /// <summary>
        /// Inserts a copy of row, with its cell properties and its text, so that it becomes row index.
        /// </summary>
        public Row InsertRow(Row row, int index, bool trackChanges)
        {
            W.TableRow copy = (W.TableRow)row.m_row.CloneNode(true);
            List<W.TableRow> rows = m_table.Elements<W.TableRow>().ToList();
            if (index < rows.Count)
            {
                rows[index].InsertBeforeSelf(copy);
            }
            else
            {
                m_table.AppendChild(copy);
            }
            return new Row(copy);
        }
    }

    public class Row
    {
        internal readonly W.TableRow m_row;

        internal Row(W.TableRow row)
        {
            m_row = row;
        }

        public List<Cell> Cells => m_row.Elements<W.TableCell>().Select(c => new Cell(c)).ToList();

        /// <summary>
        /// Replaces each plain-text occurrence of search in the row.
        /// </summary>
        public void ReplaceText(string search, string value, bool trackChanges, RegexOptions options)
        {
            foreach (W.Paragraph paragraph in m_row.Descendants<W.Paragraph>())
            {
                new Paragraph(paragraph).ReplaceText(search, value);
            }
        }

        public void Remove()
        {
            m_row.Remove();
        }
    }

    public class Cell
    {
        private readonly W.TableCell m_cell;

        internal Cell(W.TableCell cell)
        {
            m_cell = cell;
        }

        public List<Paragraph> Paragraphs => m_cell.Elements<W.Paragraph>().Select(p => new Paragraph(p)).ToList();

        /// <summary>
        /// The cell's shading colour.
        /// </summary>
        public Color FillColor
        {
            set
            {
                W.TableCellProperties properties = m_cell.TableCellProperties ?? m_cell.PrependChild(new W.TableCellProperties());
                properties.Shading = new W.Shading
                {
                    Val = W.ShadingPatternValues.Clear,
                    Color = "auto",
                    Fill = $"{value.R:X2}{value.G:X2}{value.B:X2}"
                };
            }
        }
    }
}

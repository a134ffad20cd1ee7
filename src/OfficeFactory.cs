/*
 * Creates and opens document operators. OpenFile maps the file extension to Excel or Word,
 * CreateOper picks the class for that document type and library, and the new operator's Open is
 * called before the operator is returned. A shared instance is exposed through Instance, and the
 * private constructor keeps other code from creating more.
 */
using System;
using BELNEZA.OfficeOper.Interface;
using BELNEZA.OfficeOper.Implement.DocXMaster;
using BELNEZA.OfficeOper.Implement.NPOI;

namespace BELNEZA.OfficeOper
{
    public class OfficeFactory
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        private OfficeFactory() { }

        public static OfficeFactory Instance = new OfficeFactory();

        /// <summary>
        /// 根据 文件路径 创建相应的操作对象
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="implementType"></param>
        /// <returns></returns>
        public IOfficeOper OpenFile(string filePath, OperType implementType = OperType.NPOI)
        {
            OfficeOperType operType = OfficeOperType.Unknown;
            // Matching ignores case: "a.XLS" and "a.xlsx" both map to Excel, and ".doc" and
            // ".docx" map to Word; any other extension stays Unknown, and CreateOper answers
            // Unknown with null.
            if (System.IO.Path.GetExtension(filePath).Equals(".xls", StringComparison.OrdinalIgnoreCase))
            {
                operType = OfficeOperType.Excel;
            }
            else if (System.IO.Path.GetExtension(filePath).Equals(".xlsx", StringComparison.OrdinalIgnoreCase))
            {
                operType = OfficeOperType.Excel;
            }
            else if (System.IO.Path.GetExtension(filePath).Equals(".doc", StringComparison.OrdinalIgnoreCase))
            {
                operType = OfficeOperType.Word;
            }
            else if (System.IO.Path.GetExtension(filePath).Equals(".docx", StringComparison.OrdinalIgnoreCase))
            {
                operType = OfficeOperType.Word;
            }
           
            IOfficeOper oper = CreateOper(operType, implementType);
            if (oper == null) return null;

            // Exceptions thrown by Open are not caught here and reach the caller.
            if (!oper.Open(filePath)) return null;

            return oper;
        }

        /// <summary>
        /// 根据excel或者word类型，创建其操作类
        /// </summary>
        /// <param name="oprType">操作类型类型</param>
        /// <param name="implementType">实现的开源项目类型</param>
        /// <returns>操作类</returns>
        public IOfficeOper CreateOper(OfficeOperType oprType, OperType implementType = OperType.NPOI )
        {
            IOfficeOper oper = null;
            if (oprType == OfficeOperType.Excel)
            {
                // Excel has only an NPOI operator; any other implementType gives null.
                if (implementType == OperType.NPOI)
                {
                    oper = new NPOIExcelOpr();
                }
            }
            else if (oprType == OfficeOperType.Word)
            {
                if (implementType == OperType.NPOI)
                {
                    oper = new NPOIWordOpr();
                }
                else
                {
                    // Every implementType other than NPOI, for example OperType.DOCX, selects the
                    // DocX operator.
                    oper = new DocXWordOpr();
                }
            }
            
            return oper;
        }
        
    }
}

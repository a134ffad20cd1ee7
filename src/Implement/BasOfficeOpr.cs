/*
 * Common base for document operators. It remembers the opened path in m_filePath and defines open,
 * save and refresh as virtual defaults: Open records the path and succeeds, and saving does
 * nothing but return true.
 */
using BELNEZA.OfficeOper.Interface;

namespace BELNEZA.OfficeOper.Implement
{
    public class BasOfficeOpr : IOfficeOper
    {
        protected string m_filePath = "";

        public virtual OperType GetOperType()
        {
            return OperType.Unknown;
        }

        /// <summary>
        /// 获取Office类型，如Excel、Word、Ppt
        /// </summary>
        /// <returns></returns>
        public virtual OfficeOperType GetOfficeType()
        {
            return OfficeOperType.Unknown;
        }

        public virtual bool Open(string filePath)
        {
            m_filePath = filePath;

            return true;
        }

        public virtual bool Save()
        {
            // Passes null so that overriding SaveAs methods fall back to the path stored at Open.
            return SaveAs(null);
        }

        public virtual bool SaveAs(string filePath)
        {
            return true;
        }

        public virtual bool RefreshField()
        {
            return false;
        }
        public virtual bool RefreshFormula()
        {
            return false;
        }
    }
}

namespace BELNEZA.OfficeOper
{
    /// <summary>
    /// 操作类型
    /// </summary>
    public enum OperType
    {
        /// <summary>
        /// Names the library behind an object; implementations cast only to types of the same
        /// OperType.
        /// </summary>
        Unknown = 0,    // 未知类型
        NPOI = 1,       // NPOI操作类型
        DOCX = 2        // DocX操作类型
    }
}

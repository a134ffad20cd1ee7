namespace BELNEZA.OfficeOper
{
    /// <summary>
    /// Office表格类型
    /// </summary>
    public enum OfficeOperType
    {
        /// <summary>
        /// Tells whether an operator works on a spreadsheet or a word-processing document.
        /// </summary>
        Unknown = 0,    // 未知类型
        Excel = 1,      // Excel类型
        Word = 2        // Word类型
    }
}

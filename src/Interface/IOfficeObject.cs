/*
 * Lets each implementing object report its library backend through GetOperType.
 */
namespace BELNEZA.OfficeOper.Interface
{
    /// <summary>
    /// Office对象
    /// </summary>
    public interface IOfficeObject
    {
        OperType GetOperType();
    }
}

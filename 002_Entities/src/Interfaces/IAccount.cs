/*
 * Contract for a stored account that holds a balance and belongs to a login.
 */
namespace Entities.Interfaces
{
    public interface IAccount :  IEntity
    {
        double Balance { get; set; }
        int LoginId { get; set; }
    }
}

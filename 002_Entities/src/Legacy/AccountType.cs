/*
 * Lookup pair of an account type id and its description.
 */
namespace Entities.Legacy
{
    public class AccountType
    {
        public int AccountTypeId { get; set; }
        public string AccountTypeDesc { get; set; }
    }
}

/*
 * Turns a username and password into a login result string.
 */
namespace Business
{
    public interface ITokenService
    {
        string ValidateUser(string username, string password);
    }
}

/*
 * Legacy record of a forex login number, password and server name.
 */
namespace Entities.Legacy
{
    public interface IForexLogin
    {
        int ForexId { get; set; }
        int Login { get; set; }
        string Password { get; set; }
        string ServerName { get; set; }
    }
}

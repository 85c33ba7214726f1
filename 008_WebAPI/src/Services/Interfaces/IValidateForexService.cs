/*
 * Contract that checks a forex account id and password and returns the result as a bool.
 */
namespace WebAPI.Services.Interfaces
{
    public interface IValidateForexService
    {
        bool ValidateForexAccount(int forexId, string forexPassword);
    }
}

/*
 * Supplies the base API URL that RestClientFactory points its clients at.
 */
namespace Business.Services.Interfaces
{
    public interface IAppSettingsService
    {
        string ApiUrl { get; }
    }
}

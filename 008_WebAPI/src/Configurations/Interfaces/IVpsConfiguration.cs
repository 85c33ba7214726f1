/*
 * Read-only contract exposing one Secret string; VpsConfiguration fills it from AppSettings.
 */
namespace WebAPI.Configurations.Interfaces
{
    public interface IVpsConfiguration
    {
        string Secret { get; }
    }
}

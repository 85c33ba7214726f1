using Entities;

namespace Business.Interfaces
{
    /// <summary>
    /// Chart periods, read from the lookup lists.
    /// </summary>
    public interface IPeriodManager : IBaseManager<Period>
    {
    }
}

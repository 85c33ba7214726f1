/*
 * Groups the base managers for titles, countries, states and security questions behind one object.
 */
using Entities;

namespace Business.Interfaces
{
    public interface IBelderexManager
    {
        IBaseManager<Title> TitleManager { get; }
        IBaseManager<Country> CountryManager { get; }
        IBaseManager<State> StateManager { get; }
        IBaseManager<SecurityQuestion> SecurityQuestionManager { get; }
    }
}

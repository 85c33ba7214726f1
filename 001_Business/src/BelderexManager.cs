/*
 * Bundles four lookup managers behind one object. Each property getter constructs a new manager on
 * every read, so two reads never return the same instance. For example, each read of
 * CountryManager builds a fresh RestClient.
 */
using Business.Interfaces;
using Entities;

namespace Business
{
    public class BelderexManager : IBelderexManager
    {
        public IBaseManager<Title> TitleManager { get => new TitleManager(); }
        public IBaseManager<Country> CountryManager { get => new CountryManager(); }
        public IBaseManager<State> StateManager { get => new StateManager(); }        
        public IBaseManager<SecurityQuestion> SecurityQuestionManager { get => new SecurityQuestionManager(); }
    }
}

using Entities;

namespace Business.Interfaces
{
    /// <summary>
    /// Security questions offered when an account is opened and asked when a password is reset.
    /// </summary>
    public interface ISecurityQuestionManager : IBaseManager<SecurityQuestion>
    {
    }
}

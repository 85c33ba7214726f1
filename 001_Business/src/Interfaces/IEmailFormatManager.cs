using Entities;

namespace Business.Interfaces
{
    /// <summary>
    /// E-mail formats (subject and message), read by id when a trader shares a chart.
    /// </summary>
    public interface IEmailFormatManager : IBaseManager<EmailFormat>
    {
    }
}

/*
 * EmailFormat CRUD keyed by int id; Add, Update and Delete report success as bool.
 */
using Entities;
using System.Collections.Generic;

namespace WebAPI.Services.Interfaces
{
    public interface IEmailFormatService
    {
        EmailFormat Get(int id);
        IEnumerable<EmailFormat> GetAll();
        bool Add(EmailFormat entity);
        bool Update(int id, EmailFormat entity);
        bool Delete(int id);
    }
}

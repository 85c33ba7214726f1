/*
 * Passes email format create, read, update and delete calls through to its repository. Add and
 * Update reject a null entity with false. Update and Delete return false when no stored format has
 * the given id, so for those calls the repository only sees existing records.
 */
using DataAccess.Repositories.Interfaces;
using Entities;
using System.Collections.Generic;
using WebAPI.Services.Interfaces;

namespace WebAPI.Services
{
    public class EmailFormatService : IEmailFormatService
    {
        private readonly IEmailFormatRepository EmailFormatRepository;
        public EmailFormatService(IEmailFormatRepository EmailFormatRepository)
        {
            this.EmailFormatRepository = EmailFormatRepository;
        }
        public bool Add(EmailFormat entity)
        {
            if (entity == null)
            {
                return false;
            }
            EmailFormatRepository.Add(entity);
            return true;
        }

        public bool Delete(int id)
        {
            var foundEmailFormat = EmailFormatRepository.Get(id);
            if (foundEmailFormat == null)
            {
                return false;
            }
            EmailFormatRepository.Delete(foundEmailFormat);
            return true;
        }

        public EmailFormat Get(int id)
        {
            return EmailFormatRepository.Get(id);
        }

        public IEnumerable<EmailFormat> GetAll()
        {
            return EmailFormatRepository.GetAll();
        }

        /// <summary>
        /// The stored format is passed first and the incoming values second, and the id argument
        /// alone selects the record.
        /// </summary>
        public bool Update(int id, EmailFormat entity)
        {
            if (entity == null)
            {
                return false;
            }
            var foundEmailFormat = EmailFormatRepository.Get(id);
            if (foundEmailFormat == null)
            {
                return false;
            }

            EmailFormatRepository.Update(foundEmailFormat, entity);
            return true;
        }
    }
}

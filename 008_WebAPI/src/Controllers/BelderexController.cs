/*
 * Serves lookup lists of countries, titles, states, roles, security questions, symbols and periods
 * straight from repositories, with no service layer in between. The class requires authorization,
 * and every action except GetRole opts out with AllowAnonymous. As a result, the lists can be read
 * before sign-in, while a single role lookup needs an authenticated caller. Some lists are fetched
 * with POST and others with GET, so clients must use the verb each route declares.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using DataAccess.Repositories.Interfaces;
using Entities;

namespace WebAPI.Controllers
{
    [Authorize]
    [Route("[controller]")]
    [ApiController]
    public class BelderexController : ControllerBase
    {
        private readonly IBelderexRepository belderexRepository;
        private readonly ISymbolRepository symbolRepository;
        private readonly IPeriodRepository periodRepository;

        public BelderexController(IBelderexRepository belderexRepository, ISymbolRepository symbolRepository,
            IPeriodRepository periodRepository)
        {
            this.belderexRepository = belderexRepository;
            this.symbolRepository = symbolRepository;
            this.periodRepository = periodRepository;
        }
        
        [AllowAnonymous]
        [HttpPost("GetListOfCountries")]
        public IActionResult GetListOfCountries()
        {
            // Country, Title, State, Role and SecurityQuestion are reached as properties of one
            // repository, while symbols and periods have their own injected repositories.
            var items = belderexRepository.Country.GetAll();
            return Ok(items);
        }
        
        [AllowAnonymous]
        [HttpPost("GetListOfTitles")]
        public IActionResult GetListOfTitles()
        {
            var items = belderexRepository.Title.GetAll();
            return Ok(items);
        }
        
        [AllowAnonymous]
        [HttpPost("GetListOfStates")]
        public IActionResult GetListOfStates()
        {
            var items = belderexRepository.State.GetAll();
            return Ok(items);
        }
        
        [AllowAnonymous]
        [HttpGet("GetListOfRoles")]
        public IActionResult GetListOfRoles()
        {
            var items = belderexRepository.Role.GetAll();
            return Ok(items);
        }
        
        /// <summary>
        /// Without AllowAnonymous this action inherits the class-level Authorize, and the
        /// repository result is returned with 200 without a null check.
        /// </summary>
        [HttpGet("GetRole/{id}")]
        public IActionResult GetRole(int id)
        {
            var role = belderexRepository.Role.Get(id);
            return Ok(role);
        }
        
        [AllowAnonymous]
        [HttpPost("GetListOfSecurityQuestions")]
        public IActionResult GetListOfSecurityQuestions()
        {
            var items = belderexRepository.SecurityQuestion.GetAll();
            return Ok(items);
        }

        [AllowAnonymous]
        [HttpGet("GetListOfSymbols")]
        public IActionResult GetListOfSymbols()
        {
            var list = symbolRepository.GetAll();
            return Ok(list);
        }

        [AllowAnonymous]
        [HttpGet("GetListOfPeriods")]
        public IActionResult GetListOfPeriods()
        {
            var list = periodRepository.GetAll();
            return Ok(list);
        }
    }
}

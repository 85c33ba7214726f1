/*
 * Serves lookup lists (countries, titles, states, roles and security questions) and a single role
 * by id over HTTP. Each action reads straight from one sub-repository of the injected
 * IBelderexRepository and returns the result unchanged with status 200.
 */
using System.Collections.Generic;
using DataAccess.Repositories.Interfaces;
using Entities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace WebAPI.Refactor.Controllers
{
    /// <summary>
    /// Authorization is required by default for every action here. The AllowAnonymous attribute on
    /// individual actions overrides it, which leaves GetRole as the only action that needs an
    /// authenticated caller.
    /// </summary>
    [Authorize]
    [Route("[controller]")]
    [ApiController]
    public class BelderexController : ControllerBase
    {
        /// <summary>
        /// Aggregate repository: each action reaches one entity set through the property of that
        /// name (Country, Title, State, Role or SecurityQuestion) and calls GetAll or Get on it.
        /// </summary>
        private readonly IBelderexRepository belderexRepository;

        public BelderexController(IBelderexRepository belderexRepository)
        {
            this.belderexRepository = belderexRepository;
        }

        /// <summary>
        ///     This is a list of countries
        /// </summary>
        /// <returns> list of countries</returns>
        [AllowAnonymous]
        [HttpPost("GetListOfCountries")]
        public IActionResult GetListOfCountries()
        {
            // The route is bound to POST even though it reads no body, so callers must POST to
            // Belderex/GetListOfCountries. Titles, states and security questions follow the same
            // pattern.
            IEnumerable<Country> countries = belderexRepository.Country.GetAll();
            return Ok(countries);
        }

        /// <summary>
        ///     This is a list of titles
        /// </summary>
        /// <returns> list of titles</returns>
        [AllowAnonymous]
        [HttpPost("GetListOfTitles")]
        public IActionResult GetListOfTitles()
        {
            IEnumerable<Title> countries = belderexRepository.Title.GetAll();
            return Ok(countries);
        }

        /// <summary>
        ///     This is a list of states
        /// </summary>
        /// <returns> list of states</returns>
        [AllowAnonymous]
        [HttpPost("GetListOfStates")]
        public IActionResult GetListOfStates()
        {
            IEnumerable<State> countries = belderexRepository.State.GetAll();
            return Ok(countries);
        }

        /// <summary>
        ///     This is a list of Roles
        /// </summary>
        /// <returns> list of Roles</returns>
        [AllowAnonymous]
        [HttpGet("GetListOfRoles")]
        public IActionResult GetListOfRoles()
        {
            // This is the only list action bound to GET.
            IEnumerable<Role> roles = belderexRepository.Role.GetAll();
            return Ok(roles);
        }

        /// <summary>
        ///     Return a Role By Id
        /// </summary>
        /// <returns>Role By Id</returns>
        [HttpGet("GetRole/{id}")]
        public IActionResult GetRole(int id)
        {
            // The result of Get goes to Ok without a check, so whatever Get returns for an unknown
            // id is sent with status 200 rather than 404.
            var role = belderexRepository.Role.Get(id);
            return Ok(role);
        }

        /// <summary>
        ///     This is a list of Security Questions
        /// </summary>
        /// <returns> list of Security Questions</returns>
        [AllowAnonymous]
        [HttpPost("GetListOfSecurityQuestions")]
        public IActionResult GetListOfSecurityQuestions()
        {
            IEnumerable<SecurityQuestion> countries = belderexRepository.SecurityQuestion.GetAll();
            return Ok(countries);
        }
    }
}

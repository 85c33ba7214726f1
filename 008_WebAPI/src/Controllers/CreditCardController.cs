/*
 * Handles credit-card records over HTTP through the credit-card service, following the same
 * pattern as the bank-account controller. Null lookups and false updates, deletes and nickname
 * changes become 404, a null body becomes 400, and creation answers 201 through the
 * "GetCreditCard" named route. It also lists one owner's cards and returns a login's default card,
 * both passed through with 200.
 */
using Entities;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using WebAPI.Services;
using WebAPI.Services.Interfaces;

namespace WebAPI.Controllers
{
    [Route("[controller]")]
    [ApiController]
    public class CreditCardController : ControllerBase
    {
        private readonly ICreditCardService _CreditCardService;

        public CreditCardController(ICreditCardService CreditCardService)
        {
            _CreditCardService = CreditCardService;
        }

        [HttpGet]
        public IActionResult GetAll()
        {
            var CreditCards = _CreditCardService.GetAll();
            return Ok(CreditCards);
        }

        [HttpGet("{id}", Name = "GetCreditCard")]
        public IActionResult Get(int id)
        {
            var CreditCard = _CreditCardService.Get(id);
            if (CreditCard == null)
            {
                return NotFound("The CreditCard record couldn't be found.");
            }
            return Ok(CreditCard);
        }

        [HttpPost("add")]
        public IActionResult Add([FromBody] CreditCard Card)
        {
            if (Card == null)
            {
                return BadRequest("CreditCard is null.");
            }
            _CreditCardService.Add(Card);
            // The link's id is read from the card after the service's Add, so it carries whatever
            // Id the card has at that point.
            return CreatedAtRoute("GetCreditCard", new { id = Card.Id }, Card);
        }


        [HttpPost("update/{id}")]
        public IActionResult Update(int id, [FromBodyAttribute] CreditCard CreditCard)
        {
            if (CreditCard == null)
            {
                return BadRequest("CreditCard is null.");
            }
            var update = _CreditCardService.Update(id, CreditCard);
            if (!update)
            {
                return NotFound("The CreditCard record couldn't be found.");
            }
            return Ok();
        }

        /// <summary>
        /// The nickname arrives as a bare JSON string forming the whole body.
        /// </summary>
        [HttpPost("addnickname/{id}")]
        public IActionResult AddNickname(int id, [FromBodyAttribute] string nickname)
        {
            var nickadd = _CreditCardService.AddNickname(id, nickname);
            if (!nickadd)
            {
                return NotFound("The credit card record couldn't be found.");
            }
            return Ok();
        }

        [HttpDelete("delete/{id}")]
        public IActionResult Delete(int id)
        {
            var delete = _CreditCardService.Delete(id);
            if (!delete)
            {
                return NotFound("The CreditCard record couldn't be found.");
            }
            return Ok();
        }

        /// <summary>
        /// Route segments match without regard to case, so "getusercreditcards/5" also reaches this
        /// action.
        /// </summary>
        [HttpGet("getuserCreditCards/{id}")]
        public IActionResult GetUserCreditCards(int id)
        {
            var result = _CreditCardService.GetUserCreditCards(id);
            return Ok(result);
        }

        /// <summary>
        /// No null check is made, so whatever the service returns for a login without a default
        /// card is sent with 200.
        /// </summary>
        [HttpGet("finddefault/{loginId}")]
        public IActionResult FindDefault(int loginId)
        {
            var result = _CreditCardService.FindDefault(loginId);
            return Ok(result);
        }
    }
}

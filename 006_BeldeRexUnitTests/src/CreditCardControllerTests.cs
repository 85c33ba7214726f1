/*
 * Checks which ASP.NET Core action result type CreditCardController returns from its get, add,
 * update and delete actions, with the ICreditCardService it is built on replaced by a FakeItEasy
 * fake. Every test follows the same shape: create a fake service, build the controller around it,
 * configure what the fake returns for one call, invoke the action, and assert only on the runtime
 * type of the result. Whether an id counts as valid or invalid is set by the configured service
 * return, not by the number, so each test uses id 0. A null CreditCard stands for an invalid
 * request body.
 */
using NUnit.Framework;
using FakeItEasy;
using WebAPI.Services.Interfaces;
using WebAPI.Controllers;
using Microsoft.AspNetCore.Mvc;
using Entities;

namespace BeldeRex.UnitTests
{
    /// <summary>
    /// Each test creates its own fake and controller, so call configuration from one test never
    /// carries over into another.
    /// </summary>
    [TestFixture]
    class CreditCardControllerTests
    {
        /// <summary>
        /// A lookup that yields a card is expected to come back from GetUserCreditCards as
        /// OkObjectResult, which is a 200 response with a body.
        /// </summary>
        [Test]
        public void GetCreditCard_ValidId_ReturnOK()
        {
            var fakeService = A.Fake<ICreditCardService>();
            var card = A.Fake<CreditCard>();
            int id = 0;

            var controller = new CreditCardController(fakeService);
            // The rule is registered on the fake object itself, so setting it after the controller
            // is constructed still applies to calls made during the action.
            A.CallTo(() => fakeService.Get(id)).Returns(card);

            var result = controller.GetUserCreditCards(id);

            Assert.That(result, Is.TypeOf<OkObjectResult>());
        }

        [Test]
        public void GetCreditCard_InvalidId_ReturnNotFound()
        {
            var fakeService = A.Fake<ICreditCardService>();
            // Get(0) is set to return null to model a card that does not exist. The expected
            // NotFoundObjectResult carries a body, unlike a bare NotFoundResult.
            CreditCard card = null;
            int id = 0;

            var controller = new CreditCardController(fakeService);
            A.CallTo(() => fakeService.Get(id)).Returns(card);

            var result = controller.Get(id);

            Assert.That(result, Is.TypeOf<NotFoundObjectResult>());
        }

        /*=========================ADD========================================*/
        [Test]
        public void Add_ValidCreditCard_ReturnCreatedAtRoute()
        {
            var fakeService = A.Fake<ICreditCardService>();
            var card = A.Fake<CreditCard>();

            var controller = new CreditCardController(fakeService);
            // The rule matches this exact card instance by argument equality. Any other argument
            // would get the fake's unconfigured answer, which for a bool is false.
            A.CallTo(() => fakeService.Add(card)).Returns(true);

            var result = controller.Add(card);

            // CreatedAtRouteResult is the 201 result that points the client at a named route for
            // the new resource.
            Assert.That(result, Is.TypeOf<CreatedAtRouteResult>());
        }

        [Test]
        public void Add_NullCreditCard_ReturnBadRequest()
        {
            var fakeService = A.Fake<ICreditCardService>();
            CreditCard card = null;

            // Nothing is configured on the fake, so a null body is expected to be rejected with
            // BadRequestObjectResult whatever the service would report.
            var controller = new CreditCardController(fakeService);
            var result = controller.Add(card);

            Assert.That(result, Is.TypeOf<BadRequestObjectResult>());
        }

        /*============================UPDATE==================================*/
        [Test]
        public void Update_ValidIdValidCreditCard_ReturnOkResult()
        {
            var fakeService = A.Fake<ICreditCardService>();
            var card = A.Fake<CreditCard>();

            var controller = new CreditCardController(fakeService);
            int id = 0;

            // With Update reporting true, the expected result is a bare OkResult with no body,
            // unlike the Get tests, which expect OkObjectResult.
            A.CallTo(() => fakeService.Update(id, card)).Returns(true);
            var result = controller.Update(id, card);

            Assert.That(result, Is.TypeOf<OkResult>());
        }

        [Test]
        public void Update_InvalidIdValidCreditCard_ReturnNotFoundObjectResult()
        {
            var fakeService = A.Fake<ICreditCardService>();
            var card = A.Fake<CreditCard>();

            var controller = new CreditCardController(fakeService);
            int id = 0;

            // The call and id are the same as in the previous test. Only the stubbed false
            // changes, and that alone is expected to turn the result into NotFoundObjectResult.
            A.CallTo(() => fakeService.Update(id, card)).Returns(false);
            var result = controller.Update(id, card);

            Assert.That(result, Is.TypeOf<NotFoundObjectResult>());
        }

        [Test]
        public void Update_ValidIdInvalidCreditCard_ReturnNotFoundObjectResult()
        {
            var fakeService = A.Fake<ICreditCardService>();
            CreditCard card = null;

            var controller = new CreditCardController(fakeService);
            int id = 0;

            // The stub returns false just as in the not-found case, yet BadRequestObjectResult is
            // expected. A null card is therefore expected to decide the result before the service
            // outcome matters.
            A.CallTo(() => fakeService.Update(id, card)).Returns(false);

            var result = controller.Update(id, card);

            Assert.That(result, Is.TypeOf<BadRequestObjectResult>());
        }

        [Test]
        public void Update_InvalidIdInvalidCreditCard_ReturnNotFoundObjectResult()
        {
            var fakeService = A.Fake<ICreditCardService>();
            CreditCard card = null;

            var controller = new CreditCardController(fakeService);
            int id = 0;

            // The setup matches the previous test. With id fixed at 0, the invalid id is
            // represented only by the false stub.
            A.CallTo(() => fakeService.Update(id, card)).Returns(false);

            var result = controller.Update(id, card);

            Assert.That(result, Is.TypeOf<BadRequestObjectResult>());
        }

        /*==============DELETE==============*/

        [Test]
        public void Delete_ValidId_ReturnOK()
        {
            var fakeService = A.Fake<ICreditCardService>();
            var controller = new CreditCardController(fakeService);
            int id = 0;
            // This flag is what the fake returns from Delete(0). True maps to OkResult here, and
            // false maps to NotFoundObjectResult in the next test.
            var delete = true;
            A.CallTo(() => fakeService.Delete(id)).Returns(delete);

            var result = controller.Delete(id);

            Assert.That(result, Is.TypeOf<OkResult>());
        }

        [Test]
        public void Delete_InvalidId_ReturnNotFound()
        {
            var fakeService = A.Fake<ICreditCardService>();
            var controller = new CreditCardController(fakeService);
            int id = 0;
            var delete = false;
            A.CallTo(() => fakeService.Delete(id)).Returns(delete);

            var result = controller.Delete(id);

            Assert.That(result, Is.TypeOf<NotFoundObjectResult>());
        }

        /* ======================GET-BY-EXTERNAL-ID============================*/

        [Test]
        public void GetCreditCardByExternalId_ValidId_ReturnOkObjectResult()
        {
            var fakeService = A.Fake<ICreditCardService>();
            var card = A.Fake<CreditCard>();
            int id = 0;

            var controller = new CreditCardController(fakeService);
            // Get(0) returning a card is expected to produce OkObjectResult from the Get action.
            A.CallTo(() => fakeService.Get(id)).Returns(card);

            var result = controller.Get(id);

            Assert.That(result, Is.TypeOf<OkObjectResult>());
        }

        [Test]
        public void GetCreditCardByExternalId_InvalidId_ReturnNotFoundObjectResult()
        {
            var fakeService = A.Fake<ICreditCardService>();
            CreditCard card = null;
            int id = 0;

            var controller = new CreditCardController(fakeService);
            // Null from Get(0) is expected to produce NotFoundObjectResult.
            A.CallTo(() => fakeService.Get(id)).Returns(card);

            var result = controller.Get(id);

            Assert.That(result, Is.TypeOf<NotFoundObjectResult>());
        }

        /*============================UPDATE-BY-EXTERNAL-ID==================================*/

        [Test]
        public void UpdateByExternalId_ValidIdValidCreditCard_ReturnOkResult()
        {
            var fakeService = A.Fake<ICreditCardService>();
            var card = A.Fake<CreditCard>();
            // A second card stands for the stored record. Its Id is set to 0 so that the Update
            // rule keyed on cardWithId.Id matches the id the action receives.
            var cardWithId = A.Fake<CreditCard>();
            cardWithId.Id = 0;

            var controller = new CreditCardController(fakeService);
            int id = 0;
            // Get(0) returns the stored record, and Update is then stubbed for that record's Id
            // with the incoming card. Both rules line up with controller.Update(0, card).
            A.CallTo(() => fakeService.Get(id)).Returns(cardWithId);

            A.CallTo(() => fakeService.Update(cardWithId.Id, card)).Returns(true);
            var result = controller.Update(id, card);

            Assert.That(result, Is.TypeOf<OkResult>());
        }

        [Test]
        public void UpdateByExternalId_ValidIdInvalidCreditCard_ReturnBadRequestObjectResult()
        {
            var fakeService = A.Fake<ICreditCardService>();
            CreditCard card = null;
            var controller = new CreditCardController(fakeService);
            int id = 0;
            
            // No rules are configured, so the BadRequestObjectResult expectation rests on the null
            // card alone.
            var result = controller.Update(id, card);

            Assert.That(result, Is.TypeOf<BadRequestObjectResult>());
        }

        [Test]
        public void UpdateByExternalId_InvalidIdInvalidCreditCard_ReturnBadRequestObjectResult()
        {
            var fakeService = A.Fake<ICreditCardService>();
            CreditCard card = null;
            CreditCard cardWithId = null;

            var controller = new CreditCardController(fakeService);
            int id = 0;
            // Get(0) also returns null, yet BadRequestObjectResult rather than
            // NotFoundObjectResult is expected, which again puts the null-card check ahead of the
            // lookup.
            A.CallTo(() => fakeService.Get(id)).Returns(cardWithId);

            var result = controller.Update(id, card);

            Assert.That(result, Is.TypeOf<BadRequestObjectResult>());
        }
    }
}

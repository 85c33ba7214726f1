/*
 * NUnit tests for SubscriptionController, each of which builds its own FakeItEasy fake of
 * ISubscriptionService, configures the fake's return values, calls one controller action, and
 * asserts only the type of the IActionResult returned. The configured return values decide which
 * branch the controller takes: a found entity, a null entity or a true or false success flag. The
 * ExternalId update tests configure two calls, a lookup and then an Update keyed by the found
 * entity's Id. No state is shared between tests.
 */
using FakeItEasy;
using Microsoft.AspNetCore.Mvc;
using NUnit.Framework;
using WebAPI.Controllers;
using WebAPI.Services.Interfaces;
using Entities;

namespace BeldeRex.UnitTests
{
  [TestFixture]
  class SubscriptionControllerTests
  {

    [Test]
    public void GetAllSubscriptions_ReturnOK()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      var sub = A.Fake<Subscription>();

      var controller = new SubscriptionController(fakeService);
      var actionResult = controller.GetAllSubscriptions();

      // Only the result type is checked, not the list inside it.
      Assert.That(actionResult, Is.TypeOf<OkObjectResult>());
    }

    [Test]
    public void GetSubscription_ValidId_ReturnOK()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      var fakeSubscription = A.Fake<Subscription>();
      // The same id value is used in the setup and in the action call, so FakeItEasy's
      // equality-based argument matching applies the configured return.
      var id = 0;
      var controller = new SubscriptionController(fakeService);
      // The fake is held by reference, so configuring it after the controller is built still takes
      // effect; it only has to happen before the action is called.
      A.CallTo(() => fakeService.GetSubscription(id)).Returns(fakeSubscription);

      var actionResult = controller.GetSubscription(id);

      Assert.That(actionResult, Is.TypeOf<OkObjectResult>());
    }

    [Test]
    public void GetSubscription_InvalidId_ReturnNotFound()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      // A null lookup result is what drives the not-found branch; the id itself is the same 0 as
      // in the valid case.
      Subscription fakeSubscription = null;
      var id = 0;
      var controller = new SubscriptionController(fakeService);
      A.CallTo(() => fakeService.GetSubscription(id)).Returns(fakeSubscription);

      var actionResult = controller.GetSubscription(id);

      Assert.That(actionResult, Is.TypeOf<NotFoundObjectResult>());
    }

    [Test]
    public void Add_ValidSubscription_ReturnCreatedAtRoute()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      var fakeSubscription = A.Fake<Subscription>();
      var controller = new SubscriptionController(fakeService);
      // The same instance is passed to the setup and to the call, so the argument matches and Add
      // reports true.
      A.CallTo(() => fakeService.Add(fakeSubscription)).Returns(true);

      var actionResult = controller.Add(fakeSubscription);

      Assert.That(actionResult, Is.TypeOf<CreatedAtRouteResult>());
    }

    [Test]
    public void Add_NullSubscription_ReturnBadRequest()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      // No service call is configured, because a null body is expected to yield
      // BadRequestObjectResult.
      Subscription fakeSubscription = null;
      var controller = new SubscriptionController(fakeService);

      var actionResult = controller.Add(fakeSubscription);

      Assert.That(actionResult, Is.TypeOf<BadRequestObjectResult>());
    }

    [Test]
    public void Update_ValidIdValidSubscription_ReturnOkResult()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      var fakeSubscription = A.Fake<Subscription>();
      var controller = new SubscriptionController(fakeService);
      var id = 0;
      A.CallTo(() => fakeService.Update(id, fakeSubscription)).Returns(true);

      var actionResult = controller.Update(id, fakeSubscription);

      // OkResult carries no body, unlike the OkObjectResult expected from the Get actions.
      Assert.That(actionResult, Is.TypeOf<OkResult>());
    }

    [Test]
    public void Update_InvalidIdValidSubscription_ReturnNotFoundObjectResult()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      var fakeSubscription = A.Fake<Subscription>();
      var controller = new SubscriptionController(fakeService);
      var id = 0;
      // With id again 0, the only thing that makes this case invalid is the configured false from
      // Update, which the controller is expected to map to NotFoundObjectResult.
      A.CallTo(() => fakeService.Update(id, fakeSubscription)).Returns(false);

      var actionResult = controller.Update(id, fakeSubscription);

      Assert.That(actionResult, Is.TypeOf<NotFoundObjectResult>());
    }

    [Test]
    public void Update_ValidIdInvalidSubscription_ReturnNotFoundObjectResult()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      Subscription fakeSubscription = null;
      var controller = new SubscriptionController(fakeService);
      var id = 0;
      // Even though Update is set to return false, the assertion expects BadRequestObjectResult,
      // so a null subscription is expected to be rejected as a bad request rather than reported as
      // not found.
      A.CallTo(() => fakeService.Update(id, fakeSubscription)).Returns(false);

      var actionResult = controller.Update(id, fakeSubscription);

      Assert.That(actionResult, Is.TypeOf<BadRequestObjectResult>());
    }

    [Test]
    public void Update_InvalidIdInvalidSubscription_ReturnNotFoundObjectResult()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      Subscription fakeSubscription = null;
      var controller = new SubscriptionController(fakeService);
      var id = 0;
      // This setup and the id are identical to the previous test, so both tests drive the same
      // path: a null body giving a bad request.
      A.CallTo(() => fakeService.Update(id, fakeSubscription)).Returns(false);

      var actionResult = controller.Update(id, fakeSubscription);

      Assert.That(actionResult, Is.TypeOf<BadRequestObjectResult>());
    }

    [Test]
    public void Delete_ValidId_ReturnOK()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      var id = 0;
      var controller = new SubscriptionController(fakeService);
      // A true result from DeleteSubscription maps to OkResult, and false maps to
      // NotFoundObjectResult in the next test.
      A.CallTo(() => fakeService.DeleteSubscription(id)).Returns(true);

      var actionResult = controller.Delete(id);

      Assert.That(actionResult, Is.TypeOf<OkResult>());
    }

    [Test]
    public void Delete_InvalidId_ReturnNotFound()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      var id = 0;
      var controller = new SubscriptionController(fakeService);
      A.CallTo(() => fakeService.DeleteSubscription(id)).Returns(false);

      var actionResult = controller.Delete(id);

      Assert.That(actionResult, Is.TypeOf<NotFoundObjectResult>());
    }

    [Test]
    public void GetSubscriptionByExternalId_ValidId_ReturnOkObjectResult()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      var fakeSubscription = A.Fake<Subscription>();
      // External ids are strings, so the lookup is matched on the value "test" rather than on a
      // numeric key.
      var id = "test";
      var controller = new SubscriptionController(fakeService);
      A.CallTo(() => fakeService.GetSubscriptionByExternalId(id)).Returns(fakeSubscription);

      var actionResult = controller.GetSubscriptionByExternalId(id);

      Assert.That(actionResult, Is.TypeOf<OkObjectResult>());
    }

    [Test]
    public void GetSubscriptionByExternalId_InvalidId_ReturnNotFoundObjectResult()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      Subscription fakeSubscription = null;
      var id = "test";
      var controller = new SubscriptionController(fakeService);
      A.CallTo(() => fakeService.GetSubscriptionByExternalId(id)).Returns(fakeSubscription);

      var actionResult = controller.GetSubscriptionByExternalId(id);

      Assert.That(actionResult, Is.TypeOf<NotFoundObjectResult>());
    }

    [Test]
    public void UpdateByExternalId_ValidIdValidSubscription_ReturnOkResult()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      var fakeSubscription = A.Fake<Subscription>();
      var fakeSubscription2 = A.Fake<Subscription>();
      // The Id is set before the Update setup below, because that setup reads fakeSubscription2.Id
      // at configuration time to build its argument matcher.
      fakeSubscription2.Id = 0;
      var controller = new SubscriptionController(fakeService);
      var id = "test";
      // UpdateByExternalId is expected to resolve the external id to a stored entity first and
      // then call Update with that entity's Id and the incoming body, so both calls must be
      // configured for the OK path.
      A.CallTo(() => fakeService.GetSubscriptionByExternalId(id)).Returns(fakeSubscription2);
      A.CallTo(() => fakeService.Update(fakeSubscription2.Id, fakeSubscription)).Returns(true);

      var actionResult = controller.UpdateByExternalId(id,fakeSubscription);

      Assert.That(actionResult, Is.TypeOf<OkResult>());
    }

    [Test]
    public void UpdateByExternalId_InvalidIdValidSubscription_ReturnBadRequestObjectResult()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      var fakeSubscription = A.Fake<Subscription>();
      Subscription fakeSubscription2 = null;
      var controller = new SubscriptionController(fakeService);
      var id = "test";
      // A failed lookup is expected to produce BadRequestObjectResult, not NotFoundObjectResult as
      // in the Id-based Update.
      A.CallTo(() => fakeService.GetSubscriptionByExternalId(id)).Returns(fakeSubscription2);

      var actionResult = controller.UpdateByExternalId(id, fakeSubscription);

      Assert.That(actionResult, Is.TypeOf<BadRequestObjectResult>());
    }

    [Test]
    public void UpdateByExternalId_ValidIdInvalidSubscription_ReturnBadRequestObjectResult()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      Subscription fakeSubscription = null;
      var controller = new SubscriptionController(fakeService);
      var id = "test";

      // Nothing is configured here, so the bad-request result must come from the null body alone.
      var actionResult = controller.UpdateByExternalId(id, fakeSubscription);

      Assert.That(actionResult, Is.TypeOf<BadRequestObjectResult>());
    }

    [Test]
    public void UpdateByExternalId_InvalidIdInvalidSubscription_ReturnBadRequestObjectResult()
    {
      var fakeService = A.Fake<ISubscriptionService>();
      Subscription fakeSubscription = null;
      Subscription fakeSubscription2 = null;
      var controller = new SubscriptionController(fakeService);
      var id = "test";
      // Here both the lookup result and the body are null, and either one on its own already leads
      // to BadRequestObjectResult in the tests above.
      A.CallTo(() => fakeService.GetSubscriptionByExternalId(id)).Returns(fakeSubscription2);

      var actionResult = controller.UpdateByExternalId(id, fakeSubscription);

      Assert.That(actionResult, Is.TypeOf<BadRequestObjectResult>());
    }

  }
}

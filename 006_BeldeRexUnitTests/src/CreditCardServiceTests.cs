/*
 * Tests CreditCardService against a FakeItEasy fake of ICreditCardRepository, asserting only the
 * bool or non-null value that each service method returns. Each test builds its own fake
 * repository and service, so no state is shared between tests. Whether a card exists is modelled
 * by what the fake's Get(0) returns: a fake card when it is present and null when it is absent.
 * Where no call is configured, the fake answers with FakeItEasy's defaults rather than a chosen
 * value.
 */
using NUnit.Framework;
using DataAccess.Repositories.Interfaces;
using WebAPI.Services;
using Entities;
using FakeItEasy;

namespace BeldeRex.UnitTests
{
    [TestFixture]
    public class CreditCardServiceTests
    {
        /// <summary>
        /// NUnit runs this before every test. It has nothing to prepare because every test creates
        /// its own fakes.
        /// </summary>
        [SetUp]
        public void Setup()
        {

        }

        /*=================================UPDATE===========================================*/
        [Test]
        public void Update_ValidIDValidCreditCard_ReturnTrue()
        {
            var fakeRepository = A.Fake<ICreditCardRepository>();
            var card = A.Fake<CreditCard>();
            var service = new CreditCardService(fakeRepository);

            // Nothing is configured on the repository, so the expected true is reached with only
            // the fake's default answers in place.
            var result = service.Update(0, card);

            Assert.IsTrue(result);
        }

        [Test]
        public void Update_ValidIDInvalidCreditCard_ReturnFalse()
        {
            var fakeRepository = A.Fake<ICreditCardRepository>();
            CreditCard card = null;
            var service = new CreditCardService(fakeRepository);

            // A null card is expected to give false even though the repository keeps its default
            // behaviour.
            var result = service.Update(0, card);

            Assert.IsFalse(result);
        }

        [Test]
        public void Update_InvalidIDInvalidCreditCard_ReturnFalse()
        {
            var fakeRepository = A.Fake<ICreditCardRepository>();
            CreditCard card = null;

            // Get(0) is set to return the same null, so both the stored record and the incoming
            // card are missing.
            A.CallTo(() => fakeRepository.Get(0)).Returns(card);
            var service = new CreditCardService(fakeRepository);

            var result = service.Update(0, card);

            Assert.IsFalse(result);
        }

        [Test]
        public void Update_InvalidIDValidCreditCard_ReturnFalse()
        {
            var fakeRepository = A.Fake<ICreditCardRepository>();
            var card = A.Fake<CreditCard>();

            // This makes the lookup for id 0 miss while the card itself is a valid fake. The
            // expected false shows that a missing record alone is enough for the update to fail.
            A.CallTo(() => fakeRepository.Get(0)).Returns(null);
            var service = new CreditCardService(fakeRepository);

            var result = service.Update(0, card);

            Assert.IsFalse(result);
        }

        /*==============================GET=======================================*/

        [Test]
        public void GetCreditCard_ValidID_ReturnCreditCard()
        {
            var fakeRepository = A.Fake<ICreditCardRepository>();
            var card = A.Fake<CreditCard>();

            A.CallTo(() => fakeRepository.Get(0)).Returns(card);
            var service = new CreditCardService(fakeRepository);

            // Get(0) is stubbed with a card, and the result is checked only for being non-null,
            // not for its contents.
            var result = service.GetUserCreditCards(0);

            Assert.IsNotNull(result);
        }

        /*=============================ADD========================================*/

        [Test]
        public void Add_ValidCreditCard_ReturnTrue()
        {
            var fakeRepository = A.Fake<ICreditCardRepository>();
            var card = A.Fake<CreditCard>();

            var service = new CreditCardService(fakeRepository);

            // No repository call is configured, so the expected true comes with only the fake's
            // defaults in place.
            var result = service.Add(card);

            Assert.IsTrue(result);
        }

        [Test]
        public void Add_InvalidCreditCard_ReturnFalse()
        {
            var fakeRepository = A.Fake<ICreditCardRepository>();
            CreditCard card = null;

            var service = new CreditCardService(fakeRepository);

            // A null card is expected to give false.
            var result = service.Add(card);

            Assert.IsFalse(result);
        }

        /*=============================DELETE========================================*/

        [Test]
        public void Delete_ValidID_ReturnTrue()
        {
            var fakeRepository = A.Fake<ICreditCardRepository>();
            var card = A.Fake<CreditCard>();
            var id = 0;

            // A card found for id 0 is expected to make Delete return true. In the next test, a
            // null lookup is expected to make it return false.
            A.CallTo(() => fakeRepository.Get(id)).Returns(card);
            var service = new CreditCardService(fakeRepository);

            var result = service.Delete(id);

            Assert.IsTrue(result);
        }

        [Test]
        public void Delete_InvalidID_ReturnFalse()
        {
            var fakeRepository = A.Fake<ICreditCardRepository>();
            var id = 0;

            A.CallTo(() => fakeRepository.Get(id)).Returns(null);

            var service = new CreditCardService(fakeRepository);

            var result = service.Delete(id);

            Assert.IsFalse(result);
        }
    }
}

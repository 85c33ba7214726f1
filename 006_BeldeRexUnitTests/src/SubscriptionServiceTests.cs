/*
 * Unit tests for SubscriptionService, each building a fresh FakeItEasy fake of
 * ISubscriptionRepository, optionally scripting what its Get, GetAll or GetByExternalId returns,
 * and handing it to the service constructor. The service's boolean or returned object is then
 * asserted, so each test pins how the service reacts to a record being found or missing and to a
 * null Subscription argument. No state is shared between tests, since every fake and service is
 * local, so they can run in any order. Identifiers are always 0 or the string "test", matching the
 * arguments the fakes are scripted with.
 */
using NUnit.Framework;
using Entities;
using WebAPI.Services;
using FakeItEasy;
using System.Collections.Generic;
using DataAccess.Repositories.Interfaces;

namespace BeldeRex.UnitTests
{
    [TestFixture]
    public class SubscriptionServiceTests
    {
        /// <summary>
        /// Empty because each test builds its own fake and service, so there is nothing to reset
        /// between runs.
        /// </summary>
        [SetUp]
        public void Setup()
        {
        }

        #region Update Service
        [Test]
        public void Update_ValidIDValidSubscription_ReturnTrue()
        {
            // Get is not scripted here, so FakeItEasy answers Get(0) with a dummy; for a fakeable
            // class like Subscription that is a non-null fake, which is what lets this case stand
            // for an existing record.
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            var subscription = A.Fake<Subscription>();
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.Update(0, subscription);
            Assert.IsTrue(result);
        }

        [Test]
        public void Update_ValidIDInvalidSubscription_ReturnFalse()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            // The cast gives the null a Subscription type; the lookup is left unscripted as in the
            // valid case, so the expected false isolates the null argument.
            var subscription = (Subscription)null;
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.Update(0, subscription);
            Assert.IsFalse(result);
        }

        [Test]
        public void Update_InvalidIDInvalidSubscription_ReturnFalse()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            var subscription = (Subscription)null;
            // default(int) is 0, the same id passed below, so this rule matches; a call with any
            // other id, say 1, would fall through to the non-null dummy instead.
            A.CallTo(() => fakeRepository.Get(default(int))).Returns((Subscription)null);
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.Update(0, subscription);
            Assert.IsFalse(result);
        }

        [Test]
        public void Update_InvalidIDValidSubscription_ReturnFalse()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            var subscription = A.Fake<Subscription>();
            // Here the argument is valid and only the lookup returns null, so the expected false
            // pins the missing-record branch.
            A.CallTo(() => fakeRepository.Get(default(int))).Returns((Subscription)null);
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.Update(0, subscription);
            Assert.IsFalse(result);
        }

        #endregion Update Service

        #region Get Service

        [Test]
        public void GetSubscription_ValidID_ReturnSubscription()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            var subscription = A.Fake<Subscription>();
            // The scripted fake is returned for id 0; the assertion only checks that something
            // non-null comes back, not that it is this same instance.
            A.CallTo(() => fakeRepository.Get(default(int)))
                .Returns(subscription);
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.GetSubscription(0);
            Assert.IsNotNull(result);
        }

        [Test]
        public void GetSubscription_InvalidID_ReturnNullSubscription()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            // Expects a null lookup result to be passed through to the caller rather than replaced
            // or turned into an exception.
            A.CallTo(() => fakeRepository.Get(default(int)))
                .Returns((Subscription)null);
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.GetSubscription(0);
            Assert.IsNull(result);
        }

        #endregion Get Service

        #region GetAllSubscription Service

        [Test]
        public void GetAllSubscription_SubscriptionsExist_ReturnsEnumerableOfSubscriptions()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            // A faked sequence is enough because the test checks only for null and never
            // enumerates it.
            var subscriptions = A.Fake<IEnumerable<Subscription>>();
            A.CallTo(() => fakeRepository.GetAll())
                .Returns(subscriptions);
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.GetAllSubscriptions();
            Assert.IsNotNull(result);
        }

        [Test]
        public void GetAllSubscription_SubscriptionsDoNotExist_ReturnsNull()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            // Expects a null from GetAll to reach the caller unchanged, not to be converted into
            // an empty sequence.
            A.CallTo(() => fakeRepository.GetAll())
                .Returns((IEnumerable<Subscription>)null);
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.GetAllSubscriptions();
            Assert.IsNull(result);
        }

        #endregion GetAllSubscription Service

        #region Add Service

        [Test]
        public void Add_ValidSubscription_ReturnTrue()
        {
            // No call is scripted, so the expected true rests on the argument being non-null and
            // on the fake's default replies.
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            var subscription = A.Fake<Subscription>();
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.Add(subscription);
            Assert.IsTrue(result);
        }

        [Test]
        public void Add_InvalidSubscription_ReturnFalse()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            Subscription subscription = (Subscription)null;
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.Add(subscription);
            // The repository is untouched by any scripting, so the false is tied only to the null
            // argument.
            Assert.IsFalse(result);
        }

        #endregion Add Service

        #region Delete Service

        [Test]
        public void Delete_ValidID_ReturnTrue()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            var subscription = A.Fake<Subscription>();
            // Holding the id in one variable keeps the scripted Get argument and the delete
            // argument identical; both are 0.
            int id = default(int);
            A.CallTo(() => fakeRepository.Get(id))
                .Returns(subscription);
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.DeleteSubscription(id);
            Assert.IsTrue(result);
        }

        [Test]
        public void Delete_InvalidID_ReturnFalse()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            int id = default(int);
            // A null lookup for the same id is expected to make the delete report false.
            A.CallTo(() => fakeRepository.Get(id))
                .Returns((Subscription)null);
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.DeleteSubscription(id);
            Assert.IsFalse(result);
        }

        #endregion Delete Service

        #region SubscriptionByExternal Service
        [Test]
        public void GetSubscriptionByExternal_ValidID_ReturnSubscription()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            var subscription = A.Fake<Subscription>();
            // The rule matches only the exact string "test"; the service is called with the same
            // literal, so the scripted fake is what the lookup yields.
            A.CallTo(()=>fakeRepository.GetByExternalId("test"))
                .Returns(subscription);
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.GetSubscriptionByExternalId("test");
            Assert.IsNotNull(result);
        }

        [Test]
        public void GetSubscriptionByExternal_InvalidID_ReturnNullSubscription()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            // Expects a missing external record to surface as null from the service, mirroring the
            // id-based lookup.
            A.CallTo(() => fakeRepository.GetByExternalId("test"))
                .Returns((Subscription)null);
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.GetSubscriptionByExternalId("test");
            Assert.IsNull(result);
        }
        #endregion
        #region UpdateByExternalId Service

        [Test]
        public void UpdateByExternalId_ValidIDValidSubscription_ReturnTrue()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            var subscription = A.Fake<Subscription>();
            // A second, distinct fake is passed as the new data, so the test does not require the
            // argument to be the same object the lookup returned.
            var mockedSubscription = A.Fake<Subscription>();
            A.CallTo(() => fakeRepository.GetByExternalId("test"))
                .Returns(subscription);
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.UpdateSubscriptionByExternalId("test",mockedSubscription);
            Assert.IsTrue(result);
        }

        [Test]
        public void UpdateByExternalId_InValidIDValidSubscription_ReturnFalse()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            // A valid replacement paired with a null lookup isolates the not-found branch of the
            // external-id update.
            var subscription = A.Fake<Subscription>();
            A.CallTo(() => fakeRepository.GetByExternalId("test"))
                .Returns((Subscription)null);
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            var result = subscriptionService.UpdateSubscriptionByExternalId("test", subscription);
            Assert.IsFalse(result);
        }

        [Test]
        public void UpdateByExternalId_InValidIDInvalidSubscription_ReturnFalse()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            A.CallTo(() => fakeRepository.GetByExternalId("test"))
                .Returns((Subscription)null);
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            // Both lookup and argument are null here, so the expected false holds whichever of the
            // two checks the service makes first.
            var result = subscriptionService.UpdateSubscriptionByExternalId("test", null);
            Assert.IsFalse(result);
        }

        [Test]
        public void UpdateByExternalId_ValidIDInValidSubscription_ReturnFalse()
        {
            var fakeRepository = A.Fake<ISubscriptionRepository>();
            var subscription = A.Fake<Subscription>();
            A.CallTo(() => fakeRepository.GetByExternalId("test"))
                .Returns(subscription);
            SubscriptionService subscriptionService = new SubscriptionService(fakeRepository);
            // The lookup succeeds, so the expected false is tied to the null update argument
            // alone.
            var result = subscriptionService.UpdateSubscriptionByExternalId("test", null);
            Assert.IsFalse(result);
        }
        #endregion

    }
}

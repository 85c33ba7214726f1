/*
 * Placeholder NUnit test in the Unit category that always passes via Assert.Pass.
 */
using NUnit.Framework;

namespace BeldeRex.UnitTests
{
    [Category("Unit")]
    public class SampleTest
    {
        [SetUp]
        public void Setup()
        {

        }

        [Test]
        public void Test1()
        {
            Assert.Pass();
        }
    }
}

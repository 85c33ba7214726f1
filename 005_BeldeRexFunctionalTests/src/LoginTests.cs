/*
 * Drives a headless Chrome against a locally hosted site to check that a login with unknown
 * credentials shows the expected error. NUnit runs Setup before each test, giving it a fresh
 * browser already on the home page, and TearDown after it, disposing that browser. The test opens
 * the login form, fills in both fields, submits, and compares the error span's text.
 */
using System;
using NUnit.Framework;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using System.IO;
using System.Reflection;
using FluentAssertions;

namespace BeldeRex.FunctionalTests
{
    [Category("Functional")]
    public class LoginTests
    {
        /// <summary>
        /// The site must already be running at this address before the tests start.
        /// </summary>
        private const string WebSiteUrl = @"https://localhost:44376/";

        private readonly string driverPath;
        private IWebDriver driver;

        public LoginTests()
        {
            // Chromedriver is looked up in a WebDrivers/Chrome folder beside the built test
            // assembly.
            this.driverPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "/WebDrivers/Chrome";
        }

        [SetUp]
        public void Setup()
        {
            // Accepting insecure certificates lets the browser load the local HTTPS site even when
            // its development certificate is untrusted.
            var options = new ChromeOptions { AcceptInsecureCertificates = true };
            options.AddArguments("--headless=new", "--no-sandbox", "--disable-gpu", "--disable-dev-shm-usage",
                "--no-first-run", "--disable-background-networking", "--disable-component-update", "--disable-sync");
            this.driver = new ChromeDriver(this.driverPath, options);
            // FindElement waits up to 10 s for an element, e.g. while the posted form's answer loads.
            this.driver.Manage().Timeouts().ImplicitWait = TimeSpan.FromSeconds(10);
            this.driver.Navigate().GoToUrl(WebSiteUrl);
            this.driver.Manage().Window.Maximize();
        }

        [TearDown]
        public void TearDown()
        {
            this.driver.Dispose();
        }

        [Test]
        public void LoginWithInvalidUser_ShouldDisplayErrorMessage()
        {
            // A script click does not need the link to be visible or uncovered, unlike WebDriver's
            // Click.
            string script = @"document.getElementById('navbar-login').click();";
            IJavaScriptExecutor executor = (IJavaScriptExecutor)this.driver;
            executor.ExecuteScript(script);

            IWebElement usernameInput = this.driver.FindElement(By.Id("username"));
            usernameInput.SendKeys("InvalidUsername");

            IWebElement userPasswordIinput = this.driver.FindElement(By.Id("userpassword"));
            userPasswordIinput.SendKeys("InvalidPassword");

            // By.ClassName returns the first match, so the submit button must be the first element
            // in the page with class btn-block.
            IWebElement loginButton = this.driver.FindElement(By.ClassName("btn-block"));
            loginButton.Click(); 

            IWebElement errorMessage = this.driver.FindElement(By.ClassName("error-message"))
                .FindElement(By.TagName("Span"));
            var wait = new WebDriverWait(this.driver, TimeSpan.FromSeconds(10));
            // The wait polls Displayed on an element already found, so it only covers the span
            // becoming visible; FindElement above waits for the span to be in the page.
            wait.Until(d => errorMessage.Displayed);
            // The assertion compares the whole text exactly, so any wording change on the page
            // fails the test.
            errorMessage.Text.Should().Be("The entered credentials are invalid. Please try again or reset your password.");
        }
    }
}

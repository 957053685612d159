/*
 * Drives a running web site over HTTP and checks the pages, the login and password flows, the
 * stylesheet bundle and several routes. The static constructor waits for the site to answer before
 * any test runs. Every test instance gets its own cookie-keeping client that does not follow
 * redirects, so tests can assert on Location headers. Post fetches a page and hands it to
 * PostBack, which copies the page's hidden fields, adds the given fields and posts; Register and
 * LogIn are built on Post. Tests that need an anonymous session after signing in swap in a fresh
 * client.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace SylaFen.Tests
{
    // Talks HTTP to the site that ./test starts, carrying each page's hidden fields and cookies
    // into its post back as a browser does.
    public class SiteTests
    {
        /// <summary>
        /// Every user made by Register gets this password; NewPassword is only used by the
        /// password-change test.
        /// </summary>
        const string Password = "secret#1";
        const string NewPassword = "secret#2";

        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts with empty cookies;
        /// replacing this field drops any sign-in cookie.
        /// </summary>
        HttpClient client = NewClient();

        /// <summary>
        /// Runs once before the first test. It waits at most 150 tries of 2 seconds, about 5
        /// minutes; if the site never answers, the loop just ends and the tests fail on their own
        /// requests.
        /// </summary>
        static SiteTests()
        {
            // The first request builds the markup; the site may still be starting.
            for (var tries = 0; tries < 150; tries++)
            {
                try
                {
                    // Blocking on Result wraps a refused connection in AggregateException; an
                    // error status also leads to another try.
                    if (NewClient().GetAsync("").Result.IsSuccessStatusCode)
                        return;
                }
                catch (AggregateException)
                {
                    // Not listening yet.
                }
                Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// With redirects off, a 302 comes back as the response itself, and its Location header can
        /// be read.
        /// </summary>
        static HttpClient NewClient()
        {
            var handler = new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() };
            return new HttpClient(handler) { BaseAddress = new Uri("http://127.0.0.1:8080/") };
        }

        // Posts the page back with the given name/value pairs, named inside the master's content.
        async Task<HttpResponseMessage> Post(string url, params string[] fields)
        {
            // The GET and the POST go through the same client, so the hidden fields and the
            // cookies belong to the same session.
            return await PostBack(url, await client.GetStringAsync(url), fields);
        }

        // Posts back the page that an earlier request answered with.
        Task<HttpResponseMessage> PostBack(string url, string page, params string[] fields)
        {
            // Only hidden inputs whose attributes appear in exactly the order type, name, id,
            // value are matched; ToDictionary throws if two of them share a name.
            var form = Regex.Matches(page, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            // Fields come in name/value pairs, so an odd count throws at fields[i + 1]. For
            // example, "btnThrow" is posted as "ctl00$MainContent$btnThrow", and a scraped field
            // with the same name is overwritten.
            for (var i = 0; i < fields.Length; i += 2)
                form["ctl00$MainContent$" + fields[i]] = fields[i + 1];
            return client.PostAsync(url, new FormUrlEncodedContent(form));
        }

        /// <summary>
        /// Fills in the wizard's first step and presses Create User; the email is built from the
        /// user name.
        /// </summary>
        Task<HttpResponseMessage> Register(string user, string returnUrl)
        {
            const string step = "RegisterUser$ctl02$";
            return Post("Account/Register.aspx?ReturnUrl=" + Uri.EscapeDataString(returnUrl),
                step + "UserName", user, step + "Password", Password, step + "ConfirmPassword", Password,
                step + "Email", user + "@example.org", "RegisterUser$CustomNavigationTemplateContainerID0$StepNextButtonButton", "Create User");
        }

        Task<HttpResponseMessage> LogIn(string user, string password, string returnUrl)
        {
            return Post("Account/Login.aspx?ReturnUrl=" + Uri.EscapeDataString(returnUrl),
                "LoginUser$UserName", user, "LoginUser$Password", password, "LoginUser$LoginButton", "Log In");
        }

        /// <summary>
        /// Gives "user" plus 12 hex digits of a new Guid, so repeated runs never reuse a name that
        /// is already registered.
        /// </summary>
        static string NewUser()
        {
            return "user" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        [Theory]
        [InlineData("")]
        [InlineData("About.aspx")]
        public async Task MasterShowsLoginMenuStylesheetAndExpires(string url)
        {
            var response = await client.GetAsync(url);
            var page = await response.Content.ReadAsStringAsync();

            Assert.Contains(">Log In</a>", page);
            foreach (var link in new[] { "About.aspx", "Account/ChangePassword.aspx", "routing/", "tagmapping2", "health", "optimize", "video" })
                Assert.Contains("href=\"" + link, page);
            // The bundle link carries a "v_" query followed by digits, which the next test treats
            // as a fingerprint.
            Assert.Matches("href=\"/Styles/css\\?v_\\d+\"", page);
            var today = DateTime.Now;
            // Expires must be the first day of the next month at local midnight; for example, a
            // run on 15 March expects 1 April.
            Assert.Equal(new DateTime(today.Year, today.Month, 1).AddMonths(1), response.Content.Headers.Expires.Value.LocalDateTime);
        }

        [Fact]
        public async Task StylesheetBundleServesStylesAndItsFingerprintFollowsChanges()
        {
            var fingerprint = new Regex("/Styles/css\\?v_\\d+");
            var before = fingerprint.Match(await client.GetStringAsync("")).Value;
            Assert.Contains(".super", await client.GetStringAsync(before));

            // Walks four folders up from the test output folder to the site's source stylesheet.
            var stylesheet = Path.Combine(AppContext.BaseDirectory, "../../../../src/Styles/Site.css");
            var original = File.ReadAllText(stylesheet);
            try
            {
                File.AppendAllText(stylesheet, "/* changed */\n");
                var after = before;
                // Polls at most 20 times, 500 ms apart (about 10 seconds), until the home page
                // links a different fingerprint.
                for (var tries = 0; tries < 20 && after == before; tries++)
                {
                    Thread.Sleep(500);
                    after = fingerprint.Match(await client.GetStringAsync("")).Value;
                }
                Assert.NotEqual(before, after);
                Assert.Contains("/* changed */", await client.GetStringAsync(after));
            }
            finally
            {
                // Puts the stylesheet back even when an assertion fails, so later runs start from
                // the same file.
                File.WriteAllText(stylesheet, original);
            }
        }

        [Fact]
        public async Task RegisterSignsInAndGoesToLocalReturnUrl()
        {
            var user = NewUser();
            var response = await Register(user, "/About.aspx");

            Assert.Equal("/About.aspx", response.Headers.Location.OriginalString);
            // The signed-in name shows only because Register's response set the sign-in cookie on
            // this client.
            Assert.Contains("<span>" + user + "</span>", await client.GetStringAsync(""));
        }

        /// <summary>
        /// These forms look local or start with a slash, yet they point at another host, so the
        /// site must send them to the root.
        /// </summary>
        [Theory]
        [InlineData("//host")]
        [InlineData("/\\host")]
        [InlineData("http://host/")]
        public async Task RegisterSendsNonLocalReturnUrlToRoot(string returnUrl)
        {
            var response = await Register(NewUser(), returnUrl);

            Assert.Equal("/", response.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task LogInKeepsReturnUrlForRegisterRefusesWrongPasswordAndGoesOn()
        {
            var user = NewUser();
            await Register(user, "");
            // Registering signs the user in, so a new client is needed to start anonymous.
            client = NewClient();

            Assert.Contains("href=\"Register.aspx?ReturnUrl=%2fAbout.aspx\"", await client.GetStringAsync("Account/Login.aspx?ReturnUrl=%2fAbout.aspx"));
            var wrong = await LogIn(user, "wrong#1", "/About.aspx");
            Assert.Contains("Your login attempt was not successful", await wrong.Content.ReadAsStringAsync());
            var right = await LogIn(user, Password, "/About.aspx");
            Assert.Equal("/About.aspx", right.Headers.Location.OriginalString);
        }

        [Fact]
        public async Task ChangePasswordIsForSignedInUsersAndTheNewPasswordLogsIn()
        {
            var anonymous = await client.GetAsync("Account/ChangePassword.aspx");
            Assert.Contains("/Account/Login.aspx?ReturnUrl=", anonymous.Headers.Location.OriginalString);

            var user = NewUser();
            await Register(user, "");
            const string container = "ChangeUserPassword$ChangePasswordContainerID$";
            var changed = await Post("Account/ChangePassword.aspx", container + "CurrentPassword", Password,
                container + "NewPassword", NewPassword, container + "ConfirmNewPassword", NewPassword,
                container + "ChangePasswordPushButton", "Change Password");
            var page = await changed.Content.ReadAsStringAsync();
            Assert.Contains("Your password has been changed", page);
            // The success view's Continue button lives in the page the change returned, so that
            // page is posted back instead of fetching a new one.
            var success = await PostBack("Account/ChangePassword.aspx", page, "ChangeUserPassword$SuccessContainerID$ContinuePushButton", "Continue");
            Assert.Equal("/Account/ChangePasswordSuccess.aspx", success.Headers.Location.OriginalString);

            client = NewClient();
            // A new client logs in anonymously; the old password must now fail and the new one
            // must redirect.
            Assert.Contains("Your login attempt was not successful", await (await LogIn(user, Password, "/")).Content.ReadAsStringAsync());
            Assert.Equal("/", (await LogIn(user, NewPassword, "/")).Headers.Location.OriginalString);
        }

        [Fact]
        public async Task RoutingShowsBothValuesAndNeedsBothSegments()
        {
            Assert.Contains("Year: 2012, country: Sweden", await client.GetStringAsync("routing/2012/Sweden"));
            // A route that gets only the year segment does not match and gives 404.
            Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("routing/2012")).StatusCode);
        }

        [Fact]
        public async Task TagMappingRendersTextBoxAsSuperTextBox()
        {
            Assert.Matches("<input type=\"text\"[^>]* class=\"super\"", await client.GetStringAsync("tagmapping2"));
        }

        [Fact]
        public async Task HealthMonitoringButtonThrows()
        {
            // Pressing the page's throw button must end in a 500 whose body names
            // NotImplementedException.
            var response = await Post("health", "btnThrow", "Throw");

            Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
            Assert.Contains("NotImplementedException", await response.Content.ReadAsStringAsync());
        }

        [Theory]
        [InlineData("optimize", "Image optimization")]
        [InlineData("video", "Video")]
        public async Task RouteOpensPage(string url, string title)
        {
            Assert.Contains("<h2>" + title + "</h2>", await client.GetStringAsync(url));
        }
    }
}

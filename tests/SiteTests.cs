/*
 * Starts the site once as a real process and drives it over HTTP the way a browser would, without
 * a browser engine. The Site fixture runs start.sh on port 8095 and waits until About.aspx
 * answers, and xUnit shares that one running site across all tests in SiteTests. Each Browser()
 * client is a separate session with its own cookies and no automatic redirects, so tests read
 * Location headers directly. Submit fetches a form, and Post sends it back with its hidden fields
 * and chosen control values; registration, login and password changes are exercised this way.
 */
namespace WebApplication2.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Text.Json.Nodes;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Xunit;

    /// <summary>
    /// Starts the site the way the README's start command does, on its own port, for the whole class.
    /// </summary>
    public class Site : IDisposable
    {
        public const string Address = "http://127.0.0.1:8095/";
        private readonly Process process;

        public Site()
        {
            string root = AppContext.BaseDirectory;
            // Walks up from the test output folder to the first ancestor folder that holds
            // start.sh.
            while (!File.Exists(Path.Combine(root, "start.sh"))) {
                root = Path.GetDirectoryName(root);
            }
            ProcessStartInfo start = new ProcessStartInfo("bash", Path.Combine(root, "start.sh"));
            start.Environment["PORT"] = "8095";
            process = Process.Start(start);
            // Polls About.aspx every half second for up to three minutes. While the site is still
            // starting, a refused connection surfaces through .Result as an AggregateException,
            // which only means try again.
            for (DateTime deadline = DateTime.Now.AddMinutes(3); DateTime.Now < deadline; Thread.Sleep(500)) {
                try {
                    if (SiteTests.Browser().GetAsync("About.aspx").Result.IsSuccessStatusCode) {
                        return;
                    }
                } catch (AggregateException) {
                }
            }
            // Kill(true) ends the whole process tree, here and in Dispose, so whatever start.sh
            // launched stops too, not only bash.
            process.Kill(true);
            throw new TimeoutException("The site did not start.");
        }

        public void Dispose()
        {
            process.Kill(true);
        }
    }

    public class SiteTests : IClassFixture<Site>
    {
        public static HttpClient Browser()
        {
            // Redirects are not followed, so tests can assert on Location headers. The separate
            // cookie container keeps each client's sign-in and session cookies apart from every
            // other client's.
            HttpClientHandler handler = new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() };
            return new HttpClient(handler) { BaseAddress = new Uri(Site.Address) };
        }

        private static HttpResponseMessage Submit(HttpClient browser, string url, params string[] fields)
        {
            // Fetching the form first in the same client gives the post the view state and other
            // hidden fields of this session's page.
            return Post(browser, url, browser.GetStringAsync(url).Result, fields);
        }

        /// <summary>
        /// Posts a page's form back with its hidden fields and the given pairs of a control's ID and
        /// value, as a browser does when that form is filled in and submitted.
        /// </summary>
        private static HttpResponseMessage Post(HttpClient browser, string url, string page, params string[] fields)
        {
            // Matches only hidden inputs whose attributes come in the order type, name, id, value;
            // values are HTML-decoded because the page writes them encoded.
            Dictionary<string, string> form = Regex.Matches(page, "type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            List<string> names = Regex.Matches(page, "name=\"([^\"]*)\"").Select(m => m.Groups[1].Value).ToList();
            for (int i = 0; i < fields.Length; i += 2) {
                // Fields come in ID/value pairs, and each ID must match the end of exactly one
                // posted name after a $: Password matches a name ending in $Password but not one
                // ending in $ConfirmPassword. Single throws on zero or several matches. Posting a
                // button's name and value is what tells Web Forms which button was clicked.
                form[names.Single(n => n.EndsWith("$" + fields[i]))] = fields[i + 1];
            }
            return browser.PostAsync(url, new FormUrlEncodedContent(form)).Result;
        }

        private static HttpResponseMessage Register(HttpClient browser, string user, string returnUrl = "")
        {
            // Every account gets the password first-pw, which the login and password tests rely
            // on. The returned response is the post's own, since redirects are not followed.
            return Submit(browser, "Account/Register.aspx?ReturnUrl=" + Uri.EscapeDataString(returnUrl),
                "UserName", user, "Password", "first-pw", "ConfirmPassword", "first-pw", "Email", user + "@example.org", "StepNextButtonButton", "Create User");
        }

        private static bool LogIn(string user, string password)
        {
            HttpClient browser = Browser();
            Submit(browser, "Account/Login.aspx", "UserName", user, "Password", password, "LoginButton", "Log In");
            // Uses a fresh client so no earlier session counts. A 200 from ChangePassword.aspx
            // means signed in, because anonymous requests there are redirected to the login page.
            return browser.GetAsync("Account/ChangePassword.aspx").Result.StatusCode == HttpStatusCode.OK;
        }

        private static string NewUser()
        {
            // A random 8-hex-digit suffix, as in user3f9a0c1d, keeps names unique across tests
            // that share the one running site.
            return "user" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static JsonNode Model(string page, string id)
        {
            // Takes the text of the element with the given client ID up to the next <. This works
            // because the control writes its JSON HTML-encoded, so no raw < appears inside it; the
            // text is then decoded back to JSON.
            return JsonNode.Parse(WebUtility.HtmlDecode(Regex.Match(page, "id=\"" + id + "\">([^<]*)<").Groups[1].Value));
        }

        [Fact]
        public void AboutIsServedThroughTheMasterPage()
        {
            string page = Browser().GetStringAsync("About.aspx").Result;
            Assert.Contains("<a href=\"Account/Login.aspx\">Log In</a>", page);
            Assert.Contains("<h2>About</h2>", page);
        }

        [Fact]
        public void HomeRendersTheDiagramAndItsSymbolPalette()
        {
            string page = Browser().GetStringAsync("").Result;
            JsonNode diagram = Model(page, "ctl00_MainContent_Diagram1");
            Assert.Equal("dana ellipse omar rectangle", string.Join(" ", diagram["nodes"].AsArray().Select(n => n["name"] + " " + n["shape"]["type"])));
            JsonNode connector = diagram["connectors"][0];
            // Enums arrive as camelCase strings such as orthogonal, and lineWidth is read as a
            // double, which joins as 2 for a width of 2.0.
            Assert.Equal("dana omar orthogonal 2", string.Join(" ", connector["sourceNode"], connector["targetNode"], connector["line"]["type"], (double)connector["lineWidth"]));
            // The five event properties hold client function names, and the loop checks that the
            // page defines each one.
            Assert.Equal("Dragging Textchanging sizechange connectionchange nodeCollectionChange",
                string.Join(" ", new[] { "drag", "textChange", "sizeChange", "connectionChange", "nodeCollectionChange" }.Select(k => diagram[k])));
            foreach (string function in new[] { "Dragging", "Textchanging", "sizechange", "connectionchange", "nodeCollectionChange" }) {
                Assert.Contains("function " + function + "(", page);
            }

            JsonNode palette = Model(page, "ctl00_MainContent_symbolpalette");
            Assert.Equal("Basic Shapes", (string)palette["selectedPaletteName"]);
            Assert.Equal("ctl00_MainContent_Diagram1", (string)palette["diagramId"]);
            // Bools join as True and False, so each line reads: palette name, expanded flag, then
            // item names in order.
            Assert.Equal(new[] {
                "Basic Shapes True Triangle Ellipse Rectangle Plus Star Pentagon",
                "Connectors False orthogonalLine1 orthogonalLine2 orthogonalLine3 orthogonalLine4 straightLine1 straightLine2 straightLine3 straightLine4 bezierLine1 bezierLine2 bezierLine3 bezierLine4"
            }, palette["palettes"].AsArray().Select(p => p["name"] + " " + (bool)p["expanded"] + " " + string.Join(" ", p["items"].AsArray().Select(i => i["name"]))));
        }

        [Fact]
        public void RegisterSignsTheNewUserInAndFollowsALocalReturnUrl()
        {
            HttpClient browser = Browser();
            // The site-relative ReturnUrl must come back unchanged as the redirect target. The
            // later 200 from ChangePassword.aspx in the same client shows that registration also
            // signed the user in.
            HttpResponseMessage response = Register(browser, NewUser(), "/About.aspx");
            Assert.Equal("/About.aspx", response.Headers.Location.OriginalString);
            Assert.Equal(HttpStatusCode.OK, browser.GetAsync("Account/ChangePassword.aspx").Result.StatusCode);
        }

        [Theory]
        [InlineData("//host")]
        [InlineData("/\\host")]
        [InlineData("http://host/")]
        public void RegisterSendsAForeignReturnUrlToTheSiteRoot(string returnUrl)
        {
            Assert.Equal("/", Register(Browser(), NewUser(), returnUrl).Headers.Location.OriginalString);
        }

        [Fact]
        public void RegisterRefusesATakenUserName()
        {
            string user = NewUser();
            Register(Browser(), user);
            HttpResponseMessage response = Register(Browser(), user);
            // A 200 rather than a redirect means the form was shown again with its error instead
            // of creating the account.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("Please enter a different user name.", response.Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void LoginLinksToRegisterWithTheEncodedReturnUrl()
        {
            string page = Browser().GetStringAsync("Account/Login.aspx?ReturnUrl=%2FAbout.aspx%3Fa%3D1%26b%3D2").Result;
            // The & inside ReturnUrl must stay escaped as %26, or b=2 would become a separate
            // query parameter; the expected link uses lowercase hex escapes.
            Assert.Contains("href=\"Register.aspx?ReturnUrl=%2fAbout.aspx%3fa%3d1%26b%3d2\"", page);
        }

        [Fact]
        public void LoginAcceptsOnlyTheRightPassword()
        {
            string user = NewUser();
            Register(Browser(), user);
            Assert.False(LogIn(user, "wrong-pw"));
            Assert.True(LogIn(user, "first-pw"));
        }

        [Fact]
        public void ChangePasswordIsRefusedToAnonymousUsers()
        {
            HttpResponseMessage response = Browser().GetAsync("Account/ChangePassword.aspx").Result;
            // Anonymous access gets a redirect to the login page carrying a ReturnUrl.
            Assert.StartsWith("/Account/Login.aspx?ReturnUrl=", response.Headers.Location.OriginalString);
        }

        [Fact]
        public void ChangePasswordNeedsTheCurrentPasswordAndLeadsToTheSuccessPage()
        {
            HttpClient browser = Browser();
            string user = NewUser();
            Register(browser, user);
            HttpResponseMessage refused = Submit(browser, "Account/ChangePassword.aspx",
                "CurrentPassword", "wrong-pw", "NewPassword", "second-pw", "ConfirmNewPassword", "second-pw", "ChangePasswordPushButton", "Change Password");
            // With a wrong current password, the page returns with the change button instead of
            // the success step, and the old password still works from a separate client.
            Assert.Contains("ChangePasswordPushButton", refused.Content.ReadAsStringAsync().Result);
            Assert.True(LogIn(user, "first-pw"));

            HttpResponseMessage changed = Submit(browser, "Account/ChangePassword.aspx",
                "CurrentPassword", "first-pw", "NewPassword", "second-pw", "ConfirmNewPassword", "second-pw", "ChangePasswordPushButton", "Change Password");
            Assert.False(LogIn(user, "first-pw"));
            Assert.True(LogIn(user, "second-pw"));
            // The Continue button exists only on the page returned by the successful change, so
            // that page is posted back directly instead of fetching the form again through Submit.
            string location = Post(browser, "Account/ChangePassword.aspx", changed.Content.ReadAsStringAsync().Result, "ContinuePushButton", "Continue").Headers.Location.OriginalString;
            Assert.Equal("/Account/ChangePasswordSuccess.aspx", location);
            Assert.Contains("Your password has been changed successfully.", browser.GetStringAsync(location).Result);
        }
    }
}

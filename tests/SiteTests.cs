using System.Text.RegularExpressions;
using Xunit;

// Drives the running site (./start) over HTTP as a browser would: each HttpClient keeps its own cookies.
public class SiteTests
{
    static HttpClient Browser() =>
        new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/"), Timeout = TimeSpan.FromMinutes(5) };

    static Task<HttpResponseMessage> Post(HttpClient browser, string url, params (string, string)[] fields) =>
        browser.PostAsync(url, new FormUrlEncodedContent(fields.Select(f => KeyValuePair.Create(f.Item1, f.Item2))));

    static async Task<string> SignUp(HttpClient browser, string who)
    {
        var name = who + Guid.NewGuid().ToString("N")[..8];
        var response = await Post(browser, $"Home/Add_{who}_new", ("FirstName", name), ("LastName", "Test"), ("Password", "secret"));
        Assert.Equal("/", response.RequestMessage!.RequestUri!.AbsolutePath);
        return name;
    }

    static Task<HttpResponseMessage> LogIn(HttpClient browser, string name) =>
        Post(browser, "Home/Login", ("fname", name), ("lname", "Test"), ("password", "secret"));

    // Opens the page and every link on it that names no id and does not log out; all must answer.
    static async Task<string> OpenWithLinks(HttpClient browser, string page)
    {
        var html = await browser.GetStringAsync(page);
        foreach (Match link in Regex.Matches(html, "href=\"(/[A-Za-z_/]*)\""))
            if (!link.Groups[1].Value.Contains("Logout"))
                Assert.True((await browser.GetAsync(link.Groups[1].Value)).IsSuccessStatusCode, link.Groups[1].Value);
        return html;
    }

    [Fact]
    public async Task HomePageIsServedWithItsStylesheet()
    {
        var page = await Browser().GetStringAsync("/");
        Assert.Contains("Welcome to the Medilab clinic.", page);
        Assert.Contains("<link href=\"/Content/site.css\" rel=\"stylesheet\" />", page);
    }

    [Fact]
    public async Task PublicPagesAndSignUpFormsAnswer()
    {
        var browser = Browser();
        await OpenWithLinks(browser, "/");
        Assert.Contains("/Home/Add_patient_new", await OpenWithLinks(browser, "Home/Signup"));
    }

    [Theory]
    [InlineData("doctor", "/Doctor/D_Home", "Doctor/Logout")]
    [InlineData("patient", "/Patient/P_home", "Patient/Logout")]
    public async Task SignedUpUserLogsInAndOutAndIsThenSentToTheLoginForm(string who, string home, string logout)
    {
        var browser = Browser();
        var landing = await LogIn(browser, await SignUp(browser, who));
        Assert.Equal(home, landing.RequestMessage!.RequestUri!.AbsolutePath);
        var loggedOut = await browser.GetAsync(logout);
        Assert.Equal("/Home/Login", loggedOut.RequestMessage!.RequestUri!.AbsolutePath);
        var guarded = await browser.GetAsync(home);
        Assert.Equal("/Home/login", guarded.RequestMessage!.RequestUri!.AbsolutePath);
        Assert.Contains("name=\"fname\"", await guarded.Content.ReadAsStringAsync());
    }

    [Fact]
    public async Task LoginRejectsAnUnknownUserAndAMissingField()
    {
        var browser = Browser();
        var unknown = await (await LogIn(browser, "nobody")).Content.ReadAsStringAsync();
        Assert.Contains("Invalid User", unknown);
        Assert.Contains("value=\"nobody\"", unknown);
        var missing = await (await Post(browser, "Home/Login", ("fname", "nobody"))).Content.ReadAsStringAsync();
        Assert.Contains("Please fill all the fields.", missing);
    }

    [Fact]
    public async Task PatientRequestsAnAppointmentAndTheDoctorSeesItAndMarksItDone()
    {
        var (patient, doctor) = (Browser(), Browser());
        var doctorName = await SignUp(doctor, "doctor");
        var patientName = await SignUp(patient, "patient");
        await LogIn(patient, patientName);
        var home = await OpenWithLinks(patient, "Patient/P_home");
        var request = Regex.Match(home, doctorName + " Test <a href=\"(/Patient/Request1/\\d+)\"").Groups[1].Value;
        Assert.Contains("name=\"symptoms\"", await patient.GetStringAsync(request.Replace("Request1", "Appointment_request_new")));
        Assert.Contains("name=\"symptoms\"", await patient.GetStringAsync(request));
        var issue = "Fever of " + patientName;
        var answer = await Post(patient, "Patient/Service", ("symptoms", "2 days"), ("issues", issue), ("status", "Pending"));
        Assert.Contains(doctorName + " Test <a", await answer.Content.ReadAsStringAsync());

        await LogIn(doctor, doctorName);
        Assert.Contains($"<td>{issue}</td><td>2 days</td><td>Pending</td>", await OpenWithLinks(doctor, "Doctor/D_Home"));
        var other = Browser();
        await LogIn(other, await SignUp(other, "doctor"));
        Assert.DoesNotContain(issue, await other.GetStringAsync("Doctor/D_Home"));
        Assert.DoesNotContain(issue, await other.GetStringAsync("Doctor/View_requests"));
        var requests = await doctor.GetStringAsync("Doctor/View_requests");
        var done = Regex.Match(requests, issue + ".*\\s*<td><a href=\"(/Doctor/Done/\\d+)\">Done").Groups[1].Value;
        var list = await doctor.GetAsync(done);
        Assert.Equal("/Doctor/View_requests", list.RequestMessage!.RequestUri!.AbsolutePath);
        Assert.True(list.IsSuccessStatusCode);
        Assert.DoesNotContain(issue, await list.Content.ReadAsStringAsync());
        Assert.Equal("/Patient/P_home", (await LogIn(Browser(), patientName)).RequestMessage!.RequestUri!.AbsolutePath);
    }
}

using Xunit;

// Drives the running site (./start) over HTTP as a browser would: each HttpClient keeps its own cookies.
public class SiteTests
{
    static HttpClient Browser() =>
        new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8080/"), Timeout = TimeSpan.FromMinutes(5) };

    [Fact]
    public async Task HomePageIsServedWithItsStylesheet()
    {
        var page = await Browser().GetStringAsync("/");
        Assert.Contains("Welcome to the Medilab clinic.", page);
        Assert.Contains("<link href=\"/Content/site.css\" rel=\"stylesheet\" />", page);
    }
}

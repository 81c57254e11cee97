/*
 * Checks that MyClass.GetAllQuotes and GetAppSettings turn JSON replies into typed collections,
 * and that both return empty collections on a non-OK status. xUnit builds a new instance for each
 * test, so InitializeAsync starts a fresh server each time. Every test sets the status and body
 * fields before calling the library, then checks the request path the server recorded.
 */
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Quote2.Common;
using Xunit;

// The library makes its own HttpClient, so each test answers it from a local server with the
// status and body it sets. GetAppSettings names a fixed host, reached through HttpClient.DefaultProxy.
public class MyClassTests : IAsyncLifetime
{
    readonly WebApplication server = WebApplication.Create();
    /// <summary>
    /// Saved here because DefaultProxy is process-wide; DisposeAsync restores it, so later tests
    /// don't route through a stopped server.
    /// </summary>
    readonly IWebProxy proxy = HttpClient.DefaultProxy;
    int status = 200;
    string body = "", path = "";

    public Task InitializeAsync()
    {
        // Port 0 lets the OS pick a free port, so Url only holds the real address once StartAsync
        // has run.
        server.Urls.Add("http://127.0.0.1:0");
        server.Run(context =>
        {
            path = context.Request.Path;
            context.Response.StatusCode = status;
            return context.Response.WriteAsync(body);
        });
        return server.StartAsync();
    }

    public async Task DisposeAsync()
    {
        HttpClient.DefaultProxy = proxy;
        await server.DisposeAsync();
    }

    string Url => server.Urls.First();

    [Fact]
    public async Task GetAllQuotesReadsEachQuote()
    {
        body = """[{"ID":1,"Author":"A","Quote":"First"},{"ID":2,"Author":"B","Quote":"Second"}]""";

        var quotes = (await MyClass.GetAllQuotes(Url + "/api/quotes")).collection;

        Assert.Equal("/api/quotes", path);
        Assert.Equal(new[] { 1, 2 }, quotes.Select(q => q.ID));
        Assert.Equal(new[] { "A", "B" }, quotes.Select(q => q.Author));
        Assert.Equal(new[] { "First", "Second" }, quotes.Select(q => q.Quote1));
    }

    [Fact]
    public async Task GetAppSettingsReadsOneEntry()
    {
        HttpClient.DefaultProxy = new WebProxy(Url);
        // "Other" is not an AppSettings property and must be ignored; MenuName is absent and must
        // stay null.
        body = """{"AppName":"Seven","Title":"T7","URLIP":"x","Other":5}""";

        var settings = Assert.Single((await MyClass.GetAppSettings("7")).appSettings);

        Assert.Equal("/api/appsettings/7", path);
        Assert.Equal(("Seven", "T7", "x"), (settings.AppName, settings.Title, settings.URLIP));
        Assert.Null(settings.MenuName);
    }

    [Fact]
    public async Task NonOkStatusGivesEmptyCollections()
    {
        HttpClient.DefaultProxy = new WebProxy(Url);
        // A 404 with a well-formed body still yields empty collections, so the status is checked
        // before the body is parsed.
        status = 404;
        body = """[{"ID":1,"Author":"A","Quote":"First"}]""";

        Assert.Empty((await MyClass.GetAllQuotes(Url + "/api/quotes")).collection);
        Assert.Empty((await MyClass.GetAppSettings("7")).appSettings);
    }
}

// Stand-in for the quotes API server behind api.quotes.example, which can't be had here. It serves
// only what Quote2.Common calls, from the JSON data file named by its first argument:
// GET /api/quotes, the array of all quotes, and GET /api/appsettings/{appID}, that app's settings
// object or 404. The other arguments go to ASP.NET Core, such as --urls.
using System.Text.Json.Nodes;

var data = JsonNode.Parse(File.ReadAllText(args[0]))!;
var app = WebApplication.Create(args[1..]);

app.MapGet("/api/quotes", () => Results.Text(data["Quotes"]!.ToJsonString(), "application/json"));
app.MapGet("/api/appsettings/{appID}", (string appID) =>
    data["AppSettings"]![appID] is JsonNode settings
        ? Results.Text(settings.ToJsonString(), "application/json")
        : Results.NotFound());

app.Run();

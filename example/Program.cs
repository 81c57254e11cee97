// Usage: Example QUOTES_URL APP_ID. Prints every quote at QUOTES_URL, then the settings of APP_ID.
using Quote2.Common;
using System;

var quotes = await MyClass.GetAllQuotes(args[0]);
foreach (var q in quotes.collection)
    Console.WriteLine($"{q.ID} {q.Author}: {q.Quote1}");

var settings = await MyClass.GetAppSettings(args[1]);
foreach (var s in settings.appSettings)
    foreach (var field in typeof(AppSettings).GetProperties())
        Console.WriteLine($"{field.Name}: {field.GetValue(s)}");

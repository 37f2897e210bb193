using SoapCore;
// The stand-in host: small working replacements for the hosts this program needs and that
// cannot be had here (README, "Stand-ins"). HTTP on 127.0.0.1:8081, TDS on 127.0.0.1:1433.
string stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
builder.WebHost.UseUrls("http://127.0.0.1:8081");
builder.Logging.SetMinimumLevel(LogLevel.Warning);
builder.Services.AddSoapCore();
builder.Services.AddSingleton<FaxServer>();
builder.Services.AddSingleton<IWfApi>(s => s.GetRequiredService<FaxServer>());
builder.Services.AddSingleton<IWfDispatcher>(s => s.GetRequiredService<FaxServer>());
WebApplication app = builder.Build();
Exchange.Map(app, Path.Combine(stubs, "exchange-contacts.json"));
FaxServer.Map(app);
Tds.Start(1433);
app.Run();

// Stand-in for the game's wallet server: the HTTP endpoints the game calls (over HTTPS through HTTPS_PROXY) and the note and picture.
using System.Globalization;

namespace WalletApi;

public static class WalletServer
{
    const string Api = "/Wallet_API/applications/";

    /// <summary>Builds the server (not started). Args as for the program, e.g. ["--urls", "http://127.0.0.1:5080"];
    /// settings can be overridden the same way, e.g. "--Wallet:StartCoins=50" or "--CertFile=/tmp/wallet-api.pem".</summary>
    public static WebApplication Build(string[] args)
    {
        var folder = Path.GetDirectoryName(typeof(WalletServer).Assembly.Location) ?? AppContext.BaseDirectory;
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = folder });
        if (string.IsNullOrEmpty(builder.Configuration["urls"])) builder.WebHost.UseUrls("http://127.0.0.1:5080");
        var certificate = Tls.Certificate(builder.Configuration["CertFile"] ?? "wallet-api.pem");
        builder.WebHost.ConfigureKestrel(k => k.ConfigureEndpointDefaults(listen => listen.Use(next => Tls.Tunnel(next, certificate))));
        builder.Logging.AddSimpleConsole(o => { o.SingleLine = true; o.TimestampFormat = "HH:mm:ss "; });
        var settings = builder.Configuration.GetSection("Wallet").Get<WalletSettings>() ?? new WalletSettings();
        builder.Services.AddSingleton(settings);
        builder.Services.AddSingleton<Wallet>();

        var app = builder.Build();
        var wallet = app.Services.GetRequiredService<Wallet>();
        var log = app.Services.GetRequiredService<ILoggerFactory>().CreateLogger("WalletApi");

        app.MapPost(Api + "signup", Form(log, wallet, true, f =>
        {
            var email = Text(f, "user_email").Trim();
            if (email == "") return (null, "Email is required to sign up.");
            var p = wallet.SignUp(email, Text(f, "user_name"), Text(f, "user_profile"), Text(f, "account_type"), out var created);
            return (p, created ? $"Welcome, {p.Name}! Your wallet is ready." : $"Welcome back, {p.Name}!");
        }));
        app.MapPost(Api + "open", Form(log, wallet, false, f =>
        {
            var p = wallet.FindById(Int(f, "user_id"));
            return (p, p == null ? "Unknown user." : "Wallet loaded.");
        }));
        app.MapPost(Api + "level_complete", Form(log, wallet, false, f =>
        {
            var p = wallet.LevelComplete(Int(f, "user_id"), Int(f, "reward_coin"), Int(f, "current_hint"));
            return (p, p == null ? "Unknown user." : $"Level {Text(f, "current_level")} complete: {Int(f, "reward_coin")} coins added.");
        }));
        app.MapPost(Api + "spinner", Form(log, wallet, false, f =>
        {
            var p = wallet.Spin(Int(f, "user_id"), Int(f, "remain_spin"), Int(f, "reward_coin"));
            return (p, p == null ? "Unknown user." : $"Spin recorded: {Int(f, "reward_coin")} coins added.");
        }));
        app.MapPost(Api + "store", Form(log, wallet, false, f =>
        {
            var ok = wallet.Buy(Int(f, "user_id"), Int(f, "purchase_value"), Int(f, "purchase_price"), Int(f, "purchase_type"), out var p, out var message);
            return (ok ? p : null, message, p);
        }));

        app.MapGet("/note", (HttpRequest r) =>
        {
            log.LogInformation("GET {Path}", r.Path);
            var file = Path.Combine(folder, "note.txt");
            return Results.Text(File.Exists(file) ? File.ReadAllText(file) : "No note.", "text/plain; charset=utf-8");
        });
        app.MapGet("/picture.png", (HttpRequest r) =>
        {
            log.LogInformation("GET {Path}", r.Path);
            var file = Path.Combine(folder, "picture.png");
            return File.Exists(file) ? Results.File(File.ReadAllBytes(file), "image/png") : Results.NotFound();
        });
        return app;
    }

    // A form endpoint: reads the fields, logs them, runs the handler and answers in the shape the game reads.
    // The handler gives the player on success (null refuses, with the message).
    static RequestDelegate Form(ILogger log, Wallet wallet, bool withUser, Func<Dictionary<string, string>, (Player?, string)> handle) =>
        Form(log, wallet, withUser, f => { var (p, m) = handle(f); return (p, m, p); });

    // Same, where a refusal may still name a known player (whose wallet is then reported).
    static RequestDelegate Form(ILogger log, Wallet wallet, bool withUser, Func<Dictionary<string, string>, (Player? ok, string message, Player? known)> handle) =>
        async ctx =>
        {
            var f = new Dictionary<string, string>();
            if (ctx.Request.HasFormContentType)
                foreach (var kv in await ctx.Request.ReadFormAsync()) f[kv.Key] = kv.Value.ToString();
            log.LogInformation("POST {Scheme} {Path} {Fields}", ctx.Request.Scheme, ctx.Request.Path, string.Join(", ", f.Select(kv => $"{kv.Key}={kv.Value}")));
            var (ok, message, known) = handle(f);
            var p = ok ?? known;
            var s = wallet.Settings;
            var body = new Dictionary<string, object?>
            {
                ["Success"] = ok != null ? 1 : 0,
                ["message"] = message,
                ["wallet_status"] = p != null ? 1 : 0,
                ["obj_coin"] = s.ObjCoin,
                ["level_time"] = s.LevelTime,
                ["user_coin"] = p?.Coins ?? 0,
                ["user_hint"] = p?.Hints ?? 0,
                ["user_spin"] = p?.Spins ?? 0,
                ["user_money"] = p?.Money ?? "0.00",
            };
            if (withUser)
                body["user"] = new Dictionary<string, object?>
                {
                    ["wallet_user_id"] = p?.Id ?? 0,
                    ["wallet_email_id"] = p?.Email ?? "",
                    ["user_name"] = p?.Name ?? "",
                    ["user_email"] = p?.Email ?? "",
                    ["mobile_number"] = "",
                    ["user_id"] = p?.Id ?? 0,
                    ["profile_pic"] = p?.ProfilePic ?? "",
                    ["user_country"] = 0,
                };
            log.LogInformation("  -> Success {Success}: {Message} (user {Id}: coins {Coins}, spins {Spins}, hints {Hints})",
                body["Success"], message, p?.Id ?? 0, p?.Coins ?? 0, p?.Spins ?? 0, p?.Hints ?? 0);
            await Results.Json(body).ExecuteAsync(ctx);
        };

    static string Text(Dictionary<string, string> f, string key) => f.GetValueOrDefault(key) ?? "";

    static int Int(Dictionary<string, string> f, string key) =>
        int.TryParse(Text(f, key).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : 0;
}

// Stand-in for the game's wallet server: the program, e.g. dotnet run --project stubs/WalletApi -- --urls http://127.0.0.1:5080
namespace WalletApi;

public static class Program
{
    public static void Main(string[] args) => WalletServer.Build(args).Run();
}

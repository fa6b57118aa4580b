using System;
using System.Linq;
using ObiadekKlientApi;

namespace ObiadekTesty
{
    /// <summary>
    /// Serwer zastępczy (stubs/ObiadekKlientApi) uruchomiony raz w procesie testów na 127.0.0.1;
    /// OBIADEK_API i OBIADEK_TOKENY wskazują na niego. Każdy test ma własną bazę (nagłówek IdObiadek).
    /// </summary>
    public static class Zastepnik
    {
        public const int Nr = 1;

        private static readonly Lazy<string> adres = new Lazy<string>(() =>
        {
            // Port 0 lets the OS choose a free port; Urls holds the real bound address only after
            // StartAsync.
            var app = Serwer.Utworz(new[] { "--urls", "http://127.0.0.1:0" });
            app.StartAsync().GetAwaiter().GetResult();
            var adres = app.Urls.First();
            Environment.SetEnvironmentVariable("OBIADEK_API", adres + "/api/ObiadekKlient");
            Environment.SetEnvironmentVariable("OBIADEK_TOKENY", adres + "/api/Obiadek");
            return adres;
        });

        public static string NowaBaza()
        {
            // Starts the server and sets both variables once, before the test uses its database
            // id.
            _ = adres.Value;
            return Guid.NewGuid().ToString("N");
        }
    }
}

// Stand-in of the Obiadek WebAPI server (not the real one): it answers the library's calls under
// /api/ObiadekKlient from records kept in memory, one store per IdObiadek header value, and every
// answer is computed from records that earlier calls stored. The one-time token service
// (/api/Obiadek) and htmlToPage (a renderer) are plain stand-ins, see Dietetyk.cs.
using System.Collections.Concurrent;
using System.Globalization;
using System.Text.Json.Nodes;

namespace ObiadekKlientApi
{
    public static class Serwer
    {
        private static readonly ConcurrentDictionary<string, Dictionary<string, List<JsonObject>>> bazy = new();
        private static readonly string[] Od = { "dataOd", "dataPosilkuOd" }, Do = { "dataDo", "dataPosilkuDo" };

        public static WebApplication Utworz(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();
            // Bez bazy klienta (pusty nagłówek IdObiadek) serwer odmawia: 400
            app.Use((c, next) =>
            {
                if (!c.Request.Path.StartsWithSegments("/api/ObiadekKlient") || c.Request.Headers["IdObiadek"].ToString() != "")
                    return next(c);
                c.Response.StatusCode = StatusCodes.Status400BadRequest;
                return Task.CompletedTask;
            });
            var api = app.MapGroup("/api/ObiadekKlient");
            Slowniki.Mapuj(api);
            Zakupy.Mapuj(api);
            Magazyn.Mapuj(api);
            Posilki.Mapuj(api);
            Jadlospisy.Mapuj(api);
            Dietetyk.Mapuj(app);
            return app;
        }

        // --- Magazyn rekordów: jedna baza na wartość nagłówka IdObiadek ---

        public static List<JsonObject> Tabela(string idObiadek, string tabela)
        {
            var baza = bazy.GetOrAdd(idObiadek, _ => new Dictionary<string, List<JsonObject>>(StringComparer.OrdinalIgnoreCase));
            lock (baza)
            {
                if (!baza.TryGetValue(tabela, out var rekordy))
                    baza[tabela] = rekordy = new List<JsonObject>();
                return rekordy;
            }
        }

        public static List<JsonObject> Tabela(this HttpContext c, string tabela) => Tabela(c.Request.Headers["IdObiadek"].ToString(), tabela);

        public static JsonNode Pole(this JsonObject r, string nazwa)
            => r.FirstOrDefault(p => string.Equals(p.Key, nazwa, StringComparison.OrdinalIgnoreCase)).Value;

        public static string Tekst(this JsonObject r, string nazwa) => r.Pole(nazwa)?.ToString() ?? "";

        public static decimal Liczba(this JsonObject r, string nazwa)
            => r.Pole(nazwa) is JsonNode n ? decimal.Parse(n.ToString(), CultureInfo.InvariantCulture) : 0;

        public static DateTime? Data(this JsonObject r, string nazwa) => r.Pole(nazwa) is JsonNode n ? Dzien(n.ToString()) : null;

        public static void Ustaw(this JsonObject r, string nazwa, JsonNode wartosc)
            => r[r.FirstOrDefault(p => string.Equals(p.Key, nazwa, StringComparison.OrdinalIgnoreCase)).Key ?? nazwa] = wartosc;

        public static DateTime Dzien(string tekst) => DateTime.Parse(tekst, CultureInfo.InvariantCulture);

        public static bool Rowne(JsonNode pole, string wartosc)
        {
            var tekst = pole?.ToString() ?? "";
            return string.Equals(tekst, wartosc, StringComparison.OrdinalIgnoreCase)
                || tekst.Length >= 10 && DateTime.TryParse(tekst, CultureInfo.InvariantCulture, out var a)
                    && DateTime.TryParse(wartosc, CultureInfo.InvariantCulture, out var b) && a == b;
        }

        /// <summary>
        /// Rekordy tabeli, których pola o nazwach parametrów zapytania i ścieżki mają ich wartości;
        /// dataOd/dataDo (i dataPosilkuOd/Do) ograniczają pole daty 'data', oba końce włącznie.
        /// </summary>
        public static List<JsonObject> Wybierz(this HttpContext c, string tabela, string data = null, params string[] pomin)
        {
            IEnumerable<JsonObject> wynik = c.Tabela(tabela);
            var parametry = c.Request.Query.Select(q => (q.Key, q.Value.ToString()))
                .Concat(c.Request.RouteValues.Select(v => (v.Key, Uri.UnescapeDataString(v.Value?.ToString() ?? ""))));
            foreach (var (nazwa, wartosc) in parametry)
            {
                if (nazwa == "" || pomin.Contains(nazwa, StringComparer.OrdinalIgnoreCase))
                    continue;
                if (data != null && Od.Contains(nazwa))
                    wynik = wynik.Where(r => r.Data(data) >= Dzien(wartosc));
                else if (data != null && Do.Contains(nazwa))
                    wynik = wynik.Where(r => r.Data(data) <= Dzien(wartosc));
                else
                    wynik = wynik.Where(r => Rowne(r.Pole(nazwa), wartosc));
            }
            return wynik.ToList();
        }

        // --- Typowe punkty końcowe tabeli ---

        /// <summary>POST, PUT i GET wszystkich rekordów pod ścieżką /nazwa (tabela nazwa).</summary>
        public static void MapujTabele(this IEndpointRouteBuilder api, string nazwa, string numer, params string[] klucz)
        {
            api.Dopisz("/" + nazwa, nazwa, numer);
            api.Zmien("/" + nazwa, nazwa, klucz);
            api.Lista("/" + nazwa, nazwa);
        }

        /// <summary>POST: zapisuje rekord; pole 'numer' puste lub 0 dostaje kolejny numer.</summary>
        public static void Dopisz(this IEndpointRouteBuilder api, string sciezka, string tabela, string numer = null)
            => api.MapPost(sciezka, (HttpContext c, JsonObject rekord) =>
            {
                var rekordy = c.Tabela(tabela);
                if (numer != null && rekord.Liczba(numer) == 0)
                    rekord.Ustaw(numer, NajwiekszyNumer(rekordy, numer) + 1);
                rekordy.Add(rekord);
                return rekord;
            });

        /// <summary>PUT: zastępuje rekord o tym samym kluczu (404, gdy go nie ma).</summary>
        public static void Zmien(this IEndpointRouteBuilder api, string sciezka, string tabela, params string[] klucz)
            => api.MapPut(sciezka, (HttpContext c, JsonObject rekord) => c.Zastap(tabela, rekord, r => klucz.All(k => Rowne(r.Pole(k), rekord.Tekst(k)))));

        /// <summary>Zastępuje rekordem pierwszy rekord, który 'stary' wskazuje (404, gdy go nie ma).</summary>
        public static IResult Zastap(this HttpContext c, string tabela, JsonObject rekord, Predicate<JsonObject> stary)
        {
            var rekordy = c.Tabela(tabela);
            var i = rekordy.FindIndex(stary);
            if (i < 0)
                return Results.NotFound();
            rekordy[i] = rekord;
            return Results.Ok(rekord);
        }

        /// <summary>DELETE po kluczu: 404, gdy nie ma takiego rekordu.</summary>
        public static void Usun(this IEndpointRouteBuilder api, string sciezka, string tabela)
            => api.MapDelete(sciezka, (HttpContext c) => UsunWybrane(c, tabela) > 0 ? Results.Ok() : Results.NotFound());

        /// <summary>DELETE po filtrze: usuwa wszystkie pasujące rekordy, także żadnego.</summary>
        public static void UsunWszystkie(this IEndpointRouteBuilder api, string sciezka, string tabela)
            => api.MapDelete(sciezka, (HttpContext c) => UsunWybrane(c, tabela));

        private static int UsunWybrane(HttpContext c, string tabela)
        {
            var usuwane = c.Wybierz(tabela);
            return c.Tabela(tabela).RemoveAll(usuwane.Contains);
        }

        /// <summary>GET jednego rekordu (404, gdy go nie ma).</summary>
        public static void Obiekt(this IEndpointRouteBuilder api, string sciezka, string tabela)
            => api.MapGet(sciezka, (HttpContext c) => Jeden(c.Wybierz(tabela).FirstOrDefault()));

        public static IResult Jeden(JsonObject rekord) => rekord != null ? Results.Ok(rekord) : Results.NotFound();

        public static void Lista(this IEndpointRouteBuilder api, string sciezka, string tabela, string data = null)
            => api.MapGet(sciezka, (HttpContext c) => c.Wybierz(tabela, data));

        public static void Czy(this IEndpointRouteBuilder api, string sciezka, string tabela)
            => api.MapGet(sciezka, (HttpContext c) => c.Wybierz(tabela).Count > 0);

        /// <summary>GET największego numeru w tabeli (0, gdy jest pusta) powiększonego o 'plus'.</summary>
        public static void Numer(this IEndpointRouteBuilder api, string sciezka, string tabela, string numer, int plus)
            => api.MapGet(sciezka, (HttpContext c) => NajwiekszyNumer(c.Tabela(tabela), numer) + plus);

        public static int NajwiekszyNumer(List<JsonObject> rekordy, string numer) => (int)rekordy.Select(r => r.Liczba(numer)).DefaultIfEmpty().Max();
    }
}

using System.Text.Json.Nodes;

namespace ObiadekKlientApi
{
    /// <summary>Tabele słownikowe: parametry, podmioty, kategorie, normy, grupy, definicje posiłków, produkty, dostawcy.</summary>
    public static class Slowniki
    {
        public static void Mapuj(IEndpointRouteBuilder api)
        {
            // Parametry (klucz Symbol)
            api.Dopisz("/parametry", "parametry");
            api.Zmien("/parametry", "parametry", "symbol");
            api.Usun("/parametry", "parametry");
            api.Lista("/parametry", "parametry");
            api.Obiekt("/parametry/{symbol}", "parametry");
            api.MapGet("/parametryWartosc/{symbol}", (HttpContext c)
                => c.Wybierz("parametry").FirstOrDefault() is JsonObject r ? Results.Json(r.Tekst("wartosc")) : Results.NotFound());
            api.Zmien("/parametryWartosc", "parametry", "symbol");
        }
    }
}

// Part of the Obiadek WebAPI server stand-in (see Serwer.cs): menus.
using System.Text.Json.Nodes;

namespace ObiadekKlientApi
{
    /// <summary>Jadłospisy (DTTJadlospisy), dania (DTTDania) i składniki jadłospisów (DTTSkladnikiJadlospisu).</summary>
    public static class Jadlospisy
    {
        public static void Mapuj(IEndpointRouteBuilder api)
        {
            api.MapujTabele("dttJadlospisy", "ident", "ident");
            api.Usun("/dttJadlospisy", "dttJadlospisy");
            api.MapDelete("/dttJadlospisyUsunDzien", (HttpContext c, DateTime dzien) => c.Tabela("dttJadlospisy").RemoveAll(j => j.Data("dataJadlospisu") == dzien));
            api.Obiekt("/dttJadlospisyObiekt", "dttJadlospisy");
            api.Lista("/dttJadlospisyGrupaNaDzien", "dttJadlospisy");
            api.Lista("/dttJadlospisyGrupaZaOkres", "dttJadlospisy", "dataJadlospisu");
            // DopiszGrupaDzien: dopisuje nowy, pusty jadłospis grupy na ten dzień
            api.MapPost("/dttJadlospisyDopiszGrupaDzien", (HttpContext c, int grupa, DateTime naDzien) =>
            {
                var jadlospisy = c.Tabela("dttJadlospisy");
                var jadlospis = new JsonObject { ["ident"] = Serwer.NajwiekszyNumer(jadlospisy, "ident") + 1, ["grupa"] = grupa, ["dataJadlospisu"] = naDzien.ToString("s") };
                jadlospisy.Add(jadlospis);
                return jadlospis;
            });

            api.MapujTabele("dttDania", "ident", "ident");
            api.Usun("/dttDania", "dttDania");
            api.Obiekt("/dttDaniaObiekt", "dttDania");
            api.Lista("/dttDaniaGrupa", "dttDania");
            api.Lista("/dttDaniaPosilek", "dttDania");

            api.MapujTabele("dttSkladnikiJadlospisu", "ident", "ident");
            api.Usun("/dttSkladnikiJadlospisu", "dttSkladnikiJadlospisu");
            api.Obiekt("/dttSkladnikiJadlospisuObiekt", "dttSkladnikiJadlospisu");
            api.Lista("/dttSkladnikiJadlospisuDlaJadlospisu", "dttSkladnikiJadlospisu");
            api.MapGet("/dttSkladnikiJadlospisuNaDzien", (HttpContext c, DateTime dataJadlospisu) => c.Tabela("dttSkladnikiJadlospisu")
                .Where(s => c.Tabela("dttJadlospisy").Any(j => j.Liczba("ident") == s.Liczba("idJadlospisu") && j.Data("dataJadlospisu") == dataJadlospisu)));

            // Produkt dla jadłospisu: produkt pierwszego składnika jadłospisu, gdy jadłospis jest z grupy grupaPosilkow;
            // z tylkoDanie liczą się tylko składniki dań (IdDania różne od 0); null, gdy nie ma takiego składnika
            api.MapGet("/produktyDlaJadlospisu", (HttpContext c, int idJadlospisu, bool tylkoDanie, int grupaPosilkow) =>
            {
                var zGrupy = c.Tabela("dttJadlospisy").Any(j => j.Liczba("ident") == idJadlospisu && j.Liczba("grupa") == grupaPosilkow);
                var skladnik = c.Tabela("dttSkladnikiJadlospisu")
                    .FirstOrDefault(s => zGrupy && s.Liczba("idJadlospisu") == idJadlospisu && (!tylkoDanie || s.Liczba("idDania") != 0));
                var produkt = c.Tabela("produkty").FirstOrDefault(p => skladnik != null && p.Liczba("idProduktu") == skladnik.Liczba("idProduktu"));
                return Results.Text(produkt?.ToJsonString() ?? "null", "application/json");
            });
        }
    }
}

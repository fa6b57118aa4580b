// Part of the Obiadek WebAPI server stand-in (see Serwer.cs): issues from stock and the stock.
using System.Text.Json.Nodes;

namespace ObiadekKlientApi
{
    /// <summary>Wydania z magazynu (Wydanie z dostaw, WydanieNext jako prognoza) i stan magazynu.</summary>
    public static class Magazyn
    {
        public static void Mapuj(IEndpointRouteBuilder api)
        {
            api.MapujTabele("wydanie", null, "dataPosilku", "typ", "idDostawy");
            api.Usun("/wydanie", "wydanie");
            api.Obiekt("/wydanieObiekt", "wydanie");
            api.Czy("/wydanieCzyIdDostawy", "wydanie");
            api.MapGet("/wydanieCzyDataWydania", (HttpContext c, DateTime dataWydania) => c.Tabela("wydanie").Any(w => w.Data("dataPosilku") == dataWydania));
            api.MapGet("/wydanieDlaPosilkuProduktu", (HttpContext c, int idProduktu)
                => c.Wybierz("wydanie", null, "idProduktu").Where(w => ProduktWydania(c, w) == idProduktu));
            api.Lista("/wydanieZDostawyZaOkres", "wydanie", "dataPosilku");
            api.Lista("/wydanieZaOkres", "wydanie", "dataPosilku");
            // Do inwentaryzacji: każda dostawa produktu z ilością, którą z niej wydano (Wydanie)
            api.MapGet("/wydanieDoInwentaryzacji", (HttpContext c) => c.Wybierz("dostawy").Select(d => new
            {
                idDostawy = d.Liczba("idDostawy"),
                ilosc = c.Tabela("wydanie").Where(w => w.Liczba("idDostawy") == d.Liczba("idDostawy")).Sum(w => w.Liczba("ilosc")),
            }));
            // Prognoza: ilości z WydanieNext zamiast z Wydanie; posiłki grupy to jej typy z DefPosilkow
            api.MapGet("/wydanieNaDzien", (HttpContext c, DateTime naDzien, int grupaPosilkow, bool prognoza) =>
                c.Tabela("defPosilkow").Where(p => p.Liczba("idGrupy") == grupaPosilkow).Select(p => new
                {
                    typ = p.Liczba("typ"),
                    ilosc = c.Tabela(prognoza ? "wydanieNext" : "wydanie")
                        .Where(w => w.Data("dataPosilku") == naDzien && w.Liczba("typ") == p.Liczba("typ")).Sum(w => w.Liczba("ilosc")),
                }));

            api.MapujTabele("wydanieNext", null, "dataPosilku", "typ", "idProduktu");
            api.Usun("/wydanieNext", "wydanieNext");
            api.Obiekt("/wydanieNextObiekt", "wydanieNext");
            api.Lista("/wydanieNextDlaPosilku", "wydanieNext");

            // Stan na dzień: per produkt ilość dostaw do dostawyDoDnia mniej ilość wydana z jego dostaw do wydaniaDoDnia
            api.MapGet("/stanMagazynuNaDzien", (HttpContext c, DateTime dostawyDoDnia, DateTime wydaniaDoDnia) =>
                from d in c.Tabela("dostawy")
                where d.Data("datapel") <= dostawyDoDnia
                group d by d.Liczba("idProduktu") into g
                select new
                {
                    idProduktu = g.Key,
                    ilosc = g.Sum(d => d.Liczba("ilosc")) - Wydania(c, wydaniaDoDnia).Where(w => ProduktWydania(c, w) == g.Key).Sum(w => w.Liczba("ilosc")),
                });
        }

        public static IEnumerable<JsonObject> Wydania(HttpContext c, DateTime doDnia) => c.Tabela("wydanie").Where(w => w.Data("dataPosilku") <= doDnia);

        private static decimal? ProduktWydania(HttpContext c, JsonObject wydanie)
            => c.Tabela("dostawy").FirstOrDefault(d => d.Liczba("idDostawy") == wydanie.Liczba("idDostawy"))?.Liczba("idProduktu");
    }
}

using System.Text.Json.Nodes;

namespace ObiadekKlientApi
{
    /// <summary>Wydania z magazynu (Wydanie z dostaw, WydanieNext jako prognoza) i stan magazynu.</summary>
    public static class Magazyn
    {
        public static void Mapuj(IEndpointRouteBuilder api)
        {
            api.MapujTabele("wydanie", null, "dataPosilku", "typ", "idDostawy");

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

        public static decimal? ProduktWydania(HttpContext c, JsonObject wydanie)
            => c.Tabela("dostawy").FirstOrDefault(d => d.Liczba("idDostawy") == wydanie.Liczba("idDostawy"))?.Liczba("idProduktu");
    }
}

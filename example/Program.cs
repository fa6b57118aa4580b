// Przykład użycia biblioteki: dostawca, dwa produkty, ich dostawy i wydanie z jednej dostawy;
// potem stan magazynu na dzień i sumy dostawców. Adres API z ustawienia OBIADEK_API.
using System;
using System.Threading.Tasks;
using ObiadekKlasyDto.Klient;
using static Lorvovia.WywolanieWebApi.ObiadekKlientWebApi;

namespace ObiadekPrzyklad
{
    public static class Program
    {
        public static async Task Main()
        {
            // These two values are passed unchanged as the first two arguments of every library
            // call below.
            const string idObiadek = "przyklad";
            const int nrEwid = 1;
            // One date serves as the delivery date, the meal date and both date arguments of each
            // report query.
            var dzien = new DateTime(2024, 3, 1);

            var dostawca = await Dostawcy_Dopisz(idObiadek, nrEwid, new DostawcyDto { Nazwa = "Piekarnia" });
            var chleb = await Produkty_Dopisz(idObiadek, nrEwid, new ProduktyDto { Symbol = "CH", Nazwa = "Chleb" });
            var maslo = await Produkty_Dopisz(idObiadek, nrEwid, new ProduktyDto { Symbol = "MA", Nazwa = "Masło" });
            // This result is kept for its IdDostawy, while the butter delivery's result is dropped
            // because nothing refers to it. Both deliveries use invoice FV/1: 20 units worth 80,
            // and 5 units worth 35.
            var dostawaChleba = await Dostawy_Dopisz(idObiadek, nrEwid, new DostawyDto
            {
                IdProduktu = chleb.IdProduktu, IdentDostawcy = dostawca.IdentDostawcy, Faktura = "FV/1", Datapel = dzien, Ilosc = 20, Wartosc = 80
            });
            await Dostawy_Dopisz(idObiadek, nrEwid, new DostawyDto
            {
                IdProduktu = maslo.IdProduktu, IdentDostawcy = dostawca.IdentDostawcy, Faktura = "FV/1", Datapel = dzien, Ilosc = 5, Wartosc = 35
            });
            // Records 6 units against the bread delivery only, with Typ 1, on the same day.
            await Wydanie_Dopisz(idObiadek, nrEwid, new WydanieDto { DataPosilku = dzien, Typ = 1, IdDostawy = dostawaChleba.IdDostawy, Ilosc = 6 });

            Console.WriteLine($"Stan magazynu na {dzien:yyyy-MM-dd}:");
            // Each stock row is read only for its IdProduktu and Ilosc, so every product name
            // costs one more awaited call per row.
            foreach (var stan in await DajStanMagazynuNaDzien(idObiadek, nrEwid, dzien, dzien))
                Console.WriteLine($"  {(await Produkty_DajObiekt(idObiadek, nrEwid, stan.IdProduktu)).Nazwa}: {stan.Ilosc}");
            Console.WriteLine($"Wartość dostaw z {dzien:yyyy-MM-dd}:");
            foreach (var suma in await Dostawcy_SumyOdDoNull0Brak(idObiadek, nrEwid, dzien, dzien, false))
                Console.WriteLine($"  dostawca {suma.IdentDostawcy} ({(await Dostawcy_DajObiekt(idObiadek, nrEwid, suma.IdentDostawcy)).Nazwa}): {suma.Wartosc}");
            // The null test on the next line keeps Nazwa from being read when the lookup for
            // supplier 999 returns null.
            var nieznany = await Dostawcy_DajObiekt(idObiadek, nrEwid, 999);
            Console.WriteLine($"Dostawca 999: {(nieznany == null ? "brak (biblioteka zwróciła null)" : nieznany.Nazwa)}");
        }
    }
}

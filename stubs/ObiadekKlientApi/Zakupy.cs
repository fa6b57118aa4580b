// Part of the Obiadek WebAPI server stand-in (see Serwer.cs): deliveries, invoices and contracts.
using System.Text.Json.Nodes;

namespace ObiadekKlientApi
{
    /// <summary>Zakupy: dostawy, korekty, faktury (także zbiorcze i sumy VAT), umowy; sumy liczone z dostaw.</summary>
    public static class Zakupy
    {
        private record DostawaNazwa(decimal IdDostawy, string Nazwa, decimal IdentDostawcy, string Faktura, DateTime? Datapel);

        public static void Mapuj(IEndpointRouteBuilder api)
        {
            api.MapujTabele("dostawy", "idDostawy", "idDostawy");
            api.Usun("/dostawy/{idDostawy:int}", "dostawy");
            api.Obiekt("/dostawy/{idDostawy:int}", "dostawy");
            api.Lista("/dostawy/{dataOd}/{dataDo}", "dostawy", "datapel");
            api.Lista("/dostawyProduktZaOkres", "dostawy", "datapel");
            api.MapGet("/dostawyOstatniaDostawaProduktu/{idProduktu}", (HttpContext c)
                => Serwer.Jeden(c.Wybierz("dostawy").OrderBy(d => d.Data("datapel")).ThenBy(d => d.Liczba("idDostawy")).LastOrDefault()));
            api.Czy("/dostawyCzyIstniejeDlaProduktu/{idProduktu}", "dostawy");
            api.Czy("/dostawyCzyIstniejeDlaDostawcy/{identDostawcy}", "dostawy");
            api.Czy("/dostawyCzyIstniejeDlaFaktury/{faktura}", "dostawy");
            api.Lista("/dostawyDajDlaProduktu", "dostawy");
            api.Lista("/dostawyPozycjeDoFaktury", "dostawy");
            api.MapGet("/dostawyWartoscCPVWZZ", (HttpContext c) => Wartosc(c.Wybierz("dostawy", "datapel")));
            api.MapGet("/dostawyNazwaZaOkres", (HttpContext c, bool sortWgData) =>
            {
                var dostawy = DostawyNazwa(c, c.Wybierz("dostawy", "datapel", "sortWgData"));
                return sortWgData
                    ? dostawy.OrderBy(d => d.Datapel).ThenBy(d => d.IdentDostawcy).ThenBy(d => d.Faktura).ThenBy(d => d.Nazwa)
                    : dostawy.OrderBy(d => d.Nazwa);
            });
            api.MapGet("/dostawyNazwaDoFaktury", (HttpContext c, bool sortNazwa) =>
            {
                var dostawy = DostawyNazwa(c, c.Wybierz("dostawy", "datapel", "sortNazwa"));
                return sortNazwa ? dostawy.OrderBy(d => d.Nazwa) : dostawy;
            });
            // Do wydania: ilość każdej dostawy produktu do dataDo mniej to, co Wydanie wzięło z niej do tej samej daty
            api.MapGet("/dostawyDoWydanProduktu", (HttpContext c, DateTime dataDo) => c.Wybierz("dostawy", "datapel").Select(d => new
            {
                idDostawy = d.Liczba("idDostawy"),
                doWydania = d.Liczba("ilosc") - Magazyn.Wydania(c, dataDo).Where(w => w.Liczba("idDostawy") == d.Liczba("idDostawy")).Sum(w => w.Liczba("ilosc")),
            }));

            // Per NrCPV dostarczonych produktów: suma wartości dostaw z okresu
            api.MapGet("/kategorieCPVWartosciWgKategorii", (HttpContext c) =>
                from d in c.Wybierz("dostawy", "datapel")
                join p in c.Tabela("produkty") on d.Liczba("idProduktu") equals p.Liczba("idProduktu")
                where p.Tekst("nrCPV") != ""
                group d by p.Tekst("nrCPV") into g
                select new { nrCPV = g.Key, wartosc = Wartosc(g) });
            api.MapGet("/produktyZDostawami", (HttpContext c)
                => c.Tabela("produkty").Where(p => c.Tabela("dostawy").Any(d => d.Liczba("idProduktu") == p.Liczba("idProduktu"))));
            // Produkty dla dostaw: te, które mają numer CPV (kupowane według kategorii zamówień)
            api.MapGet("/produktyDlaDostaw", (HttpContext c) => c.Tabela("produkty").Where(p => p.Tekst("nrCPV") != ""));
            // Null0Brak: dostawca bez dostaw w okresie ma sumę 0; z bezNull takich dostawców nie ma
            api.MapGet("/dostawcySumyOdDoNull0Brak", (HttpContext c, bool bezNull) =>
            {
                var dostawy = c.Wybierz("dostawy", "datapel", "bezNull");
                return from s in c.Tabela("dostawcy")
                       let jego = dostawy.Where(d => d.Liczba("identDostawcy") == s.Liczba("identDostawcy")).ToList()
                       where !bezNull || jego.Count > 0
                       select new { identDostawcy = s.Liczba("identDostawcy"), wartosc = Wartosc(jego) };
            });

            api.MapujTabele("dostawyKorekty", null, "identDostawcy", "fakturaBaza", "nrKorekty", "lpFaktury");
            api.Usun("/dostawyKorekty", "dostawyKorekty");
            api.Obiekt("/dostawyKorektyObiekt", "dostawyKorekty");

            api.MapujTabele("faktury", null, "identDostawcy", "faktura");
            api.Usun("/faktury", "faktury");
            api.Obiekt("/fakturyObiekt", "faktury");
            api.MapPut("/fakturyModyfikujKlucz", (HttpContext c, JsonObject rekord, int identDostawcy, string fakturaOld)
                => c.Zastap("faktury", rekord, f => f.Liczba("identDostawcy") == identDostawcy && f.Tekst("faktura") == fakturaOld));
            api.MapGet("/fakturyDostawyOdDo", (HttpContext c) =>
            {
                var dostawy = c.Wybierz("dostawy", "datapel");
                return c.Tabela("faktury").Where(f => DostawyFaktury(dostawy, f).Any());
            });
            // BrakNaPocz: faktury z datą w okresie i te bez daty, bez daty na początku, dalej według daty
            api.MapGet("/fakturyWszystkoBrakNaPocz", (HttpContext c, DateTime dataOd, DateTime dataDo)
                => c.Tabela("faktury").Where(f => WOkresie(f.Data("dataFaktury"), dataOd, dataDo, true)).OrderBy(f => f.Data("dataFaktury")));
            // Pusty numer zbiorczej: faktury dostawcy jeszcze bez faktury zbiorczej
            api.Lista("/fakturyDoFakturyZbiorczej", "faktury");
            // WZ: jak wyżej, tylko dokumenty oznaczone jako WZ
            api.MapGet("/fakturyWZDoFakturyZbiorczej", (HttpContext c) => c.Wybierz("faktury").Where(f => f.Tekst("wz") == "true"));
            // WszystkoISumy: faktury z datą w okresie i, bez pBezDatNull, te bez daty; każda z wartością wszystkich swoich dostaw
            api.MapGet("/fakturyWszystkoISumy", (HttpContext c, DateTime dataOd, DateTime dataDo, bool pBezDatNull)
                => Sumy(c.Tabela("faktury").Where(f => WOkresie(f.Data("dataFaktury"), dataOd, dataDo, !pBezDatNull)), c.Tabela("dostawy")));
            api.MapGet("/fakturyWszystkoISumyDlaDostawcy", (HttpContext c, DateTime dataOd, DateTime dataDo, bool pBezDatNull, int identDostawcy)
                => Sumy(c.Tabela("faktury").Where(f => f.Liczba("identDostawcy") == identDostawcy && WOkresie(f.Data("dataFaktury"), dataOd, dataDo, !pBezDatNull)), c.Tabela("dostawy")));
            // Null0Brak: każda faktura z wartością swoich dostaw z okresu, 0 gdy ich brak
            api.MapGet("/fakturyDostawyOdDoNull0Brak", (HttpContext c) => Sumy(c.Tabela("faktury"), c.Wybierz("dostawy", "datapel")));
            // 0Brak: tylko faktury, które mają dostawy w okresie
            api.MapGet("/fakturyDostawyOdDo0Brak", (HttpContext c) =>
            {
                var dostawy = c.Wybierz("dostawy", "datapel");
                return Sumy(c.Tabela("faktury").Where(f => DostawyFaktury(dostawy, f).Any()), dostawy);
            });

            api.MapujTabele("fakturyKorekty", null, "identDostawcy", "fakturaBaza", "nrKorekty");
            api.Usun("/fakturyKorekty", "fakturyKorekty");
            api.Obiekt("/fakturyKorektyObiekt", "fakturyKorekty");

            api.MapujTabele("fakturySumyVat", null, "identDostawcy", "faktura", "vatNazwa");
            api.Usun("/fakturySumyVat", "fakturySumyVat");
            api.Obiekt("/fakturySumyVatObiekt", "fakturySumyVat");
            api.Lista("/fakturySumyVatDlaFaktury", "fakturySumyVat");
            api.UsunWszystkie("/fakturySumyVatDlaFaktury", "fakturySumyVat");

            api.MapujTabele("fakturyZbiorcze", null, "identDostawcy", "fakturaZbiorcza");
            api.Usun("/fakturyZbiorcze", "fakturyZbiorcze");
            api.Obiekt("/fakturyZbiorczeObiekt", "fakturyZbiorcze");
            api.MapPut("/fakturyZbiorczeModyfikujKlucz", (HttpContext c, JsonObject rekord, string fakturaZbiorczaOld) => c.Zastap("fakturyZbiorcze", rekord,
                z => z.Liczba("identDostawcy") == rekord.Liczba("identDostawcy") && z.Tekst("fakturaZbiorcza") == fakturaZbiorczaOld));
            // Zbiorcze wystawione w okresie (z dajDatyNull także te bez daty), każda z wartością dostaw swoich faktur
            api.MapGet("/fakturyZbiorczeSumyWystawioneOdDo", (HttpContext c, DateTime dataOd, DateTime dataDo, bool dajDatyNull)
                => SumyZbiorczych(c, c.Tabela("fakturyZbiorcze"), dataOd, dataDo, dajDatyNull));
            api.MapGet("/fakturyZbiorczeSumyDostawcaWystawioneOdDo", (HttpContext c, int identDostawcy, DateTime dataOd, DateTime dataDo, bool dajDatyNull)
                => SumyZbiorczych(c, c.Tabela("fakturyZbiorcze").Where(z => z.Liczba("identDostawcy") == identDostawcy), dataOd, dataDo, dajDatyNull));

            api.Dopisz("/umowaRamowa", "umowyRamowe");
            api.Zmien("/umowaRamowa", "umowyRamowe", "idUmowy");
            api.Usun("/umowaRamowa", "umowyRamowe");
            api.Obiekt("/umowaRamowaObiekt", "umowyRamowe");
            api.MapGet("/umowaRamowa", UmowyWPrzedziale);
            api.MapGet("/umowaRamowaDostawcy", UmowyWPrzedziale);

            api.MapujTabele("umowyCPVWZZ", null, "idUmowy", "idCPVWZZ");
            api.Usun("/umowyCPVWZZ", "umowyCPVWZZ");
            api.Obiekt("/umowyCPVWZZObiekt", "umowyCPVWZZ");
            api.Lista("/umowyCPVWZZUmowa", "umowyCPVWZZ");
            api.Lista("/umowyCPVWZZIdCPVWZZ", "umowyCPVWZZ");
        }

        private static decimal Wartosc(IEnumerable<JsonObject> dostawy) => dostawy.Sum(d => d.Liczba("wartosc"));

        private static bool WOkresie(DateTime? data, DateTime od, DateTime doDnia, bool bezDaty) => data is DateTime d ? d >= od && d <= doDnia : bezDaty;

        private static IEnumerable<JsonObject> DostawyFaktury(IEnumerable<JsonObject> dostawy, JsonObject f)
            => dostawy.Where(d => d.Liczba("identDostawcy") == f.Liczba("identDostawcy") && d.Tekst("faktura") == f.Tekst("faktura"));

        private static IEnumerable<object> Sumy(IEnumerable<JsonObject> faktury, List<JsonObject> dostawy) => faktury.Select(f => new
        {
            identDostawcy = f.Liczba("identDostawcy"),
            faktura = f.Tekst("faktura"),
            wartosc = Wartosc(DostawyFaktury(dostawy, f)),
        });

        private static IEnumerable<object> SumyZbiorczych(HttpContext c, IEnumerable<JsonObject> zbiorcze, DateTime od, DateTime doDnia, bool dajDatyNull)
            => zbiorcze.Where(z => WOkresie(z.Data("dataWystawienia"), od, doDnia, dajDatyNull)).Select(z => new
            {
                identDostawcy = z.Liczba("identDostawcy"),
                fakturaZbiorcza = z.Tekst("fakturaZbiorcza"),
                wartosc = c.Tabela("faktury")
                    .Where(f => f.Liczba("identDostawcy") == z.Liczba("identDostawcy") && f.Tekst("fakturaZbiorcza") == z.Tekst("fakturaZbiorcza"))
                    .Sum(f => Wartosc(DostawyFaktury(c.Tabela("dostawy"), f))),
            });

        private static IEnumerable<DostawaNazwa> DostawyNazwa(HttpContext c, IEnumerable<JsonObject> dostawy)
            => from d in dostawy
               join p in c.Tabela("produkty") on d.Liczba("idProduktu") equals p.Liczba("idProduktu")
               select new DostawaNazwa(d.Liczba("idDostawy"), p.Tekst("nazwa"), d.Liczba("identDostawcy"), d.Tekst("faktura"), d.Data("datapel"));

        // Umowy dla przedziału dat: te, których okres (DataOd-DataDo) zachodzi na przedział dataOd-dataDo
        private static List<JsonObject> UmowyWPrzedziale(HttpContext c)
        {
            var umowy = c.Wybierz("umowyRamowe", null, "dataOd", "dataDo");
            if (!c.Request.Query.ContainsKey("dataOd"))
                return umowy;
            var od = Serwer.Dzien(c.Request.Query["dataOd"]);
            var doDnia = Serwer.Dzien(c.Request.Query["dataDo"]);
            return umowy.Where(u => u.Data("dataOd") <= doDnia && u.Data("dataDo") >= od).ToList();
        }
    }
}

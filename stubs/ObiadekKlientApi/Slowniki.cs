// Part of the Obiadek WebAPI server stand-in (see Serwer.cs): dictionary tables.
using System.Text.Json.Nodes;

namespace ObiadekKlientApi
{
    /// <summary>Tabele słownikowe: parametry, podmioty, kategorie, normy, grupy, definicje posiłków, produkty, dostawcy.</summary>
    public static class Slowniki
    {
        public static void Mapuj(IEndpointRouteBuilder api)
        {
            api.MapujTabele("parametry", null, "symbol");
            api.Usun("/parametry", "parametry");
            api.Obiekt("/parametry/{symbol}", "parametry");
            api.MapGet("/parametryWartosc/{symbol}", (HttpContext c)
                => c.Wybierz("parametry").FirstOrDefault() is JsonObject r ? Results.Json(r.Tekst("wartosc")) : Results.NotFound());
            api.Zmien("/parametryWartosc", "parametry", "symbol");

            // Podmioty: rekord klienta, którego numer niesie nagłówek NrEwid
            api.MapPut("/podmioty", (HttpContext c, JsonObject rekord) =>
            {
                var nrEwid = int.Parse(c.Request.Headers["NrEwid"].ToString());
                rekord.Ustaw("nrEwid", nrEwid);
                c.Tabela("podmioty").RemoveAll(r => r.Liczba("nrEwid") == nrEwid);
                c.Tabela("podmioty").Add(rekord);
            });
            api.MapGet("/podmiotyObiekt", (HttpContext c)
                => Serwer.Jeden(c.Tabela("podmioty").FirstOrDefault(r => r.Tekst("nrEwid") == c.Request.Headers["NrEwid"].ToString())));

            api.MapujTabele("kategorie", "idKategorii", "idKategorii");
            api.Usun("/kategorie", "kategorie");
            api.Obiekt("/kategorieObiekt", "kategorie");
            api.Obiekt("/kategorieNr", "kategorie");
            api.Obiekt("/kategorieNazwa", "kategorie");

            api.MapujTabele("kategorieCPV", null, "nrCPV");
            api.Usun("/kategorieCPV", "kategorieCPV");
            api.Obiekt("/kategorieCPVObiekt", "kategorieCPV");

            api.MapujTabele("normy", "idNormy", "idNormy");
            api.Usun("/normy", "normy");
            api.Obiekt("/normyObiekt", "normy");
            api.Lista("/normyGrupaNorm", "normy");
            api.Numer("/normyNastepnyId", "normy", "idNormy", 1);

            api.MapujTabele("grupyNorm", null, "grupaNorm");
            api.Usun("/grupyNorm", "grupyNorm");
            api.Obiekt("/grupyNormObiekt", "grupyNorm");

            api.MapujTabele("grupyPosilkow", "idGrupy", "idGrupy");
            api.Usun("/grupyPosilkow", "grupyPosilkow");
            api.Obiekt("/grupyPosilkowObiekt", "grupyPosilkow");
            api.Czy("/grupyPosilkowCzyGrupaNorm", "grupyPosilkow");
            api.UsunWszystkie("/grupyPosilkowWszystko", "grupyPosilkow");
            // Bez inwentaryzacji: grupy, których pole Inwentaryzacja nie jest prawdą
            api.MapGet("/grupyPosilkowBezInwentaryzacji", (HttpContext c) => c.Tabela("grupyPosilkow").Where(r => r.Tekst("inwentaryzacja") != "true"));
            api.Numer("/grupyPosilkowDajOstatniNrGrupy", "grupyPosilkow", "idGrupy", 0);

            api.MapujTabele("defPosilkow", "typ", "typ");
            api.Usun("/defPosilkow/{typ}", "defPosilkow");
            api.Obiekt("/defPosilkow/{typ}", "defPosilkow");
            api.Lista("/defPosilkowDajWszystkoGrupa/{idGrupy}", "defPosilkow");
            api.Numer("/defPosilkowDajOstatniNrPosilku", "defPosilkow", "typ", 0);
            api.MapGet("/defPosilkowDajSumeSpozyciaWGrupie/{idGrupy}", (HttpContext c) => c.Wybierz("defPosilkow").Sum(r => r.Liczba("spozycie")));

            api.Dopisz("/defOsobNaPosilkach", "defOsobNaPosilkach");
            api.Zmien("/defOsobNaPosilkach", "defOsobNaPosilkach", "idGrupyPosilkow", "dataOd");
            api.Usun("/defOsobNaPosilkach", "defOsobNaPosilkach");
            api.Obiekt("/defOsobNaPosilkach", "defOsobNaPosilkach");
            api.Lista("/defOsobNaPosilkach/{idGrupyPosilkow}", "defOsobNaPosilkach");

            // DefSkladniki: tylko do odczytu, z pliku danych dołączonego do zastępnika
            api.MapGet("/defSkladniki", () => Results.File(Path.Combine(AppContext.BaseDirectory, "defSkladniki.json"), "application/json"));

            api.MapujTabele("defProdInstZywZyw", null, "idProduktu");
            api.Usun("/defProdInstZywZyw/{idProduktu}", "defProdInstZywZyw");

            api.MapujTabele("produkty", "idProduktu", "idProduktu");
            api.Usun("/produkty", "produkty");
            api.Obiekt("/produktyObiekt", "produkty");
            api.Czy("/produktyCzySymbol", "produkty");
            api.Czy("/produktyCzyNazwa", "produkty");
            api.MapGet("/produktyNazwa", (HttpContext c, string nazwa, bool pelnaNazwa, bool odPoczatku) => c.Tabela("produkty").Where(r =>
                pelnaNazwa ? string.Equals(r.Tekst("nazwa"), nazwa, StringComparison.OrdinalIgnoreCase)
                : odPoczatku ? r.Tekst("nazwa").StartsWith(nazwa, StringComparison.OrdinalIgnoreCase)
                : r.Tekst("nazwa").Contains(nazwa, StringComparison.OrdinalIgnoreCase)));
            api.MapGet("/produktyCPV", (HttpContext c, bool jestCPV) => c.Tabela("produkty").Where(r => (r.Tekst("nrCPV") != "") == jestCPV));
            api.MapPut("/produktyCPV", (HttpContext c) => c.Wybierz("produkty").ForEach(r => r.Ustaw("nrCPV", null)));
            api.Lista("/produktyCPVWZZ", "produkty");
            api.MapGet("/produktyWgKategorii", (HttpContext c) =>
                from p in c.Tabela("produkty")
                join k in c.Tabela("kategorieCPV") on p.Tekst("nrCPV") equals k.Tekst("nrCPV")
                select new { idProduktu = p.Liczba("idProduktu"), nazwa = p.Tekst("nazwa"), nrCPV = k.Tekst("nrCPV"), nazwaCPV = k.Tekst("nazwa") });
            api.MapGet("/produktyDlaKategorii", (HttpContext c, int idKategorii) => c.Tabela("produkty").Where(p => c.Tabela("przydzialKategorii")
                .Any(k => k.Liczba("idKategorii") == idKategorii && k.Liczba("idProduktu") == p.Liczba("idProduktu"))));

            api.MapujTabele("produktyDodInfo", null, "idProduktu");
            api.Usun("/produktyDodInfo", "produktyDodInfo");
            api.Obiekt("/produktyDodInfoObiekt", "produktyDodInfo");

            api.MapujTabele("przydzialKategorii", null, "idProduktu", "idKategorii");
            api.Usun("/przydzialKategorii", "przydzialKategorii");
            api.Obiekt("/przydzialKategoriiObiekt", "przydzialKategorii");
            api.Lista("/przydzialKategoriiProdukt", "przydzialKategorii");
            api.UsunWszystkie("/przydzialKategoriiProdukt", "przydzialKategorii");

            api.MapujTabele("gramatury", null, "idProduktu", "typ");
            api.Usun("/gramatury", "gramatury");
            api.Obiekt("/gramaturyObiekt", "gramatury");
            api.Lista("/gramaturyDlaProduktu", "gramatury");
            api.UsunWszystkie("/gramaturyDlaProduktu", "gramatury");

            api.MapujTabele("dostawcy", "identDostawcy", "identDostawcy");
            api.Usun("/dostawcy/{identDostawcy}", "dostawcy");
            api.Obiekt("/dostawcy/{identDostawcy}", "dostawcy");
            api.Obiekt("/dostawcyNazwa/{nazwa}", "dostawcy");
        }
    }
}

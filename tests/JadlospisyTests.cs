/*
 * Checks the Dietetyk client calls for DTTJadlospisy, DTTDania and DTTSkladnikiJadlospisu: adding,
 * modifying and reading back, the filtered listings, and deletions. Each test adds its rows in a
 * fixed order, and the idents expected in the assertions follow from that order, starting at 1.
 * The last test checks how a call for a missing ident ends: null for reads and modifications, and
 * ApplicationException for deletion.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ObiadekKlasyDto.Klient;
using Xunit;
using static Dietetyk.WywolanieWebApi.ObiadekKlientWebApi;
using static ObiadekTesty.Zastepnik;

namespace ObiadekTesty
{
    public class JadlospisyTests
    {
        private static readonly DateTime D1 = new DateTime(2024, 1, 10), D2 = new DateTime(2024, 1, 11), D3 = new DateTime(2024, 1, 12);
        /// <summary>
        /// xUnit creates a new instance for every test, so each [Fact] works on its own baza from
        /// NowaBaza, and its first added row is expected to get ident 1.
        /// </summary>
        private readonly string baza = NowaBaza();

        private Task<DTTJadlospisyDto> Jadlospis(int grupa, DateTime data, string nazwa = null)
            => DTTJadlospisy_Dopisz(baza, Nr, new DTTJadlospisyDto { Grupa = grupa, DataJadlospisu = data, Nazwa = nazwa });

        [Fact]
        public async Task DTTJadlospisy_GrupaDzienIOkres()
        {
            // This and the next two calls give three menus: ident 1 is group 1 on D1, ident 2 is
            // group 2 on D1, and ident 3 is group 1 on D2.
            Assert.Equal(1, (await Jadlospis(1, D1)).Ident);
            await Jadlospis(2, D1);
            await Jadlospis(1, D2);
            Assert.Equal("C", (await DTTJadlospisy_Modyfikuj(baza, Nr, new DTTJadlospisyDto { Ident = 3, Grupa = 1, DataJadlospisu = D2, Nazwa = "C" })).Nazwa);
            Assert.Equal("C", (await DTTJadlospisy_DajObiekt(baza, Nr, 3)).Nazwa);
            // Expected to add ident 4, which is group 1 on D3.
            await DTTJadlospisy_DopiszGrupaDzien(baza, Nr, 1, D3);
            // Group 1 holds idents 1, 3 and 4. Only ident 4 is on D3. The range D1 to D2 gives 1
            // and 3, so both end days count.
            Assert.Equal(new[] { 1, 3, 4 }, (await DTTJadlospisy_DajGrupa(baza, Nr, 1)).Select(j => j.Ident));
            Assert.Equal(new[] { 4 }, (await DTTJadlospisy_DajGrupaNadzien(baza, Nr, 1, D3)).Select(j => j.Ident));
            Assert.Equal(new[] { 1, 3 }, (await DTTJadlospisy_DajGrupaZaOkres(baza, Nr, 1, D1, D2)).Select(j => j.Ident));
            await DTTJadlospisy_Usun(baza, Nr, 2);
            // Removing ident 2, then everything dated D2 (ident 3), leaves idents 1 and 4.
            await DTTJadlospisy_UsunZDnia(baza, Nr, D2);
            Assert.Equal(new[] { 1, 4 }, (await DTTJadlospisy_DajWszystko(baza, Nr)).Select(j => j.Ident));
        }

        [Fact]
        public async Task DTTDania_GrupaIPosilek()
        {
            foreach (var (grupa, typ, nazwa) in new[] { (1, 1, "Zupa"), (2, 1, "Kotlet"), (1, 2, "Kompot") })
                await DTTDania_Dopisz(baza, Nr, new DTTDaniaDto { Grupa = grupa, TypPosilku = typ, Nazwa = nazwa });
            Assert.Equal("Schab", (await DTTDania_Modyfikuj(baza, Nr, new DTTDaniaDto { Ident = 2, Grupa = 2, TypPosilku = 1, Nazwa = "Schab" })).Nazwa);
            Assert.Equal("Schab", (await DTTDania_DajObiekt(baza, Nr, 2)).Nazwa);
            // Group 1 is Zupa and Kompot (idents 1 and 3). Meal type 1 is Zupa and the renamed
            // Schab (idents 1 and 2).
            Assert.Equal(new[] { 1, 3 }, (await DTTDania_DajGrupa(baza, Nr, 1)).Select(d => d.Ident));
            Assert.Equal(new[] { 1, 2 }, (await DTTDania_DajPosilek(baza, Nr, 1)).Select(d => d.Ident));
            await DTTDania_Usun(baza, Nr, 1);
            Assert.Equal(new[] { 2, 3 }, (await DTTDania_DajWszystko(baza, Nr)).Select(d => d.Ident));
        }

        [Fact]
        public async Task DTTSkladnikiJadlospisu_DlaJadlospisuINaDzien()
        {
            await Jadlospis(1, D1);
            await Jadlospis(1, D2);
            foreach (var (jadlospis, produkt) in new[] { (1, 1), (1, 2), (2, 1) })
                await DTTSkladnikiJadlospisu_Dopisz(baza, Nr, new DTTSkladnikiJadlospisuDto { IdJadlospisu = jadlospis, IdProduktu = produkt, Ilosc = 1 });
            var zmieniony = new DTTSkladnikiJadlospisuDto { Ident = 2, IdJadlospisu = 1, IdProduktu = 2, Ilosc = 5 };
            Assert.Equal(5, (await DTTSkladnikiJadlospisu_Modyfikuj(baza, Nr, zmieniony)).Ilosc);
            Assert.Equal(5, (await DTTSkladnikiJadlospisu_DajObiekt(baza, Nr, 2)).Ilosc);
            // Ingredient 3 belongs to menu 2, which is dated D2, so NaDzien finds ingredients
            // through their menu's date.
            Assert.Equal(new[] { 3 }, (await DTTSkladnikiJadlospisu_NaDzien(baza, Nr, D2)).Select(s => s.Ident));
            await DTTSkladnikiJadlospisu_Usun(baza, Nr, 1);
            Assert.Equal(new[] { 2 }, (await DTTSkladnikiJadlospisu_DlaJadlospisu(baza, Nr, 1)).Select(s => s.Ident));
        }

        [Fact]
        public async Task Dietetyk_NieudaneWywolanie_NullAUsuniecieWyjatek()
        {
            await DTTDania_Dopisz(baza, Nr, new DTTDaniaDto { Nazwa = "Zupa" });
            // Only ident 1 exists. For ident 9, reads and modifications give null and deletion
            // throws, and the one row stays.
            Assert.Null(await DTTDania_DajObiekt(baza, Nr, 9));
            Assert.Null(await DTTDania_Modyfikuj(baza, Nr, new DTTDaniaDto { Ident = 9 }));
            await Assert.ThrowsAsync<ApplicationException>(() => DTTDania_Usun(baza, Nr, 9));
            Assert.Single(await DTTDania_DajWszystko(baza, Nr));
        }
    }
}

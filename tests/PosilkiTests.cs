/*
 * Checks the Lorvovia client calls for meals, linked meals, issues from deliveries and the
 * forecast tables, most of them keyed by date and type rather than by an ident, plus saving
 * service entries. Each test adds rows in a fixed order, and the expected results are traced from
 * those rows. Several checks call with an empty baza and expect an exception. Two tests write
 * through the Dietetyk client (DietetykApi) and read through the Lorvovia one, so both clients
 * must see the same stored rows. ZapiszSerwis is checked by reading the server's serwis table
 * directly.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using ObiadekKlasyDto.Klient;
using ObiadekKlientApi;
using Xunit;
using static Lorvovia.WywolanieWebApi.ObiadekKlientWebApi;
using static ObiadekTesty.Zastepnik;
using DietetykApi = Dietetyk.WywolanieWebApi.ObiadekKlientWebApi;

namespace ObiadekTesty
{
    public class PosilkiTests
    {
        private static readonly DateTime D1 = new DateTime(2024, 1, 10), D2 = new DateTime(2024, 1, 11), D3 = new DateTime(2024, 1, 12);
        private readonly string baza = NowaBaza();

        /// <summary>
        /// Every delivery is dated D1 and has 10 units. The tests expect the nth call to get
        /// idDostawy n.
        /// </summary>
        private Task Dostawa(int produkt) => Dostawy_Dopisz(baza, Nr, new DostawyDto { IdProduktu = produkt, Datapel = D1, Ilosc = 10 });

        private Task Wydanie(DateTime data, int typ, int dostawa, decimal ilosc)
            => Wydanie_Dopisz(baza, Nr, new WydanieDto { DataPosilku = data, Typ = typ, IdDostawy = dostawa, Ilosc = ilosc });

        [Fact]
        public async Task Posilki_KluczDataITypOrazFiltry()
        {
            await Posilki_Dopisz(baza, Nr, new PosilkiDto { DataPosilku = D1, Typ = 1, IdGrupy = 1, IdNormy = 5 });
            await Posilki_Dopisz(baza, Nr, new PosilkiDto { DataPosilku = D1, Typ = 2, IdGrupy = 2, IdNormy = 6 });
            await Posilki_Dopisz(baza, Nr, new PosilkiDto { DataPosilku = D2, Typ = 1, IdGrupy = 1, IdNormy = 5 });
            // Modyfikuj finds the row by DataPosilku and Typ, here (D2, 1), and changes its norm
            // from 5 to 7.
            await Posilki_Modyfikuj(baza, Nr, new PosilkiDto { DataPosilku = D2, Typ = 1, IdGrupy = 1, IdNormy = 7 });
            Assert.Equal(7, (await Posilki_DajObiekt(baza, Nr, D2, 1)).IdNormy);
            // Group 2, meal type 2 and norm 7 exist; group 3, type 3 and norm 9 do not.
            Assert.Equal((true, false), (await Posilki_CzyGrupa(baza, Nr, 2), await Posilki_CzyGrupa(baza, Nr, 3)));
            Assert.Equal((true, false), (await Posilki_CzyPosilek(baza, Nr, 2), await Posilki_CzyPosilek(baza, Nr, 3)));
            Assert.Equal((true, false), (await Posilki_CzyNorma(baza, Nr, 7), await Posilki_CzyNorma(baza, Nr, 9)));
            // With an empty baza these checks throw ApplicationException instead of returning
            // false.
            await Assert.ThrowsAsync<ApplicationException>(() => Posilki_CzyGrupa("", Nr, 2));
            await Assert.ThrowsAsync<ApplicationException>(() => Posilki_CzyNorma("", Nr, 7));
            Assert.Equal(new[] { 2 }, (await Posilki_GrupaDzien(baza, Nr, D1, 2)).Select(p => p.Typ));
            await Posilki_Usun(baza, Nr, D1, 1);
            // Deleting (D1, 1) leaves the other two rows, listed by date and then by type.
            Assert.Equal(new[] { (D1, 2), (D2, 1) }, (await Posilki_DajWszystko(baza, Nr)).Select(p => (p.DataPosilku, p.Typ)));
        }

        [Fact]
        public async Task PosilkiNext_DzienGrupaIUsuwanieDoDaty()
        {
            foreach (var (data, typ, grupa) in new[] { (D1, 1, 1), (D1, 2, 2), (D2, 1, 1), (D3, 1, 1) })
                await PosilkiNext_Dopisz(baza, Nr, new PosilkiNextDto { DataPosilku = data, Typ = typ, IdGrupyPosilkow = grupa });
            await PosilkiNext_Modyfikuj(baza, Nr, new PosilkiNextDto { DataPosilku = D3, Typ = 1, IdGrupyPosilkow = 3 });
            Assert.Equal(3, (await PosilkiNext_DajObiekt(baza, Nr, D3, 1)).IdGrupyPosilkow);
            Assert.Equal((true, false), (await PosilkiNext_CzyDlaGrupy(baza, Nr, 2), await PosilkiNext_CzyDlaGrupy(baza, Nr, 4)));
            await Assert.ThrowsAsync<ApplicationException>(() => PosilkiNext_CzyDlaGrupy("", Nr, 2));
            // D2 has a row, but the day after D3 has none.
            Assert.Equal((true, false), (await PosilkiNext_CzyDataPosilku(baza, Nr, D2), await PosilkiNext_CzyDataPosilku(baza, Nr, D3.AddDays(1))));
            Assert.Equal(new[] { 1, 2 }, (await PosilkiNext_NaDzien(baza, Nr, D1)).Select(p => p.Typ));
            Assert.Equal(new[] { 2 }, (await PosilkiNext_NaDzienGrupa(baza, Nr, D1, 2)).Select(p => p.Typ));
            await PosilkiNext_Usun(baza, Nr, D3, 1);
            // (D3, 1) is deleted by key, then UsunDoDaty with D1 removes both D1 rows. The given
            // date is therefore included, and only D2 is left.
            await PosilkiNext_UsunDoDaty(baza, Nr, D1);
            Assert.Equal(new[] { D2 }, (await PosilkiNext_DajWszystko(baza, Nr)).Select(p => p.DataPosilku));
        }

        [Fact]
        public async Task PosilkiPowiazane_DoPosilkuIWDniu()
        {
            foreach (var (typ1, typ2) in new[] { (1, 2), (1, 3), (2, 3) })
                await PosilkiPowiazaneDopisz(baza, Nr, new PosilkiPowiazaneDto { Typ1 = (short)typ1, Typ2 = (short)typ2 });
            await PosilkiPowiazaneZmien(baza, Nr, new PosilkiPowiazaneDto { Typ1 = 1, Typ2 = 3 });
            Assert.NotNull(await PosilkiPowiazaneDajObiekt(baza, Nr, 1, 3));
            // The pair is ordered: (1, 3) exists but (3, 1) does not.
            Assert.Null(await PosilkiPowiazaneDajObiekt(baza, Nr, 3, 1));
            Assert.Equal(new short[] { 2, 3 }, (await PosilkiPowiazaneDoPosilku(baza, Nr, 1)).Select(p => p.Typ2));
            await Posilki_Dopisz(baza, Nr, new PosilkiDto { DataPosilku = D1, Typ = 3 });
            await Posilki_Dopisz(baza, Nr, new PosilkiDto { DataPosilku = D2, Typ = 2 });
            // Of meal 1's partners, type 3 is planned on D1 and type 2 only on D2, so on D1 only 3
            // is returned.
            Assert.Equal(new short[] { 3 }, (await PosilkiPowiazaneDoPosilkuWDniu(baza, Nr, 1, D1)).Select(p => p.Typ2));
            await PosilkiPowiazaneUsun(baza, Nr, 1, 2);
            // Deleting (1, 2) and then the pairs of meal 2, which leaves out (2, 3), keeps only
            // (1, 3).
            await PosilkiPowiazaneUsunDlaPosilku(baza, Nr, 2);
            Assert.Equal(new[] { (1, 3) }, (await PosilkiPowiazaneDajWszystko(baza, Nr)).Select(p => ((int)p.Typ1, (int)p.Typ2)));
        }

        [Fact]
        public async Task Wydanie_FiltryIProduktDostawy()
        {
            await Dostawa(1);
            await Dostawa(2);
            // The issues are, as (date, type, delivery, amount): (D1,1,1,3), (D1,1,2,4),
            // (D2,2,1,5), (D3,1,1,6). The last becomes 7 below, found by its three-part key.
            await Wydanie(D1, 1, 1, 3);
            await Wydanie(D1, 1, 2, 4);
            await Wydanie(D2, 2, 1, 5);
            await Wydanie(D3, 1, 1, 6);
            await Wydanie_Modyfikuj(baza, Nr, new WydanieDto { DataPosilku = D3, Typ = 1, IdDostawy = 1, Ilosc = 7 });
            Assert.Equal(7, (await Wydanie_DajObiekt(baza, Nr, D3, 1, 1)).Ilosc);
            Assert.Equal((true, false), (await Wydanie_CzyIstniejeIdDostawy(baza, Nr, 2), await Wydanie_CzyIstniejeIdDostawy(baza, Nr, 9)));
            Assert.Equal((true, false), (await Wydanie_CzyIstniejeDataPosilku(baza, Nr, D2), await Wydanie_CzyIstniejeDataPosilku(baza, Nr, D3.AddDays(1))));
            await Assert.ThrowsAsync<ApplicationException>(() => Wydanie_CzyIstniejeIdDostawy("", Nr, 2));
            await Assert.ThrowsAsync<ApplicationException>(() => Wydanie_CzyIstniejeDataPosilku("", Nr, D2));
            // Delivery 2 carries product 2, so for (D1, 1) and product 2 only the issue from
            // delivery 2 is returned.
            Assert.Equal(new[] { 2 }, (await Wydanie_DlaPosilkuProduktu(baza, Nr, D1, 1, 2)).Select(w => w.IdDostawy));
            // Delivery 1 has issues on D1, D2 and D3; the range D1 to D2 keeps the first two.
            Assert.Equal(new[] { D1, D2 }, (await Wydanie_ZDostawyZaOkres(baza, Nr, 1, D1, D2)).Select(w => w.DataPosilku));
            // The issues on D2 and D3 are 5 and the modified 7.
            Assert.Equal(new[] { 5m, 7m }, (await Wydanie_ZaOkres(baza, Nr, D2, D3)).Select(w => w.Ilosc));
            await Wydanie_Usun(baza, Nr, D1, 1, 2);
            Assert.Equal(3, (await Wydanie_DajWszystko(baza, Nr)).Length);
        }

        [Fact]
        public async Task Wydanie_DoInwentaryzacji_WydanoZDostawProduktu()
        {
            await Dostawa(1);
            await Dostawa(1);
            await Dostawa(2);
            await Wydanie(D1, 1, 1, 3);
            await Wydanie(D2, 1, 1, 2);
            await Wydanie(D1, 1, 3, 4);
            // Deliveries 1 and 2 are product 1, and delivery 3 is product 2. Delivery 1 gave 3 + 2
            // = 5. Delivery 2 gave nothing but still appears with 0. Delivery 3 is another product
            // and is left out.
            Assert.Equal(new[] { (1, 5m), (2, 0m) }, (await Wydanie_DoInwentaryzacji(baza, Nr, 1)).Select(w => (w.IdDostawy, w.Ilosc)));
        }

        [Fact]
        public async Task DajWydaniePosilkowNaDzien_ZWydaniaLubPrognozy()
        {
            // Types 1 and 2 belong to group 1, and type 3 belongs to group 2.
            foreach (var (typ, grupa) in new[] { (1, 1), (2, 1), (3, 2) })
                await DefPosilkow_Dopisz(baza, Nr, new DefPosilkowDto { Typ = (short)typ, IdGrupy = grupa });
            await Wydanie(D1, 1, 1, 3);
            await Wydanie(D1, 1, 2, 2);
            await Wydanie(D1, 3, 1, 9);
            await Wydanie(D2, 2, 1, 8);
            await WydanieNext_Dopisz(baza, Nr, new WydanieNextDto { DataPosilku = D1, Typ = 2, IdProduktu = 1, Ilosc = 6 });
            // With false, group 1 on D1 is summed from Wydanie. Type 1 is 3 + 2 = 5. Type 2 has no
            // issue that day, so it is 0. Type 3 is left out because it is in group 2.
            Assert.Equal(new[] { (1, 5m), (2, 0m) }, (await DajWydaniePosilkowNaDzien(baza, Nr, D1, 1, false)).Select(w => (w.Typ, w.Ilosc)));
            // With true the amounts come from WydanieNext instead: 0 for type 1 and 6 for type 2.
            Assert.Equal(new[] { (1, 0m), (2, 6m) }, (await DajWydaniePosilkowNaDzien(baza, Nr, D1, 1, true)).Select(w => (w.Typ, w.Ilosc)));
        }

        [Fact]
        public async Task WydanieNext_KluczIPosilek()
        {
            foreach (var (data, typ, produkt) in new[] { (D1, 1, 1), (D1, 1, 2), (D1, 2, 1) })
                await WydanieNext_Dopisz(baza, Nr, new WydanieNextDto { DataPosilku = data, Typ = typ, IdProduktu = produkt, Ilosc = 1 });
            await WydanieNext_Modyfikuj(baza, Nr, new WydanieNextDto { DataPosilku = D1, Typ = 1, IdProduktu = 2, Ilosc = 4 });
            Assert.Equal(4, (await WydanieNext_DajObiekt(baza, Nr, D1, 1, 2)).Ilosc);
            // The key is date, type and product; (D1, 1) holds products 1 and 2.
            Assert.Equal(new[] { 1, 2 }, (await WydanieNext_DlaPosilku(baza, Nr, D1, 1)).Select(w => w.IdProduktu));
            await WydanieNext_Usun(baza, Nr, D1, 1, 1);
            Assert.Equal(new[] { (1, 2), (2, 1) }, (await WydanieNext_DajWszystko(baza, Nr)).Select(w => (w.Typ, w.IdProduktu)));
        }

        [Fact]
        public async Task ZapiszSerwis_ZapisanyWZastepniku()
        {
            await ZapiszSerwis(baza, Nr, new SerwisDto { Opis = "kopia bazy" });
            await ZapiszSerwis(baza, Nr, new SerwisDto { Opis = "aktualizacja" });
            Assert.Equal(new[] { "kopia bazy", "aktualizacja" }, Serwer.Tabela(baza, "serwis").Select(s => s.Tekst("opis")));
            // With an empty baza, ZapiszSerwis fails with HttpRequestException, whereas the Czy
            // calls above throw ApplicationException.
            await Assert.ThrowsAsync<HttpRequestException>(() => ZapiszSerwis("", Nr, new SerwisDto { Opis = "kopia bazy" }));
        }

        [Fact]
        public async Task DTT_KopieWKlasieLorvovia()
        {
            await DietetykApi.DTTDania_Dopisz(baza, Nr, new DTTDaniaDto { Nazwa = "Zupa" });
            await DietetykApi.DTTDania_Dopisz(baza, Nr, new DTTDaniaDto { Nazwa = "Kotlet" });
            foreach (var (grupa, data) in new[] { (1, D1), (2, D1), (1, D2) })
                await DietetykApi.DTTJadlospisy_Dopisz(baza, Nr, new DTTJadlospisyDto { Grupa = grupa, DataJadlospisu = data });
            // Rows added through DietetykApi are read back through the Lorvovia calls: dish 2 is
            // Kotlet, and group 1 on D1 is menu 1 only.
            Assert.Equal("Kotlet", (await DTTDania_DajObiekt(baza, Nr, 2)).Nazwa);
            Assert.Equal(new[] { 1 }, (await DTTJadlospisy_GrupaNadzien(baza, Nr, 1, D1)).Select(j => j.Ident));
        }

        [Fact]
        public async Task Produkty_DajDlaJadlospisu_ZeSkladnikow()
        {
            await Produkty_Dopisz(baza, Nr, new ProduktyDto { Nazwa = "Chleb" });
            await Produkty_Dopisz(baza, Nr, new ProduktyDto { Nazwa = "Masło" });
            await DietetykApi.DTTJadlospisy_Dopisz(baza, Nr, new DTTJadlospisyDto { Grupa = 1, DataJadlospisu = D1 });
            await DietetykApi.DTTSkladnikiJadlospisu_Dopisz(baza, Nr, new DTTSkladnikiJadlospisuDto { IdJadlospisu = 1, IdProduktu = 1 });
            await DietetykApi.DTTSkladnikiJadlospisu_Dopisz(baza, Nr, new DTTSkladnikiJadlospisuDto { IdJadlospisu = 1, IdProduktu = 2, IdDania = 5 });
            // Only the Masło ingredient has IdDania. False gives Chleb and true gives Masło. False
            // with 2 finds nothing, which is expected as a record with IdProduktu 0 rather than
            // null.
            Assert.Equal("Chleb", (await Produkty_DajDlaJadlospisu(baza, Nr, 1, false, 1)).Nazwa);
            Assert.Equal("Masło", (await Produkty_DajDlaJadlospisu(baza, Nr, 1, true, 1)).Nazwa);
            Assert.Equal(0, (await Produkty_DajDlaJadlospisu(baza, Nr, 1, false, 2)).IdProduktu);
        }
    }
}

/*
 * Runs the dictionary calls of the statically imported client through xUnit facts. Each fact
 * writes rows with Dopisz, Modyfikuj or Zmien. It then reads them back through DajObiekt, the
 * search calls and DajWszystko, and deletes them with Usun. The facts share no state. Their
 * expected identifiers, such as 1 and 2, assume each fact starts on an empty store. Within a fact
 * the calls run in order, so every assertion depends on the writes above it.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ObiadekKlasyDto.Klient;
using Xunit;
using static Lorvovia.WywolanieWebApi.ObiadekKlientWebApi;
using static ObiadekTesty.Zastepnik;

namespace ObiadekTesty
{
    /// <summary>
    /// Holds no state beyond baza. Every fact checks both the values the calls return and what the
    /// store holds after its writes.
    /// </summary>
    public class SlownikiTests
    {
        /// <summary>
        /// xUnit builds a new instance for every fact, so each fact calls NowaBaza for itself and
        /// works on the value that call returns.
        /// </summary>
        private readonly string baza = NowaBaza();

        /// <summary>
        /// Modyfikuj takes the record number as a separate argument, and the DTO carries no NrEwid,
        /// yet DajObiekt returns NrEwid 1, so the key comes from the argument. The second write to
        /// key 1 replaces the name instead of failing, so the call writes whether or not the row
        /// already exists. Key 3 was never written, and reading it yields null rather than an
        /// exception.
        /// </summary>
        [Fact]
        public async Task Podmioty_RekordKlientaZNaglowkaNrEwid()
        {
            await Podmioty_Modyfikuj(baza, 1, new PodmiotyDto { Nazwa = "Szkoła" });
            await Podmioty_Modyfikuj(baza, 2, new PodmiotyDto { Nazwa = "Przedszkole" });
            // This is the second write to key 1, and the read below expects this name, not the
            // first one.
            await Podmioty_Modyfikuj(baza, 1, new PodmiotyDto { Nazwa = "Szkoła nr 1" });
            var podmiot = await Podmioty_DajObiekt(baza, 1);
            Assert.Equal((1, "Szkoła nr 1"), (podmiot.NrEwid, podmiot.Nazwa));
            Assert.Null(await Podmioty_DajObiekt(baza, 3));
        }

        /// <summary>
        /// Dopisz numbers categories itself: IdKategorii comes back as 1 and then 2, whatever Nr
        /// (10, 20) the DTO holds. Nr is a separate field that Kategorie_Nr searches, and Modyfikuj
        /// finds the row by IdKategorii and may change its Nr.
        /// </summary>
        [Fact]
        public async Task Kategorie_NumeracjaIWyszukiwanie()
        {
            var pierwsza = await Kategorie_Dopisz(baza, Nr, new KategorieDto { Nr = 10, Nazwa = "Mięso" });
            var druga = await Kategorie_Dopisz(baza, Nr, new KategorieDto { Nr = 20, Nazwa = "Warzywa" });
            Assert.Equal((1, 2), (pierwsza.IdKategorii, druga.IdKategorii));
            await Kategorie_Modyfikuj(baza, Nr, new KategorieDto { IdKategorii = 2, Nr = 21, Nazwa = "Owoce" });
            Assert.Equal("Owoce", (await Kategorie_DajObiekt(baza, Nr, 2)).Nazwa);
            // Searching by the new Nr 21 finds row 2; the old value 20 no longer belongs to that
            // row.
            Assert.Equal(2, (await Kategorie_Nr(baza, Nr, 21)).IdKategorii);
            Assert.Equal(1, (await Kategorie_Nazwa(baza, Nr, "Mięso")).IdKategorii);
            await Kategorie_Usun(baza, Nr, 1);
            Assert.Equal(new[] { 2 }, (await Kategorie_DajWszystko(baza, Nr)).Select(k => k.IdKategorii));
        }

        /// <summary>
        /// Here the caller supplies the string key NrCPV. Modyfikuj finds the row by that key and
        /// replaces Nazwa, and DajObiekt and Usun take the same string.
        /// </summary>
        [Fact]
        public async Task KategorieCPV_KluczNrCPV()
        {
            await KategorieCPV_Dopisz(baza, Nr, new KategorieCPVDto { NrCPV = "15100000-9", Nazwa = "Mięso" });
            await KategorieCPV_Dopisz(baza, Nr, new KategorieCPVDto { NrCPV = "03221000-6", Nazwa = "Warzywa" });
            await KategorieCPV_Modyfikuj(baza, Nr, new KategorieCPVDto { NrCPV = "03221000-6", Nazwa = "Warzywa świeże" });
            Assert.Equal("Warzywa świeże", (await KategorieCPV_DajObiekt(baza, Nr, "03221000-6")).Nazwa);
            await KategorieCPV_Usun(baza, Nr, "15100000-9");
            Assert.Equal(new[] { "03221000-6" }, (await KategorieCPV_DajWszystko(baza, Nr)).Select(k => k.NrCPV));
        }

        /// <summary>
        /// NastepnyId is 1 on an empty table and 6 after ids 1 and 5 are stored. It is therefore
        /// the highest id plus one, not the row count plus one, which would give 3. The GrupaNorm
        /// filter reads the current value: row 1 moved from D to M, so only row 5 matches D.
        /// </summary>
        [Fact]
        public async Task Normy_GrupaNormINastepnyId()
        {
            Assert.Equal(1, await Normy_NastepnyId(baza, Nr));
            await Normy_Dopisz(baza, Nr, new NormyDto { IdNormy = 1, GrupaNorm = "D" });
            await Normy_Dopisz(baza, Nr, new NormyDto { IdNormy = 5, GrupaNorm = "D" });
            await Normy_Modyfikuj(baza, Nr, new NormyDto { IdNormy = 1, GrupaNorm = "M" });
            Assert.Equal(6, await Normy_NastepnyId(baza, Nr));
            Assert.Equal("M", (await Normy_DajObiekt(baza, Nr, 1)).GrupaNorm);
            Assert.Equal(new[] { 5 }, (await Normy_GrupaNorm(baza, Nr, "D")).Select(n => n.IdNormy));
            await Normy_Usun(baza, Nr, 5);
            Assert.Equal(new[] { 1 }, (await Normy_DajWszystko(baza, Nr)).Select(n => n.IdNormy));
        }

        /// <summary>
        /// GrupaNorm is a caller-given string key, and the keys used here contain '&amp;' and '+'.
        /// The test requires Zmien, DajObiekt and Usun to address rows by these exact strings.
        /// </summary>
        [Fact]
        public async Task GrupyNorm_KluczGrupaNorm()
        {
            await GrupyNorm_Dopisz(baza, Nr, new GrupyNormDto { GrupaNorm = "D&M", Nazwa = "Dzieci" });
            await GrupyNorm_Dopisz(baza, Nr, new GrupyNormDto { GrupaNorm = "65+", Nazwa = "Młodzież" });
            await GrupyNorm_Zmien(baza, Nr, new GrupyNormDto { GrupaNorm = "65+", Nazwa = "Dorośli" });
            Assert.Equal("Dorośli", (await GrupyNorm_DajObiekt(baza, Nr, "65+")).Nazwa);
            await GrupyNorm_Usun(baza, Nr, "D&M");
            Assert.Equal(new[] { "65+" }, (await GrupyNorm_DajWszystko(baza, Nr)).Select(g => g.GrupaNorm));
        }

        /// <summary>
        /// Rows go in as 1, 4, 3. DajOstatniNrGrupy returns 4, the highest IdGrupy rather than the
        /// last one written (3), and returns 0 once the table is empty. CzyIstniejeGrupaNorm for
        /// 65+ stays true after row 3 moves to S, because row 4 still has it.
        /// DajWszystkoBezInwentaryzacji leaves out row 4, the only row with Inwentaryzacja set.
        /// </summary>
        [Fact]
        public async Task GrupyPosilkow_FiltryIUsuwanie()
        {
            await GrupyPosilkow_Dopisz(baza, Nr, new GrupyPosilkowDto { IdGrupy = 1, GrupaNorm = "D" });
            await GrupyPosilkow_Dopisz(baza, Nr, new GrupyPosilkowDto { IdGrupy = 4, GrupaNorm = "65+", Inwentaryzacja = true });
            await GrupyPosilkow_Dopisz(baza, Nr, new GrupyPosilkowDto { IdGrupy = 3, GrupaNorm = "65+" });
            await GrupyPosilkow_Modyfikuj(baza, Nr, new GrupyPosilkowDto { IdGrupy = 3, GrupaNorm = "S" });
            Assert.Equal("S", (await GrupyPosilkow_DajObiekt(baza, Nr, 3)).GrupaNorm);
            Assert.True(await GrupyPosilkow_CzyIstniejeGrupaNorm(baza, Nr, "65+"));
            Assert.False(await GrupyPosilkow_CzyIstniejeGrupaNorm(baza, Nr, "X"));
            // With an empty string as the database argument, the existence check throws
            // ApplicationException instead of returning false.
            await Assert.ThrowsAsync<ApplicationException>(() => GrupyPosilkow_CzyIstniejeGrupaNorm("", Nr, "65+"));
            Assert.Equal(new[] { 1, 3 }, (await GrupyPosilkow_DajWszystkoBezInwentaryzacji(baza, Nr)).Select(g => g.IdGrupy));
            Assert.Equal(4, await GrupyPosilkow_DajOstatniNrGrupy(baza, Nr));
            await GrupyPosilkow_Usun(baza, Nr, 4);
            Assert.Equal(2, (await GrupyPosilkow_DajWszystko(baza, Nr)).Length);
            // UsunWszystko clears every remaining group, here rows 1 and 3.
            await GrupyPosilkow_UsunWszystko(baza, Nr);
            Assert.Empty(await GrupyPosilkow_DajWszystko(baza, Nr));
            Assert.Equal(0, await GrupyPosilkow_DajOstatniNrGrupy(baza, Nr));
        }

        /// <summary>
        /// DefPosilkow rows are keyed by Typ. After Zmien sets Typ 2 to 2.5, the group 1 sum is 1.5
        /// + 2.5 = 4. Typ 3 belongs to group 2, so its 7 is left out. DajOstatniNrPosilku returns
        /// the highest Typ, 3.
        /// </summary>
        [Fact]
        public async Task DefPosilkow_GrupaISumaSpozycia()
        {
            await DefPosilkow_Dopisz(baza, Nr, new DefPosilkowDto { Typ = 1, IdGrupy = 1, Spozycie = 1.5m });
            await DefPosilkow_Dopisz(baza, Nr, new DefPosilkowDto { Typ = 2, IdGrupy = 1, Spozycie = 2m });
            await DefPosilkow_Dopisz(baza, Nr, new DefPosilkowDto { Typ = 3, IdGrupy = 2, Spozycie = 7m });
            await DefPosilkow_Zmien(baza, Nr, new DefPosilkowDto { Typ = 2, IdGrupy = 1, Spozycie = 2.5m });
            Assert.Equal(4m, await DefPosilkow_DajSumeSpozyciaWGrupie(baza, Nr, 1));
            Assert.Equal(new short[] { 1, 2 }, (await DefPosilkow_DajWszystkoGrupa(baza, Nr, 1)).Select(d => d.Typ));
            Assert.Equal(2, (await DefPosilkow_DajObiekt(baza, Nr, 3)).IdGrupy);
            Assert.Equal(3, await DefPosilkow_DajOstatniNrPosilku(baza, Nr));
            // Both aggregate calls throw ApplicationException for an empty database argument
            // instead of returning 0.
            await Assert.ThrowsAsync<ApplicationException>(() => DefPosilkow_DajOstatniNrPosilku("", Nr));
            await Assert.ThrowsAsync<ApplicationException>(() => DefPosilkow_DajSumeSpozyciaWGrupie("", Nr, 1));
            await DefPosilkow_Usun(baza, Nr, 3);
            Assert.Equal(2, (await DefPosilkow_DajWszystko(baza, Nr)).Length);
        }

        /// <summary>
        /// Rows are keyed by the pair IdGrupyPosilkow and DataOd. Group 1 holds one row per start
        /// date, and group 2 may reuse the luty date. Zmien and DajObiekt address (1, luty).
        /// Deleting (1, styczen) leaves only luty for group 1, and the group 2 row stays out of
        /// that list.
        /// </summary>
        [Fact]
        public async Task DefOsobNaPosilkach_KluczGrupaIDataOd()
        {
            var styczen = new DateTime(2024, 1, 1);
            var luty = new DateTime(2024, 2, 1);
            await DefOsobNaPosilkachDopisz(baza, Nr, new DefOsobNaPosilkachDto { IdGrupyPosilkow = 1, DataOd = styczen, LiczbaOsob = 10 });
            await DefOsobNaPosilkachDopisz(baza, Nr, new DefOsobNaPosilkachDto { IdGrupyPosilkow = 1, DataOd = luty, LiczbaOsob = 12 });
            await DefOsobNaPosilkachDopisz(baza, Nr, new DefOsobNaPosilkachDto { IdGrupyPosilkow = 2, DataOd = luty, LiczbaOsob = 30 });
            await DefOsobNaPosilkachZmien(baza, Nr, new DefOsobNaPosilkachDto { IdGrupyPosilkow = 1, DataOd = luty, LiczbaOsob = 15 });
            Assert.Equal(15, (await DefOsobNaPosilkachDajObiekt(baza, Nr, 1, luty)).LiczbaOsob);
            await DefOsobNaPosilkachUsun(baza, Nr, 1, styczen);
            Assert.Equal(new[] { luty }, (await DefOsobNaPosilkachDajWszystkoDlaGrupyPosilkow(baza, Nr, 1)).Select(d => d.DataOd));
        }

        /// <summary>
        /// The test writes nothing first, so the rows read here must already exist in a newly
        /// obtained store. There must be at least two of them, one with Symbol BIA and Nazwa
        /// Białko.
        /// </summary>
        [Fact]
        public async Task DefSkladniki_ZPlikuDanych()
        {
            var skladniki = await DefSkladniki_DajWszystko(baza, Nr);
            Assert.Contains(skladniki, s => s.Symbol == "BIA" && s.Nazwa == "Białko");
            Assert.True(skladniki.Length > 1);
        }

        /// <summary>
        /// The caller sets IdProduktu, and Dopisz returns the stored DTO, so its Nazwa is checked
        /// directly. After row 2 is renamed and row 1 deleted, one row, Kefir, remains.
        /// </summary>
        [Fact]
        public async Task DefProdInstZywZyw_KluczIdProduktu()
        {
            Assert.Equal("Chleb", (await DefProdInstZywZyw_Dopisz(baza, Nr, new DefProdInstZywZywDto { IdProduktu = 1, Nazwa = "Chleb" })).Nazwa);
            await DefProdInstZywZyw_Dopisz(baza, Nr, new DefProdInstZywZywDto { IdProduktu = 2, Nazwa = "Mleko" });
            await DefProdInstZywZyw_Zmien(baza, Nr, new DefProdInstZywZywDto { IdProduktu = 2, Nazwa = "Kefir" });
            await DefProdInstZywZyw_Usun(baza, Nr, 1);
            Assert.Equal(new[] { "Kefir" }, (await DefProdInstZywZyw_DajWszystko(baza, Nr)).Select(d => d.Nazwa));
        }

        /// <summary>
        /// Dopisz numbers products 1, 2, 3 in insertion order. The two flags of Produkty_Nazwa
        /// choose the match mode, as the three calls show on the names Chleb żytni, Bułka kajzerka
        /// and Mąka na chleb. With (true, false), the lower-case full name finds 1, so the
        /// whole-name match ignores letter case. With (false, true), chleb finds only 1, a prefix
        /// match. With (false, false), chleb finds 1 and 3, a match anywhere in the name.
        /// </summary>
        [Fact]
        public async Task Produkty_WyszukiwanieICPV()
        {
            var chleb = await Produkty_Dopisz(baza, Nr, new ProduktyDto { Symbol = "CH", Nazwa = "Chleb żytni", NrCPV = "15810000-9", IdCPVWZZ = "A" });
            await Produkty_Dopisz(baza, Nr, new ProduktyDto { Symbol = "BU", Nazwa = "Bułka", NrCPV = "15810000-9", IdCPVWZZ = "B" });
            await Produkty_Dopisz(baza, Nr, new ProduktyDto { Symbol = "MA", Nazwa = "Mąka na chleb" });
            Assert.Equal(1, chleb.IdProduktu);
            await Produkty_Modyfikuj(baza, Nr, new ProduktyDto { IdProduktu = 2, Symbol = "BK", Nazwa = "Bułka kajzerka", NrCPV = "15810000-9", IdCPVWZZ = "B" });
            Assert.Equal("BK", (await Produkty_DajObiekt(baza, Nr, 2)).Symbol);
            Assert.True(await Produkty_CzyIstniejeSymbol(baza, Nr, "MA"));
            // Bułka was renamed to Bułka kajzerka, and this check reports false, so it does not
            // match on a prefix.
            Assert.False(await Produkty_CzyIstniejeNazwa(baza, Nr, "Bułka"));
            Assert.Equal(new[] { 1 }, (await Produkty_Nazwa(baza, Nr, "chleb żytni", true, false)).Select(p => p.IdProduktu));
            Assert.Equal(new[] { 1 }, (await Produkty_Nazwa(baza, Nr, "chleb", false, true)).Select(p => p.IdProduktu));
            Assert.Equal(new[] { 1, 3 }, (await Produkty_Nazwa(baza, Nr, "chleb", false, false)).Select(p => p.IdProduktu));
            Assert.Equal(new[] { 2 }, (await Produkty_CPVWZZ(baza, Nr, "B")).Select(p => p.IdProduktu));
            // With false the call returns products that have no NrCPV; product 3 is the only one
            // added without one.
            Assert.Equal(new[] { 3 }, (await Produkty_CPV(baza, Nr, false)).Select(p => p.IdProduktu));
            // UsunCPV clears the number from products 1 and 2 rather than removing them.
            // Afterwards no product has a CPV, yet both are still listed at the end.
            await Produkty_UsunCPV(baza, Nr, "15810000-9");
            Assert.Empty(await Produkty_CPV(baza, Nr, true));
            await Produkty_Usun(baza, Nr, 3);
            Assert.Equal(new[] { 1, 2 }, (await Produkty_DajWszystko(baza, Nr)).Select(p => p.IdProduktu));
        }

        /// <summary>
        /// Products reach a category only through PrzydzialKategorii rows. Category 7 is assigned
        /// to product 2 alone, so only Jabłko is returned. No Kategorie rows exist, so the call
        /// needs no matching category record.
        /// </summary>
        [Fact]
        public async Task Produkty_DlaKategoriiPrzezPrzydzial()
        {
            await Produkty_Dopisz(baza, Nr, new ProduktyDto { Nazwa = "Chleb" });
            await Produkty_Dopisz(baza, Nr, new ProduktyDto { Nazwa = "Jabłko" });
            await PrzydzialKategorii_Dopisz(baza, Nr, new PrzydzialKategoriiDto { IdProduktu = 2, IdKategorii = 7 });
            await PrzydzialKategorii_Dopisz(baza, Nr, new PrzydzialKategoriiDto { IdProduktu = 1, IdKategorii = 8 });
            Assert.Equal(new[] { "Jabłko" }, (await Produkty_DlaKategorii(baza, Nr, 7)).Select(p => p.Nazwa));
        }

        /// <summary>
        /// Only products whose NrCPV has a KategorieCPV row appear. Chleb (A) has one and gets
        /// NazwaCPV filled from that row, while Sól (B) has none and is dropped.
        /// </summary>
        [Fact]
        public async Task Produkty_WgKategorii_ZlaczenieZKategoriamiCPV()
        {
            await KategorieCPV_Dopisz(baza, Nr, new KategorieCPVDto { NrCPV = "A", Nazwa = "Pieczywo" });
            await Produkty_Dopisz(baza, Nr, new ProduktyDto { Nazwa = "Chleb", NrCPV = "A" });
            await Produkty_Dopisz(baza, Nr, new ProduktyDto { Nazwa = "Sól", NrCPV = "B" });
            var wynik = Assert.Single(await Produkty_WgKategorii(baza, Nr));
            Assert.Equal((1, "Chleb", "A", "Pieczywo"), (wynik.IdProduktu, wynik.Nazwa, wynik.NrCPV, wynik.NazwaCPV));
        }

        /// <summary>
        /// Rows are keyed by a caller-given IdProduktu. Dopisz returns the DTO, so Opis is checked
        /// on its result.
        /// </summary>
        [Fact]
        public async Task ProduktyDodInfo_KluczIdProduktu()
        {
            Assert.Equal("bez glutenu", (await ProduktyDodInfo_Dopisz(baza, Nr, new ProduktyDodInfoDto { IdProduktu = 1, Opis = "bez glutenu" })).Opis);
            await ProduktyDodInfo_Dopisz(baza, Nr, new ProduktyDodInfoDto { IdProduktu = 2, Opis = "z laktozą" });
            await ProduktyDodInfo_Modyfikuj(baza, Nr, new ProduktyDodInfoDto { IdProduktu = 2, Opis = "bez laktozy" });
            Assert.Equal("bez laktozy", (await ProduktyDodInfo_DajObiekt(baza, Nr, 2)).Opis);
            await ProduktyDodInfo_Usun(baza, Nr, 1);
            Assert.Equal(new[] { 2 }, (await ProduktyDodInfo_DajWszystko(baza, Nr)).Select(p => p.IdProduktu));
        }

        /// <summary>
        /// Rows are keyed by product and category together. Modyfikuj with the values (2, 7) that
        /// are already stored leaves that row in place. UsunProdukt removes every row of product 1,
        /// here only (1, 8) after the earlier single delete, which leaves (2, 7).
        /// </summary>
        [Fact]
        public async Task PrzydzialKategorii_KluczProduktIKategoria()
        {
            await PrzydzialKategorii_Dopisz(baza, Nr, new PrzydzialKategoriiDto { IdProduktu = 1, IdKategorii = 7 });
            await PrzydzialKategorii_Dopisz(baza, Nr, new PrzydzialKategoriiDto { IdProduktu = 1, IdKategorii = 8 });
            await PrzydzialKategorii_Dopisz(baza, Nr, new PrzydzialKategoriiDto { IdProduktu = 2, IdKategorii = 7 });
            await PrzydzialKategorii_Modyfikuj(baza, Nr, new PrzydzialKategoriiDto { IdProduktu = 2, IdKategorii = 7 });
            Assert.NotNull(await PrzydzialKategorii_DajObiekt(baza, Nr, 1, 8));
            Assert.Null(await PrzydzialKategorii_DajObiekt(baza, Nr, 2, 8));
            await PrzydzialKategorii_Usun(baza, Nr, 1, 7);
            Assert.Equal(new[] { 8 }, (await PrzydzialKategorii_Produkt(baza, Nr, 1)).Select(p => p.IdKategorii));
            await PrzydzialKategorii_UsunProdukt(baza, Nr, 1);
            Assert.Equal(new[] { 2 }, (await PrzydzialKategorii_DajWszystko(baza, Nr)).Select(p => p.IdProduktu));
        }

        /// <summary>
        /// The key is product plus Typ. Usun removes one pair, (1, 1). UsunDlaProduktu then removes
        /// the rest of product 1, leaving only product 2's row.
        /// </summary>
        [Fact]
        public async Task Gramatury_KluczProduktITyp()
        {
            await Gramatury_Dopisz(baza, Nr, new GramaturyDto { IdProduktu = 1, Typ = 1, Gramatura = 50 });
            await Gramatury_Dopisz(baza, Nr, new GramaturyDto { IdProduktu = 1, Typ = 2, Gramatura = 80 });
            await Gramatury_Dopisz(baza, Nr, new GramaturyDto { IdProduktu = 2, Typ = 1, Gramatura = 20 });
            await Gramatury_Modyfikuj(baza, Nr, new GramaturyDto { IdProduktu = 1, Typ = 2, Gramatura = 90 });
            Assert.Equal(90, (await Gramatury_DajObiekt(baza, Nr, 1, 2)).Gramatura);
            await Gramatury_Usun(baza, Nr, 1, 1);
            Assert.Equal(new[] { 2 }, (await Gramatury_DlaProduktu(baza, Nr, 1)).Select(g => g.Typ));
            await Gramatury_UsunDlaProduktu(baza, Nr, 1);
            Assert.Equal(new[] { 2 }, (await Gramatury_DajWszystko(baza, Nr)).Select(g => g.IdProduktu));
        }

        /// <summary>
        /// Dopisz assigns IdentDostawcy as 1 and then 2. The name containing '/' and spaces must
        /// pass through DajObiektNazwa unchanged for supplier 1 to be found.
        /// </summary>
        [Fact]
        public async Task Dostawcy_NumeracjaINazwa()
        {
            Assert.Equal(1, (await Dostawcy_Dopisz(baza, Nr, new DostawcyDto { Nazwa = "Piekarnia / Ekofarma" })).IdentDostawcy);
            Assert.Equal(2, (await Dostawcy_Dopisz(baza, Nr, new DostawcyDto { Nazwa = "Mleczarnia" })).IdentDostawcy);
            await Dostawcy_Zmien(baza, Nr, new DostawcyDto { IdentDostawcy = 2, Nazwa = "Spółdzielnia" });
            Assert.Equal("Spółdzielnia", (await Dostawcy_DajObiekt(baza, Nr, 2)).Nazwa);
            Assert.Equal(1, (await Dostawcy_DajObiektNazwa(baza, Nr, "Piekarnia / Ekofarma")).IdentDostawcy);
            await Dostawcy_Usun(baza, Nr, 1);
            Assert.Equal(new[] { 2 }, (await Dostawcy_DajWszystko(baza, Nr)).Select(d => d.IdentDostawcy));
        }

        /// <summary>
        /// Deleting a key that does not exist, Normy 2 when only 1 is stored, throws
        /// ApplicationException instead of doing nothing.
        /// </summary>
        [Fact]
        public async Task Usun_NieznanyKlucz_ApplicationException()
        {
            await Normy_Dopisz(baza, Nr, new NormyDto { IdNormy = 1 });
            await Assert.ThrowsAsync<ApplicationException>(() => Normy_Usun(baza, Nr, 2));
        }
    }
}

/*
 * Runs the purchase calls of the statically imported client: deliveries, invoices and their
 * corrections, VAT sums, collective invoices, framework agreements and stock on a given day. Small
 * helpers build the DTOs, so each fact reads as a list of Dostawa, Faktura and Produkt calls
 * followed by asserted queries. IdDostawy and IdProduktu are generated in insertion order, so the
 * expected arrays depend on the order of the writes in each fact. Ranges use the fixed dates D1 <
 * D2 < D3, and the asserted sums show which bounds each query includes.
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
    public class ZakupyTests
    {
        /// <summary>
        /// The three dates are in ascending order. Most facts write rows on all three and query a
        /// range of two, so the third date shows what falls outside the range.
        /// </summary>
        private static readonly DateTime D1 = new DateTime(2024, 1, 10), D2 = new DateTime(2024, 2, 10), D3 = new DateTime(2024, 3, 10);
        /// <summary>
        /// xUnit creates a fresh instance for each test, so every fact gets its own value here.
        /// </summary>
        private readonly string baza = NowaBaza();

        /// <summary>
        /// Writes one delivery and returns the stored DTO, from which callers read the generated
        /// IdDostawy.
        /// </summary>
        private Task<DostawyDto> Dostawa(int produkt, int dostawca, string faktura, DateTime data, decimal ilosc, decimal wartosc)
            => Dostawy_Dopisz(baza, Nr, new DostawyDto { IdProduktu = produkt, IdentDostawcy = dostawca, Faktura = faktura, Datapel = data, Ilosc = ilosc, Wartosc = wartosc });

        /// <summary>
        /// Writes one invoice. data may be null for an undated invoice, and by default there is no
        /// collective invoice and WZ is false.
        /// </summary>
        private Task Faktura(int dostawca, string faktura, DateTime? data, string zbiorcza = null, bool wz = false)
            => Faktury_Dopisz(baza, Nr, new FakturyDto { IdentDostawcy = dostawca, Faktura = faktura, DataFaktury = data, FakturaZbiorcza = zbiorcza, WZ = wz });

        /// <summary>
        /// Products get IdProduktu in call order, so the first Produkt call in a fact creates
        /// product 1.
        /// </summary>
        private Task Produkt(string nazwa, string nrCPV = null) => Produkty_Dopisz(baza, Nr, new ProduktyDto { Nazwa = nazwa, NrCPV = nrCPV });

        /// <summary>
        /// Projects deliveries to their ids, keeping the returned order, so results compare
        /// directly with an int array.
        /// </summary>
        private static int[] Id(DostawyDto[] dostawy) => dostawy.Select(d => d.IdDostawy).ToArray();

        /// <summary>
        /// Projects invoices to their numbers in the returned order.
        /// </summary>
        private static string[] Faktury(FakturyDto[] faktury) => faktury.Select(f => f.Faktura).ToArray();

        /// <summary>
        /// Products 1 and 2 carry A, and product 3 carries B. Between D1 and D2 the call sums A as
        /// 10 + 20 = 30 and B as 5. The D3 delivery of 1000 falls outside, while the D2 rows count,
        /// so the upper bound is inclusive. The result order is not fixed, hence the OrderBy.
        /// </summary>
        [Fact]
        public async Task KategorieCPV_WartosciWgKategorii_SumaDostawZOkresu()
        {
            await Produkt("Chleb", "A");
            await Produkt("Bułka", "A");
            await Produkt("Mleko", "B");
            await Dostawa(1, 1, "F1", D1, 1, 10);
            await Dostawa(2, 1, "F1", D2, 1, 20);
            await Dostawa(3, 1, "F1", D2, 1, 5);
            await Dostawa(1, 1, "F2", D3, 1, 1000);
            var wartosci = await KategorieCPV_WartosciWgKategorii(baza, Nr, D1, D2);
            Assert.Equal(new[] { ("A", 30m), ("B", 5m) }, wartosci.Select(w => (w.NrCPV, w.Wartosc)).OrderBy(w => w.NrCPV));
        }

        /// <summary>
        /// Only Sól (product 2) has a delivery, and DajZDostawami returns only it. DajDlaDostaw
        /// returns Chleb and Mleko, the two products that have NrCPV set and no delivery.
        /// </summary>
        [Fact]
        public async Task Produkty_ZDostawamiIDlaDostaw()
        {
            await Produkt("Chleb", "A");
            await Produkt("Sól");
            await Produkt("Mleko", "B");
            await Dostawa(2, 1, "F1", D1, 1, 1);
            Assert.Equal(new[] { "Sól" }, (await Produkty_DajZDostawami(baza, Nr)).Select(p => p.Nazwa));
            Assert.Equal(new[] { "Chleb", "Mleko" }, (await Produkty_DajDlaDostaw(baza, Nr)).Select(p => p.Nazwa));
        }

        /// <summary>
        /// Supplier 1 has 10 + 15 = 25 between D1 and D2, and supplier 2's only delivery (99) is on
        /// D3. With the flag false, supplier 2 is still listed with 0; with true, it is dropped.
        /// </summary>
        [Fact]
        public async Task Dostawcy_SumyOdDoNull0Brak_BezDostawZero()
        {
            await Dostawcy_Dopisz(baza, Nr, new DostawcyDto { Nazwa = "Piekarnia" });
            await Dostawcy_Dopisz(baza, Nr, new DostawcyDto { Nazwa = "Mleczarnia" });
            await Dostawa(1, 1, "F1", D1, 1, 10);
            await Dostawa(1, 1, "F2", D2, 1, 15);
            await Dostawa(1, 2, "F3", D3, 1, 99);
            var sumy = await Dostawcy_SumyOdDoNull0Brak(baza, Nr, D1, D2, false);
            Assert.Equal(new[] { (1, 25m), (2, 0m) }, sumy.Select(s => (s.IdentDostawcy, s.Wartosc)));
            Assert.Equal(new[] { 1 }, (await Dostawcy_SumyOdDoNull0Brak(baza, Nr, D1, D2, true)).Select(s => s.IdentDostawcy));
        }

        /// <summary>
        /// Deliveries 1 to 3 get ids in write order. Range queries include both ends: D2 to D3
        /// gives 2 and 3, and product 1 from D1 to D2 gives 1 and 2. The latest delivery of product
        /// 1 is 2, dated D2. PozycjeDoFaktury filters by supplier and invoice: rows 1 and 3 share
        /// supplier 1 and FV/1, though their products differ.
        /// </summary>
        [Fact]
        public async Task Dostawy_FiltryIOkres()
        {
            Assert.Equal(1, (await Dostawa(1, 1, "FV/1", D1, 10, 100)).IdDostawy);
            await Dostawa(1, 2, "FV/2", D2, 5, 50);
            await Dostawa(2, 1, "FV/1", D3, 3, 30);
            await Dostawy_Zmien(baza, Nr, new DostawyDto { IdDostawy = 3, IdProduktu = 2, IdentDostawcy = 1, Faktura = "FV/1", Datapel = D3, Ilosc = 4 });
            Assert.Equal(4, (await Dostawy_DajObiekt(baza, Nr, 3)).Ilosc);
            Assert.Equal(new[] { 2, 3 }, Id(await Dostawy_ZaOkres(baza, Nr, D2, D3)));
            Assert.Equal(new[] { 1, 2 }, Id(await Dostawy_ProduktZaOkres(baza, Nr, 1, D1, D2)));
            Assert.Equal(2, (await Dostawy_OstatniaDostawaProduktu(baza, Nr, 1)).IdDostawy);
            Assert.True(await Dostawy_CzyIstniejeDlaProduktu(baza, Nr, 2));
            Assert.False(await Dostawy_CzyIstniejeDlaProduktu(baza, Nr, 9));
            Assert.True(await Dostawy_CzyIstniejeDlaDostawcy(baza, Nr, 2));
            Assert.True(await Dostawy_CzyIstniejeDlaFaktury(baza, Nr, "FV/2"));
            Assert.False(await Dostawy_CzyIstniejeDlaFaktury(baza, Nr, "FV/9"));
            // Each existence check throws ApplicationException when the database argument is an
            // empty string.
            await Assert.ThrowsAsync<ApplicationException>(() => Dostawy_CzyIstniejeDlaProduktu("", Nr, 2));
            await Assert.ThrowsAsync<ApplicationException>(() => Dostawy_CzyIstniejeDlaDostawcy("", Nr, 2));
            await Assert.ThrowsAsync<ApplicationException>(() => Dostawy_CzyIstniejeDlaFaktury("", Nr, "FV/2"));
            Assert.Equal(new[] { 1, 2 }, Id(await Dostawy_DajDlaProduktu(baza, Nr, 1)));
            Assert.Equal(new[] { 1, 3 }, Id(await Dostawy_PozycjeDoFaktury(baza, Nr, 1, "FV/1")));
            await Dostawy_Usun(baza, Nr, 1);
            Assert.Equal(new[] { 2, 3 }, Id(await Dostawy_DajWszystko(baza, Nr)));
        }

        /// <summary>
        /// Product 1 has 100 on D1, 50 on D2 and 70 on D3, so D1 to D2 sums 100 + 50 = 150 and both
        /// bounds count. Product 2's 9 on D2 is excluded by the argument 1.
        /// </summary>
        [Fact]
        public async Task Dostawy_WartoscCPVWZZ_DatyWlacznie()
        {
            await Dostawa(1, 1, "F1", D1, 1, 100);
            await Dostawa(1, 1, "F1", D2, 1, 50);
            await Dostawa(1, 1, "F1", D3, 1, 70);
            await Dostawa(2, 1, "F1", D2, 1, 9);
            Assert.Equal(150m, await Dostawy_WartoscCPVWZZ(baza, Nr, 1, D1, D2));
            await Assert.ThrowsAsync<ApplicationException>(() => Dostawy_WartoscCPVWZZ("", Nr, 1, D1, D2));
        }

        /// <summary>
        /// The products are Bułka (1) and Chleb (2). Deliveries 1 to 3 fall on D1 or D2, and
        /// delivery 4 is on D3, outside every range here. ZaOkres with false orders by product
        /// name, Bułka rows 1 and 3 before Chleb 2; with true it returns 2, 1, 3. DoFaktury for
        /// supplier 1 and F1 selects 2 and 3, and its flag works the other way: true gives name
        /// order (Bułka 3, then Chleb 2), and false puts Chleb first.
        /// </summary>
        [Fact]
        public async Task DostawyNazwa_SortowanieWgKomentarzy()
        {
            await Produkt("Bułka");
            await Produkt("Chleb");
            await Dostawa(1, 2, "F2", D1, 1, 1);
            await Dostawa(2, 1, "F1", D1, 1, 1);
            await Dostawa(1, 1, "F1", D2, 1, 1);
            await Dostawa(2, 1, "F1", D3, 1, 1);
            Assert.Equal(new[] { 2, 1, 3 }, (await DostawyNazwa_ZaOkres(baza, Nr, D1, D2, true)).Select(d => d.IdDostawy));
            Assert.Equal(new[] { 1, 3, 2 }, (await DostawyNazwa_ZaOkres(baza, Nr, D1, D2, false)).Select(d => d.IdDostawy));
            Assert.Equal(new[] { 3, 2 }, (await DostawyNazwa_DoFaktury(baza, Nr, 1, "F1", D1, D2, true)).Select(d => d.IdDostawy));
            Assert.Equal(new[] { "Chleb", "Bułka" }, (await DostawyNazwa_DoFaktury(baza, Nr, 1, "F1", D1, D2, false)).Select(d => d.Nazwa));
        }

        /// <summary>
        /// Each delivery of product 1 up to D2 is returned with its quantity minus the issues up to
        /// D2. Delivery 1 gives 10 − 3 = 7, because the issue of 2 on D3 is not counted. Delivery 2
        /// gives 5 − 1 = 4. Delivery 3 (on D3) and product 2's delivery are absent.
        /// </summary>
        [Fact]
        public async Task Dostawy_DoWydanProduktu_IloscMniejWydania()
        {
            await Dostawa(1, 1, "F1", D1, 10, 1);
            await Dostawa(1, 1, "F1", D2, 5, 1);
            await Dostawa(1, 1, "F1", D3, 7, 1);
            await Dostawa(2, 1, "F1", D1, 8, 1);
            await Wydanie_Dopisz(baza, Nr, new WydanieDto { DataPosilku = D1, Typ = 1, IdDostawy = 1, Ilosc = 3 });
            await Wydanie_Dopisz(baza, Nr, new WydanieDto { DataPosilku = D3, Typ = 1, IdDostawy = 1, Ilosc = 2 });
            await Wydanie_Dopisz(baza, Nr, new WydanieDto { DataPosilku = D2, Typ = 1, IdDostawy = 2, Ilosc = 1 });
            var doWydan = await Dostawy_DoWydanProduktu(baza, Nr, 1, D2);
            Assert.Equal(new[] { (1, 7m), (2, 4m) }, doWydan.Select(d => (d.IdDostawy, d.DoWydania)));
        }

        /// <summary>
        /// The key has four parts: supplier, base invoice, correction number and line. The two rows
        /// differ only in LpFaktury, and DajObiekt and Usun take all four parts.
        /// </summary>
        [Fact]
        public async Task DostawyKorekty_KluczZlozony()
        {
            await DostawyKorekty_Dopisz(baza, Nr, new DostawyKorektyDto { IdentDostawcy = 1, FakturaBaza = "F1", NrKorekty = 1, LpFaktury = 1, Wartosc = -5 });
            await DostawyKorekty_Dopisz(baza, Nr, new DostawyKorektyDto { IdentDostawcy = 1, FakturaBaza = "F1", NrKorekty = 1, LpFaktury = 2, Wartosc = -7 });
            await DostawyKorekty_Zmien(baza, Nr, new DostawyKorektyDto { IdentDostawcy = 1, FakturaBaza = "F1", NrKorekty = 1, LpFaktury = 2, Wartosc = -8 });
            Assert.Equal(-8, (await DostawyKorekty_DajObiekt(baza, Nr, 1, "F1", 1, 2)).Wartosc);
            await DostawyKorekty_Usun(baza, Nr, 1, "F1", 1, 1);
            Assert.Equal(new[] { 2 }, (await DostawyKorekty_DajWszystko(baza, Nr)).Select(k => k.LpFaktury));
        }

        /// <summary>
        /// Invoices are keyed by supplier and number. ZmienKlucz renames (1, F2) to F2a, after
        /// which the old key reads as null and the deliveries point to F2a. DostawyOdDo returns
        /// only F2a, since F3's delivery is on D3. WszystkoBrakNaPocz leaves out F3, which is dated
        /// D3 and belongs to supplier 2. Both collective-invoice queries for supplier 1 leave out
        /// F1, which carries Z1. The WZ query keeps only W1.
        /// </summary>
        [Fact]
        public async Task Faktury_KluczFiltryIZbiorcze()
        {
            await Faktura(1, "F1", D1, "Z1");
            await Faktura(1, "F2", null);
            await Faktura(2, "F3", D3, wz: true);
            await Faktura(1, "W1", D2, wz: true);
            await Faktury_Zmien(baza, Nr, new FakturyDto { IdentDostawcy = 1, Faktura = "F1", DataFaktury = D2, FakturaZbiorcza = "Z1" });
            Assert.Equal(D2, (await Faktury_DajObiekt(baza, Nr, 1, "F1")).DataFaktury);
            await Faktury_ZmienKlucz(baza, Nr, 1, "F2", new FakturyDto { IdentDostawcy = 1, Faktura = "F2a" });
            Assert.Null(await Faktury_DajObiekt(baza, Nr, 1, "F2"));
            await Dostawa(1, 1, "F2a", D2, 1, 1);
            await Dostawa(1, 2, "F3", D3, 1, 1);
            Assert.Equal(new[] { "F2a" }, Faktury(await Faktury_DostawyOdDo(baza, Nr, D1, D2)));
            Assert.Equal(new[] { "F2a", "F1", "W1" }, Faktury(await Faktury_WszystkoBrakNaPocz(baza, Nr, D1, D2)));
            Assert.Equal(new[] { "F2a", "W1" }, Faktury(await Faktury_DoFakturyZbiorczej(baza, Nr, 1, "")));
            Assert.Equal(new[] { "W1" }, Faktury(await Faktury_WZDoFakturyZbiorczej(baza, Nr, 1, "")));
            await Faktury_Usun(baza, Nr, 2, "F3");
            // After (2, F3) is deleted, the remaining supplier 1 invoices come back as F1, F2a,
            // W1.
            Assert.Equal(new[] { "F1", "F2a", "W1" }, Faktury(await Faktury_DajWszystko(baza, Nr)));
        }

        /// <summary>
        /// WszystkoISumy selects invoices by invoice date. F1 (dated D1) sums its supplier 1
        /// deliveries as 10 + 5 = 15, including the D3 one, while supplier 2's 1000 under F1 stays
        /// out. F2 is undated and appears with 0 only when the flag is false, and F3 (dated D3)
        /// falls outside. DostawyOdDoNull0Brak filters by delivery date instead, giving F1 10, F2 0
        /// and F3 7, and the 0Brak variant drops F2's zero.
        /// </summary>
        [Fact]
        public async Task Faktury_Sumy_WartoscDostawFaktury()
        {
            await Faktura(1, "F1", D1);
            await Faktura(1, "F2", null);
            await Faktura(2, "F3", D3);
            await Dostawa(1, 1, "F1", D1, 1, 10);
            await Dostawa(1, 1, "F1", D3, 1, 5);
            await Dostawa(1, 2, "F1", D1, 1, 1000);
            await Dostawa(1, 2, "F3", D2, 1, 7);
            Assert.Equal(new[] { ("F1", 15m), ("F2", 0m) }, (await Faktury_WszystkoISumy(baza, Nr, D1, D2, false)).Select(s => (s.Faktura, s.Wartosc)));
            Assert.Equal(new[] { "F1" }, (await Faktury_WszystkoISumy(baza, Nr, D1, D2, true)).Select(s => s.Faktura));
            // For supplier 2 over D1 to D3, only F3 qualifies, carrying its delivery of 7.
            Assert.Equal(new[] { "F3" }, (await Faktury_WszystkoISumyDlaDostawcy(baza, Nr, D1, D3, true, 2)).Select(s => s.Faktura));
            Assert.Equal(new[] { 10m, 0m, 7m }, (await Faktury_DostawyOdDoNull0Brak(baza, Nr, D1, D2)).Select(s => s.Wartosc));
            Assert.Equal(new[] { ("F1", 10m), ("F3", 7m) }, (await Faktury_DostawyOdDo0Brak(baza, Nr, D1, D2)).Select(s => (s.Faktura, s.Wartosc)));
        }

        /// <summary>
        /// The key has three parts: supplier, base invoice and correction number.
        /// </summary>
        [Fact]
        public async Task FakturyKorekty_KluczZlozony()
        {
            await FakturyKorekty_Dopisz(baza, Nr, new FakturyKorektyDto { IdentDostawcy = 1, FakturaBaza = "F1", NrKorekty = 1, Wartosc = -1 });
            await FakturyKorekty_Dopisz(baza, Nr, new FakturyKorektyDto { IdentDostawcy = 1, FakturaBaza = "F1", NrKorekty = 2, Wartosc = -2 });
            await FakturyKorekty_Zmien(baza, Nr, new FakturyKorektyDto { IdentDostawcy = 1, FakturaBaza = "F1", NrKorekty = 2, Wartosc = -3 });
            Assert.Equal(-3, (await FakturyKorekty_DajObiekt(baza, Nr, 1, "F1", 2)).Wartosc);
            await FakturyKorekty_Usun(baza, Nr, 1, "F1", 1);
            Assert.Equal(new[] { 2 }, (await FakturyKorekty_DajWszystko(baza, Nr)).Select(k => k.NrKorekty));
        }

        /// <summary>
        /// VAT sums are keyed by supplier, invoice and VatNazwa, so F1 can hold two rates.
        /// UsunDlaFaktury drops every rate left for (1, F1), leaving only F2's row.
        /// </summary>
        [Fact]
        public async Task FakturySumyVat_DlaFaktury()
        {
            foreach (var (faktura, vat) in new[] { ("F1", "23%"), ("F1", "8%"), ("F2", "23%") })
                await FakturySumyVat_Dopisz(baza, Nr, new FakturySumyVatDto { IdentDostawcy = 1, Faktura = faktura, VatNazwa = vat, Wartosc = 1 });
            await FakturySumyVat_Zmien(baza, Nr, new FakturySumyVatDto { IdentDostawcy = 1, Faktura = "F1", VatNazwa = "8%", Wartosc = 2 });
            Assert.Equal(2, (await FakturySumyVat_DajObiekt(baza, Nr, 1, "F1", "8%")).Wartosc);
            await FakturySumyVat_Usun(baza, Nr, 1, "F1", "23%");
            Assert.Equal(new[] { "8%" }, (await FakturySumyVat_DajWszystkoDlaFaktury(baza, Nr, 1, "F1")).Select(s => s.VatNazwa));
            await FakturySumyVat_UsunDlaFaktury(baza, Nr, 1, "F1");
            Assert.Equal(new[] { "F2" }, (await FakturySumyVat_DajWszystko(baza, Nr)).Select(s => s.Faktura));
        }

        /// <summary>
        /// The key is supplier plus collective number, so Z1 exists for both suppliers. ZmienKlucz
        /// takes only the old number and reads the supplier from the DTO: (1, Z1) becomes Z9, while
        /// (2, Z1) stays untouched until Usun removes it.
        /// </summary>
        [Fact]
        public async Task FakturyZbiorcze_KluczIZmianaKlucza()
        {
            await FakturyZbiorcze_Dopisz(baza, Nr, new FakturyZbiorczeDto { IdentDostawcy = 1, FakturaZbiorcza = "Z1" });
            await FakturyZbiorcze_Dopisz(baza, Nr, new FakturyZbiorczeDto { IdentDostawcy = 2, FakturaZbiorcza = "Z1" });
            await FakturyZbiorcze_Zmien(baza, Nr, new FakturyZbiorczeDto { IdentDostawcy = 2, FakturaZbiorcza = "Z1", DataWystawienia = D1 });
            Assert.Equal(D1, (await FakturyZbiorcze_DajObiekt(baza, Nr, 2, "Z1")).DataWystawienia);
            await FakturyZbiorcze_ZmienKlucz(baza, Nr, "Z1", new FakturyZbiorczeDto { IdentDostawcy = 1, FakturaZbiorcza = "Z9" });
            Assert.NotNull(await FakturyZbiorcze_DajObiekt(baza, Nr, 1, "Z9"));
            await FakturyZbiorcze_Usun(baza, Nr, 2, "Z1");
            Assert.Equal(new[] { "Z9" }, (await FakturyZbiorcze_DajWszystko(baza, Nr)).Select(z => z.FakturaZbiorcza));
        }

        /// <summary>
        /// The sums go through Faktury: F1 and F2 point to Z1 (10 + 5 = 15), and F3 points to Z3
        /// (7). Between D1 and D2 with false, Z2 (undated) and Z4 (dated D3) are absent. For
        /// supplier 1 with true, the undated Z2 is listed beside Z1, and Z4 is still excluded.
        /// </summary>
        [Fact]
        public async Task FakturyZbiorczeSumy_WystawioneWOkresie()
        {
            await FakturyZbiorcze_Dopisz(baza, Nr, new FakturyZbiorczeDto { IdentDostawcy = 1, FakturaZbiorcza = "Z1", DataWystawienia = D1 });
            await FakturyZbiorcze_Dopisz(baza, Nr, new FakturyZbiorczeDto { IdentDostawcy = 1, FakturaZbiorcza = "Z2" });
            await FakturyZbiorcze_Dopisz(baza, Nr, new FakturyZbiorczeDto { IdentDostawcy = 2, FakturaZbiorcza = "Z3", DataWystawienia = D2 });
            await FakturyZbiorcze_Dopisz(baza, Nr, new FakturyZbiorczeDto { IdentDostawcy = 1, FakturaZbiorcza = "Z4", DataWystawienia = D3 });
            await Faktura(1, "F1", D1, "Z1");
            await Faktura(1, "F2", D1, "Z1");
            await Faktura(2, "F3", D2, "Z3");
            await Dostawa(1, 1, "F1", D1, 1, 10);
            await Dostawa(1, 1, "F2", D1, 1, 5);
            await Dostawa(1, 2, "F3", D2, 1, 7);
            var sumy = await FakturyZbiorczeSumy_WystawioneOdDo(baza, Nr, D1, D2, false);
            Assert.Equal(new[] { ("Z1", 15m), ("Z3", 7m) }, sumy.Select(s => (s.FakturaZbiorcza, s.Wartosc)));
            sumy = await FakturyZbiorczeSumy_DostawcaWystawioneOdDo(baza, Nr, 1, D1, D2, true);
            Assert.Equal(new[] { "Z1", "Z2" }, sumy.Select(s => s.FakturaZbiorcza));
        }

        /// <summary>
        /// The three agreements have string keys containing '/', '&amp;' and '+'. For the single
        /// day D2, only U2 spans it: the first agreement ends five days after D1, and U3+B now
        /// starts the day after D2. For supplier 1 between D1 and D2, only the first agreement
        /// qualifies, because U3+B starts after D2.
        /// </summary>
        [Fact]
        public async Task UmowyRamowe_PrzedzialDat()
        {
            await UmowyRamoweDopisz(baza, Nr, new UmowyRamoweDto { IdUmowy = "UR/R&K/2024", IdentDostawcy = 1, DataOd = D1, DataDo = D1.AddDays(5) });
            await UmowyRamoweDopisz(baza, Nr, new UmowyRamoweDto { IdUmowy = "U2", IdentDostawcy = 2, DataOd = D1, DataDo = D3 });
            await UmowyRamoweDopisz(baza, Nr, new UmowyRamoweDto { IdUmowy = "U3+B", IdentDostawcy = 1, DataOd = D2, DataDo = D3 });
            await UmowyRamoweZmien(baza, Nr, new UmowyRamoweDto { IdUmowy = "U3+B", IdentDostawcy = 1, DataOd = D2.AddDays(1), DataDo = D3 });
            Assert.Equal(D2.AddDays(1), (await UmowyRamoweDajObiekt(baza, Nr, "U3+B")).DataOd);
            Assert.Equal(new[] { "U2" }, (await UmowyRamoweDajWszystkoDlaPrzedzialuDat(baza, Nr, D2, D2)).Select(u => u.IdUmowy));
            Assert.Equal(new[] { "UR/R&K/2024" }, (await UmowyRamoweDajWszystkoDlaDostawcyPrzedzialuDat(baza, Nr, 1, D1, D2)).Select(u => u.IdUmowy));
            await UmowyRamoweUsun(baza, Nr, "UR/R&K/2024");
            Assert.Equal(new[] { "U2", "U3+B" }, (await UmowyRamoweDajWszystko(baza, Nr)).Select(u => u.IdUmowy));
        }

        /// <summary>
        /// Rows are keyed by agreement and CPVWZZ id. Umowa lists one agreement's rows, and
        /// IdCPVWZZ lists one id's rows across agreements.
        /// </summary>
        [Fact]
        public async Task UmowyCPVWZZ_UmowaICPVWZZ()
        {
            foreach (var (umowa, cpv) in new[] { ("U1", "A"), ("U1", "B"), ("U2", "A") })
                await UmowyCPVWZZ_Dopisz(baza, Nr, new UmowyCPVWZZDto { IdUmowy = umowa, IdCPVWZZ = cpv, Wartosc = 1 });
            await UmowyCPVWZZ_Modyfikuj(baza, Nr, new UmowyCPVWZZDto { IdUmowy = "U1", IdCPVWZZ = "B", Wartosc = 2 });
            Assert.Equal(2, (await UmowyCPVWZZ_DajObiekt(baza, Nr, "U1", "B")).Wartosc);
            Assert.Equal(new[] { "A", "B" }, (await UmowyCPVWZZ_Umowa(baza, Nr, "U1")).Select(u => u.IdCPVWZZ));
            Assert.Equal(new[] { "U1", "U2" }, (await UmowyCPVWZZ_IdCPVWZZ(baza, Nr, "A")).Select(u => u.IdUmowy));
            await UmowyCPVWZZ_Usun(baza, Nr, "U1", "A");
            Assert.Equal(2, (await UmowyCPVWZZ_DajWszystko(baza, Nr)).Length);
        }

        /// <summary>
        /// Stock is computed per product on D2. Product 1 has 10 − 3 = 7, ignoring the D3 delivery
        /// of 100 and the D3 issue of 5. Product 2 has 4 − 1 = 3, so an issue dated D2 itself
        /// counts.
        /// </summary>
        [Fact]
        public async Task DajStanMagazynuNaDzien_DostawyMniejWydania()
        {
            await Dostawa(1, 1, "F1", D1, 10, 1);
            await Dostawa(1, 1, "F1", D3, 100, 1);
            await Dostawa(2, 1, "F1", D1, 4, 1);
            await Wydanie_Dopisz(baza, Nr, new WydanieDto { DataPosilku = D1, Typ = 1, IdDostawy = 1, Ilosc = 3 });
            await Wydanie_Dopisz(baza, Nr, new WydanieDto { DataPosilku = D2, Typ = 1, IdDostawy = 3, Ilosc = 1 });
            await Wydanie_Dopisz(baza, Nr, new WydanieDto { DataPosilku = D3, Typ = 1, IdDostawy = 1, Ilosc = 5 });
            var stan = await DajStanMagazynuNaDzien(baza, Nr, D2, D2);
            Assert.Equal(new[] { (1, 7m), (2, 3m) }, stan.Select(s => (s.IdProduktu, s.Ilosc)));
        }
    }
}

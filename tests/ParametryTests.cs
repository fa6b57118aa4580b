/*
 * Checks the Lorvovia client calls for parameters keyed by Symbol: listing in the order added,
 * reading by symbol, replacing a whole record or only its value, deleting, and getting null for an
 * unknown symbol.
 */
using System.Linq;
using System.Threading.Tasks;
using ObiadekKlasyDto.Klient;
using Xunit;
using static Lorvovia.WywolanieWebApi.ObiadekKlientWebApi;
using static ObiadekTesty.Zastepnik;

namespace ObiadekTesty
{
    public class ParametryTests
    {
        [Fact]
        public async Task Parametry_DopiszZmienIUsun()
        {
            var baza = NowaBaza();
            await ParametryDopisz(baza, Nr, new ParametryDto { Symbol = "A", Wartosc = "1" });
            await ParametryDopisz(baza, Nr, new ParametryDto { Symbol = "B", Wartosc = "2" });
            Assert.Equal(new[] { "A", "B" }, (await ParametryDajWszystko(baza, Nr)).Select(p => p.Symbol));
            Assert.Equal("2", (await ParametryDajObiekt(baza, Nr, "B")).Wartosc);

            // Both changes find the row by Symbol. ParametryZmien replaces B's record, and
            // ParametryZmienWartosc sets only A's value.
            await ParametryZmien(baza, Nr, new ParametryDto { Symbol = "B", Wartosc = "3" });
            Assert.Equal("3", await ParametryDajWartosc(baza, Nr, "B"));
            await ParametryZmienWartosc(baza, Nr, "A", "4");
            Assert.Equal("4", await ParametryDajWartosc(baza, Nr, "A"));

            await ParametryUsun(baza, Nr, "A");
            Assert.Equal(new[] { "B" }, (await ParametryDajWszystko(baza, Nr)).Select(p => p.Symbol));
        }

        [Fact]
        public async Task ParametryDajObiekt_NieznanySymbol_Null()
        {
            var baza = NowaBaza();
            await ParametryDopisz(baza, Nr, new ParametryDto { Symbol = "A" });
            // An unknown symbol gives null, not an exception.
            Assert.Null(await ParametryDajObiekt(baza, Nr, "X"));
        }
    }
}

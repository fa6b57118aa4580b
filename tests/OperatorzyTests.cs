/*
 * Checks the operator calls of the Dietetyk client: adding operators and reading them by login,
 * logging in, changing the password, one-time tokens, document templates, and HTML-to-text
 * conversion. Login results are compared only with the empty string, which the tests expect for
 * any failed login.
 */
using System.Linq;
using System.Threading.Tasks;
using ObiadekKlasyDto.Klient;
using Xunit;
using static Dietetyk.WywolanieWebApi.ObiadekKlientWebApi;
using static ObiadekTesty.Zastepnik;

namespace ObiadekTesty
{
    public class OperatorzyTests
    {
        private readonly string baza = NowaBaza();

        private async Task DopiszOperatorow()
        {
            // Adds anna/a1 and jan/j1; Dopisz is expected to return the stored record.
            Assert.Equal("anna", (await Operatorzy_Dopisz(baza, Nr, new OperatorzyDto { Login = "anna", Haslo = "a1" })).Login);
            await Operatorzy_Dopisz(baza, Nr, new OperatorzyDto { Login = "jan", Haslo = "j1" });
        }

        [Fact]
        public async Task Operatorzy_DajObiektPoLoginie()
        {
            await DopiszOperatorow();
            Assert.Equal("j1", (await Operatorzy_DajObiekt(baza, Nr, "jan")).Haslo);
            Assert.Null(await Operatorzy_DajObiekt(baza, Nr, "ewa"));
        }

        [Fact]
        public async Task OperatorLogin_HasloIZmianaHasla()
        {
            await DopiszOperatorow();
            // A correct password gives a non-empty result and another operator's password gives
            // "". After anna's change only a2 works and jan is untouched. Changing the password of
            // an unknown login returns false.
            Assert.NotEqual("", await OperatorLogin(baza, Nr, "anna", "a1"));
            Assert.Equal("", await OperatorLogin(baza, Nr, "anna", "j1"));
            Assert.True(await OperatorZmienHaslo(baza, Nr, "anna", "a2"));
            Assert.NotEqual("", await OperatorLogin(baza, Nr, "anna", "a2"));
            Assert.Equal("", await OperatorLogin(baza, Nr, "anna", "a1"));
            Assert.NotEqual("", await OperatorLogin(baza, Nr, "jan", "j1"));
            Assert.False(await OperatorZmienHaslo(baza, Nr, "ewa", "e1"));
        }

        [Fact]
        public async Task DajTokenJednorazowy_TokenZKodu()
        {
            // Takes no baza. The same code gives the same token each time, a different code gives
            // a different token, and an empty code gives "".
            var token = await DajTokenJednorazowy(Nr, "123456");
            Assert.NotEqual("", token);
            Assert.Equal(token, await DajTokenJednorazowy(Nr, "123456"));
            Assert.NotEqual(token, await DajTokenJednorazowy(Nr, "654321"));
            Assert.Equal("", await DajTokenJednorazowy(Nr, ""));
        }

        [Fact]
        public async Task WzorceDok_GrupaISymbol()
        {
            // Adds idents 1 to 3 in this order. The group names contain '+' and '&', and the
            // checks below expect them to be matched exactly.
            foreach (var (grupa, symbol) in new[] { ("Wydruki A4+", "F1"), ("Wydruki A4+", "F2"), ("Koszty & normy", "F1") })
                await WzorceDok_Dopisz(baza, Nr, new WzorceDokDto { GrupaDok = grupa, Symbol = symbol, Tresc = "<p>" + symbol + "</p>" });
            var zmieniony = new WzorceDokDto { Ident = 2, GrupaDok = "Wydruki A4+", Symbol = "F2", Tresc = "<p>nowa</p>" };
            Assert.Equal("<p>nowa</p>", (await WzorceDok_Modyfikuj(baza, Nr, zmieniony)).Tresc);
            Assert.Equal("<p>nowa</p>", (await WzorceDok_DajObiekt(baza, Nr, 2)).Tresc);
            // F1 exists under both groups, but F2 exists only under Wydruki A4+.
            Assert.True(await WzorceDok_CzyIstnieje(baza, Nr, "Koszty & normy", "F1"));
            Assert.False(await WzorceDok_CzyIstnieje(baza, Nr, "Koszty & normy", "F2"));
            await WzorceDok_Usun(baza, Nr, 1);
            Assert.Equal(new[] { 2 }, (await WzorceDok_DajGrupa(baza, Nr, "Wydruki A4+")).Select(w => w.Ident));
        }

        [Fact]
        public async Task HtmlToPage_TekstBezZnacznikow()
        {
            // Tags are dropped and the &amp; entity is decoded to &.
            Assert.Equal("Ala ma kota", await HtmlToPage(baza, Nr, "<p>Ala <b>ma</b> kota</p>"));
            Assert.Equal("Jadłospis & menu", await HtmlToPage(baza, Nr, "<h1>Jadłospis &amp; menu</h1>"));
        }
    }
}

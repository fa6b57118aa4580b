// Part of the Obiadek WebAPI server stand-in (see Serwer.cs): meals.
namespace ObiadekKlientApi
{
    /// <summary>Posiłki wydane (Posilki), ich prognoza (PosilkiNext), posiłki powiązane i zapis serwisu.</summary>
    public static class Posilki
    {
        public static void Mapuj(IEndpointRouteBuilder api)
        {
            api.MapujTabele("posilki", null, "dataPosilku", "typ");
            api.Usun("/posilki", "posilki");
            api.Obiekt("/posilkiObiekt", "posilki");
            api.Czy("/posilkiCzyGrupa", "posilki");
            api.Czy("/posilkiCzyPosilek", "posilki");
            api.Lista("/posilkiGrupaDzien", "posilki");
            api.Czy("/posilkiCzyNorma", "posilki");

            api.MapujTabele("posilkiNext", null, "dataPosilku", "typ");
            api.Usun("/posilkiNext", "posilkiNext");
            api.Obiekt("/posilkiNextObiekt", "posilkiNext");
            api.Czy("/posilkiNextCzyDlaGrupy", "posilkiNext");
            api.Czy("/posilkiNextCzyDataPosilku", "posilkiNext");
            api.Lista("/posilkiNextNaDzien", "posilkiNext");
            api.Lista("/posilkiNextNaDzienGrupa", "posilkiNext");
            // UsunDoDaty: usuwa rekordy z datą posiłku do dataPosilku włącznie
            api.MapDelete("/posilkiNextDoDaty", (HttpContext c, DateTime dataPosilku) => c.Tabela("posilkiNext").RemoveAll(p => p.Data("dataPosilku") <= dataPosilku));

            api.MapujTabele("posilkiPowiazane", null, "typ1", "typ2");
            api.Usun("/posilkiPowiazane", "posilkiPowiazane");
            api.Obiekt("/posilkiPowiazane/{typ1}/{typ2}", "posilkiPowiazane");
            api.Lista("/posilkiPowiazane/{typ1}", "posilkiPowiazane");
            api.UsunWszystkie("/posilkiPowiazane/{typ1}", "posilkiPowiazane");
            // DoPosilkuWDniu: powiązania posiłku typ1 z tymi posiłkami typ2, które Posilki mają tego dnia
            api.MapGet("/posilkiPowiazaneDnia/{typ1}/{dzien}", (HttpContext c, DateTime dzien) => c.Wybierz("posilkiPowiazane", null, "dzien")
                .Where(p => c.Tabela("posilki").Any(x => x.Data("dataPosilku") == dzien && x.Liczba("typ") == p.Liczba("typ2"))));

            // Serwis: tylko zapisywany, klient go nie odczytuje
            api.Dopisz("/Serwis", "serwis");
        }
    }
}

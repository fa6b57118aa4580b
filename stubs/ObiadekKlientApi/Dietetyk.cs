// Part of the Obiadek WebAPI server stand-in (see Serwer.cs): operators, templates and the plain stand-ins of sign-in, tokens and htmlToPage.
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc;

namespace ObiadekKlientApi
{
    /// <summary>
    /// Operatorzy i wzorce dokumentów, oraz zwykłe zastępniki, nie odbudowane: logowanie operatora,
    /// usługa tokenów jednorazowych (/api/Obiadek) i htmlToPage (renderer).
    /// </summary>
    public static class Dietetyk
    {
        public static void Mapuj(IEndpointRouteBuilder app)
        {
            var api = app.MapGroup("/api/ObiadekKlient");
            api.Dopisz("/operatorzy", "operatorzy");
            api.Obiekt("/operatorzyObiekt", "operatorzy");
            // Zastępnik logowania: login operatora przy zgodnym loginie i haśle, "" w innym razie
            api.MapGet("/operatorLogin", (HttpContext c, string login, string password)
                => Results.Json(c.Tabela("operatorzy").Any(o => o.Tekst("login") == login && o.Tekst("haslo") == password) ? login : ""));
            // Zmiana hasła: false, gdy nie ma operatora o tym loginie
            api.MapGet("/operatorZmienHaslo", (HttpContext c, string login, string newPassword) =>
            {
                if (c.Tabela("operatorzy").FirstOrDefault(o => o.Tekst("login") == login) is not JsonObject operatorDb)
                    return false;
                operatorDb.Ustaw("haslo", newPassword);
                return true;
            });

            api.Dopisz("/wzorceDok", "wzorceDok", "ident");
            api.Zmien("/wzorceDok", "wzorceDok", "ident");
            api.Usun("/wzorceDok", "wzorceDok");
            api.Obiekt("/wzorceDokObiekt", "wzorceDok");
            api.Lista("/wzorceDokGrupa", "wzorceDok");
            api.Czy("/wzorceDokCzyIstnieje", "wzorceDok");

            // Zastępnik renderera: tekst przesłanego HTML bez znaczników
            api.MapPost("/htmlToPage", ([FromBody] string html) => Results.Json(WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", "")).Trim()));

            // Zastępnik usługi tokenów jednorazowych: token wyliczony z kodu, "" dla pustego kodu
            app.MapGet("/api/Obiadek/dajTokenJednorazowy", (string kodJednorazowy) => Results.Json(string.IsNullOrEmpty(kodJednorazowy)
                ? "" : Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(kodJednorazowy)))[..16]));
        }
    }
}

/*
 * Wraps a remote JSON web API for operators, document templates, menus, menu dishes and menu
 * components in static async methods. Every public method gets a fresh HttpClient from
 * GetHttpClient, which sets JSON and compressed-response headers, applies the system proxy when
 * needed, and adds the identifying headers IdObiadek and NrEwid. The client is disposed when its
 * request ends. Most methods build their URLs from ObiadekApiBaseAddress, but DajTokenJednorazowy
 * uses its own address. Methods follow three error styles: some swallow every exception and return
 * null, false or an empty array; some let exceptions reach the caller; HtmlToPage rewraps them.
 */
using ObiadekKlasyDto.Klient;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace Dietetyk.WywolanieWebApi
{
    /// <summary>
    /// Has no fields and only static members, so calls share nothing except the environment
    /// variables and system proxy settings they read.
    /// </summary>
    public class ObiadekKlientWebApi
    {
        /// <summary>
        /// Expression-bodied, so OBIADEK_API is read again on every use, and changing it at run
        /// time affects later calls. Endpoint paths such as /operatorzy are appended with a leading
        /// slash, so a trailing slash in the variable would put a double slash into each URL.
        /// </summary>
        private static string ObiadekApiBaseAddress => Environment.GetEnvironmentVariable("OBIADEK_API") ?? "https://api.menu-service.example/api/ObiadekKlient";

        /// <summary>
        /// Tworzenie HttpClient
        /// </summary>
        private static HttpClient GetHttpClient(string IdObiadek, int NrEwid)
        {

            // Builds a new handler and client on every call. The caller owns the returned client
            // and disposes it in a using block, which also disposes this handler. Gzip and deflate
            // response bodies are unpacked here before any JSON is parsed.
            var httpClientHandler = new HttpClientHandler()
            {
                AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip,
            };

            // DefaultWebProxy reflects the process-wide proxy setting and may be null, in which
            // case the handler keeps its default proxy behaviour.
            var systemProxy = WebRequest.DefaultWebProxy;
            if (systemProxy != null)
            {
                var destinationUri = new Uri("https://api.menu-service.example");
                var proxyUri = systemProxy.GetProxy(destinationUri);
                // GetProxy returns the destination itself when that host bypasses the proxy, so
                // equal hosts mean no proxy is set explicitly. A different host, or a null result,
                // turns the proxy on. The host tested is fixed here and not taken from
                // ObiadekApiBaseAddress or the token address, so its result applies to every
                // request made by this client.
                if (proxyUri?.Host != destinationUri.Host)
                {
                    httpClientHandler.UseProxy = true;
                    httpClientHandler.Proxy = systemProxy;
                }
            }

            var httpClient = new HttpClient(httpClientHandler);
            // Accept and Accept-Encoding are cleared and refilled, so each ends up holding exactly
            // the values listed below.
            httpClient.DefaultRequestHeaders.Accept.Clear();
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json")); //important
            httpClient.DefaultRequestHeaders.AcceptEncoding.Clear();
            // Advertises deflate and gzip, matching the decompression methods enabled on the
            // handler, so compressed replies are both requested and unpacked.
            httpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("deflate"));
            httpClient.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));

            // Both headers go out with every request from this client. NrEwid is the numeric id
            // each public method passes as pId or id, sent as decimal text; for example, 42 is
            // sent as "42".
            httpClient.DefaultRequestHeaders.Add("IdObiadek", IdObiadek);
            httpClient.DefaultRequestHeaders.Add("NrEwid", NrEwid.ToString());

            return httpClient;
        }

        /// <summary> Dopisanie operatora </summary>
        public static async Task<OperatorzyDto> Operatorzy_Dopisz(string pIdObiadek, int pId, OperatorzyDto operatorDto)
        {
            // The ApplicationException thrown below for a non-success status is caught by this
            // method's own catch. A rejected insert, a network failure and an unreadable body
            // therefore all return null, and the caller cannot tell them apart.
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // The result is the DTO read back from the response body, not the object
                    // passed in.
                    HttpResponseMessage response = await client.PostAsJsonAsync(ObiadekApiBaseAddress + "/operatorzy", operatorDto);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadFromJsonAsync<OperatorzyDto>();
                    }
                    throw new ApplicationException("Dopisywanie nie udało się (Operatorzy_Dopisz).");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary> pobranie operatora </summary>
        public static async Task<OperatorzyDto> Operatorzy_DajObiekt(string pIdObiadek, int pId, string pLogin)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // GetFromJsonAsync throws on a non-success status, so a failed lookup ends in
                    // the catch and yields null. EscapeDataString keeps reserved characters in the
                    // login from splitting the query; for example, "a b&c" is sent as "a%20b%26c".
                    return await client.GetFromJsonAsync<OperatorzyDto>(ObiadekApiBaseAddress + "/operatorzyObiekt?login=" + Uri.EscapeDataString(pLogin));
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary> 
        ///  logowanie operatora; zwraca odpowiedz serwera lub pusty string
        /// </summary>
        public static async Task<string> OperatorLogin(string pIdObiadek, int pId, string pLogin, string pHaslo)
        {
            // Unlike its neighbours, this method has no try block. Transport errors, a non-success
            // status and a body that is not a JSON string all propagate to the caller.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // A JSON null body becomes an empty string through ??. Login and password are both
                // escaped into the query string, as in Operatorzy_DajObiekt.
                return await client.GetFromJsonAsync<string>(ObiadekApiBaseAddress + "/operatorLogin?login=" + Uri.EscapeDataString(pLogin) + "&password=" + Uri.EscapeDataString(pHaslo)) ?? "";
            }
        }

        /// <summary> zmiana hasla login </summary>
        public static async Task<bool> OperatorZmienHaslo(string pIdObiadek, int pId, string pLogin, string pHaslo)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // The server's boolean decides the result. A false reply, a JSON null (which
                    // cannot be read into bool), a failed status or any other exception all return
                    // false. Only a true reply reaches the return true after the using block.
                    if (!await client.GetFromJsonAsync<bool>(ObiadekApiBaseAddress + "/operatorZmienHaslo?login=" + Uri.EscapeDataString(pLogin) + "&newPassword=" + Uri.EscapeDataString(pHaslo)))
                        return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary> pobranie tokenu jednorazowego </summary>
        public static async Task<string> DajTokenJednorazowy(int pId, string blik)
        {
            // Stays empty unless the server returns a non-null string.
            string Wynik = "";
            try
            {
                // Passes an empty IdObiadek, so only NrEwid carries a caller value in the headers.
                using (HttpClient client = GetHttpClient("", pId))
                {
                    // Reads its own environment variable, OBIADEK_TOKENY, with its own fallback,
                    // instead of ObiadekApiBaseAddress, so this call can target a different host
                    // from the rest of the class.
                    string ObiadekKlientDane = Environment.GetEnvironmentVariable("OBIADEK_TOKENY") ?? "https://tokens.service-host.example/api/Obiadek";
                    string daneKlienta = await client.GetFromJsonAsync<string>(ObiadekKlientDane + "/dajTokenJednorazowy?kodJednorazowy=" + blik);
                    if (daneKlienta != null)
                    {
                        Wynik = daneKlienta;
                    }
                }
            }
            catch (Exception)
            {
                // A non-success status, a transport error and a null reply all end as an empty
                // string, so callers cannot tell a failure from an empty result.
                return "";
            }
            return Wynik;
        }

        

        /// <summary> Dopisanie wzroca </summary>
        public static async Task<WzorceDokDto> WzorceDok_Dopisz(string pIdObiadek, int pId, WzorceDokDto wzorceDokDto)
        {
            // Same pattern as Operatorzy_Dopisz: the ApplicationException thrown for a bad status
            // is caught locally and becomes null.
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    HttpResponseMessage response = await client.PostAsJsonAsync(ObiadekApiBaseAddress + "/wzorceDok", wzorceDokDto);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadFromJsonAsync<WzorceDokDto>();
                    }
                    throw new ApplicationException("Dopisywanie nie udało się (WzorceDok_Dopisz).");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary> Modyfikcja </summary>
        public static async Task<WzorceDokDto> WzorceDok_Modyfikuj(string pIdObiadek, int pId, WzorceDokDto wzorceDokDto)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // Uses PUT on the same path as the insert, so only the HTTP method separates
                    // modify from add. Any failure returns null.
                    HttpResponseMessage response = await client.PutAsJsonAsync(ObiadekApiBaseAddress + "/wzorceDok", wzorceDokDto);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadFromJsonAsync<WzorceDokDto>();
                    }
                    throw new ApplicationException("Modyfikacja nie udała się (WzorceDok_Modyfikuj).");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary> Usuwanie </summary>
        public static async Task WzorceDok_Usun(string pIdObiadek, int pId, int pIdent)
        {
            // No try block: a non-success status raises ApplicationException to the caller, and
            // transport errors propagate unchanged. On success nothing is returned and the
            // response body is ignored.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/wzorceDok?ident={pIdent}");
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usuwanie nie udało się (WzorceDok_Usun).");
                }
            }
        }

        /// <summary> pobranie wzorca </summary>
        public static async Task<WzorceDokDto> WzorceDok_DajObiekt(string pIdObiadek, int pId, int pIdent)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // The identifier goes into the query as its integer text. Any failure,
                    // including a not-found status, gives null.
                    return await client.GetFromJsonAsync<WzorceDokDto>($"{ObiadekApiBaseAddress}/wzorceDokObiekt?ident={pIdent}");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary> Pobranie tablicy wzorca dokumentow dla grupy</summary>
        public static async Task<WzorceDokDto[]> WzorceDok_DajGrupa(string pIdObiadek, int pId, string pGrupaDok)
        {

            // The using sits outside the try, so only the request and the JSON reading are
            // guarded. An exception while building the client reaches the caller, whereas request
            // failures give an empty array.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                try
                {
                    WzorceDokDto[] data = await client.GetFromJsonAsync<WzorceDokDto[]>(ObiadekApiBaseAddress + "/wzorceDokGrupa?grupaDok=" + Uri.EscapeDataString(pGrupaDok));
                    // A JSON null body also becomes an empty array, so callers can iterate the
                    // result without a null check.
                    return data ?? Array.Empty<WzorceDokDto>();
                }
                catch (Exception)
                {
                    return Array.Empty<WzorceDokDto>();
                }
            }
        }

        /// <summary>
        /// sprwadzenie wzorca 
        /// </summary>
        public static async Task<bool> WzorceDok_CzyIstnieje(string pIdObiadek, int pId, string pGrupaDok, string pSymbol)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // A false reply and a failed request both return false, so false alone does
                    // not show that the template is absent.
                    return await client.GetFromJsonAsync<bool>(ObiadekApiBaseAddress + "/wzorceDokCzyIstnieje?grupaDok=" + Uri.EscapeDataString(pGrupaDok) + "&symbol=" + Uri.EscapeDataString(pSymbol));
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// wydruk
        /// </summary>
        public static async Task<string> HtmlToPage(string pIdObiadek, int id, string plikHtml)
        {
            // Returned unchanged when the status is not successful, so an empty string means a
            // rejected request. A JSON null body instead leaves null here.
            string wynik = "";
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, id))
                {
                    // The HTML is sent as a JSON string body, so the serializer escapes its quotes
                    // and line breaks.
                    HttpResponseMessage response = await client.PostAsJsonAsync(ObiadekApiBaseAddress + "/htmlToPage", plikHtml);
                    if (response.IsSuccessStatusCode)
                    {
                        wynik = await response.Content.ReadFromJsonAsync<string>();
                    }

                }
            }
            catch (Exception ex)
            {
                // Failures are not swallowed here. Each exception is rethrown as
                // ApplicationException with "Wydruki: " prefixed to the original message. The
                // original exception is not attached as InnerException, so its type and stack
                // trace are lost to the caller.
                throw new ApplicationException("Wydruki: " + ex.Message);
            }
            return wynik;
        }

        // ***************** JADLOSPISY
        /// <summary> Dopisanie </summary>
        public static async Task<DTTJadlospisyDto> DTTJadlospisy_Dopisz(string pIdObiadek, int pId, DTTJadlospisyDto jadlospisDto)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // Insert follows the same pattern as the other Dopisz methods: a non-success
                    // status and any other exception both yield null.
                    HttpResponseMessage response = await client.PostAsJsonAsync(ObiadekApiBaseAddress + "/dttJadlospisy", jadlospisDto);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadFromJsonAsync<DTTJadlospisyDto>();
                    }
                    throw new ApplicationException("Dopisywanie nie udało się (DTTJadlospisy_Dopisz).");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary> Modyfikcja </summary>
        public static async Task<DTTJadlospisyDto> DTTJadlospisy_Modyfikuj(string pIdObiadek, int pId, DTTJadlospisyDto jadlospisDto)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // Modify by PUT on the same path as the insert; any failure yields null.
                    HttpResponseMessage response = await client.PutAsJsonAsync(ObiadekApiBaseAddress + "/dttJadlospisy", jadlospisDto);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadFromJsonAsync<DTTJadlospisyDto>();
                    }
                    throw new ApplicationException("Modyfikacja nie udała się (DTTJadlospisy_Modyfikuj).");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary> Usuwanie </summary>
        public static async Task DTTJadlospisy_Usun(string pIdObiadek, int pId, int pIdent)
        {
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // Deletes by identifier. A failure surfaces as an exception, not as a return
                // value.
                HttpResponseMessage response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/dttJadlospisy?ident={pIdent}");
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usuwanie nie udało się (DTTJadlospisy_Usun).");
                }
            }
        }

        /// <summary> Usuwanie po dniu (bez grupy)</summary>
        public static async Task DTTJadlospisy_UsunZDnia(string pIdObiadek, int pId, DateTime pDzien)
        {
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // Only the date part is sent, as a four-digit year, two-digit month and two-digit
                // day joined by hyphens. The time of day in pDzien is dropped, so any two DateTime
                // values on the same day produce the same request.
                HttpResponseMessage response = await client.DeleteAsync(ObiadekApiBaseAddress + "/dttJadlospisyUsunDzien?dzien=" + pDzien.ToString("yyyy-MM-dd"));
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usuwanie nie udało się (DTTJadlospisy_Usun).");
                }
            }
        }

        /// <summary> pobranie </summary>
        public static async Task<DTTJadlospisyDto> DTTJadlospisy_DajObiekt(string pIdObiadek, int pId, int pIdent)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // Null on any failure, including a non-success status.
                    return await client.GetFromJsonAsync<DTTJadlospisyDto>($"{ObiadekApiBaseAddress}/dttJadlospisyObiekt?ident={pIdent}");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary> Pobranie wszystkich jadlospisow </summary>
        public static async Task<DTTJadlospisyDto[]> DTTJadlospisy_DajWszystko(string pIdObiadek, int pId)
        {

            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // No try block here, unlike DTTJadlospisy_DajGrupaZaOkres. A failed request throws
                // to the caller, and only a JSON null body becomes an empty array.
                DTTJadlospisyDto[] data = await client.GetFromJsonAsync<DTTJadlospisyDto[]>(ObiadekApiBaseAddress + "/dttJadlospisy");
                return data ?? Array.Empty<DTTJadlospisyDto>();
            }
        }

        /// <summary> Pobranie wszystkich jadlospisow grupy</summary>
        public static async Task<DTTJadlospisyDto[]> DTTJadlospisy_DajGrupa(string pIdObiadek, int pId, int pGrupa)
        {

            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // Same path as DTTJadlospisy_DajWszystko with a grupa query parameter added;
                // errors propagate in the same way.
                DTTJadlospisyDto[] data = await client.GetFromJsonAsync<DTTJadlospisyDto[]>($"{ObiadekApiBaseAddress}/dttJadlospisy?grupa={pGrupa}");
                return data ?? Array.Empty<DTTJadlospisyDto>();
            }
        }

        /// <summary> Pobranie wszystkich jadlospisow grupy nadzien</summary>
        public static async Task<DTTJadlospisyDto[]> DTTJadlospisy_DajGrupaNadzien(string pIdObiadek, int pId, int pGrupa, DateTime pData)
        {

            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // Group and date both go in the query. The date uses the same year-month-day
                // format as DTTJadlospisy_UsunZDnia, so its time of day is ignored.
                DTTJadlospisyDto[] data = await client.GetFromJsonAsync<DTTJadlospisyDto[]>($"{ObiadekApiBaseAddress}/dttJadlospisyGrupaNaDzien?grupa={pGrupa}&dataJadlospisu={pData.ToString("yyyy-MM-dd")}");
                return data ?? Array.Empty<DTTJadlospisyDto>();
            }
        }

        /// <summary> Pobranie wszystkich jadlospisow grupy za okres</summary>
        public static async Task<DTTJadlospisyDto[]> DTTJadlospisy_DajGrupaZaOkres(string pIdObiadek, int pId, int pGrupa, DateTime pDataOd, DateTime pDataDo)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // Both ends of the range are sent without their time of day. Any failure, not
                    // only a null body, gives an empty array, so an empty result can also mean the
                    // request failed.
                    DTTJadlospisyDto[] data = await client.GetFromJsonAsync<DTTJadlospisyDto[]>($"{ObiadekApiBaseAddress}/dttJadlospisyGrupaZaOkres?grupa={pGrupa}&dataOd={pDataOd.ToString("yyyy-MM-dd")}&dataDo={pDataDo.ToString("yyyy-MM-dd")}");
                    return data ?? Array.Empty<DTTJadlospisyDto>();
                }
            }
            catch (Exception)
            {
                return Array.Empty<DTTJadlospisyDto>();
            }
        }

        /// <summary> Dopisanie jadlospisu grupy na wybrany dzien</summary>
        public static async Task DTTJadlospisy_DopiszGrupaDzien(string pIdObiadek, int pId, int pGrupa, DateTime pNaDzien)
        {
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // Posts a JSON null body, with the group and day carried only in the query. The
                // explicit object type argument lets null be passed as the value. A non-success
                // status throws ApplicationException, and nothing is read from the response.
                HttpResponseMessage response = await client.PostAsJsonAsync<object>($"{ObiadekApiBaseAddress}/dttJadlospisyDopiszGrupaDzien?grupa={pGrupa}&naDzien={pNaDzien.ToString("yyyy-MM-dd")}", null);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Dopisywanie nie udało się (DTTJadlospisy_DopiszGrupaDzien).");
                }
            }
        }

        // ***************** DANIA JADLOSPISU
        /// <summary> Dopisanie </summary>
        public static async Task<DTTDaniaDto> DTTDania_Dopisz(string pIdObiadek, int pId, DTTDaniaDto danieDto)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // Dish insert with the same null-on-any-failure behaviour as the other Dopisz
                    // methods.
                    HttpResponseMessage response = await client.PostAsJsonAsync(ObiadekApiBaseAddress + "/dttDania", danieDto);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadFromJsonAsync<DTTDaniaDto>();
                    }
                    throw new ApplicationException("Dopisywanie nie udało się (DTTDania_Dopisz).");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary> Modyfikcja </summary>
        public static async Task<DTTDaniaDto> DTTDania_Modyfikuj(string pIdObiadek, int pId, DTTDaniaDto danieDto)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // Dish modify by PUT on the insert path; any failure yields null.
                    HttpResponseMessage response = await client.PutAsJsonAsync(ObiadekApiBaseAddress + "/dttDania", danieDto);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadFromJsonAsync<DTTDaniaDto>();
                    }
                    throw new ApplicationException("Modyfikacja nie udała się (DTTDania_Modyfikuj).");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary> Usuwanie </summary>
        public static async Task DTTDania_Usun(string pIdObiadek, int pId, int pIdent)
        {
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // Throws ApplicationException on a non-success status; transport errors propagate
                // unchanged.
                HttpResponseMessage response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/dttDania?ident={pIdent}");
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usuwanie nie udało się (DTTDania_Usun).");
                }
            }
        }

        /// <summary> pobranie </summary>
        public static async Task<DTTDaniaDto> DTTDania_DajObiekt(string pIdObiadek, int pId, int pIdent)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // Null on any failure, including a non-success status.
                    return await client.GetFromJsonAsync<DTTDaniaDto>($"{ObiadekApiBaseAddress}/dttDaniaObiekt?ident={pIdent}");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary> Pobranie wszystkich dan </summary>
        public static async Task<DTTDaniaDto[]> DTTDania_DajWszystko(string pIdObiadek, int pId)
        {

            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // Unguarded: request failures throw, and a null body becomes an empty array.
                DTTDaniaDto[] data = await client.GetFromJsonAsync<DTTDaniaDto[]>(ObiadekApiBaseAddress + "/dttDania");
                return data ?? Array.Empty<DTTDaniaDto>();
            }
        }

        /// <summary> Pobranie wszystkich dan grupy</summary>
        public static async Task<DTTDaniaDto[]> DTTDania_DajGrupa(string pIdObiadek, int pId, int pGrupa)
        {

            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // Same behaviour as DTTDania_DajWszystko, filtered by the grupa query value.
                DTTDaniaDto[] data = await client.GetFromJsonAsync<DTTDaniaDto[]>($"{ObiadekApiBaseAddress}/dttDaniaGrupa?grupa={pGrupa}");
                return data ?? Array.Empty<DTTDaniaDto>();
            }
        }

        /// <summary> Pobranie wszystkich dan danego posilku</summary>
        public static async Task<DTTDaniaDto[]> DTTDania_DajPosilek(string pIdObiadek, int pId, int pTypPosilku)
        {

            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // Same behaviour as DTTDania_DajWszystko, filtered by the integer typPosilku
                // value.
                DTTDaniaDto[] data = await client.GetFromJsonAsync<DTTDaniaDto[]>($"{ObiadekApiBaseAddress}/dttDaniaPosilek?typPosilku={pTypPosilku}");
                return data ?? Array.Empty<DTTDaniaDto>();
            }
        }

        // ***************** Skladnik JADLOSPISU

        /// <summary> Dopisanie </summary>
        public static async Task<DTTSkladnikiJadlospisuDto> DTTSkladnikiJadlospisu_Dopisz(string pIdObiadek, int pId, DTTSkladnikiJadlospisuDto skladnikDto)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // Component insert; the locally thrown exception and any other failure both
                    // become null.
                    HttpResponseMessage response = await client.PostAsJsonAsync(ObiadekApiBaseAddress + "/dttSkladnikiJadlospisu", skladnikDto);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadFromJsonAsync<DTTSkladnikiJadlospisuDto>();
                    }
                    throw new ApplicationException("Dopisywanie nie udało się (DTTSkladnikiJadlospisu_Dopisz).");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary> Modyfikcja </summary>
        public static async Task<DTTSkladnikiJadlospisuDto> DTTSkladnikiJadlospisu_Modyfikuj(string pIdObiadek, int pId, DTTSkladnikiJadlospisuDto skladnikDto)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // Component modify by PUT on the insert path; any failure yields null.
                    HttpResponseMessage response = await client.PutAsJsonAsync(ObiadekApiBaseAddress + "/dttSkladnikiJadlospisu", skladnikDto);
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadFromJsonAsync<DTTSkladnikiJadlospisuDto>();
                    }
                    throw new ApplicationException("Modyfikacja nie udała się (DTTSkladnikiJadlospisu_Modyfikuj).");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary> Usuwanie </summary>
        public static async Task DTTSkladnikiJadlospisu_Usun(string pIdObiadek, int pId, int pIdent)
        {
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // Throws ApplicationException on a non-success status; transport errors propagate
                // unchanged.
                HttpResponseMessage response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/dttSkladnikiJadlospisu?ident={pIdent}");
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usuwanie nie udało się (DTTSkladnikiJadlospisu_Usun).");
                }
            }
        }

        /// <summary> pobranie </summary>
        public static async Task<DTTSkladnikiJadlospisuDto> DTTSkladnikiJadlospisu_DajObiekt(string pIdObiadek, int pId, int pIdent)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // Null on any failure, including a non-success status.
                    return await client.GetFromJsonAsync<DTTSkladnikiJadlospisuDto>($"{ObiadekApiBaseAddress}/dttSkladnikiJadlospisuObiekt?ident={pIdent}");
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary> Pobranie Skladnikow jadlospisu dla konkretnego jadlospisu </summary>
        public static async Task<DTTSkladnikiJadlospisuDto[]> DTTSkladnikiJadlospisu_DlaJadlospisu(string pIdObiadek, int pId, int pIdJadlospisu)
        {
            try
            {
                using (HttpClient client = GetHttpClient(pIdObiadek, pId))
                {
                    // Guarded like DTTJadlospisy_DajGrupaZaOkres: both failures and null bodies
                    // give an empty array.
                    DTTSkladnikiJadlospisuDto[] data = await client.GetFromJsonAsync<DTTSkladnikiJadlospisuDto[]>($"{ObiadekApiBaseAddress}/dttSkladnikiJadlospisuDlaJadlospisu?idJadlospisu={pIdJadlospisu}");
                    return data ?? Array.Empty<DTTSkladnikiJadlospisuDto>();
                }
            }
            catch (Exception)
            {
                return Array.Empty<DTTSkladnikiJadlospisuDto>();
            }
        }

        /// <summary> Pobranie Skladnikow jadlospisu na wybrana date </summary>
        public static async Task<DTTSkladnikiJadlospisuDto[]> DTTSkladnikiJadlospisu_NaDzien(string pIdObiadek, int pId, DateTime pData)
        {

            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // Unguarded: request failures throw, while a null body gives an empty array. The
                // date is sent without its time of day, in the same format as the other date
                // queries.
                DTTSkladnikiJadlospisuDto[] data = await client.GetFromJsonAsync<DTTSkladnikiJadlospisuDto[]>(ObiadekApiBaseAddress + "/dttSkladnikiJadlospisuNaDzien?dataJadlospisu=" + pData.ToString("yyyy-MM-dd"));
                return data ?? Array.Empty<DTTSkladnikiJadlospisuDto>();
            }
        }
    }
}

/*
 * Wraps a remote JSON web API as a set of static async methods, one per operation on meal
 * definitions, meal groups, ingredients, product entries and deliveries. Every public method gets
 * a fresh HttpClient from GetHttpClient, which attaches the caller's two identifying values as
 * custom headers. The method then sends one GET, POST, PUT or DELETE to a path under
 * ObiadekApiBaseAddress and disposes the client before it returns. Successful responses are read
 * as JSON into DTOs, arrays or scalar values. Methods built on a using block, or on try/finally
 * without a catch, let failures reach the caller as exceptions, while methods with an empty catch
 * turn every failure into a null result. The class has no fields, so nothing carries over between
 * calls except the environment variable and the system proxy settings, which are read again on
 * each call.
 */
using AspNetCore.Http.Extensions;
using ObiadekKlasyDto.Klient;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Lorvovia.WywolanieWebApi
{
    /// <summary>
    /// Wywołanie metod interfejsu WebAPI dla Klienta
    /// </summary>
    public partial class ObiadekKlientWebApi
    {
        /// <summary>
        /// This is re-evaluated on every access, so a change to the OBIADEK_API environment
        /// variable takes effect on the next request, and the built-in default is used while the
        /// variable is unset. Paths such as /dostawy are appended directly after this value, so a
        /// value ending in a slash produces a double slash in every URL.
        /// </summary>
        private static string ObiadekApiBaseAddress => Environment.GetEnvironmentVariable("OBIADEK_API") ?? "https://api.dinner-service.example/api/ObiadekKlient";

        // --- Metody prywatne kompletujące dane dostępowe do WebAPI ---

        /// <summary>
        /// Tworzenie nowego obiektu HttpClient z gotową konfiguracją dostępową
        /// </summary>
        /// <param name="IdObiadek">Obiadek.Id</param>
        /// <param name="NrEwid">Klient.NrEwid</param>
        /// <returns></returns>
        private static HttpClient GetHttpClient(string IdObiadek, int NrEwid)
        {
            // Automatic decompression means ReadAsJsonAsync receives plain JSON, even though the
            // Accept-Encoding headers set below let the server compress the body. The handler is
            // passed to the HttpClient constructor, so disposing the client disposes the handler
            // too.
            HttpClientHandler handler = new HttpClientHandler()
            {
                AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip,
            };
            // The process-wide default proxy is consulted on every call; when it is null, the
            // handler keeps its own proxy settings unchanged.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            if (proxy != null)
            {
                Uri masterUrl = new Uri("https://api.dinner-service.example");
                // GetProxy returns the target URI itself when that host is bypassed, so matching
                // hosts mean a direct connection and the handler is left alone. A different host,
                // or a null result, makes the proxy be set explicitly on the handler. The check
                // always uses this fixed host, even when OBIADEK_API points the requests somewhere
                // else.
                if (proxy.GetProxy(masterUrl)?.Host != masterUrl.Host)
                {
                    handler.UseProxy = true;
                    handler.Proxy = proxy;
                }
            }

            // One client is built per API call, and the caller becomes its owner.
            HttpClient client = new HttpClient(handler);
            // Accept is cleared before JSON is added, so application/json is the only media type
            // announced.
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            // Deflate and gzip are both advertised without quality values, leaving the choice to
            // the server; these are the same two methods the handler decompresses.
            client.DefaultRequestHeaders.AcceptEncoding.Clear();
            client.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("deflate"));
            client.DefaultRequestHeaders.AcceptEncoding.Add(new StringWithQualityHeaderValue("gzip"));


            // Every request carries the caller's identity in these two headers. IdObiadek is sent
            // as given, and NrEwid as its decimal text, for example 42 becomes "42".
            client.DefaultRequestHeaders.Add("IdObiadek", IdObiadek);
            client.DefaultRequestHeaders.Add("NrEwid", NrEwid.ToString());
            // The caller must dispose the returned client. Every method below does so through a
            // using block or a finally.
            return client;
        }

        // --- Metody związane z tabelą DefOsobNaPosilkow ---

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="pIdGrupyPosilkow">DefOsobNaPosilkach.id_GrupyPosilkow</param>
        /// <param name="pDataOd">DefOsobNaPosilkach.DataOd</param>
        /// <returns></returns>
        public static async Task<DefOsobNaPosilkachDto> DefOsobNaPosilkachDajObiekt(
            string pIdObiadek,
            int pId,
            int pIdGrupyPosilkow,
            DateTime pDataOd)
        {
            // The client is created outside the try so that the finally can always dispose it. In
            // this pattern every failure is swallowed: an error status, a transport exception or a
            // failed JSON read all reach the empty catch, and the method returns null. Callers
            // must therefore treat null as "no object obtained" for any reason.
            HttpClient client = GetHttpClient(pIdObiadek, pId);
            try
            {
                // The group id is a plain integer in the query string. The date is formatted as
                // yyyy-MM-dd, so its time of day is dropped.
                HttpResponseMessage response = await client.GetAsync(
                    string.Format("{0}/defOsobNaPosilkach?idGrupyPosilkow={1}&dataOd={2}",
                    ObiadekApiBaseAddress,
                    pIdGrupyPosilkow,
                    pDataOd.ToString("yyyy-MM-dd")));
                // Any status from 200 to 299 counts as success; a 404 or a 500, for example, goes
                // to the else branch.
                if (response.IsSuccessStatusCode)
                {
                    // ReadAsJsonAsync comes from the AspNetCore.Http.Extensions import. If it
                    // throws here, the empty catch below absorbs the exception as well.
                    return await response.Content.ReadAsJsonAsync<DefOsobNaPosilkachDto>();
                }
                else 
                {
                    // This exception is caught by the empty catch directly below, so callers never
                    // see it. In effect it only leaves the try block, and the method then returns
                    // null.
                    throw new ApplicationException("Funkcja nie powiodła się (DefOsobNaPosilkachDajObiekt)");
                }
            }
            catch { }
            finally
            {
                // Pending requests are cancelled before disposal. This runs both after a
                // successful return and after a swallowed error.
                client.CancelPendingRequests();
                client.Dispose();
            }

            // This line is reached only when the catch has absorbed an error, because the success
            // path returns from inside the try.
            return null;
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="pIdGrupyPosilkow">DefOsobNaPosilkach.id_GrupyPosilkow</param>
        /// <returns></returns>
        public static async Task<DefOsobNaPosilkachDto[]> DefOsobNaPosilkachDajWszystkoDlaGrupyPosilkow(
            string pIdObiadek,
            int pId,
            int pIdGrupyPosilkow)
        {
            // This list method has no catch. A non-success status throws ApplicationException, and
            // transport or JSON errors also reach the caller unchanged, after the using block has
            // disposed the client.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // The group id is sent as a path segment here, not as a query parameter as in
                // DefOsobNaPosilkachDajObiekt.
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/defOsobNaPosilkach/{pIdGrupyPosilkow}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DefOsobNaPosilkachDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (DefOsobNaPosilkachDajWszystkoDlaGrupy)");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="pDefOsobNaPosilkachDto">Dane modyfikowane</param>
        /// <returns></returns>
        public static async Task DefOsobNaPosilkachDopisz(
            string pIdObiadek,
            int pId,
            DefOsobNaPosilkachDto pDefOsobNaPosilkachDto)
        {
            // Inserts follow the using pattern, so any failure reaches the caller as an exception.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // The DTO is serialized as JSON into the request body. Only the status is checked
                // afterwards, and the response body is never read.
                HttpResponseMessage response = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/defOsobNaPosilkach", pDefOsobNaPosilkachDto);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Dopisywanie nie udało się (DefOsobNaPosilkach).");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="pDefOsobNaPosilkachDto">Dane modyfikowane</param>
        /// <returns></returns>
        public static async Task DefOsobNaPosilkachZmien(
            string pIdObiadek,
            int pId,
            DefOsobNaPosilkachDto pDefOsobNaPosilkachDto)
        {
            // This uses the same route as the insert but with PUT. Nothing in the URL identifies
            // the record, so it can be identified only by the data inside the DTO.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/defOsobNaPosilkach", pDefOsobNaPosilkachDto);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Modyfikacja nie powiodła się (DefOsobNaPosilkach).");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="pIdGrupyPosilkow">DefOsobNaPosilkach.id_GrupyPosilkow</param>
        /// <param name="pDataOd">DefOsobNaPosilkach.DataOd</param>
        /// <returns></returns>
        public static async Task DefOsobNaPosilkachUsun(
            string pIdObiadek,
            int pId,
            int pIdGrupyPosilkow,
            DateTime pDataOd)
        {
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // The record is selected by group id and start date in the query string. The
                // parameter names and the yyyy-MM-dd format are the same as in the lookup in
                // DefOsobNaPosilkachDajObiekt.
                HttpResponseMessage response = await client.DeleteAsync(
                    string.Format("{0}/defOsobNaPosilkach?&idGrupyPosilkow={1}&dataOd={2}",
                    ObiadekApiBaseAddress,
                    pIdGrupyPosilkow,
                    pDataOd.ToString("yyyy-MM-dd")));
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (DefOsobNaPosilkach).");
                }
            }
        }

        // --- Metody związane z tabelą DefPosilkow ---

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="defPosilkowDto">Dane nowego rekordu</param>
        /// <returns></returns>
        public static async Task DefPosilkow_Dopisz(
            string pIdObiadek,
            int pId,
            DefPosilkowDto defPosilkowDto)
        {
            // This insert returns nothing to the caller. DefProdInstZywZyw_Dopisz and
            // Dostawy_Dopisz, by contrast, read back the object the server returns.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/defPosilkow", defPosilkowDto);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Dopisywanie nie udało się (DefPosilkow_Dopisz).");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="defPosilkowDto">Dane zmodyfikowanego rekordu</param>
        /// <returns></returns>        
        public static async Task DefPosilkow_Zmien(
            string pIdObiadek,
            int pId,
            DefPosilkowDto defPosilkowDto)
        {
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // This update sends the whole DTO with PUT and checks only the status.
                HttpResponseMessage response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/defPosilkow", defPosilkowDto);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Modyfikacja nie powiodła się (DefPosilkow_Zmien).");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="typ">Typ posiłku</param>
        /// <returns></returns>        
        public static async Task DefPosilkow_Usun(
            string pIdObiadek,
            int pId,
            short typ)
        {
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // The short meal type is rendered in decimal as the last path segment; for
                // example, typ 3 gives /defPosilkow/3.
                HttpResponseMessage response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/defPosilkow/{typ}");
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (DefPosilkow_Usun).");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="typ">Typ posiłku</param>
        /// <returns></returns>        
        public static async Task<DefPosilkowDto> DefPosilkow_DajObiekt(
            string pIdObiadek,
            int pId,
            short typ)
        {
            // This uses the same swallow-and-return-null pattern as DefOsobNaPosilkachDajObiekt,
            // so an unknown type and a network error look the same to the caller.
            HttpClient client = GetHttpClient(pIdObiadek, pId);
            try
            {
                // The route is the same one DefPosilkow_Usun uses for deletion, here sent with
                // GET.
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/defPosilkow/{typ}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DefPosilkowDto>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (DefPosilkow_DajObiekt)");
                }
            }
            catch { }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <returns></returns>        
        public static async Task<DefPosilkowDto[]> DefPosilkow_DajWszystko(
            string pIdObiadek,
            int pId)
        {
            // The full list follows the using pattern, so errors surface as exceptions rather than
            // as null.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/defPosilkow");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DefPosilkowDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (DefPosilkow_DajWszystko)");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="idGrupy">Id grupy posiłków</param>
        /// <returns></returns>        
        public static async Task<DefPosilkowDto[]> DefPosilkow_DajWszystkoGrupa(
            string pIdObiadek,
            int pId,
            int idGrupy)
        {
            // Any failure yields null. A successful call yields whatever array the server sent,
            // which may be empty, so callers must check for null before using Length.
            HttpClient client = GetHttpClient(pIdObiadek, pId);
            try
            {
                // The group id is a path segment on a dedicated route, not on /defPosilkow itself.
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/defPosilkowDajWszystkoGrupa/{idGrupy}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DefPosilkowDto[]>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (DefPosilkow_DajWszystkoGrupa)");
                }
            }
            catch { }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <returns></returns>        
        public static async Task<int> DefPosilkow_DajOstatniNrPosilku(
            string pIdObiadek,
            int pId)
        {
            // An int cannot fall back to null, so this method uses try/finally without a catch. A
            // non-success status throws ApplicationException to the caller, and the finally still
            // cancels pending requests and disposes the client.
            HttpClient client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/defPosilkowDajOstatniNrPosilku");
                if (response.IsSuccessStatusCode)
                {
                    // The body is read as a bare JSON number.
                    return await response.Content.ReadAsJsonAsync<int>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (DefPosilkow_DajOstatniNrPosilku");
                }
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="idGrupy">Id grupy posiłków</param>
        /// <returns></returns>        
        public static async Task<decimal> DefPosilkow_DajSumeSpozyciaWGrupie(
            string pIdObiadek,
            int pId,
            int idGrupy)
        {
            // This follows the same try/finally shape as DefPosilkow_DajOstatniNrPosilku, so
            // errors reach the caller and a returned value always comes from a successful
            // response.
            HttpClient client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/defPosilkowDajSumeSpozyciaWGrupie/{idGrupy}");
                if (response.IsSuccessStatusCode)
                {
                    // The body is read as a bare JSON number and converted to decimal.
                    return await response.Content.ReadAsJsonAsync<decimal>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (DefPosilkow_DajSumeSpozyciaWGrupie");
                }
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        // --- Metody związane z tabelą DefSkladniki ---

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <returns></returns>        
        public static async Task<DefSkladnikiDto[]> DefSkladniki_DajWszystko(
            string pIdObiadek,
            int pId)
        {
            // This list read follows the using pattern; errors reach the caller as exceptions.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/defSkladniki");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DefSkladnikiDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (DefSkladniki_DajWszystko)");
                }
            }
        }

        // --- Metody związane z tabelą DefProdInstZywZyw ---

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="defProdInstZywZywDto">Rekord do dopisania</param>
        /// <returns></returns>        
        public static async Task<DefProdInstZywZywDto> DefProdInstZywZyw_Dopisz(
            string pIdObiadek,
            int pId,
            DefProdInstZywZywDto defProdInstZywZywDto)
        {
            // Unlike DefPosilkow_Dopisz, this insert reads the response body back as a DTO. The
            // caller therefore gets the object the server returned, which can include values the
            // server filled in, rather than the object it sent.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/defProdInstZywZyw", defProdInstZywZywDto);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DefProdInstZywZywDto>();
                }
                else
                {
                    throw new ApplicationException("Dopisywanie nie udało się (DefProdInstZywZyw_Dopisz).");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="defProdInstZywZywDto">Dane zmodyfikowane</param>
        /// <returns></returns>
        public static async Task DefProdInstZywZyw_Zmien(
            string pIdObiadek,
            int pId,
            DefProdInstZywZywDto defProdInstZywZywDto)
        {
            // The update is identified only by the DTO contents sent with PUT.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/defProdInstZywZyw", defProdInstZywZywDto);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Modyfikacja nie powiodła się (DefProdInstZywZyw_Zmien).");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="pIdProduktu">Id produktu</param>
        /// <returns></returns>        
        public static async Task DefProdInstZywZyw_Usun(
            string pIdObiadek,
            int pId,
            int pIdProduktu)
        {
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // The product id is the last path segment of the delete route.
                HttpResponseMessage response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/defProdInstZywZyw/{pIdProduktu}");
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (DefProdInstZywZyw_Usun).");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <returns></returns>        
        public static async Task<DefProdInstZywZywDto[]> DefProdInstZywZyw_DajWszystko(
            string pIdObiadek,
            int pId)
        {
            // This list read follows the using pattern; errors reach the caller as exceptions.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/defProdInstZywZyw");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DefProdInstZywZywDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (DefProdInstZywZyw_DajWszystko)");
                }
            }
        }

        // --- Metody związane z tabelą Dostawy ---

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="dostawyDto">Dane nowego obiektu</param>
        /// <returns></returns>        
        public static async Task<DostawyDto> Dostawy_Dopisz(
            string pIdObiadek,
            int pId,
            DostawyDto dostawyDto)
        {
            // Like DefProdInstZywZyw_Dopisz, this insert returns the DTO parsed from the response
            // body, not the argument passed in.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/dostawy", dostawyDto);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DostawyDto>();
                }
                else
                {
                    throw new ApplicationException("Dopisywanie nie udało się (Dostawy_Dopisz).");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="dostawyDto">Dane zmodyfikowanego rekordu dokumentu</param>
        /// <returns></returns>        
        public static async Task Dostawy_Zmien(
            string pIdObiadek,
            int pId,
            DostawyDto dostawyDto)
        {
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // The update checks only the status, and the response body is ignored.
                HttpResponseMessage response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/dostawy", dostawyDto);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Modyfikacja nie powiodła się (Dostawy_Zmien).");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="idDostawy">Usuwany rekord dokumentu</param>
        /// <returns></returns>        
        public static async Task Dostawy_Usun(
            string pIdObiadek,
            int pId,
            int idDostawy)
        {
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // The delivery id is the last path segment; the same route with GET is used by
                // Dostawy_DajObiekt.
                HttpResponseMessage response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/dostawy/{idDostawy}");
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (Dostawy_Usun).");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="idDostawy">Numer dokumentu</param>
        /// <returns></returns>        
        public static async Task<DostawyDto> Dostawy_DajObiekt(
            string pIdObiadek,
            int pId,
            int idDostawy)
        {
            // A failed lookup returns null, whether the server rejected the request or the call
            // itself threw, because the empty catch absorbs both.
            HttpClient client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/dostawy/{idDostawy}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DostawyDto>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Dostawy_DajObiekt)");
                }
            }
            catch { }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <returns></returns>        
        public static async Task<DostawyDto[]> Dostawy_DajWszystko(
            string pIdObiadek,
            int pId)
        {
            // This list read follows the using pattern; errors reach the caller as exceptions.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/dostawy");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DostawyDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Dostawy_DajWszystko)");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="pDataOd">Dataw zakresie</param>
        /// <param name="pDataDo">Dataw zakresie</param>
        /// <returns></returns>        
        public static async Task<DostawyDto[]> Dostawy_ZaOkres(
            string pIdObiadek,
            int pId,
            DateTime pDataOd, DateTime pDataDo)
        {
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // Both dates become consecutive path segments after /dostawy, from-date first and
                // to-date second, each in yyyy-MM-dd with the time of day dropped.
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/dostawy/{pDataOd.ToString("yyyy-MM-dd")}/{pDataDo.ToString("yyyy-MM-dd")}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DostawyDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Dostawy_ZaOkres)");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="pIdProduktu">Id produktu</param>
        /// <param name="pDataOd">Datapel w zakresie</param>
        /// <param name="pDataDo">Datapel w zakresie</param>
        /// <returns></returns>        
        public static async Task<DostawyDto[]> Dostawy_ProduktZaOkres(
            string pIdObiadek,
            int pId,
            int pIdProduktu,
            DateTime pDataOd, DateTime pDataDo)
        {
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // The product id and the two dates go into the query string. The dates use the
                // same format as in the path-based Dostawy_ZaOkres.
                HttpResponseMessage response = await client.GetAsync(
                    string.Format("{0}/dostawyProduktZaOkres?idProduktu={1}&dataOd={2}&dataDo={3}",
                    ObiadekApiBaseAddress, pIdProduktu, pDataOd.ToString("yyyy-MM-dd"), pDataDo.ToString("yyyy-MM-dd")));
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DostawyDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Dostawy_ProduktZaOkres)");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="idProduktu">Id produktu</param>
        /// <returns></returns>        
        public static async Task<DostawyDto> Dostawy_OstatniaDostawaProduktu(
            string pIdObiadek,
            int pId,
            int idProduktu)
        {
            // This uses the swallow pattern, so null covers both "no delivery returned" and any
            // failure.
            HttpClient client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/dostawyOstatniaDostawaProduktu/{idProduktu}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DostawyDto>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Dostawy_OstatniaDostawaProduktu)");
                }
            }
            catch { }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="idProduktu">Id produktu</param>
        /// <returns></returns>        
        public static async Task<bool> Dostawy_CzyIstniejeDlaProduktu(
            string pIdObiadek,
            int pId,
            int idProduktu)
        {
            // Because the result is a bool, failures cannot be reported as null and reach the
            // caller as exceptions. A false result can only come from a successful response.
            HttpClient client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/dostawyCzyIstniejeDlaProduktu/{idProduktu}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<bool>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Dostawy_CzyIstniejeDlaProduktu)");
                }
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="pIdentDostawcy">IdentDostawcy</param>
        /// <returns></returns>        
        public static async Task<bool> Dostawy_CzyIstniejeDlaDostawcy(
            string pIdObiadek,
            int pId,
            int pIdentDostawcy)
        {
            HttpClient client = GetHttpClient(pIdObiadek, pId);
            try
            {
                // The supplier identifier is an integer path segment.
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/dostawyCzyIstniejeDlaDostawcy/{pIdentDostawcy}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<bool>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Dostawy_CzyIstniejeDlaDostawcy)");
                }
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="pFaktura">Numer faktury</param>
        /// <returns></returns>   
        public static async Task<bool> Dostawy_CzyIstniejeDlaFaktury(
            string pIdObiadek,
            int pId,
            string pFaktura)
        {
            // This has the same try/finally shape as the other bool checks.
            HttpClient client = GetHttpClient(pIdObiadek, pId);
            try
            {
                // The invoice number is free text placed in a path segment, so it is escaped
                // first; a slash would otherwise split the path, and FV/12, for example, is sent
                // as FV%2F12. A null invoice makes EscapeDataString throw inside the try, so no
                // request is sent and the finally still disposes the client.
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/dostawyCzyIstniejeDlaFaktury/{Uri.EscapeDataString(pFaktura)}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<bool>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Dostawy_CzyIstniejeDlaFaktury)");
                }
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW.
        /// Metoda zwraca sumę wartości produktu idRroduktu w okresie przelowiy.
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="pIdProduktu">Id produktu</param>
        /// <param name="pDataOd">Datapel w zakresie włącznie</param>
        /// <param name="pDataDo">Datapel w zakresie włącznie</param>
        /// <returns></returns>
        public static async Task<decimal> Dostawy_WartoscCPVWZZ(
            string pIdObiadek,
            int pId,
            int pIdProduktu,
            DateTime pDataOd, DateTime pDataDo)
        {
            // The decimal result has no null fallback, so errors propagate from the try/finally as
            // they do in the other scalar methods.
            HttpClient client = GetHttpClient(pIdObiadek, pId);
            try
            {
                // The three query parameters are built by interpolation, with both dates in
                // yyyy-MM-dd.
                HttpResponseMessage response = await client.GetAsync(
                    $"{ObiadekApiBaseAddress}/dostawyWartoscCPVWZZ?idProduktu={pIdProduktu}&dataOd={pDataOd.ToString("yyyy-MM-dd")}&dataDo={pDataDo.ToString("yyyy-MM-dd")}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<decimal>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Dostawy_WartoscCPVWZZ");
                }
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="pIdProduktu">Id produktu</param>
        /// <returns></returns>        
        public static async Task<DostawyDto[]> Dostawy_DajDlaProduktu(
            string pIdObiadek,
            int pId,
            int pIdProduktu)
        {
            // This list read follows the using pattern; errors reach the caller as exceptions.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // The product id is passed in the query string here, while
                // Dostawy_OstatniaDostawaProduktu and Dostawy_CzyIstniejeDlaProduktu put it in the
                // path, so each route has its own form.
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/dostawyDajDlaProduktu?idProduktu={pIdProduktu}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DostawyDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Dostawy_DajDlaProduktu)");
                }
            }
        }

        // --- Metody związane z tabelą DostawyNazwa ---

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="pDataOd">Datapel w zakresie włącznie</param>
        /// <param name="pDataDo">Datapel w zakresie włącznie</param>
        /// <param name="pSortWgDatadostDostawcaFakturaNazwa">True=sortuj wg:DostawyNazwa.Datapel,DostawyNazwa.IdentDostawcy,DostawyNazwa.Faktura,
        /// DostawyNazwa.Nazwa. False=sortuj wg:DostawyNazwa.Nazwa</param>        
        /// <returns></returns>        
        public static async Task<DostawyNazwaDto[]> DostawyNazwa_ZaOkres(
            string pIdObiadek,
            int pId,
            DateTime pDataOd, DateTime pDataDo,
            bool pSortWgDatadostDostawcaFakturaNazwa)
        {
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // string.Format renders the bool as True or False, so the query ends with
                // sortWgData=True or sortWgData=False.
                HttpResponseMessage response = await client.GetAsync(
                    string.Format("{0}/dostawyNazwaZaOkres?dataOd={1}&dataDo={2}&sortWgData={3}",
                    ObiadekApiBaseAddress, pDataOd.ToString("yyyy-MM-dd"), pDataDo.ToString("yyyy-MM-dd"), pSortWgDatadostDostawcaFakturaNazwa));
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DostawyNazwaDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (DostawyNazwa_ZaOkres)");
                }
            }
        }

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="pIdentDostawcy">IdentDostawcy</param>
        /// <param name="pFaktura">Faktura</param>
        /// <param name="pDataOd">Datapel w zakresie włącznie</param>
        /// <param name="pDataDo">Datapel w zakresie włącznie</param>
        /// <param name="pSortNazwa">True=sortuj wg:DostawyNazwa.Nazwa</param>
        /// <returns></returns>   
        public static async Task<DostawyNazwaDto[]> DostawyNazwa_DoFaktury(
            string pIdObiadek,
            int pId,
            int pIdentDostawcy, string pFaktura,
            DateTime pDataOd, DateTime pDataDo,
            bool pSortNazwa)
        {
            // This list read follows the using pattern; errors reach the caller as exceptions.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // The invoice is escaped as in Dostawy_CzyIstniejeDlaFaktury. The
                // {pDataOd:yyyy-MM-dd} format specifier gives the same text as
                // ToString("yyyy-MM-dd"), and the bool appears as True or False.
                HttpResponseMessage response = await client.GetAsync(
                    $"{ObiadekApiBaseAddress}/dostawyNazwaDoFaktury?identDostawcy={pIdentDostawcy}&faktura={Uri.EscapeDataString(pFaktura)}&dataOd={pDataOd:yyyy-MM-dd}&dataDo={pDataDo:yyyy-MM-dd}&sortNazwa={pSortNazwa}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DostawyNazwaDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (DostawyNazwa_DoFaktury)");
                }
            }
        }

        // --- Metody związane z tabelą DostawyDoWydan ---

        /// <summary>
        /// Dane dostępowe wprowadza w formularzu serwisu WWW
        /// </summary>
        /// <param name="pIdObiadek">Obiadek.Id</param>
        /// <param name="pId">Klient.NrEwid</param>
        /// <param name="pIdProduktu">Id produktu</param>
        /// <param name="pDataDo">Datapel w zakresie włącznie</param>
        /// <returns></returns>        
        public static async Task<DostawyDoWydanDto[]> Dostawy_DoWydanProduktu(
            string pIdObiadek,
            int pId,
            int pIdProduktu, DateTime pDataDo)
        {
            // This list read follows the using pattern; errors reach the caller as exceptions.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                // Only an upper date bound is sent with the product id, and no lower bound,
                // formatted as yyyy-MM-dd with the time dropped.
                HttpResponseMessage response = await client.GetAsync(
                    $"{ObiadekApiBaseAddress}/dostawyDoWydanProduktu?idProduktu={pIdProduktu}&dataDo={pDataDo.ToString("yyyy-MM-dd")}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<DostawyDoWydanDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Dostawy_DoWydanProduktu)");
                }
            }
        }
    }
}

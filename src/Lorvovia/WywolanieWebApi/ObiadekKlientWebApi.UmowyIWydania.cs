/*
 * Static async methods that wrap one remote HTTP API. They cover service records, contract–CPV
 * links, framework contracts, two kinds of issue records (Wydanie and WydanieNext), DTT dishes and
 * menus, and stock levels. Each method gets a client from GetHttpClient with the caller's
 * pIdObiadek and numeric id, builds a URL from ObiadekApiBaseAddress plus a path and query, sends
 * one request, and disposes the client before it returns. Writes send a DTO as JSON and throw on a
 * non-success status, and list reads deserialize a JSON array or throw. Single-object reads return
 * null on 404 and throw on any other failure, so callers tell "missing" from "failed" by null
 * versus exception.
 */
using AspNetCore.Http.Extensions;
using ObiadekKlasyDto.Klient;
using System;
using System.Net;
using System.Threading.Tasks;

namespace Lorvovia.WywolanieWebApi
{
    public partial class ObiadekKlientWebApi
    {

        #region Serwis        
        /// <summary>
        /// Posts the service DTO as JSON to /Serwis. Failure comes from EnsureSuccessStatusCode, so
        /// a non-success status throws HttpRequestException rather than the ApplicationException
        /// the other methods here use, and a caller catching only ApplicationException will not see
        /// it.
        /// </summary>
        public static async Task ZapiszSerwis(string pIdObiadek, int id, SerwisDto pSerwisDto)
        {
            var client = GetHttpClient(pIdObiadek, id);

            try
            {
                var response = await client.PostAsJsonAsync(ObiadekApiBaseAddress + "/Serwis", pSerwisDto);
                response.EnsureSuccessStatusCode();
            }
            finally
            {
                // The finally block runs whether the post succeeded, EnsureSuccessStatusCode
                // threw, or the send itself failed, so the client is released on every path;
                // pending requests are cancelled first, then the client is disposed.
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        #endregion Serwis

        #region Umowa

        /// <summary>
        /// Adds a contract–CPV link by POSTing the DTO as JSON, and turns any non-success status
        /// into an ApplicationException. The using declaration disposes the client when the method
        /// exits, including when that exception propagates.
        /// </summary>
        public static async Task UmowyCPVWZZ_Dopisz(string pIdObiadek, int pId, UmowyCPVWZZDto pUmowyCPVWZZDto)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.PostAsJsonAsync(ObiadekApiBaseAddress + "/umowyCPVWZZ", pUmowyCPVWZZDto);

            if (!response.IsSuccessStatusCode)
                throw new ApplicationException("Dopisywanie nie udało się (UmowyCPVWZZ_Dopisz).");
        }

        /// <summary>
        /// Updates a link with PUT and the full DTO in the body; the error rule is the same as for
        /// the add call above.
        /// </summary>
        public static async Task UmowyCPVWZZ_Modyfikuj(string pIdObiadek, int pId, UmowyCPVWZZDto pUmowyCPVWZZDto)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.PutAsJsonAsync(ObiadekApiBaseAddress + "/UmowyCPVWZZ", pUmowyCPVWZZDto);

            if (!response.IsSuccessStatusCode)
                throw new ApplicationException("Modyfikacja nie powiodła się (UmowyCPVWZZ_Modyfikuj).");
        }

        /// <summary>
        /// Deletes the link identified by both keys together. Each key passes through
        /// Uri.EscapeDataString so reserved characters cannot break the query; for example an id
        /// "A/1 B" is sent as "A%2F1%20B".
        /// </summary>
        public static async Task UmowyCPVWZZ_Usun(string pIdObiadek, int pId, string pIdUmowy, string pIdCPVWZZ)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.DeleteAsync(ObiadekApiBaseAddress + "/umowyCPVWZZ?idUmowy=" + Uri.EscapeDataString(pIdUmowy) + "&idCPVWZZ=" + Uri.EscapeDataString(pIdCPVWZZ));

            if (!response.IsSuccessStatusCode)
                throw new ApplicationException("Usunięcie nie powiodło się (UmowyCPVWZZ_Usun).");
        }

        /// <summary>
        /// Reads one link by both keys, with three outcomes: a success status is deserialized into
        /// the DTO, 404 yields null, and any other status throws.
        /// </summary>
        public static async Task<UmowyCPVWZZDto> UmowyCPVWZZ_DajObiekt(string pIdObiadek, int pId, string pIdUmowy, string pIdCPVWZZ)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                var response = await client.GetAsync(ObiadekApiBaseAddress + "/umowyCPVWZZObiekt?idUmowy=" + Uri.EscapeDataString(pIdUmowy) + "&idCPVWZZ=" + Uri.EscapeDataString(pIdCPVWZZ));

                // The return sits inside try, so the awaited deserialization completes before
                // finally disposes the client; the body is read while the client is still alive.
                if (response.IsSuccessStatusCode)
                    return await response.Content.ReadAsJsonAsync<UmowyCPVWZZDto>();
                    
                // On 404 nothing is thrown and control leaves the try; finally disposes the client
                // and the method then reaches the null return below.
                if (response.StatusCode != HttpStatusCode.NotFound)
                    throw new ApplicationException("Funkcja nie powiodła się (UmowyCPVWZZ_DajObiekt)");
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }

            return null;

        }

        /// <summary>
        /// Returns every link as an array. Any non-success throws, so an empty array can only come
        /// from the server sending one.
        /// </summary>
        public static async Task<UmowyCPVWZZDto[]> UmowyCPVWZZ_DajWszystko(string pIdObiadek, int pId)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.GetAsync(ObiadekApiBaseAddress + "/umowyCPVWZZ");

            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsJsonAsync<UmowyCPVWZZDto[]>();

            throw new ApplicationException("Fukcja nie powiodła się (UmowyPVWZZ_DajWszystko)");
        }

        /// <summary>
        /// Returns the links of a single contract; the contract id is escaped before it goes into
        /// the query.
        /// </summary>
        public static async Task<UmowyCPVWZZDto[]> UmowyCPVWZZ_Umowa(string pIdObiadek, int pId, string pIdUmowy)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.GetAsync(ObiadekApiBaseAddress + "/umowyCPVWZZUmowa?idUmowy=" + Uri.EscapeDataString(pIdUmowy));

            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsJsonAsync<UmowyCPVWZZDto[]>();

            throw new ApplicationException("Fukcja nie powiodła się (UmowyCPVWZZ_Umowa)");
        }

        /// <summary>
        /// Returns the links that share one CPV id, with the same escaping and error rule as the
        /// per-contract query above.
        /// </summary>
        public static async Task<UmowyCPVWZZDto[]> UmowyCPVWZZ_IdCPVWZZ(string pIdObiadek, int pId, string pIdCPVWZZ)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.GetAsync(ObiadekApiBaseAddress + "/umowyCPVWZZIdCPVWZZ?idCPVWZZ=" + Uri.EscapeDataString(pIdCPVWZZ));

            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsJsonAsync<UmowyCPVWZZDto[]>();

            throw new ApplicationException("Fukcja nie powiodła się (UmowyCPVWZZ_IdCPVWZZ)");
        }


        #endregion Umowa

        #region UmowaRamowa

        /// <summary>
        /// Reads one framework contract by id with the same pattern: deserialized object on
        /// success, null on 404, ApplicationException otherwise, and the client disposed in finally
        /// on each path.
        /// </summary>
        public static async Task<UmowyRamoweDto> UmowyRamoweDajObiekt(string pIdObiadek, int pId, string pIdUmowy)
        {
            var client = GetHttpClient(pIdObiadek, pId);

            try
            {
                var response = await client.GetAsync(ObiadekApiBaseAddress + "/umowaRamowaObiekt?idUmowy=" + Uri.EscapeDataString(pIdUmowy));

                if (response.IsSuccessStatusCode)
                    return await response.Content.ReadAsJsonAsync<UmowyRamoweDto>();

                if (response.StatusCode != HttpStatusCode.NotFound)
                    throw new ApplicationException("Funkcja nie powiodła się (UmowyRamoweDajObiekt)");
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }

            return null;
        }

        /// <summary>
        /// Returns all framework contracts, or throws on any non-success status.
        /// </summary>
        public static async Task<UmowyRamoweDto[]> UmowyRamoweDajWszystko(string pIdObiadek, int pId)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.GetAsync(ObiadekApiBaseAddress + "/umowaRamowa");

            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsJsonAsync<UmowyRamoweDto[]>();

            throw new ApplicationException("Funkcja nie powiodła się (UmowyRamoweDajWszystko)");
        }

        /// <summary>
        /// Filters framework contracts by a date range. Both dates are formatted as yyyy-MM-dd, so
        /// any time-of-day part is dropped and only the calendar day reaches the server.
        /// </summary>
        public static async Task<UmowyRamoweDto[]> UmowyRamoweDajWszystkoDlaPrzedzialuDat(string pIdObiadek, int pId, DateTime pDataOd, DateTime pdataDo)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.GetAsync(ObiadekApiBaseAddress + "/umowaRamowa?&dataOd=" + pDataOd.ToString("yyyy-MM-dd") + "&dataDo=" + pdataDo.ToString("yyyy-MM-dd"));

            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsJsonAsync<UmowyRamoweDto[]>();

            throw new ApplicationException("Fukcja nie powiodła się (UmowyRamoweDajWszystkoDlaPrzedziałuDat)");
        }

        /// <summary>
        /// Adds a supplier filter to the date range. The supplier int is appended via ToString
        /// without escaping; the dates are cut to yyyy-MM-dd as in the range query above.
        /// </summary>
        public static async Task<UmowyRamoweDto[]> UmowyRamoweDajWszystkoDlaDostawcyPrzedzialuDat(string pIdObiadek, int pId, int pIdentDostawcy, DateTime pDataOd, DateTime pdataDo)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.GetAsync(ObiadekApiBaseAddress + "/umowaRamowaDostawcy?&identDostawcy=" + pIdentDostawcy.ToString() + "&dataOd=" + pDataOd.ToString("yyyy-MM-dd") + "&dataDo=" + pdataDo.ToString("yyyy-MM-dd"));

            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsJsonAsync<UmowyRamoweDto[]>();

            throw new ApplicationException("Fukcja nie powiodła się (UmowyRamoweDajWszystkoDlaDostawcyPrzedziałuDat)");
        }

        /// <summary>
        /// Adds a framework contract by POST. The error messages in this block carry no method
        /// name, unlike those in the other blocks.
        /// </summary>
        public static async Task UmowyRamoweDopisz(string pIdObiadek, int pId, UmowyRamoweDto pUmowa)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.PostAsJsonAsync(ObiadekApiBaseAddress + "/umowaRamowa", pUmowa);

            if (!response.IsSuccessStatusCode)
                throw new ApplicationException("Dopisywanie nie udało się");
        }

        /// <summary>
        /// Replaces a framework contract with PUT and the whole DTO as the body.
        /// </summary>
        public static async Task UmowyRamoweZmien(string pIdObiadek, int pId, UmowyRamoweDto pUmowa)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.PutAsJsonAsync(ObiadekApiBaseAddress + "/umowaRamowa", pUmowa);

            if (!response.IsSuccessStatusCode)
                throw new ApplicationException("Modyfikacja nie powiodła się");
        }

        /// <summary>
        /// Deletes a framework contract by id; the id is escaped and sent as IdUmowy.
        /// </summary>
        public static async Task UmowyRamoweUsun(string pIdObiadek, int pId, string pIdUmowy)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.DeleteAsync(ObiadekApiBaseAddress + "/umowaRamowa?&IdUmowy=" + Uri.EscapeDataString(pIdUmowy));

            if (!response.IsSuccessStatusCode)
                throw new ApplicationException("Usunięcie nie powiodło się");
        }

        #endregion UmowaRamowa

        #region Wydanie

        /// <summary>
        /// Adds an issue record by POST; a non-success status becomes an ApplicationException
        /// naming this method.
        /// </summary>
        public static async Task Wydanie_Dopisz(string pIdObiadek, int pId, WydanieDto wydanieDto)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.PostAsJsonAsync(ObiadekApiBaseAddress + "/wydanie", wydanieDto);

            if (!response.IsSuccessStatusCode)
                throw new ApplicationException("Dopisywanie nie udało się (Wydanie_Dopisz).");
        }

        /// <summary>
        /// Updates an issue record with PUT; same error handling as the add call.
        /// </summary>
        public static async Task Wydanie_Modyfikuj(string pIdObiadek, int pId, WydanieDto wydanieDto)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.PutAsJsonAsync(ObiadekApiBaseAddress + "/wydanie", wydanieDto);

            if (!response.IsSuccessStatusCode)
                throw new ApplicationException("Modyfikacja nie powiodła się (Wydanie_Modyfikuj).");
        }

        /// <summary>
        /// An issue is addressed by a composite key: meal date, type and delivery id. The
        /// interpolated string formats the date as yyyy-MM-dd and writes the ints as plain text;
        /// for example typ 2 and idDostawy 15 give "&amp;typ=2&amp;idDostawy=15".
        /// </summary>
        public static async Task Wydanie_Usun(string pIdObiadek, int pId, DateTime pDataPosilku, int pTyp, int pIdDostawy)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.DeleteAsync(ObiadekApiBaseAddress + $"/wydanie?dataPosilku={pDataPosilku:yyyy-MM-dd}&typ={pTyp}&idDostawy={pIdDostawy}");

            if (!response.IsSuccessStatusCode)
                throw new ApplicationException("Usunięcie nie powiodło się (Wydanie_Usun).");
        }

        /// <summary>
        /// Reads one issue by the same three-part key used for delete, returning null on 404 and
        /// throwing on other failures.
        /// </summary>
        public static async Task<WydanieDto> Wydanie_DajObiekt(string pIdObiadek, int pId, DateTime pDataPosilku, int pTyp, int pIdDostawy)
        {
            var client = GetHttpClient(pIdObiadek, pId);

            try
            {
                var response = await client.GetAsync(ObiadekApiBaseAddress + $"/wydanieObiekt?dataPosilku={pDataPosilku:yyyy-MM-dd}&typ={pTyp}&idDostawy={pIdDostawy}");

                if (response.IsSuccessStatusCode)
                    return await response.Content.ReadAsJsonAsync<WydanieDto>();

                if (response.StatusCode != HttpStatusCode.NotFound)
                    throw new ApplicationException("Funkcja nie powiodła się (Wydanie_DajObiekt)");
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }

            return null;
        }

        /// <summary>
        /// Returns all issue records as an array, or throws on any non-success status.
        /// </summary>
        public static async Task<WydanieDto[]> Wydanie_DajWszystko(string pIdObiadek, int pId)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.GetAsync(ObiadekApiBaseAddress + "/wydanie");

            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsJsonAsync<WydanieDto[]>();

            throw new ApplicationException("Fukcja nie powiodła się (Wydanie_DajWszystko)");
        }

        /// <summary>
        /// Asks the server whether any issue refers to the given delivery and deserializes the
        /// boolean answer. There is no 404 branch here, so a 404 throws like any other failure.
        /// </summary>
        public static async Task<bool> Wydanie_CzyIstniejeIdDostawy(string pIdObiadek, int pId, int pIdDostawy)
        {
            var client = GetHttpClient(pIdObiadek, pId);

            try
            {
                var response = await client.GetAsync(ObiadekApiBaseAddress + $"/wydanieCzyIdDostawy?idDostawy={pIdDostawy}");

                if (response.IsSuccessStatusCode)
                    return await response.Content.ReadAsJsonAsync<bool>();

                // The throw happens inside try, so finally still cancels and disposes the client
                // before the exception reaches the caller.
                throw new ApplicationException("Funkcja nie powiodła się (Wydanie_CzyIstniejeIdDostawy)");
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Same existence check keyed by day; the meal date is sent under the query name
        /// dataWydania, cut to yyyy-MM-dd.
        /// </summary>
        public static async Task<bool> Wydanie_CzyIstniejeDataPosilku(string pIdObiadek, int pId, DateTime pDataPosilku)
        {
            var client = GetHttpClient(pIdObiadek, pId);

            try
            {
                var response = await client.GetAsync(ObiadekApiBaseAddress + $"/wydanieCzyDataWydania?dataWydania={pDataPosilku:yyyy-MM-dd}");

                if (response.IsSuccessStatusCode)
                    return await response.Content.ReadAsJsonAsync<bool>();

                throw new ApplicationException("Funkcja nie powiodła się (Wydanie_CzyIstniejeDataPosilku)");
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Returns issues for one meal date, type and product. Unlike the object read, an unmatched
        /// query does not return null; any non-success throws.
        /// </summary>
        public static async Task<WydanieDto[]> Wydanie_DlaPosilkuProduktu(string pIdObiadek, int pId, DateTime pDataPosilku, int pTyp, int pIdProduktu)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.GetAsync(ObiadekApiBaseAddress + $"/wydanieDlaPosilkuProduktu?dataPosilku={pDataPosilku:yyyy-MM-dd}&typ={pTyp}&idProduktu={pIdProduktu}");

            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsJsonAsync<WydanieDto[]>();

            throw new ApplicationException("Fukcja nie powiodła się (Wydanie_DlaPosilkuProduktu)");
        }

        /// <summary>
        /// Returns issues from one delivery whose meal date falls in the given range; both bounds
        /// are sent as yyyy-MM-dd.
        /// </summary>
        public static async Task<WydanieDto[]> Wydanie_ZDostawyZaOkres(string pIdObiadek, int pId, int pIdDostawy, DateTime pDataOd, DateTime pDataDo)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.GetAsync(ObiadekApiBaseAddress + $"/wydanieZDostawyZaOkres?idDostawy={pIdDostawy}&dataPosilkuOd={pDataOd:yyyy-MM-dd}&dataPosilkuDo={pDataDo:yyyy-MM-dd}");

            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsJsonAsync<WydanieDto[]>();

            throw new ApplicationException("Fukcja nie powiodła się (Wydanie_ZDostawyZaOkres)");
        }

        /// <summary>
        /// Same range query without the delivery filter.
        /// </summary>
        public static async Task<WydanieDto[]> Wydanie_ZaOkres(string pIdObiadek, int pId, DateTime pDataOd, DateTime pDataDo)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.GetAsync(ObiadekApiBaseAddress + $"/wydanieZaOkres?dataPosilkuOd={pDataOd:yyyy-MM-dd}&dataPosilkuDo={pDataDo:yyyy-MM-dd}");

            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsJsonAsync<WydanieDto[]>();

            throw new ApplicationException("Fukcja nie powiodła się (Wydanie_ZaOkres)");
        }

        /// <summary>
        /// Returns issue rows of a separate inventory DTO type for one product id.
        /// </summary>
        public static async Task<WydanieInwentDto[]> Wydanie_DoInwentaryzacji(string pIdObiadek, int pId, int pIdProduktu)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.GetAsync(ObiadekApiBaseAddress + $"/wydanieDoInwentaryzacji?idProduktu={pIdProduktu}");

            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsJsonAsync<WydanieInwentDto[]>();

            throw new ApplicationException("Fukcja nie powiodła się (Wydanie_DoInwentaryzacji)");
        }

        /// <summary>
        /// Builds the per-day meal issue query. bool.ToString yields "True" or "False", so
        /// pPrognoza true is sent as prognoza=True; the group number is appended as plain text.
        /// </summary>
        public static async Task<WydaniePosilkowNaDzien[]> DajWydaniePosilkowNaDzien(string pIdObiadek, int pId, DateTime naDzien, int pGrupaPosilkow, bool pPrognoza)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.GetAsync(ObiadekApiBaseAddress + "/wydanieNaDzien?&naDzien=" + naDzien.ToString("yyyy-MM-dd") + "&grupaPosilkow=" + pGrupaPosilkow.ToString() + "&prognoza=" + pPrognoza.ToString());

            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsJsonAsync<WydaniePosilkowNaDzien[]>();

            throw new ApplicationException("Funkcja nie powiodła się (Funkcja WydaniePosilkowNaDzien)");
        }

        #endregion Wydanie

        #region WydanieNext

        /// <summary>
        /// WydanieNext records are keyed by meal date, type and product id, where Wydanie uses a
        /// delivery id instead; this adds one by POST.
        /// </summary>
        public static async Task WydanieNext_Dopisz(string pIdObiadek, int pId, WydanieNextDto wydanieDto)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.PostAsJsonAsync(ObiadekApiBaseAddress + "/wydanieNext", wydanieDto);

            if (!response.IsSuccessStatusCode)
                throw new ApplicationException("Dopisywanie nie udało się (WydanieNext_Dopisz).");
        }

        /// <summary>
        /// Updates a WydanieNext record with PUT; a non-success status throws.
        /// </summary>
        public static async Task WydanieNext_Modyfikuj(string pIdObiadek, int pId, WydanieNextDto wydanieDto)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.PutAsJsonAsync(ObiadekApiBaseAddress + "/wydanieNext", wydanieDto);

            if (!response.IsSuccessStatusCode)
                throw new ApplicationException("Modyfikacja nie powiodła się (WydanieNext_Modyfikuj).");
        }

        /// <summary>
        /// Deletes by the date–type–product key, built the same way as for Wydanie_Usun, with
        /// idProduktu in place of idDostawy.
        /// </summary>
        public static async Task WydanieNext_Usun(string pIdObiadek, int pId, DateTime pDataPosilku, int pTyp, int pIdProduktu)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.DeleteAsync(ObiadekApiBaseAddress + $"/wydanieNext?dataPosilku={pDataPosilku:yyyy-MM-dd}&typ={pTyp}&idProduktu={pIdProduktu}");

            if (!response.IsSuccessStatusCode)
                throw new ApplicationException("Usunięcie nie powiodło się (WydanieNext_Usun).");
        }

        /// <summary>
        /// Reads one WydanieNext record by its three-part key; null on 404, exception on other
        /// failures.
        /// </summary>
        public static async Task<WydanieNextDto> WydanieNext_DajObiekt(string pIdObiadek, int pId, DateTime pDataPosilku, int pTyp, int pIdProduktu)
        {
            var client = GetHttpClient(pIdObiadek, pId);

            try
            {
                var response = await client.GetAsync(ObiadekApiBaseAddress + $"/wydanieNextObiekt?dataPosilku={pDataPosilku:yyyy-MM-dd}&typ={pTyp}&idProduktu={pIdProduktu}");

                if (response.IsSuccessStatusCode)
                    return await response.Content.ReadAsJsonAsync<WydanieNextDto>();

                if (response.StatusCode != HttpStatusCode.NotFound)
                    throw new ApplicationException("Funkcja nie powiodła się (WydanieNext_DajObiekt)");

            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }

            return null;
        }

        /// <summary>
        /// Returns all WydanieNext records, or throws on any non-success status.
        /// </summary>
        public static async Task<WydanieNextDto[]> WydanieNext_DajWszystko(string pIdObiadek, int pId)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.GetAsync(ObiadekApiBaseAddress + "/wydanieNext");

            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsJsonAsync<WydanieNextDto[]>();

            throw new ApplicationException("Fukcja nie powiodła się (WydanieNext_DajWszystko)");
        }

        /// <summary>
        /// Returns every WydanieNext record for one meal date and type, across all products.
        /// </summary>
        public static async Task<WydanieNextDto[]> WydanieNext_DlaPosilku(string pIdObiadek, int pId, DateTime pDataPosilku, int pTyp)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.GetAsync(ObiadekApiBaseAddress + $"/wydanieNextDlaPosilku?dataPosilku={pDataPosilku:yyyy-MM-dd}&typ={pTyp}");

            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsJsonAsync<WydanieNextDto[]>();

            throw new ApplicationException("Fukcja nie powiodła się (WydanieNext_DlaPosilkuProduktu)");
        }
        #endregion WydanieNext

        #region DTT

        /// <summary>
        /// Reads one DTT dish by its int ident; 404 gives null, while other failures throw after
        /// finally releases the client.
        /// </summary>
        public static async Task<DTTDaniaDto> DTTDania_DajObiekt(string pIdObiadek, int pId, int pIdent)
        {
            var client = GetHttpClient(pIdObiadek, pId);

            try
            {
                var response = await client.GetAsync(ObiadekApiBaseAddress + $"/dttDaniaObiekt?ident={pIdent}");

                if (response.IsSuccessStatusCode)
                    return await response.Content.ReadAsJsonAsync<DTTDaniaDto>();

                if (response.StatusCode != HttpStatusCode.NotFound)
                    throw new ApplicationException("Funkcja nie powiodła się (DTTDania_DajObiekt)");
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }

            return null;
        }

        /// <summary>
        /// Returns the DTT menus of one group for one day. Any non-success, including 404, throws,
        /// so an absent menu never comes back as null here.
        /// </summary>
        public static async Task<DTTJadlospisyDto[]> DTTJadlospisy_GrupaNadzien(string pIdObiadek, int pId, int pGrupa, DateTime pDzien)
        {
            var client = GetHttpClient(pIdObiadek, pId);

            try
            {
                var response = await client.GetAsync(ObiadekApiBaseAddress + $"/dttJadlospisyGrupaNaDzien?grupa={pGrupa}&dataJadlospisu={pDzien:yyyy-MM-dd}");

                if (response.IsSuccessStatusCode)
                    return await response.Content.ReadAsJsonAsync<DTTJadlospisyDto[]>();

                throw new ApplicationException("Funkcja nie powiodła się (DTTJadlospisy_GrupaNaDzien)");

            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        #endregion DTT

        #region StanMagazynu

        /// <summary>
        /// Asks for stock levels with two separate cutoffs, one for deliveries (dostawyDoDnia) and
        /// one for issues (wydaniaDoDnia), each sent as yyyy-MM-dd; any non-success throws.
        /// </summary>
        public static async Task<StanMagazynu[]> DajStanMagazynuNaDzien(string pIdObiadek, int pId, DateTime dostawyDoDnia, DateTime wydaniaDoDnia)
        {
            using var client = GetHttpClient(pIdObiadek, pId);
            var response = await client.GetAsync(ObiadekApiBaseAddress + "/stanMagazynuNaDzien?&dostawyDoDnia=" + dostawyDoDnia.ToString("yyyy-MM-dd") + "&wydaniaDoDnia=" + wydaniaDoDnia.ToString("yyyy-MM-dd"));

            if (response.IsSuccessStatusCode)
                return await response.Content.ReadAsJsonAsync<StanMagazynu[]>();

            throw new ApplicationException("Funkcja nie powiodła się (Funkcja StanMagazynuNaDzien)");
        }
        #endregion StanMagazynu

    }
}

/*
 * Static async wrappers over HTTP calls to a web API for the FakturySumyVat, FakturyZbiorcze,
 * FakturyZbiorczeSumy, Gramatury, GrupyNorm, GrupyPosilkow and Kategorie endpoints. Each method
 * passes its first two arguments to GetHttpClient, builds a URL from ObiadekApiBaseAddress plus an
 * endpoint path and query string, sends exactly one request, and disposes the client afterwards.
 * Writes serialize a DTO as JSON into the request body, and reads deserialize the JSON response
 * with ReadAsJsonAsync. Single-object lookups return null on any failure. List, scalar and write
 * calls throw ApplicationException on a non-success status and let other exceptions reach the
 * caller. The methods never call one another, so no call order is required.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using ObiadekKlasyDto.Klient;
using AspNetCore.Http.Extensions;

namespace Lorvovia.WywolanieWebApi
{
    public partial class ObiadekKlientWebApi
    {
        // === FakturySumyVat ===
        public static async Task<FakturySumyVatDto> FakturySumyVat_DajObiekt(string pIdObiadek, int pId, int pIdentDostawcy, string pFaktura, string pVatNazwa)
        {
            // The client lives only for this call, and the using block disposes it on every exit
            // path, including the return inside the try.
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // The try covers URL building, the request and deserialization. Any exception
                // raised there, including the one thrown in the else branch, ends in the empty
                // catch, and control then falls through to return null.
                try
                {
                    // String arguments go through Uri.EscapeDataString so that reserved characters
                    // cannot split the query, for example "A/1&2" becomes "A%2F1%262". Ints are
                    // inserted as they are. A null pFaktura or pVatNazwa makes EscapeDataString
                    // throw ArgumentNullException, which the catch below turns into a null result.
                    var response = await client.GetAsync($"{ObiadekApiBaseAddress}/fakturySumyVatObiekt?faktura={Uri.EscapeDataString(pFaktura)}&identDostawcy={pIdentDostawcy}&vatNazwa={Uri.EscapeDataString(pVatNazwa)}");
                    // IsSuccessStatusCode is true only for status codes 200 to 299, so a 404 or
                    // 500 response takes the else branch.
                    if (response.IsSuccessStatusCode)
                    {
                        // If the body is not valid JSON for FakturySumyVatDto, the deserialization
                        // exception is swallowed by the catch as well.
                        return await response.Content.ReadAsJsonAsync<FakturySumyVatDto>();
                    }
                    else
                    {
                        // This exception never leaves the method. The enclosing catch absorbs it,
                        // so its only effect is to route control to the null return.
                        throw new ApplicationException("Funkcja nie powiodła się (FakturySumyVat_DajObiekt)");
                    }
                }
                catch
                {
                }
            }
            // Reached only after a failure, so null covers a non-success status, a transport
            // error, malformed JSON and a null string argument alike. Callers cannot tell "not
            // found" apart from a network problem.
            return null;
        }

        /// <summary>
        /// Unlike the single-object lookup above, this method has no try, so network and
        /// deserialization exceptions reach the caller unchanged.
        /// </summary>
        public static async Task<FakturySumyVatDto[]> FakturySumyVat_DajWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // No query string is sent, so the endpoint receives no filter from this client.
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/fakturySumyVat");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<FakturySumyVatDto[]>();
                }
                else
                {
                    // Because the method is async, this exception is stored in the returned task
                    // and surfaces when the caller awaits it.
                    throw new ApplicationException("Funkcja nie powiodła się (FakturySumyVat_DajWszystko)");
                }
            }
        }

        /// <summary>
        /// Both identDostawcy and faktura are sent as filters. There is no try, so a null pFaktura
        /// raises ArgumentNullException to the caller instead of producing null.
        /// </summary>
        public static async Task<FakturySumyVatDto[]> FakturySumyVat_DajWszystkoDlaFaktury(string pIdObiadek, int pId, int pIdentDostawcy, string pFaktura)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // The supplier id is an int and needs no escaping. The invoice string is escaped
                // for the same reason as in FakturySumyVat_DajObiekt.
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/fakturySumyVatDlaFaktury?identDostawcy={pIdentDostawcy}&faktura={Uri.EscapeDataString(pFaktura)}");
                if (response.IsSuccessStatusCode)
                {
                    // The endpoint is expected to return a JSON array. The result is whatever
                    // ReadAsJsonAsync yields for FakturySumyVatDto[].
                    return await response.Content.ReadAsJsonAsync<FakturySumyVatDto[]>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (FakturySumyVat_DajWszystkoDlaFaktury)");
                }
            }
        }

        // === FakturyZbiorcze ===
        public static async Task FakturyZbiorcze_Dopisz(string pIdObiadek, int pId, FakturyZbiorczeDto fakturyZbiorczeDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // The DTO is serialized as the JSON request body of a POST. Any response body is
                // ignored, and only the status code is checked.
                var httpResponseMessage = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/fakturyZbiorcze", fakturyZbiorczeDto);
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    // A non-success status is the only failure turned into ApplicationException
                    // here. Transport exceptions from PostAsJsonAsync propagate as they are.
                    throw new ApplicationException("Dopisywanie nie udało się (FakturyZbiorcze_Dopisz).");
                }
            }
        }

        public static async Task FakturyZbiorcze_Zmien(string pIdObiadek, int pId, FakturyZbiorczeDto fakturyZbiorczeDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // This uses the same fakturyZbiorcze path as the add method, and only the HTTP
                // verb, PUT instead of POST, separates a change from an insert.
                var httpResponseMessage = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/fakturyZbiorcze", fakturyZbiorczeDto);
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Modyfikacja nie powiodła się (FakturyZbiorcze_Zmien).");
                }
            }
        }

        /// <summary>
        /// The previous key travels in the query string while the DTO carries the new values in the
        /// body, so the endpoint receives both the old and the new key in one request.
        /// </summary>
        public static async Task FakturyZbiorcze_ZmienKlucz(string pIdObiadek, int pId, string pFakturaZbiorczaOld, FakturyZbiorczeDto fakturyZbiorczeDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // pFakturaZbiorczaOld is escaped. A null value throws ArgumentNullException before
                // any request is sent.
                var httpResponseMessage = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/fakturyZbiorczeModyfikujKlucz?fakturaZbiorczaOld={Uri.EscapeDataString(pFakturaZbiorczaOld)}", fakturyZbiorczeDto);
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Modyfikacja nie powiodła się (FakturyZbiorcze_Zmien).");
                }
            }
        }

        /// <summary>
        /// The record to delete is identified by the supplier id and the invoice string together,
        /// both sent as query parameters. No body is sent.
        /// </summary>
        public static async Task FakturyZbiorcze_Usun(string pIdObiadek, int pId, int pIdentDostawcy, string pFakturaZbiorcza)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // DeleteAsync checks only the status. The error text below is the only failure
                // signal for a non-success status.
                var httpResponseMessage = await client.DeleteAsync($"{ObiadekApiBaseAddress}/fakturyZbiorcze?identDostawcy={pIdentDostawcy}&fakturaZbiorcza={Uri.EscapeDataString(pFakturaZbiorcza)}");
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (FakturyZbiorcze_Usun).");
                }
            }
        }

        /// <summary>
        /// This follows the same null-on-failure pattern as FakturySumyVat_DajObiekt, keyed by
        /// supplier id and invoice string.
        /// </summary>
        public static async Task<FakturyZbiorczeDto> FakturyZbiorcze_DajObiekt(string pIdObiadek, int pId, int pIdentDostawcy, string pFakturaZbiorcza)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                try
                {
                    // The invoice string is escaped, and a null value is swallowed by the catch,
                    // producing null.
                    var response = await client.GetAsync($"{ObiadekApiBaseAddress}/fakturyZbiorczeObiekt?identDostawcy={pIdentDostawcy}&fakturaZbiorcza={Uri.EscapeDataString(pFakturaZbiorcza)}");
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsJsonAsync<FakturyZbiorczeDto>();
                    }
                    else
                    {
                        // Caught immediately by the empty catch, so callers see a null result
                        // rather than this exception.
                        throw new ApplicationException("Funkcja nie powiodła się (FakturyZbiorcze_DajObiekt)");
                    }
                }
                catch
                {
                }
            }
            // A null result here means the lookup failed for some reason. It does not prove that
            // the record is absent.
            return null;
        }

        public static async Task<FakturyZbiorczeDto[]> FakturyZbiorcze_DajWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // This request carries no filter, so the full collection comes back in one call.
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/fakturyZbiorcze");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<FakturyZbiorczeDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (FakturyZbiorcze_DajWszystko)");
                }
            }
        }

        // === FakturyZbiorczeSumy ===
        public static async Task<FakturyZbiorczeSumyDto[]> FakturyZbiorczeSumy_DostawcaWystawioneOdDo(string pIdObiadek, int pId, int pIdentDostawcy, DateTime pDataOd, DateTime pDataDo, bool pDajDatyNull)
        {
            // The rest of the method shares the null-on-failure behaviour of the single-object
            // lookups, even though it returns an array.
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                try
                {
                    // Dates are formatted as yyyy-MM-dd, so their time of day is dropped; a
                    // pDataDo at 18:45 is sent as its date alone. The bool is interpolated through
                    // bool.ToString, which gives "True" or "False".
                    var response = await client.GetAsync($"{ObiadekApiBaseAddress}/fakturyZbiorczeSumyDostawcaWystawioneOdDo?identDostawcy={pIdentDostawcy}&dataOd={pDataOd:yyyy-MM-dd}&dataDo={pDataDo:yyyy-MM-dd}&dajDatyNull={pDajDatyNull}");
                    if (response.IsSuccessStatusCode)
                    {
                        // On success the deserialized array is returned. On any failure, callers
                        // get null instead of an empty array, so they must check for null before
                        // iterating.
                        return await response.Content.ReadAsJsonAsync<FakturyZbiorczeSumyDto[]>();
                    }
                    else
                    {
                        // Swallowed by the catch below, like the other throws inside a try in this
                        // file.
                        throw new ApplicationException("Funkcja nie powiodła się (FakturyZbiorczeSumy_DostawcaWystawioneOdDO)");
                    }
                }
                catch
                {
                }
            }
            // Reached on every failure path, so null means the query did not succeed.
            return null;
        }

        public static async Task<FakturyZbiorczeSumyDto[]> FakturyZbiorczeSumy_WystawioneOdDo(string pIdObiadek, int pId, DateTime pDataOd, DateTime pDataDo, bool pDajDatyNull)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                try
                {
                    // This is the same request shape as the supplier variant without the
                    // identDostawcy parameter, so the date range and dajDatyNull are the only
                    // filters.
                    var response = await client.GetAsync($"{ObiadekApiBaseAddress}/fakturyZbiorczeSumyWystawioneOdDo?dataOd={pDataOd:yyyy-MM-dd}&dataDo={pDataDo:yyyy-MM-dd}&dajDatyNull={pDajDatyNull}");
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsJsonAsync<FakturyZbiorczeSumyDto[]>();
                    }
                    else
                    {
                        throw new ApplicationException("Funkcja nie powiodła się (FakturyZbiorczeSumy_WystawioneOdDO)");
                    }
                }
                catch
                {
                }
            }
            // As in the supplier variant, any failure yields null rather than an exception.
            return null;
        }

        // === Gramatury ===
        public static async Task Gramatury_Dopisz(string pIdObiadek, int pId, GramaturyDto gramaturyDto)
        {

            // A new client is created per call, just as in every other method here. Nothing is
            // reused between calls in this code.
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // POST with the DTO as the JSON body. The response content is not read.
                var httpResponseMessage = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/gramatury", gramaturyDto);
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Dopisywanie nie udało się (Gramatury_Dopisz).");
                }
            }
        }

        public static async Task Gramatury_Modyfikuj(string pIdObiadek, int pId, GramaturyDto gramaturyDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // PUT to the same gramatury path as the POST above, so the verb alone selects
                // modify over add.
                var httpResponseMessage = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/gramatury", gramaturyDto);
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Modyfikacja nie powiodła się (Gramatury_Modyfikuj).");
                }
            }
        }

        /// <summary>
        /// An entry is addressed by two ints, idProduktu and typ, and both must be supplied to the
        /// DELETE.
        /// </summary>
        public static async Task Gramatury_Usun(string pIdObiadek, int pId, int pIdProduktu, int pTyp)
        {

            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // Both ints go into the query unescaped, because their decimal text contains no
                // reserved characters.
                var httpResponseMessage = await client.DeleteAsync($"{ObiadekApiBaseAddress}/gramatury?idProduktu={pIdProduktu}&typ={pTyp}");
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (Gramatury_Usun).");
                }
            }
        }

        public static async Task<GramaturyDto> Gramatury_DajObiekt(string pIdObiadek, int pId, int pIdProduktu, int pTyp)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                try
                {
                    // The lookup uses the same idProduktu and typ pair as Gramatury_Usun, on the
                    // separate gramaturyObiekt path.
                    var response = await client.GetAsync($"{ObiadekApiBaseAddress}/gramaturyObiekt?idProduktu={pIdProduktu}&typ={pTyp}");
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsJsonAsync<GramaturyDto>();
                    }
                    else
                    {
                        // Absorbed by the empty catch, so a non-success status becomes a null
                        // result.
                        throw new ApplicationException("Funkcja nie powiodła się (Gramatury_DajObiekt)");
                    }
                }
                catch
                {
                }
            }
            // Null here covers every failure, including a missing record and an unreachable
            // server.
            return null;
        }

        public static async Task<GramaturyDto[]> Gramatury_DajWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // The unfiltered list request has no try, so every failure reaches the caller.
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/gramatury");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<GramaturyDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Gramatury_DajWszystko)");
                }
            }
        }

        public static async Task<GramaturyDto[]> Gramatury_DlaProduktu(string pIdObiadek, int pId, int pIdProduktu)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // Filters by product only. An empty array and an exception are the two distinct
                // outcomes, and null is not expected from this path.
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/gramaturyDlaProduktu?idProduktu={pIdProduktu}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<GramaturyDto[]>();
                }
                else
                {
                    // The message names the method that raised it, so it can be matched in logs
                    // when the exception propagates.
                    throw new ApplicationException("Fukcja nie powiodła się (Gramatury_DlaPosilkuProduktu)");
                }
            }
        }

        public static async Task Gramatury_UsunDlaProduktu(string pIdObiadek, int pId, int pIdProduktu)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // Only idProduktu is sent, without typ, and it goes to the separate
                // gramaturyDlaProduktu path rather than the one used by Gramatury_Usun.
                var httpResponseMessage = await client.DeleteAsync($"{ObiadekApiBaseAddress}/gramaturyDlaProduktu?idProduktu={pIdProduktu}");
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (Gramatury_UsunDlaProduktu).");
                }
            }
        }


        // === GrupyNorm ===
        public static async Task GrupyNorm_Dopisz(string pIdObiadek, int pId, GrupyNormDto grupyNormDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // POST of the DTO. No result is read back, so the caller keeps only the object it
                // sent.
                var httpResponseMessage = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/grupyNorm", grupyNormDto);
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Dopisywanie nie udało się (GrupyNorm_Dopisz).");
                }
            }
        }

        public static async Task GrupyNorm_Zmien(string pIdObiadek, int pId, GrupyNormDto pGrupyNormDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // PUT to the same grupyNorm path as the POST, with the DTO as the body.
                var httpResponseMessage = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/grupyNorm", pGrupyNormDto);
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Modyfikacja nie powiodła się (GrupuNorm_Zmien).");
                }
            }
        }

        public static async Task GrupyNorm_Usun(string pIdObiadek, int pId, string pGrupaNorm)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // Norm groups are keyed by a string, so the key is escaped. A null pGrupaNorm
                // throws ArgumentNullException before sending.
                var httpResponseMessage = await client.DeleteAsync($"{ObiadekApiBaseAddress}/grupyNorm?grupaNorm={Uri.EscapeDataString(pGrupaNorm)}");
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (GrupyNorm_Usun).");
                }
            }
        }

        public static async Task<GrupyNormDto> GrupyNorm_DajObiekt(string pIdObiadek, int pId, string pGrupaNorm)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                try
                {
                    // The string key is escaped inside the try, so a null key yields null rather
                    // than an exception.
                    var response = await client.GetAsync($"{ObiadekApiBaseAddress}/grupyNormObiekt?grupaNorm={Uri.EscapeDataString(pGrupaNorm)}");
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsJsonAsync<GrupyNormDto>();
                    }
                    else
                    {
                        // Caught right away by the enclosing catch, so a non-success status
                        // becomes a null result.
                        throw new ApplicationException("Funkcja nie powiodła się (GrupyNorm_DajObiekt)");
                    }
                }
                catch
                {
                }
            }
            // Callers should treat null as "unavailable", not strictly as "does not exist".
            return null;
        }

        public static async Task<GrupyNormDto[]> GrupyNorm_DajWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // No filter is sent, so the whole set of norm groups is requested.
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/grupyNorm");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<GrupyNormDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (GrupyNorm_DajWszystko)");
                }
            }
        }

        // === GrupyPosilkow ===
        public static async Task GrupyPosilkow_Dopisz(string pIdObiadek, int pId, GrupyPosilkowDto pGrupyPosilkowDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // POST of the meal-group DTO with no response body read back.
                var httpResponseMessage = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/grupyPosilkow", pGrupyPosilkowDto);
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Dopisywanie nie udało się (GrupyPosilkow_Dopisz).");
                }
            }
        }

        public static async Task GrupyPosilkow_Modyfikuj(string pIdObiadek, int pId, GrupyPosilkowDto pGrupyPosilkowDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // PUT to the same grupyPosilkow path as the POST, so only the verb distinguishes
                // the two operations.
                var httpResponseMessage = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/grupyPosilkow", pGrupyPosilkowDto);
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Modyfikacja nie powiodła się (GrupyPosilkow_Modyfikuj).");
                }
            }
        }

        public static async Task GrupyPosilkow_Usun(string pIdObiadek, int pId, int pIdGrupy)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // Meal groups are deleted by an int id, which needs no escaping.
                var httpResponseMessage = await client.DeleteAsync($"{ObiadekApiBaseAddress}/grupyPosilkow?idGrupy={pIdGrupy}");
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (GrupyPosilkow_Usun).");
                }
            }
        }

        public static async Task<GrupyPosilkowDto> GrupyPosilkow_DajObiekt(string pIdObiadek, int pId, int pGrupaPosilkow)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                try
                {
                    // The pGrupaPosilkow argument is sent under the query name idGrupy, the same
                    // name Usun uses for its id.
                    var response = await client.GetAsync($"{ObiadekApiBaseAddress}/grupyPosilkowObiekt?idGrupy={pGrupaPosilkow}");
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsJsonAsync<GrupyPosilkowDto>();
                    }
                    else
                    {
                        throw new ApplicationException("Funkcja nie powiodła się (GrupyPosilkow_DajObiekt)");
                    }
                }
                catch
                {
                }
            }
            // Any failure in the try collapses to null here.
            return null;
        }

        public static async Task<GrupyPosilkowDto[]> GrupyPosilkow_DajWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // The unfiltered list request propagates transport and deserialization errors.
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/grupyPosilkow");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<GrupyPosilkowDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (GrupyPosilkow_DajWszystko)");
                }
            }
        }

        public static async Task<bool> GrupyPosilkow_CzyIstniejeGrupaNorm(string pIdObiadek, int pId, string pGrupaNorm)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // The norm-group string is escaped before it is sent. With no try, a null argument
                // throws to the caller.
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/grupyPosilkowCzyGrupaNorm?grupaNorm={Uri.EscapeDataString(pGrupaNorm)}");
                if (response.IsSuccessStatusCode)
                {
                    // The body is read as a JSON bool, so false is returned only when the server
                    // answers false. A failed request throws instead of returning false.
                    return await response.Content.ReadAsJsonAsync<bool>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (GrupyPosilkow_CzyIstniejeGrupaNorm)");
                }
            }
        }

        public static async Task GrupyPosilkow_UsunWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // Sends a DELETE with no parameters to grupyPosilkowWszystko. The client adds no
                // key or filter of its own.
                var httpResponseMessage = await client.DeleteAsync($"{ObiadekApiBaseAddress}/grupyPosilkowWszystko");
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (GrupyPosilkow_UsunWszystko).");
                }
            }
        }

        public static async Task<GrupyPosilkowDto[]> GrupyPosilkow_DajWszystkoBezInwentaryzacji(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // The separate grupyPosilkowBezInwentaryzacji path supplies the selection. This
                // method adds no query parameters.
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/grupyPosilkowBezInwentaryzacji");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<GrupyPosilkowDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (GrupyPosilkow_DajWszystkoBezInwentaryzacji)");
                }
            }
        }

        public static async Task<int> GrupyPosilkow_DajOstatniNrGrupy(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // No parameters are sent. The returned number comes entirely from the server.
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/grupyPosilkowDajOstatniNrGrupy");
                if (response.IsSuccessStatusCode)
                {
                    // The body is read as a JSON int. A failed request throws rather than
                    // returning 0, so 0 means the server sent 0.
                    return await response.Content.ReadAsJsonAsync<int>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (GrupyPosilkow_DajOstatniNrGrupy");
                }
            }
        }

        // === Kategorie ===
        public static async Task<KategorieDto> Kategorie_Dopisz(string pIdObiadek, int pId, KategorieDto pKategorieDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // The explicit type argument fixes the serialized type as KategorieDto.
                var httpResponseMessage = await client.PostAsJsonAsync<KategorieDto>($"{ObiadekApiBaseAddress}/kategorie", pKategorieDto);
                if (httpResponseMessage.IsSuccessStatusCode)
                {
                    // Unlike the other write methods, this one reads the response body and returns
                    // the object as deserialized from it, a separate instance from pKategorieDto.
                    return await httpResponseMessage.Content.ReadAsJsonAsync<KategorieDto>();
                }
                else
                {
                    // A non-success status throws, so a successful return always carries a
                    // deserialized body. Deserialization errors propagate to the caller.
                    throw new ApplicationException("Dopisywanie nie udało się (Kategorie_Dopisz).");
                }
            }
        }

        public static async Task Kategorie_Modyfikuj(string pIdObiadek, int pId, KategorieDto pKategorieDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // PUT to the same kategorie path as the POST. The response body is ignored here,
                // unlike in Kategorie_Dopisz.
                var httpResponseMessage = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/kategorie", pKategorieDto);
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Modyfikacja nie powiodła się (Kategorie_Modyfikuj).");
                }
            }
        }

        public static async Task Kategorie_Usun(string pIdObiadek, int pId, int pIdKategorii)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // Categories are deleted by the int id, sent as the idKategorii query parameter.
                var httpResponseMessage = await client.DeleteAsync($"{ObiadekApiBaseAddress}/kategorie?idKategorii={pIdKategorii}");
                if (!httpResponseMessage.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (Kategorie_Usun).");
                }
            }
        }

        public static async Task<KategorieDto> Kategorie_DajObiekt(string pIdObiadek, int pId, int pIdKategorii)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                try
                {
                    // The lookup is by idKategorii, and failures end in the catch and a null
                    // result.
                    var response = await client.GetAsync($"{ObiadekApiBaseAddress}/kategorieObiekt?idKategorii={pIdKategorii}");
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsJsonAsync<KategorieDto>();
                    }
                    else
                    {
                        throw new ApplicationException("Funkcja nie powiodła się (Kategorie_DajObiekt)");
                    }
                }
                catch
                {
                }
            }
            // A null result covers every failure case alike.
            return null;
        }

        public static async Task<KategorieDto[]> Kategorie_DajWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // The unfiltered list request throws on a non-success status.
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/kategorie");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<KategorieDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Kategorie_DajWszystko)");
                }
            }
        }

        /// <summary>
        /// Looks a category up by number rather than by id, on the kategorieNr path, with the same
        /// null-on-failure behaviour as Kategorie_DajObiekt.
        /// </summary>
        public static async Task<KategorieDto> Kategorie_Nr(string pIdObiadek, int pId, int pNr)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                try
                {
                    // The int is inserted into the query unescaped under the name nr.
                    var response = await client.GetAsync($"{ObiadekApiBaseAddress}/kategorieNr?nr={pNr}");
                    if (response.IsSuccessStatusCode)
                    {
                        return await response.Content.ReadAsJsonAsync<KategorieDto>();
                    }
                    else
                    {
                        throw new ApplicationException("Funkcja nie powiodła się (Kategorie_Nr)");
                    }
                }
                catch
                {
                }
            }
            // Null here means the request, its status check or its deserialization failed.
            return null;
        }
    }
}

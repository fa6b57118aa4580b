/*
 * Static wrappers over a REST API. Each method builds a fresh HttpClient through GetHttpClient
 * from its first two arguments, sends one GET, POST, PUT or DELETE to a path under
 * ObiadekApiBaseAddress, then either deserializes the JSON body or only checks the status code.
 * Writers and list queries throw ApplicationException on a non-success status. Single-object
 * readers catch every exception and return null instead. The bool checks throw, but still dispose
 * the client in finally. Apart from ObiadekApiBaseAddress, nothing here keeps state between calls,
 * so the methods can run in any order, and each one creates and disposes its own client.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using AspNetCore.Http.Extensions;
using ObiadekKlasyDto.Klient;

namespace Lorvovia.WywolanieWebApi
{
    public partial class ObiadekKlientWebApi
    {
        /// <summary>
        /// Looks up one category by name, sent as an escaped query value, so "a b&amp;c" goes out
        /// as a%20b%26c. Any failure comes back as null, because the empty catch below catches all
        /// of these: the non-success ApplicationException, a null name rejected by
        /// Uri.EscapeDataString, a transport error, or a body that does not deserialize.
        /// </summary>
        public static async Task<KategorieDto> Kategorie_Nazwa(string pIdObiadek, int pId, string pNazwa)
        {
            // The client is created before try, so an exception thrown by GetHttpClient itself is
            // not swallowed and reaches the caller unchanged.
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/kategorieNazwa?nazwa={Uri.EscapeDataString(pNazwa)}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<KategorieDto>();
                }
                else
                {
                    // This throw never leaves the method. The empty catch below takes it, finally
                    // disposes the client, and control falls through to the closing return null.
                    throw new ApplicationException("Funkcja nie powiodła się (Kategorie_Nazwa)");
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on the success path and the failure path alike. Cancelling first ends any
                // request still outstanding on this client before it is disposed.
                client.CancelPendingRequests();
                client.Dispose();
            }
            // Reached only after the catch has run. A successful read returns from inside try, and
            // finally disposes the client before the result is handed back.
            return null;
        }

        /// <summary>
        /// Creates a CPV category by POSTing the DTO as JSON. No body is read back, and success is
        /// judged by the status code alone. Failures propagate: a non-success status raises
        /// ApplicationException, transport errors escape from the await, and the using block
        /// disposes the client either way.
        /// </summary>
        public static async Task KategorieCPV_Dopisz(string pIdObiadek, int pId, KategorieCPVDto pKategorieCPVDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/kategorieCPV", pKategorieCPVDto);
                // IsSuccessStatusCode covers the whole 200–299 range, so 200, 201 and 204 all
                // count as done and fall through this empty branch.
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Dopisywanie nie udało się (KategorieCPV_Dopisz).");
                }
            }
        }

        /// <summary>
        /// Updates a CPV category with PUT to the same path the insert uses. The URL carries no
        /// key, so the record is identified only by what the DTO contains.
        /// </summary>
        public static async Task KategorieCPV_Modyfikuj(string pIdObiadek, int pId, KategorieCPVDto pKategorieCPVDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/kategorieCPV", pKategorieCPVDto);
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Modyfikacja nie powiodła się (KategorieCPV_Modyfikuj).");
                }
            }
        }

        /// <summary>
        /// Deletes by CPV number, passed as the nrCPV query value. A null number makes
        /// Uri.EscapeDataString throw ArgumentNullException before any request is sent, and since
        /// there is no catch here, that exception reaches the caller.
        /// </summary>
        public static async Task KategorieCPV_Usun(string pIdObiadek, int pId, string pNrCPV)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/kategorieCPV?nrCPV={Uri.EscapeDataString(pNrCPV)}");
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Usunięcie nie powiodło się (KategorieCPV_Usun).");
                }
            }
        }

        /// <summary>
        /// Fetches one CPV category by number from the separate kategorieCPVObiekt path. As in
        /// Kategorie_Nazwa, null stands for every kind of failure, so the caller cannot tell a
        /// non-success status from a network error or an unreadable body.
        /// </summary>
        public static async Task<KategorieCPVDto> KategorieCPV_DajObiekt(string pIdObiadek, int pId, string pNrCPV)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/kategorieCPVObiekt?nrCPV={Uri.EscapeDataString(pNrCPV)}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<KategorieCPVDto>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (KategorieCPV_DajObiekt)");
                }
            }
            catch
            {
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Returns the whole CPV list from a plain GET, passing back the deserialized array as is.
        /// A non-success status throws here rather than yielding null or an empty array.
        /// </summary>
        public static async Task<KategorieCPVDto[]> KategorieCPV_DajWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/kategorieCPV");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<KategorieCPVDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (KategorieCPV_DajWszystko)");
                }
            }
        }

        /// <summary>
        /// Asks for per-category values over a date range. Both bounds go out as yyyy-MM-dd, so the
        /// time of day is dropped: a range from a morning to an evening of the same day is sent as
        /// the same date twice.
        /// </summary>
        public static async Task<KategorieCPVWartosciDto[]> KategorieCPV_WartosciWgKategorii(string pIdObiadek, int pId, DateTime pDataOd, DateTime pDataDo)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                // In a custom format string the hyphen is a literal, not the culture's date
                // separator, so the query text keeps hyphens whatever the current culture's
                // separator is.
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/kategorieCPVWartosciWgKategorii?dataOd={pDataOd:yyyy-MM-dd}&dataDo={pDataDo:yyyy-MM-dd}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<KategorieCPVWartosciDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (KategorieCPV_WartosciWgKategorii)");
                }
            }
        }

        /// <summary>
        /// Inserts a norm by POSTing the DTO to normy. Only the status decides success. The
        /// response body is never read, so a failure surfaces as an ApplicationException carrying
        /// no server detail.
        /// </summary>
        public static async Task Normy_Dopisz(string pIdObiadek, int pId, NormyDto normyDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/normy", normyDto);
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Dopisywanie nie udało się (Normy_Dopisz).");
                }
            }
        }

        /// <summary>
        /// Updates a norm with PUT on the same normy path as the insert. The record is identified
        /// only through the DTO, and a non-success status throws.
        /// </summary>
        public static async Task Normy_Modyfikuj(string pIdObiadek, int pId, NormyDto normyDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/normy", normyDto);
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Modyfikacja nie powiodła się (Normy_Modyfikuj).");
                }
            }
        }

        /// <summary>
        /// The integer id is interpolated directly, with no escaping, since digits need none: id 42
        /// produces normy?idNormy=42. A non-success status throws ApplicationException.
        /// </summary>
        public static async Task Normy_Usun(string pIdObiadek, int pId, Int32 pIdNormy)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/normy?idNormy={pIdNormy}");
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Usunięcie nie powiodło się (Normy_Usun).");
                }
            }
        }

        /// <summary>
        /// Reads one norm by id from normyObiekt. The empty catch turns every failure into a null
        /// result, and finally always cancels and disposes the client.
        /// </summary>
        public static async Task<NormyDto> Normy_DajObiekt(string pIdObiadek, int pId, Int32 pIdNormy)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/normyObiekt?idNormy={pIdNormy}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<NormyDto>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Normy_DajObiekt)");
                }
            }
            catch
            {
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Returns all norms. Unlike Normy_DajObiekt, a failed call throws instead of returning
        /// null, and the using block disposes the client.
        /// </summary>
        public static async Task<NormyDto[]> Normy_DajWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/normy");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<NormyDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Normy_DajWszystko)");
                }
            }
        }

        /// <summary>
        /// Filters norms by group name sent as grupaNorm. Escaping stops characters such as &amp;
        /// or spaces from splitting the query: "A&amp;B" travels as A%26B, not as a second
        /// parameter. A null name throws ArgumentNullException before any request.
        /// </summary>
        public static async Task<NormyDto[]> Normy_GrupaNorm(string pIdObiadek, int pId, string pGrupaNorm)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/normyGrupaNorm?grupaNorm={Uri.EscapeDataString(pGrupaNorm)}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<NormyDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Normy_GrupaNorm)");
                }
            }
        }

        /// <summary>
        /// Reads a bare JSON number as int. A non-success status raises ApplicationException, so a
        /// failed call does not quietly come back as 0.
        /// </summary>
        public static async Task<int> Normy_NastepnyId(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/normyNastepnyId");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<int>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Normy_NastepnyId)");
                }
            }
        }

        /// <summary>
        /// Here the symbol is a path segment rather than a query value. EscapeDataString also
        /// encodes '/', so a symbol such as "a/b" stays one segment as a%2Fb. Any failure returns
        /// null through the empty catch.
        /// </summary>
        public static async Task<ParametryDto> ParametryDajObiekt(string pIdObiadek, int pId, string pSymbol)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/parametry/" + Uri.EscapeDataString(pSymbol));
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<ParametryDto>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (ParametryDajObiekt)");
                }
            }
            catch
            {
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Returns every parameter record as an array. A non-success status throws, and nothing is
        /// caught here.
        /// </summary>
        public static async Task<ParametryDto[]> ParametryDajWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/parametry");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<ParametryDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (ParametryDajWszystko)");
                }
            }
        }

        /// <summary>
        /// Posts the DTO exactly as given. Unlike ParametryZmienWartosc, this method fills in no
        /// fields, so the caller must set Podmiot, Oper and DataCzas.
        /// </summary>
        public static async Task ParametryDopisz(string pIdObiadek, int pId, ParametryDto pParametryDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/parametry", pParametryDto);
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Dopisywanie nie udało się (Parametry).");
                }
            }
        }

        /// <summary>
        /// Replaces a whole parameter record with PUT to parametry. ParametryZmienWartosc, by
        /// contrast, uses the separate parametryWartosc path with a DTO it builds itself.
        /// </summary>
        public static async Task ParametryZmien(string pIdObiadek, int pId, ParametryDto pParametryDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/parametry", pParametryDto);
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Modyfikacja nie powiodła się (Parametry).");
                }
            }
        }

        /// <summary>
        /// Deletes by symbol, sent as the Symbol query value and escaped as in the readers. A null
        /// symbol throws ArgumentNullException, and a non-success status throws
        /// ApplicationException.
        /// </summary>
        public static async Task ParametryUsun(string pIdObiadek, int pId, string pSymbol)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/parametry?&Symbol=" + Uri.EscapeDataString(pSymbol));
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Usunięcie nie powiodło się (Parametry).");
                }
            }
        }

        /// <summary>
        /// Reads one parameter value as raw text rather than through JSON deserialization, then
        /// strips surrounding double quotes. Any failure, including a null symbol, ends as null.
        /// </summary>
        public static async Task<string> ParametryDajWartosc(string pIdObiadek, int pId, string pSymbol)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/parametryWartosc/" + Uri.EscapeDataString(pSymbol));
                if (response.IsSuccessStatusCode)
                {
                    string wartosc = await response.Content.ReadAsStringAsync();
                    // Trim removes every leading and trailing quote character without unescaping
                    // JSON. A body of "12" with its quotes yields 12, but backslash escapes inside
                    // the value stay as they are, and a value that itself starts or ends with a
                    // quote loses that character too.
                    return wartosc.Trim('\"');
                }
                else
                {
                    // The symbol is appended to the message, but this exception is caught below
                    // like all the others here, so callers only ever see null.
                    throw new ApplicationException("Funkcja nie powiodła się (ParametryDajWartosc) " + pSymbol);
                }
            }
            catch
            {
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Builds the update DTO itself. Podmiot takes the same pId that GetHttpClient receives,
        /// Oper is fixed to "Obiadek", and DataCzas is local clock time from DateTime.Now, not UTC.
        /// Only Symbol and Wartosc come from the caller.
        /// </summary>
        public static async Task ParametryZmienWartosc(string pIdObiadek, int pId, string pSymbol, string pWartosc)
        {
            ParametryDto parametryDto = new ParametryDto { Podmiot = pId, Symbol = pSymbol, Wartosc = pWartosc, Oper = "Obiadek", DataCzas = DateTime.Now };
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/parametryWartosc", parametryDto);
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"ParametryZmienWartosc nie powiodła się (Parametry).");
                }
            }
        }

        /// <summary>
        /// Updates the podmioty record with a PUT of the DTO. The URL holds no key, and a
        /// non-success status throws ApplicationException.
        /// </summary>
        public static async Task Podmioty_Modyfikuj(string pIdObiadek, int pId, PodmiotyDto podmiotyDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/podmioty", podmiotyDto);
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Modyfikacja nie powiodła się (Podmioty_Modyfikuj).");
                }
            }
        }

        /// <summary>
        /// The URL names only podmiotyObiekt, with no key. The request carries nothing beyond what
        /// GetHttpClient sets up from the two arguments. Every failure is caught and returned as
        /// null.
        /// </summary>
        public static async Task<PodmiotyDto> Podmioty_DajObiekt(string pIdObiadek, int pId)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/podmiotyObiekt");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<PodmiotyDto>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Wydanie_DajObiekt)");
                }
            }
            catch
            {
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Inserts a meal by POSTing the DTO to posilki. Success is judged by status alone, and a
        /// failure throws.
        /// </summary>
        public static async Task Posilki_Dopisz(string pIdObiadek, int pId, PosilkiDto posilkiDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/posilki", posilkiDto);
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Dopisywanie nie udało się (Posilki_Dopisz).");
                }
            }
        }

        /// <summary>
        /// Updates a meal with PUT on the same posilki path. The URL carries no key, so the record
        /// is identified only through the DTO.
        /// </summary>
        public static async Task Posilki_Modyfikuj(string pIdObiadek, int pId, PosilkiDto posilkiDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/posilki", posilkiDto);
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Modyfikacja nie powiodła się (Posilki_Modyfikuj).");
                }
            }
        }

        /// <summary>
        /// A meal is addressed by date plus type number. The date goes out as yyyy-MM-dd, so two
        /// DateTime values on the same day with different times select the same meal.
        /// </summary>
        public static async Task Posilki_Usun(string pIdObiadek, int pId, DateTime pDataPosilku, Int32 pTyp)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/posilki?dataPosilku={pDataPosilku:yyyy-MM-dd}&typ={pTyp}");
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Usunięcie nie powiodło się (Posilki_Usun).");
                }
            }
        }

        /// <summary>
        /// Uses the same date-and-type key as Posilki_Usun, on the posilkiObiekt path. Null is
        /// returned for a non-success status and for any exception.
        /// </summary>
        public static async Task<PosilkiDto> Posilki_DajObiekt(string pIdObiadek, int pId, DateTime pDataPosilku, Int32 pTyp)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilkiObiekt?dataPosilku={pDataPosilku:yyyy-MM-dd}&typ={pTyp}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<PosilkiDto>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Posilki_DajObiekt)");
                }
            }
            catch
            {
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Returns every meal as an array. A non-success status throws rather than returning null.
        /// </summary>
        public static async Task<PosilkiDto[]> Posilki_DajWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilki");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<PosilkiDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Posilki_DajWszystko)");
                }
            }
        }

        /// <summary>
        /// Boolean checks use try/finally with no catch. A bool cannot carry null, so a non-success
        /// status throws ApplicationException to the caller, while finally still cancels and
        /// disposes the client.
        /// </summary>
        public static async Task<bool> Posilki_CzyGrupa(string pIdObiadek, int pId, Int32 pIdGrupy)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilkiCzyGrupa?idGrupy={pIdGrupy}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<bool>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Posilki_CzyGrupa)");
                }
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Same pattern as Posilki_CzyGrupa, keyed by meal type. A false result therefore comes
        /// from the response body, never from a non-success status.
        /// </summary>
        public static async Task<bool> Posilki_CzyPosilek(string pIdObiadek, int pId, Int32 pTyp)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilkiCzyPosilek?typ={pTyp}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<bool>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Posilki_CzyPosilek)");
                }
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Lists meals for one group on one day. Only the date part of pDataPosilku is sent, and a
        /// non-success status throws.
        /// </summary>
        public static async Task<PosilkiDto[]> Posilki_GrupaDzien(string pIdObiadek, int pId, DateTime pDataPosilku, Int32 pIdGrupy)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilkiGrupaDzien?dataPosilku={pDataPosilku:yyyy-MM-dd}&idGrupy={pIdGrupy}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<PosilkiDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Posilki_GrupaDzien)");
                }
            }
        }

        /// <summary>
        /// Checks by norm id whether meals refer to it. Like the other bool checks, a failure
        /// throws, and finally disposes the client.
        /// </summary>
        public static async Task<bool> Posilki_CzyNorma(string pIdObiadek, int pId, Int32 pIdNormy)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilkiCzyNorma?idNormy={pIdNormy}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<bool>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Posilki_CzyNorma)");
                }
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// The PosilkiNext methods mirror the Posilki ones on the posilkiNext paths. They use the
        /// same date-and-type key and the same split between throwing writers and null-returning
        /// single reads.
        /// </summary>
        public static async Task PosilkiNext_Dopisz(string pIdObiadek, int pId, PosilkiNextDto posilkiNextDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/posilkiNext", posilkiNextDto);
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Dopisywanie nie udało się (PosilkiNext_Dopisz).");
                }
            }
        }

        /// <summary>
        /// Updates a PosilkiNext record with PUT on the same path as the insert. The URL holds no
        /// key, and a non-success status throws.
        /// </summary>
        public static async Task PosilkiNext_Modyfikuj(string pIdObiadek, int pId, PosilkiNextDto posilkiNextDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/posilkiNext", posilkiNextDto);
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Modyfikacja nie powiodła się (PosilkiNext_Modyfikuj).");
                }
            }
        }

        /// <summary>
        /// Deletes by date and type. The time of day is dropped from pDataPosilku, exactly as in
        /// Posilki_Usun.
        /// </summary>
        public static async Task PosilkiNext_Usun(string pIdObiadek, int pId, DateTime pDataPosilku, Int32 pTyp)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/posilkiNext?dataPosilku={pDataPosilku:yyyy-MM-dd}&typ={pTyp}");
                if (response.IsSuccessStatusCode)
                {
                }
                else
                {
                    throw new ApplicationException($"Usunięcie nie powiodło się (PosilkiNext_Usun).");
                }
            }
        }

        /// <summary>
        /// Reads one PosilkiNext record by date and type. Every failure, status or exception, ends
        /// in the closing return null.
        /// </summary>
        public static async Task<PosilkiNextDto> PosilkiNext_DajObiekt(string pIdObiadek, int pId, DateTime pDataPosilku, Int32 pTyp)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilkiNextObiekt?dataPosilku={pDataPosilku:yyyy-MM-dd}&typ={pTyp}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<PosilkiNextDto>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (PosilkiNext_DajObiekt)");
                }
            }
            catch
            {
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
            return null;
        }

        /// <summary>
        /// Returns all PosilkiNext records. A failed status throws, and the using block disposes
        /// the client.
        /// </summary>
        public static async Task<PosilkiNextDto[]> PosilkiNext_DajWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilkiNext");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<PosilkiNextDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (PosilkiNext_DajWszystko)");
                }
            }
        }

        /// <summary>
        /// The argument travels as idGrupyPosilkow, a different query name from the idGrupy used by
        /// Posilki_CzyGrupa. Renaming either one changes the request that is sent. Failures throw.
        /// </summary>
        public static async Task<bool> PosilkiNext_CzyDlaGrupy(string pIdObiadek, int pId, Int32 pIdGrupy)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilkiNextCzyDlaGrupy?idGrupyPosilkow={pIdGrupy}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<bool>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (PosilkiNext_CzyDlaGrupy)");
                }
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Checks a single date, sent without its time part. A non-success status throws
        /// ApplicationException, and finally still cancels and disposes the client.
        /// </summary>
        public static async Task<bool> PosilkiNext_CzyDataPosilku(string pIdObiadek, int pId, DateTime pDataPosilku)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilkiNextCzyDataPosilku?dataPosilku={pDataPosilku:yyyy-MM-dd}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<bool>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (PosilkiNext_CzyDataPosilku)");
                }
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Lists PosilkiNext entries for one day on the posilkiNextNaDzien path. The deserialized
        /// array is returned as is, and a non-success status throws.
        /// </summary>
        public static async Task<PosilkiNextDto[]> PosilkiNext_NaDzien(string pIdObiadek, int pId, DateTime pDataPosilku)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilkiNextNaDzien?dataPosilku={pDataPosilku:yyyy-MM-dd}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<PosilkiNextDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (PosilkiNext_NaDzien)");
                }
            }
        }
    }
}

/*
 * Wraps a set of HTTP endpoints under ObiadekApiBaseAddress as static async methods: each call
 * gets its own client from GetHttpClient(pIdObiadek, pId), sends one GET, POST, PUT or DELETE, and
 * either deserializes the JSON body into DTOs or just checks the status. Two failure styles are
 * mixed. Methods built on a using block throw ApplicationException on a non-2xx status and let
 * transport errors propagate. The try/catch/finally lookups turn every failure into null. No state
 * is shared beyond the base address and the client helper, so the calls are independent and need
 * no particular order.
 */
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using AspNetCore.Http.Extensions;
using ObiadekKlasyDto;
using ObiadekKlasyDto.Klient;

namespace Lorvovia.WywolanieWebApi
{
    public partial class ObiadekKlientWebApi
    {
        #region PosilkiNext
        /// <summary>
        /// Fetches the PosilkiNextDto array for one day and one group with a GET. The date is
        /// formatted as yyyy-MM-dd, so only its date part reaches the server and any time of day is
        /// dropped. pIdGrupy is appended as its plain integer text.
        /// </summary>
        public static async Task<PosilkiNextDto[]> PosilkiNext_NaDzienGrupa(string pIdObiadek, int pId, DateTime pDataPosilku, int pIdGrupy)
        {
            // The client is disposed when the using block ends. Because the read is awaited inside
            // the block, the body is fully read before disposal.
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilkiNextNaDzienGrupa?dataPosilku=" + pDataPosilku.ToString("yyyy-MM-dd") + "&idGrupyPosilkow=" + pIdGrupy);
                // Only a 2xx status leads to deserialization. Any other status raises
                // ApplicationException, and exceptions from GetAsync itself reach the caller
                // unchanged.
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<PosilkiNextDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (PosilkiNext_NaDzienGrupa)");
                }
            }
        }

        /// <summary>
        /// Sends a DELETE with the cutoff day in the query string, formatted as yyyy-MM-dd. Nothing
        /// is returned, so success shows only as the absence of an exception.
        /// </summary>
        public static async Task PosilkiNext_UsunDoDaty(string pIdObiadek, int pId, DateTime pDataPosilku)
        {
            using (HttpClient client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/posilkiNextDoDaty?dataPosilku=" + pDataPosilku.ToString("yyyy-MM-dd"));
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (PosilkiNext_UsunDoDaty).");
                }
            }
        }
        #endregion

        #region PosilkiPowiazane
        /// <summary>
        /// Looks up one PosilkiPowiazaneDto by the pair typ1/typ2, carried as two path segments;
        /// typ1 3 and typ2 7 give .../posilkiPowiazane/3/7. The catch below converts every failure
        /// to null: a non-2xx status, a transport error or a body that fails to deserialize all
        /// yield null, with no detail of which.
        /// </summary>
        public static async Task<PosilkiPowiazaneDto> PosilkiPowiazaneDajObiekt(string pIdObiadek, int pId, short typ1, short typ2)
        {
            // Created outside a using block so the finally below can dispose it on every exit
            // path, including the return of null from the catch.
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilkiPowiazane/" + typ1 + "/" + typ2);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<PosilkiPowiazaneDto>();
                }
                else
                {
                    // This exception is caught by the catch directly below and becomes null, so it
                    // never reaches the caller.
                    throw new ApplicationException("Funkcja nie powiodła się (PosilkiPowiazaneDajObiekt)");
                }
            }
            catch
            {
                // Catches every exception type, not just ApplicationException, so cancellation and
                // deserialization errors also end as null.
                return null;
            }
            finally
            {
                // Runs on every exit from the try, then releases the client; the same
                // cancel-then-dispose pairing appears in each try/finally method of this file.
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Returns all PosilkiPowiazaneDto from the collection path with no filter. A non-2xx
        /// status throws rather than giving null or an empty array.
        /// </summary>
        public static async Task<PosilkiPowiazaneDto[]> PosilkiPowiazaneDajWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilkiPowiazane");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<PosilkiPowiazaneDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (PosilkiPowiazaneDajWszystko)");
                }
            }
        }

        /// <summary>
        /// Posts the DTO serialized as JSON to the collection path. The response body is not read,
        /// so the caller gets nothing back beyond success or an exception.
        /// </summary>
        public static async Task PosilkiPowiazaneDopisz(string pIdObiadek, int pId, PosilkiPowiazaneDto posilkiPowiazaneDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/posilkiPowiazane", posilkiPowiazaneDto);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Dopisywanie nie udało się (PosilkiPowiazane).");
                }
            }
        }

        /// <summary>
        /// Sends the whole DTO with PUT to the same path PosilkiPowiazaneDopisz posts to. The URL
        /// carries no identifier, so which record changes depends only on the DTO contents.
        /// </summary>
        public static async Task PosilkiPowiazaneZmien(string pIdObiadek, int pId, PosilkiPowiazaneDto posilkiPowiazaneDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/posilkiPowiazane", posilkiPowiazaneDto);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Modyfikacja nie powiodła się (PosilkiPowiazane).");
                }
            }
        }

        /// <summary>
        /// Deletes by typ1 and typ2 passed as query parameters (?typ1=3&amp;typ2=7).
        /// PosilkiPowiazaneDajObiekt sends the same pair as path segments instead.
        /// </summary>
        public static async Task PosilkiPowiazaneUsun(string pIdObiadek, int pId, short typ1, short typ2)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response =
                    await client.DeleteAsync($"{ObiadekApiBaseAddress}/posilkiPowiazane?typ1=" + typ1 + "&typ2=" + typ2);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (PosilkiPowiazane).");
                }
            }
        }

        /// <summary>
        /// Reads the entries for a single typ1 from the one-segment path
        /// .../posilkiPowiazane/{typ1}. PosilkiPowiazaneUsunDlaPosilku sends DELETE to that same
        /// path, so the verb alone selects reading or removal. A null result means the call failed,
        /// which is distinct from an empty array returned on success.
        /// </summary>
        public static async Task<PosilkiPowiazaneDto[]> PosilkiPowiazaneDoPosilku(string pIdObiadek, int pId, short typ1)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilkiPowiazane/" + typ1);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<PosilkiPowiazaneDto[]>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (PosilkiPowiazaneDoPosilku)");
                }
            }
            catch
            {
                // Returning null here covers the ApplicationException thrown just above as well as
                // transport and deserialization errors.
                return null;
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Narrows the typ1 lookup to one day. The day goes after typ1 as a yyyy-MM-dd path segment
        /// on the posilkiPowiazaneDnia path. Failures of any kind return null, as in
        /// PosilkiPowiazaneDoPosilku.
        /// </summary>
        public static async Task<PosilkiPowiazaneDto[]> PosilkiPowiazaneDoPosilkuWDniu(string pIdObiadek, int pId, short typ1, DateTime dzien)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/posilkiPowiazaneDnia/" + typ1 + "/" + dzien.ToString("yyyy-MM-dd"));
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<PosilkiPowiazaneDto[]>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (PosilkiPowiazaneDoPosilkuWDniu)");
                }
            }
            catch
            {
                // Same null-on-any-failure rule as the other try/catch lookups, so callers must
                // test for null before iterating.
                return null;
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Sends DELETE with only typ1 in the path. PosilkiPowiazaneUsun instead sends both typ1
        /// and typ2 as query parameters.
        /// </summary>
        public static async Task PosilkiPowiazaneUsunDlaPosilku(string pIdObiadek, int pId, short typ1)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response =
                    await client.DeleteAsync($"{ObiadekApiBaseAddress}/posilkiPowiazane/" + typ1);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (PosilkiPowiazaneUsunDlaPosilku).");
                }
            }
        }
        #endregion
        #region Produkty
        #region Produkty - Podstawowe dodawanie, modyfikacja, usuwanie

        /// <summary>
        /// Posts the new product and returns the ProduktyDto read back from the response body, so
        /// the caller receives the server's version of the record rather than its own argument. A
        /// non-2xx status throws ApplicationException.
        /// </summary>
        public static async Task<ProduktyDto> Produkty_Dopisz(string pIdObiadek, int pId, ProduktyDto produktDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/produkty", produktDto);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<ProduktyDto>();
                }
                else
                {
                    throw new ApplicationException("Dopisywanie nie udało się (Produkty_Dopisz).");
                }
            }
        }

        /// <summary>
        /// Sends the whole product with PUT. With no id in the URL, the DTO contents alone
        /// determine the target.
        /// </summary>
        public static async Task Produkty_Modyfikuj(string pIdObiadek, int pId, ProduktyDto produktyDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/produkty", produktyDto);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Modyfikacja nie powiodła się (Produkty_Modyfikuj).");
                }
            }
        }

        /// <summary>
        /// Deletes by product id passed as the idProduktu query parameter; no body is sent.
        /// </summary>
        public static async Task Produkty_Usun(string pIdObiadek, int pId, int pIdProduktu)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/produkty?idProduktu=" + pIdProduktu);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (Produkty_Usun).");
                }
            }
        }

        /// <summary>
        /// Reads one product by id. Unlike Produkty_DajWszystko, any failure, including a non-2xx
        /// status, yields null instead of throwing.
        /// </summary>
        public static async Task<ProduktyDto> Produkty_DajObiekt(string pIdObiadek, int pId, int pIdProduktu)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/produktyObiekt?idProduktu={pIdProduktu}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<ProduktyDto>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Produkty_DajObiekt)");
                }
            }
            catch
            {
                // Swallows the ApplicationException from the else branch along with any other
                // exception, so this method never throws for request or parse errors.
                return null;
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Reads the full product list. Errors surface as exceptions, so a returned value is the
        /// deserialized body of a successful response.
        /// </summary>
        public static async Task<ProduktyDto[]> Produkty_DajWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/produkty");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<ProduktyDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Produkty_DajWszystko)");
                }
            }
        }

        /// <summary>
        /// Same request and error handling as Produkty_DajWszystko, against a different path. No
        /// parameters are sent, so the path alone selects which products come back.
        /// </summary>
        public static async Task<ProduktyDto[]> Produkty_DajZDostawami(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/produktyZDostawami");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<ProduktyDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Produkty_DajZDostawami)");
                }
            }
        }

        /// <summary>
        /// Same pattern again; only the path differs from Produkty_DajZDostawami.
        /// </summary>
        public static async Task<ProduktyDto[]> Produkty_DajDlaDostaw(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/produktyDlaDostaw");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<ProduktyDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Produkty_DajDlaDostaw)");
                }
            }
        }

        /// <summary>
        /// Returns the bool read from the JSON body for a symbol lookup. There is no catch, so a
        /// non-2xx status throws ApplicationException and transport errors propagate, while the
        /// finally still cancels and disposes the client. A null pSymbol makes Uri.EscapeDataString
        /// throw ArgumentNullException inside the try, before any request is sent.
        /// </summary>
        public static async Task<bool> Produkty_CzyIstniejeSymbol(string pIdObiadek, int pId, string pSymbol)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                // Escaping keeps reserved characters inside the value. A symbol A&B is sent as
                // A%26B, so it is not split into a second query parameter.
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/produktyCzySymbol?symbol=" + Uri.EscapeDataString(pSymbol));
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<bool>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Produkty_CzyIstniejeSymbol)");
                }
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Same flow as Produkty_CzyIstniejeSymbol, for a product name. Exceptions reach the caller
        /// rather than becoming false.
        /// </summary>
        public static async Task<bool> Produkty_CzyIstniejeNazwa(string pIdObiadek, int pId, string pNazwa)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/produktyCzyNazwa?nazwa=" + Uri.EscapeDataString(pNazwa));
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<bool>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Produkty_CzyIstniejeNazwa)");
                }
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Searches products by name with two flags written as bool text; true and false give
        /// pelnaNazwa=True&amp;odPoczatku=False. pDokładneDopasowanie maps to the pelnaNazwa
        /// parameter. The name is escaped, so a null pNazwa throws ArgumentNullException before the
        /// request.
        /// </summary>
        public static async Task<ProduktyDto[]> Produkty_Nazwa(string pIdObiadek, int pId, string pNazwa, bool pDokładneDopasowanie, bool pOdPoczatku)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/produktyNazwa?nazwa={Uri.EscapeDataString(pNazwa)}&pelnaNazwa={pDokładneDopasowanie}&odPoczatku={pOdPoczatku}");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<ProduktyDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Produkty_Nazwa)");
                }
            }
        }

        /// <summary>
        /// Filters products on the jestCPV flag, sent in the query as True or False.
        /// </summary>
        public static async Task<ProduktyDto[]> Produkty_CPV(string pIdObiadek, int pId, bool pJestCPV)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/produktyCPV?jestCPV=" + pJestCPV);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<ProduktyDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Produkty_CPV)");
                }
            }
        }

        /// <summary>
        /// Issues a PUT, not a DELETE, to produktyCPV with the escaped number in the query string.
        /// The body is an empty string serialized as JSON, so the nrCPV value is the only data the
        /// request carries. Success shows only as the absence of an exception.
        /// </summary>
        public static async Task Produkty_UsunCPV(string pIdObiadek, int pId, string pIdCPV)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/produktyCPV?nrCPV=" + Uri.EscapeDataString(pIdCPV), "");
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (Produkty_UsunCPV).");
                }
            }
        }

        /// <summary>
        /// Lists products for one idCPVWZZ value, escaped before it goes into the query string. A
        /// null argument throws ArgumentNullException, and a non-2xx status throws
        /// ApplicationException.
        /// </summary>
        public static async Task<ProduktyDto[]> Produkty_CPVWZZ(string pIdObiadek, int pId, string pIdCPVWZZ)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/produktyCPVWZZ?idCPVWZZ=" + Uri.EscapeDataString(pIdCPVWZZ));
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<ProduktyDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (Produkty_CPVWZZ)");
                }
            }
        }

        /// <summary>
        /// Deserializes into ProduktyKategorieCPVDto rather than ProduktyDto, so its result shape
        /// differs from the other product lists here. It takes no filter parameters.
        /// </summary>
        public static async Task<ProduktyKategorieCPVDto[]> Produkty_WgKategorii(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/produktyWgKategorii");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<ProduktyKategorieCPVDto[]>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Produkty_WgKategorii)");
                }
            }
        }

        /// <summary>
        /// Lists products for one integer category id. The id is appended as plain text, so zero or
        /// negative values are sent unchanged.
        /// </summary>
        public static async Task<ProduktyDto[]> Produkty_DlaKategorii(string pIdObiadek, int pId, int pIdKategorii)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/produktyDlaKategorii?idKategorii=" + pIdKategorii);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<ProduktyDto[]>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (Produkty_DlaKategorii)");
                }
            }
        }

        /// <summary>
        /// Uses GetFromJsonAsync instead of GetAsync with a status check. That call throws
        /// HttpRequestException itself on a non-2xx status, so no ApplicationException arises here.
        /// The two flags and the group id go into the query as True/False and integer text.
        /// </summary>
        public static async Task<ProduktyDto> Produkty_DajDlaJadlospisu(string pIdObiadek, int pId, int pIdJadlospisu, bool pTylkoDanie, int pGrupaPosilkow)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var result =
                    await client.GetFromJsonAsync<ProduktyDto>(
                        $"{ObiadekApiBaseAddress}/produktyDlaJadlospisu?idJadlospisu={pIdJadlospisu}&tylkoDanie={pTylkoDanie}&grupaPosilkow={pGrupaPosilkow}");
                // A JSON null body deserializes to null, which is replaced by an empty
                // ProduktyDto, so a successful call never returns null.
                return result ?? new ProduktyDto();
            }
        }

        #endregion

        #region ProduktyDodInfo
        /// <summary>
        /// Posts the extra product info and returns the record read back from the response, in the
        /// same way as Produkty_Dopisz.
        /// </summary>
        public static async Task<ProduktyDodInfoDto> ProduktyDodInfo_Dopisz(string pIdObiadek, int pId, ProduktyDodInfoDto produktDodInfoDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/produktyDodInfo", produktDodInfoDto);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<ProduktyDodInfoDto>();
                }
                else
                {
                    throw new ApplicationException("Dopisywanie nie udało się (ProduktyDodInfo_Dopisz).");
                }
            }
        }

        /// <summary>
        /// PUT of the whole DTO to the same path the POST uses. Only the verb distinguishes modify
        /// from add.
        /// </summary>
        public static async Task ProduktyDodInfo_Modyfikuj(string pIdObiadek, int pId, ProduktyDodInfoDto produktyDodInfoDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/produktyDodInfo", produktyDodInfoDto);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Modyfikacja nie powiodła się (ProduktyDodInfo_Modyfikuj).");
                }
            }
        }

        /// <summary>
        /// Deletes the extra info by product id in the query string. Success shows only as the
        /// absence of an exception.
        /// </summary>
        public static async Task ProduktyDodInfo_Usun(string pIdObiadek, int pId, int pIdProduktu)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/produktyDodInfo?idProduktu=" + pIdProduktu);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (ProduktyDodInfo_Usun).");
                }
            }
        }

        /// <summary>
        /// Reads the extra info for one product id. Null stands for any failure, and no exception
        /// is raised to the caller.
        /// </summary>
        public static async Task<ProduktyDodInfoDto> ProduktyDodInfo_DajObiekt(string pIdObiadek, int pId, int pIdProduktu)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/produktyDodInfoObiekt?idProduktu=" + pIdProduktu);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<ProduktyDodInfoDto>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (ProduktyDodInfo_DajObiekt)");
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Returns every ProduktyDodInfoDto. A non-2xx status throws instead of returning null.
        /// </summary>
        public static async Task<ProduktyDodInfoDto[]> ProduktyDodInfo_DajWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/produktyDodInfo");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<ProduktyDodInfoDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (ProduktyDodInfo_DajWszystko)");
                }
            }
        }
        #endregion

        #region PrzydzialKategorii
        /// <summary>
        /// Posts a product-category assignment. Nothing is read back, unlike Produkty_Dopisz, so
        /// success shows only as the absence of an exception.
        /// </summary>
        public static async Task PrzydzialKategorii_Dopisz(string pIdObiadek, int pId, PrzydzialKategoriiDto pPrzydzialKategoriiDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.PostAsJsonAsync($"{ObiadekApiBaseAddress}/przydzialKategorii",
                    pPrzydzialKategoriiDto);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Dopisywanie nie udało się (PrzydzialKategorii_Dopisz).");
                }
            }
        }

        /// <summary>
        /// PUT of the whole assignment to the collection path. No id pair appears in the URL.
        /// </summary>
        public static async Task PrzydzialKategorii_Modyfikuj(string pIdObiadek, int pId, PrzydzialKategoriiDto pPrzydzialKategoriiDto)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.PutAsJsonAsync($"{ObiadekApiBaseAddress}/przydzialKategorii", pPrzydzialKategoriiDto);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Modyfikacja nie powiodła się (PrzydzialKategorii_Modyfikuj).");
                }
            }
        }

        /// <summary>
        /// An assignment is identified by the product id and category id together, both sent as
        /// query parameters; 12 and 4 give ?idProduktu=12&amp;idKategorii=4.
        /// </summary>
        public static async Task PrzydzialKategorii_Usun(string pIdObiadek, int pId, int pIdProduktu, int pIdKategorii)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response =
                    await client.DeleteAsync($"{ObiadekApiBaseAddress}/przydzialKategorii?idProduktu=" + pIdProduktu + "&idKategorii=" + pIdKategorii);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (PrzydzialKategorii_Usun).");
                }
            }
        }

        /// <summary>
        /// Reads one assignment by the same id pair PrzydzialKategorii_Usun uses. Any failure
        /// returns null.
        /// </summary>
        public static async Task<PrzydzialKategoriiDto> PrzydzialKategorii_DajObiekt(string pIdObiadek, int pId, int pIdProduktu, int pIdKategorii)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/przydzialKategoriiObiekt?idProduktu=" + pIdProduktu + "&idKategorii=" + pIdKategorii);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<PrzydzialKategoriiDto>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (PrzydzialKategorii_DajObiekt)");
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Returns all assignments. Errors throw rather than giving null.
        /// </summary>
        public static async Task<PrzydzialKategoriiDto[]> PrzydzialKategorii_DajWszystko(string pIdObiadek, int pId)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/przydzialKategorii");
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<PrzydzialKategoriiDto[]>();
                }
                else
                {
                    throw new ApplicationException("Fukcja nie powiodła się (PrzydzialKategorii_DajWszystko)");
                }
            }
        }

        /// <summary>
        /// Lists the assignments of one product. Null means the call failed, which differs from an
        /// empty array returned by a successful call.
        /// </summary>
        public static async Task<PrzydzialKategoriiDto[]> PrzydzialKategorii_Produkt(string pIdObiadek, int pId, int pIdProduktu)
        {
            var client = GetHttpClient(pIdObiadek, pId);
            try
            {
                var response = await client.GetAsync($"{ObiadekApiBaseAddress}/przydzialKategoriiProdukt?idProduktu=" + pIdProduktu);
                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsJsonAsync<PrzydzialKategoriiDto[]>();
                }
                else
                {
                    throw new ApplicationException("Funkcja nie powiodła się (PrzydzialKategorii_Nr)");
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                client.CancelPendingRequests();
                client.Dispose();
            }
        }

        /// <summary>
        /// Sends DELETE to the per-product path with only the product id. PrzydzialKategorii_Usun
        /// also names the category.
        /// </summary>
        public static async Task PrzydzialKategorii_UsunProdukt(string pIdObiadek, int pId, int pIdProduktu)
        {
            using (var client = GetHttpClient(pIdObiadek, pId))
            {
                HttpResponseMessage response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/przydzialKategoriiProdukt?idProduktu=" + pIdProduktu);
                if (!response.IsSuccessStatusCode)
                {
                    throw new ApplicationException("Usunięcie nie powiodło się (PrzydzialKategorii_UsunProdukt).");
                }
            }
        }
        #endregion
        #endregion
    }
}

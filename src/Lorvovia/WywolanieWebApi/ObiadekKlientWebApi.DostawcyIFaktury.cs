/*
 * Static wrappers that call a web API over HTTP for deliveries, delivery corrections, suppliers,
 * invoices, invoice corrections and per-invoice VAT sums. Every method creates a client with
 * GetHttpClient from the pIdObiadek and pId pair, builds a URL on ObiadekApiBaseAddress, sends one
 * request and then either reads the JSON body or throws ApplicationException when the status is
 * not a success code. The single-object lookups are the only methods that treat 404 as a normal
 * result and return null. The base address and the client factory are the only shared inputs, so
 * the methods can be called in any order.
 */
using ObiadekKlasyDto.Klient;
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using AspNetCore.Http.Extensions;

namespace Lorvovia.WywolanieWebApi
{
	public partial class ObiadekKlientWebApi
	{
		//Dostawy
		public static async Task<DostawyDto[]> Dostawy_PozycjeDoFaktury(string pIdObiadek, int pId, int pIdentDostawcy, string pFaktura)
		{
			// The client is created per call and disposed by the using block once the request and
			// any body read have finished. No connection state is kept between calls.
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// Uri.EscapeDataString percent-encodes the invoice number so separators inside it
				// cannot break the query string. For example, "FV 1/2" is sent as "FV%201%2F2". A
				// null pFaktura makes EscapeDataString throw ArgumentNullException before any
				// request is sent.
				var url = $"{ObiadekApiBaseAddress}/dostawyPozycjeDoFaktury?identDostawcy={pIdentDostawcy}&faktura={Uri.EscapeDataString(pFaktura)}";

				var response = await client.GetAsync(url);
				if (response.IsSuccessStatusCode)
				{
					// The body is deserialized only on a 2xx status, so callers receive either an
					// array or an exception. An empty result from the server arrives as whatever
					// JSON it sends, such as an empty array.
					return await response.Content.ReadAsJsonAsync<DostawyDto[]>();
				}
				// Every non-success status, including 404, ends here. This list call never returns
				// null for a missing result.
				throw new ApplicationException($"Fukcja nie powiodła się (Dostawy_PozycjeDoFaktury)");
			}
		}

		//DostawyKorekty
		public static async Task DostawyKorekty_Dopisz(string pIdObiadek, int pId, DostawyKorektyDto dostawyKorektyDto)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				var url = $"{ObiadekApiBaseAddress}/dostawyKorekty";
				// The DTO is serialized to JSON as the POST body. On success the response body is
				// ignored, so nothing the server adds to the record comes back to the caller.
				var response = await client.PostAsJsonAsync(url, dostawyKorektyDto);
				if (!response.IsSuccessStatusCode)
				{
					throw new ApplicationException($"Dopisywanie nie udało się (DostawyKorekty_Dopisz).");
				}
			}
		}

		public static async Task DostawyKorekty_Zmien(string pIdObiadek, int pId, DostawyKorektyDto dostawyKorektyDto)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				var url = $"{ObiadekApiBaseAddress}/dostawyKorekty";
				// This is the same URL as the insert. The HTTP verb alone tells the server to
				// update, so the DTO must carry the key of the existing row.
				var response = await client.PutAsJsonAsync(url, dostawyKorektyDto);
				if (!response.IsSuccessStatusCode)
				{
					throw new ApplicationException($"Modyfikacja nie powiodła się (DostawyKorekty_Zmien).");
				}
			}
		}

		public static async Task DostawyKorekty_Usun(string pIdObiadek, int pId, int pIdentDostawcy, string pFakturaBaza, int pNrKorekty, int pLpFaktury)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// A correction row is addressed by four values: base invoice, supplier, correction
				// number and invoice line number. Only the free-text invoice number needs escaping
				// because the other three are integers. Disposing the response here releases it
				// even when the status check throws.
				using (var response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/dostawyKorekty?" +
                                                               $"fakturaBaza={Uri.EscapeDataString(pFakturaBaza)}" +
															   $"&identDostawcy={pIdentDostawcy}&nrKorekty={pNrKorekty}" +
															   $"&lpFaktury={pLpFaktury}"))
				{
					if (!response.IsSuccessStatusCode)
					{
						throw new ApplicationException($"Usunięcie nie powiodło się (DostawyKorekty_Usun).");
					}
				}
			}
		}

		//Pojedynczy obiekt
		public static async Task<DostawyKorektyDto> DostawyKorekty_DajObiekt(string pIdObiadek, int pId, int pIdentDostawcy, string pFakturaBaza, int pNrKorekty, int pLpFaktury) {
			// Unlike the list and write methods, the client is held in a plain variable so the
			// finally block can cancel and dispose it. A 404 then falls through to return null
			// instead of throwing.
			HttpClient client = GetHttpClient(pIdObiadek, pId);
			try
			{
				var url = $"{ObiadekApiBaseAddress}/dostawyKorektyObiekt?fakturaBaza={Uri.EscapeDataString(pFakturaBaza)}" +
                          $"&identDostawcy={pIdentDostawcy}&nrKorekty={pNrKorekty}&lpFaktury={pLpFaktury}";

				var response = await client.GetAsync(url);

				if (response.IsSuccessStatusCode)
				{
					// The awaited read finishes before the finally block runs, so the content is
					// fully deserialized before the client is disposed.
					return await response.Content.ReadAsJsonAsync<DostawyKorektyDto>();
				}
				// A 404 is read as "no such correction". Any other failure, such as a 500, still
				// throws, so callers can tell a missing record from a broken call.
				if (response.StatusCode != HttpStatusCode.NotFound)
					throw new ApplicationException($"Funkcja nie powiodła się (DostawyKorekty_DajObiekt)");
			}
			finally
			{
				// CancelPendingRequests runs before Dispose. Both run on success, on 404 and on
				// exception, because they sit in finally.
				client.CancelPendingRequests();
				client.Dispose();	
			}
			// This line is reached only when the status was 404, because the success branch
			// returns and every other status throws.
			return null;

		}

		public static async Task<DostawyKorektyDto[]> DostawyKorekty_DajWszystko(string pIdObiadek, int pId)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				var url = $"{ObiadekApiBaseAddress}/dostawyKorekty";

				// The request has no filter, so the server decides which rows make up "all".
				var response = await client.GetAsync(url);
				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<DostawyKorektyDto[]>();
				}
				throw new ApplicationException($"Fukcja nie powiodła się (DostawyKorekty_DajWszystko)");

			}
		}


		//Dostawcy
		public static async Task<DostawcyDto> Dostawcy_Dopisz(string pIdObiadek, int pId, DostawcyDto dostawcyDto)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				var url = $"{ObiadekApiBaseAddress}/dostawcy";
				// Unlike the other insert methods, this one returns the deserialized response
				// body. The caller gets the server's version of the supplier rather than the
				// object it sent.
				var response = await client.PostAsJsonAsync(url, dostawcyDto);
				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<DostawcyDto>();
				}
				throw new ApplicationException($"Dopisywanie nie udało się (Dostawcy_Dopisz).");
			}
		}
		 
		public static async Task Dostawcy_Zmien(string pIdObiadek, int pId, DostawcyDto dostawcyDto)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				var url = $"{ObiadekApiBaseAddress}/dostawcy";
				var response = await client.PutAsJsonAsync(url, dostawcyDto);
				if (!response.IsSuccessStatusCode)
				{
					throw new ApplicationException($"Modyfikacja nie powiodła się (Dostawcy_Zmien).");
				}
			}
		}

		public static async Task Dostawcy_Usun(string pIdObiadek, int pId, int identDostawcy)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// The supplier id goes in the path, not the query. Because it is an int, it needs
				// no escaping.
				using (var response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/dostawcy/{identDostawcy}"))
				{
					if (!response.IsSuccessStatusCode)
					{
						throw new ApplicationException($"Usunięcie nie powiodło się (Dostawcy_Usun).");
					}
				}
			}
		}

		//Pojedynczy obiekt
		public static async Task<DostawcyDto> Dostawcy_DajObiekt(string pIdObiadek, int pId, int identDostawcy)
		{
			HttpClient client = GetHttpClient(pIdObiadek, pId);
			try
			{
				// The supplier is looked up by its integer id in the path. A 404 here returns null
				// rather than throwing.
				var url = $"{ObiadekApiBaseAddress}/dostawcy/{identDostawcy}";

				var response = await client.GetAsync(url);

				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<DostawcyDto>();
				}
				if (response.StatusCode != HttpStatusCode.NotFound)
					throw new ApplicationException($"Funkcja nie powiodła się (Dostawcy_DajObiekt)");
			}
			finally
			{
				client.CancelPendingRequests();
				client.Dispose();
			}
			return null;
		}

		public static async Task<DostawcyDto> Dostawcy_DajObiektNazwa(string pIdObiadek, int pId, string idDostawcy)
		{
			HttpClient client = GetHttpClient(pIdObiadek, pId);
			try
			{
				// The lookup uses a string key placed in the path under a separate route. It is
				// escaped so that characters like "/" do not split the path into extra segments. A
				// null key throws ArgumentNullException before the request.
				var url = $"{ObiadekApiBaseAddress}/dostawcyNazwa/{Uri.EscapeDataString(idDostawcy)}";

				var response = await client.GetAsync(url);

				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<DostawcyDto>();
				}
				// This follows the same rule as the id lookup: 404 becomes null after the finally
				// block, and any other failure throws.
				if (response.StatusCode != HttpStatusCode.NotFound)
					throw new ApplicationException($"Funkcja nie powiodła się (Dostawcy_DajObiekt)");
			}
			finally
			{
				client.CancelPendingRequests();
				client.Dispose();
			}
			return null;
		}


		public static async Task<DostawcyDto[]> Dostawcy_DajWszystko(string pIdObiadek, int pId)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				var url = $"{ObiadekApiBaseAddress}/dostawcy";

				var response = await client.GetAsync(url);
				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<DostawcyDto[]>();
				}
				throw new ApplicationException($"Fukcja nie powiodła się (Dostawcy_DajWszystko)");

			}
		}

		public static async Task<DostawcySumyDto[]> Dostawcy_SumyOdDoNull0Brak(string pIdObiadek, int pId, DateTime pDataOd, DateTime pDataDo, bool pBezNull)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// Both dates are formatted as yyyy-MM-dd, so their time of day is dropped and only
				// the calendar day reaches the server. The bool is written by string
				// interpolation, so it is sent as "True" or "False".
				var url = $"{ObiadekApiBaseAddress}/dostawcySumyOdDoNull0Brak?dataOd={pDataOd:yyyy-MM-dd}" +
						  $"&dataDo={pDataDo:yyyy-MM-dd}&bezNull={pBezNull}";

				var response = await client.GetAsync(url);
				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<DostawcySumyDto[]>();
				}
				throw new ApplicationException($"Modyfikacja nie powiodła się (Dostawcy_SumyOdDoNull0Brak).");
			}
		}

		//Faktury
		public static async Task Faktury_Dopisz(string pIdObiadek, int pId, FakturyDto fakturyDto)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				var url = $"{ObiadekApiBaseAddress}/faktury";
				// The invoice DTO is posted as it is. No identifier comes back, so the caller must
				// already know the key (supplier and invoice number) of what it inserted.
				var response = await client.PostAsJsonAsync(url, fakturyDto);
				if (!response.IsSuccessStatusCode)
				{
					throw new ApplicationException($"Dopisywanie nie udało się (Faktury_Dopisz).");
				}
			}
		}

		public static async Task Faktury_Zmien(string pIdObiadek, int pId, FakturyDto fakturyDto)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				var url = $"{ObiadekApiBaseAddress}/faktury";
				var response = await client.PutAsJsonAsync(url, fakturyDto);
				if (!response.IsSuccessStatusCode)
				{
					throw new ApplicationException($"Modyfikacja nie powiodła się (Faktury_Zmien).");
				}
			}
		}

		public static async Task Faktury_ZmienKlucz(string pIdObiadek, int pId, int identDostawcy, string pFakturaOld, FakturyDto fakturyDto)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// Renaming an invoice number needs the old key in the query, because the DTO in
				// the body already carries the new one. The server would otherwise have no way to
				// find the row being renamed.
				var url = $"{ObiadekApiBaseAddress}/fakturyModyfikujKlucz?identDostawcy={identDostawcy}" +
						  $"&fakturaOld={Uri.EscapeDataString(pFakturaOld)}"; 

                // The query string identifies the existing invoice and the PUT body carries the
                // replacement values, including the new invoice number.
                var response = await client.PutAsJsonAsync(url, fakturyDto);
				if (!response.IsSuccessStatusCode)
				{
					throw new ApplicationException($"Modyfikacja nie powiodła się (FakturyZbiorcze_Zmien).");
				}
			}
		}

		public static async Task Faktury_Usun(string pIdObiadek, int pId, int identDostawcy, string faktura)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// An invoice is keyed by supplier id together with invoice number. The same
				// invoice number under two suppliers names two different rows.
				var url = $"{ObiadekApiBaseAddress}/faktury?identDostawcy={identDostawcy}" +
						  $"&faktura={Uri.EscapeDataString(faktura)}";

				using (var response = await client.DeleteAsync(url))
				{
					if (!response.IsSuccessStatusCode)
					{
						throw new ApplicationException($"Usunięcie nie powiodło się (Faktury_Usun).");
					}
				}
			}
		}

		//Pojedynczy obiekt
		public static async Task<FakturyDto> Faktury_DajObiekt(string pIdObiadek, int pId, int identDostawcy, string faktura)
		{
			HttpClient client = GetHttpClient(pIdObiadek, pId);
			try
			{
				// The single-invoice lookup uses its own route, with the same two-part key as the
				// delete. A 404 yields null rather than an exception.
				var url = $"{ObiadekApiBaseAddress}/fakturyObiekt?identDostawcy={identDostawcy}" +
                          $"&faktura={Uri.EscapeDataString(faktura)}";

				var response = await client.GetAsync(url);

				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<FakturyDto>();
				}
				if (response.StatusCode != HttpStatusCode.NotFound)
					throw new ApplicationException($"Funkcja nie powiodła się (Faktury_DajObiekt)");
			}
			finally
			{
				client.CancelPendingRequests();
				client.Dispose();
			}
			return null;

		}

		public static async Task<FakturyDto[]> Faktury_DajWszystko(string pIdObiadek, int pId)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				var url = $"{ObiadekApiBaseAddress}/faktury";

				var response = await client.GetAsync(url);
				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<FakturyDto[]>();
				}
				throw new ApplicationException($"Fukcja nie powiodła się (Faktury_DajWszystko)");

			}
		}

		public static async Task<FakturySumyDto[]> Faktury_WszystkoISumy(string pIdObiadek, int pId, DateTime pDataOd, DateTime pDataDo, bool pBezDatNull)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// The query parameter is literally named pBezDatNull, unlike the bezNull name used
				// by the supplier sums call. The server reads whichever name its route expects.
				var url = $"{ObiadekApiBaseAddress}/fakturyWszystkoISumy?dataOd={pDataOd.ToString("yyyy-MM-dd")}" +
                          $"&dataDo={pDataDo.ToString("yyyy-MM-dd")}&pBezDatNull={pBezDatNull}";

				var response = await client.GetAsync(url);
				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<FakturySumyDto[]>();
				}
				throw new ApplicationException($"Fukcja nie powiodła się (Faktury_DajWszystkoISumy)");

			}
		}

		public static async Task<FakturySumyDto[]> Faktury_WszystkoISumyDlaDostawcy(string pIdObiadek, int pId, DateTime pDataOd, DateTime pDataDo, bool pBezDatNull, int pIdentDostawcy)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// This has the same date and flag parameters as the all-suppliers version, plus
				// identDostawcy to restrict the sums to one supplier.
				var url = $"{ObiadekApiBaseAddress}/fakturyWszystkoISumyDlaDostawcy?dataOd={pDataOd.ToString("yyyy-MM-dd")}" +
						  $"&dataDo={pDataDo.ToString("yyyy-MM-dd")}&pBezDatNull={pBezDatNull}&identDostawcy={pIdentDostawcy}";

				var response = await client.GetAsync(url);
				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<FakturySumyDto[]>();
				}
				throw new ApplicationException($"Fukcja nie powiodła się (Faktury_DajWszystkoISumyDlaDostawcy)");

			}
		}

		public static async Task<FakturyDto[]> Faktury_DostawyOdDo(string pIdObiadek, int pId, DateTime pDataOd, DateTime pDataDo)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// The date range is sent as two calendar days in yyyy-MM-dd form. Any time
				// component of pDataOd or pDataDo has no effect on the query.
				var url = $"{ObiadekApiBaseAddress}/fakturyDostawyOdDo?dataOd={pDataOd.ToString("yyyy-MM-dd")}&dataDo={pDataDo.ToString("yyyy-MM-dd")}";

				var response = await client.GetAsync(url);
				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<FakturyDto[]>();
				}
				throw new ApplicationException($"Fukcja nie powiodła się (Faktury_DostawaOdDo)");

			}
		}
		/// <summary>
		/// This sends the same two-date query shape as Faktury_DostawyOdDo but to a different
		/// route. It returns plain invoice DTOs, not sum rows.
		/// </summary>
		public static async Task<FakturyDto[]> Faktury_WszystkoBrakNaPocz(string pIdObiadek, int pId, DateTime pDataOd, DateTime pDataDo)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				var url = $"{ObiadekApiBaseAddress}/fakturyWszystkoBrakNaPocz?dataOd={pDataOd.ToString("yyyy-MM-dd")}&dataDo={pDataDo.ToString("yyyy-MM-dd")}";

				var response = await client.GetAsync(url);
				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<FakturyDto[]>();
				}
				throw new ApplicationException($"Fukcja nie powiodła się (Faktury_WszystkoBrakNaPocz)");

			}
		}
		public static async Task<FakturyDto[]> Faktury_DoFakturyZbiorczej(string pIdObiadek, int pId, int pIdentDostawcy, string pFakturaZbiorcza)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// A null collective-invoice number is replaced with an empty string before
				// escaping, so the call still goes out with fakturaZbiorcza present but empty
				// instead of throwing.
				var url = $"{ObiadekApiBaseAddress}/fakturyDoFakturyZbiorczej?identDostawcy={pIdentDostawcy}&fakturaZbiorcza={Uri.EscapeDataString(pFakturaZbiorcza ?? string.Empty)}";

				var response = await client.GetAsync(url);
				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<FakturyDto[]>();
				}
				throw new ApplicationException($"Fukcja nie powiodła się (Faktury_DoFakturyZbiorczej)");

			}
		}

		public static async Task<FakturyDto[]> Faktury_WZDoFakturyZbiorczej(string pIdObiadek, int pId, int pIdentDostawcy, string pFakturaZbiorcza)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// Here the collective-invoice number is escaped directly, so a null value throws
				// ArgumentNullException before any request is made.
				var url = $"{ObiadekApiBaseAddress}/fakturyWZDoFakturyZbiorczej?identDostawcy={pIdentDostawcy}&fakturaZbiorcza={Uri.EscapeDataString(pFakturaZbiorcza)}";

				var response = await client.GetAsync(url);
				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<FakturyDto[]>();
				}
				throw new ApplicationException($"Fukcja nie powiodła się (Faktury_WZDoFakturyZbiorczej)");

			}
		}

		public static async Task<FakturySumyDto[]> Faktury_DostawyOdDoNull0Brak(string pIdObiadek, int pId, DateTime pDataOd, DateTime pDataDo)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// The date range is sent in yyyy-MM-dd form and the result is deserialized as sum
				// rows rather than as full invoice objects.
				var url = $"{ObiadekApiBaseAddress}/fakturyDostawyOdDoNull0Brak?dataOd={pDataOd:yyyy-MM-dd}&dataDo={pDataDo:yyyy-MM-dd}";

				var response = await client.GetAsync(url);
				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<FakturySumyDto[]>();
				}
				throw new ApplicationException($"Fukcja nie powiodła się (Faktury_DostawyOdDoNull0Brak)");
			}
		}

		public static async Task<FakturySumyDto[]> Faktury_DostawyOdDo0Brak(string pIdObiadek, int pId, DateTime pDataOd, DateTime pDataDo)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// This is the same shape as the previous query, but sent to a separate route. The
				// two differ only in the endpoint the server applies.
				var url = $"{ObiadekApiBaseAddress}/fakturyDostawyOdDo0Brak?dataOd={pDataOd:yyyy-MM-dd}&dataDo={pDataDo:yyyy-MM-dd}";

				var response = await client.GetAsync(url);
				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<FakturySumyDto[]>();
				}
				throw new ApplicationException($"Fukcja nie powiodła się (Faktury_DostawyOdDo0Brak)");
			}
		}




		//FakturyKorekty
		public static async Task FakturyKorekty_Dopisz(string pIdObiadek, int pId, FakturyKorektyDto fakturyKorektyDto)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				var url = $"{ObiadekApiBaseAddress}/fakturyKorekty";
				// An invoice correction is posted as one JSON object. A failure status throws and
				// success returns nothing.
				var response = await client.PostAsJsonAsync(url, fakturyKorektyDto);
				if (!response.IsSuccessStatusCode)
				{
					throw new ApplicationException($"Dopisywanie nie udało się (FakturyKorekty_Dopisz).");
				}
			}
		}

		public static async Task FakturyKorekty_Zmien(string pIdObiadek, int pId, FakturyKorektyDto fakturyKorektyDto)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				var url = $"{ObiadekApiBaseAddress}/fakturyKorekty";
				var response = await client.PutAsJsonAsync(url, fakturyKorektyDto);
				if (!response.IsSuccessStatusCode)
				{
					throw new ApplicationException($"Modyfikacja nie powiodła się (FakturyKorekty_Zmien).");
				}
			}
		}

		public static async Task FakturyKorekty_Usun(string pIdObiadek, int pId, int pIdentDostawcy, string pFakturaBaza, int pNrKorekty)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// A correction here is keyed by base invoice, supplier and correction number.
				// Unlike delivery corrections, there is no line number.
				using (var response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/fakturyKorekty?" +
															   $"fakturaBaza={Uri.EscapeDataString(pFakturaBaza)}" +
															   $"&identDostawcy={pIdentDostawcy}&nrKorekty={pNrKorekty}"))
				{
					if (!response.IsSuccessStatusCode)
					{
						throw new ApplicationException($"Usunięcie nie powiodło się (FakturyKorekty_Usun).");
					}
				}
			}
		}

		//Pojedynczy obiekt
		public static async Task<FakturyKorektyDto> FakturyKorekty_DajObiekt(string pIdObiadek, int pId, int pIdentDostawcy, string pFakturaBaza, int pNrKorekty)
		{
			HttpClient client = GetHttpClient(pIdObiadek, pId);
			try
			{
				// The lookup key matches the delete key above. As with the other single-object
				// lookups, a 404 returns null after the client is disposed.
				var url = $"{ObiadekApiBaseAddress}/fakturyKorektyObiekt?fakturaBaza={Uri.EscapeDataString(pFakturaBaza)}" +
						  $"&identDostawcy={pIdentDostawcy}&nrKorekty={pNrKorekty}";

				var response = await client.GetAsync(url);

				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<FakturyKorektyDto>();
				}
				if (response.StatusCode != HttpStatusCode.NotFound)
					throw new ApplicationException($"Funkcja nie powiodła się (FakturyKorekty_DajObiekt)");
			}
			finally
			{
				client.CancelPendingRequests();
				client.Dispose();
			}
			return null;

		}

		public static async Task<FakturyKorektyDto[]> FakturyKorekty_DajWszystko(string pIdObiadek, int pId)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				var url = $"{ObiadekApiBaseAddress}/fakturyKorekty";

				var response = await client.GetAsync(url);
				if (response.IsSuccessStatusCode)
				{
					return await response.Content.ReadAsJsonAsync<FakturyKorektyDto[]>();
				}
				throw new ApplicationException($"Fukcja nie powiodła się (FakturyKorekty_DajWszystko)");

			}
		}

		//FakturySumyVat
		public static async Task FakturySumyVat_Dopisz(string pIdObiadek, int pId, FakturySumyVatDto fakturySumyVatDto)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				var url = $"{ObiadekApiBaseAddress}/fakturySumyVat";
				// A VAT sum row is inserted with a POST of the DTO. The server decides whether a
				// row for the same invoice and VAT name may already exist.
				var response = await client.PostAsJsonAsync(url, fakturySumyVatDto);
				if (!response.IsSuccessStatusCode)
				{
					throw new ApplicationException($"Dopisywanie nie udało się (FakturySumyVat_Dopisz).");
				}
			}
		}

		public static async Task FakturySumyVat_Zmien(string pIdObiadek, int pId, FakturySumyVatDto fakturySumyVatDto)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				var url = $"{ObiadekApiBaseAddress}/fakturySumyVat";

				var response = await client.PutAsJsonAsync(url, fakturySumyVatDto);
				if (!response.IsSuccessStatusCode)
				{
					throw new ApplicationException($"Modyfikacja nie powiodła się (FakturySumyVat_Zmien).");
				}
			}
		}

		public static async Task FakturySumyVat_Usun(string pIdObiadek, int pId, int pIdentDostawcy, string pFaktura, string pVatNazwa)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// One VAT row is identified by supplier, invoice and VAT name. Both strings are
				// escaped because either may contain spaces or symbols, such as a "%" in a rate
				// name.
				using (var response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/fakturySumyVat?" +
															   $"faktura={Uri.EscapeDataString(pFaktura)}" +
															   $"&identDostawcy={pIdentDostawcy}&vatNazwa={Uri.EscapeDataString(pVatNazwa)}"))
				{
					if (!response.IsSuccessStatusCode)
					{
						throw new ApplicationException($"Usunięcie nie powiodło się (FakturySumyVat_Usun).");
					}
				}
			}
		}

		public static async Task FakturySumyVat_UsunDlaFaktury(string pIdObiadek, int pId, int pIdentDostawcy, string pFaktura)
		{
			using (var client = GetHttpClient(pIdObiadek, pId))
			{
				// This removes VAT rows for the whole invoice through one request, using only
				// supplier and invoice, with no VAT name.
				using (var response = await client.DeleteAsync($"{ObiadekApiBaseAddress}/fakturySumyVatDlaFaktury?" +
															   $"identDostawcy={pIdentDostawcy}&faktura={Uri.EscapeDataString(pFaktura)}"))
				{
					if (!response.IsSuccessStatusCode)
					{
						throw new ApplicationException($"Usunięcie nie powiodło się (FakturySumyVat_UsunDlaFaktury).");
					}
				}
			}
		}


	}
}

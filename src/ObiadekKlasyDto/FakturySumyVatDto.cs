/*
 * Holds an integer IdentDostawcy, strings Faktura and VatNazwa, and a decimal Wartosc.
 */
namespace ObiadekKlasyDto.Klient
{
    public class FakturySumyVatDto
    {
        public int IdentDostawcy { get; set; }
        public string Faktura { get; set; }
        public string VatNazwa { get; set; }
        public decimal Wartosc { get; set; }
    }
}

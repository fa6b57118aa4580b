/*
 * Holds an integer IdentDostawcy, a Faktura string and a decimal Wartosc.
 */
namespace ObiadekKlasyDto.Klient
{
    public class FakturySumyDto
    {
        public int IdentDostawcy { get; set; }
        public string Faktura { get; set; }
        public decimal Wartosc { get; set; }
    }
}

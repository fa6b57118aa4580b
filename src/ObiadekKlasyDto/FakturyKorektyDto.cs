/*
 * Holds integers IdentDostawcy and NrKorekty, a FakturaBaza string and a decimal Wartosc.
 */
namespace ObiadekKlasyDto.Klient
{
    public class FakturyKorektyDto
    {
        public int IdentDostawcy { get; set; }
        public string FakturaBaza { get; set; }
        public int NrKorekty { get; set; }
        public decimal Wartosc { get; set; }
    }
}

/*
 * Holds IdentDostawcy, NrKorekty and LpFaktury as integers, a FakturaBaza string and a decimal
 * Wartosc.
 */
namespace ObiadekKlasyDto.Klient
{
    public class DostawyKorektyDto
    {
        public int IdentDostawcy { get; set; }
        public string FakturaBaza { get; set; }
        public int NrKorekty { get; set; }
        public int LpFaktury { get; set; }
        public decimal Wartosc { get; set; }
    }
}

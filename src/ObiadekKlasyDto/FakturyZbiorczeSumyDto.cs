/*
 * Holds an integer IdentDostawcy, a FakturaZbiorcza string and a decimal Wartosc.
 */
namespace ObiadekKlasyDto.Klient
{
    public class FakturyZbiorczeSumyDto
    {
        public int IdentDostawcy { get; set; }
        public string FakturaZbiorcza { get; set; }
        public decimal Wartosc { get; set; }
    }
}

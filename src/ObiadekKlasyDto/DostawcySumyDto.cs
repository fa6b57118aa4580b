/*
 * Pairs an integer IdentDostawcy with a decimal Wartosc, both zero until set.
 */
namespace ObiadekKlasyDto.Klient
{
    public class DostawcySumyDto
    {
        public int IdentDostawcy { get; set; }
        public decimal Wartosc { get; set; }
    }
}

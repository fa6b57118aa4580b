/*
 * Pairs an integer IdDostawy with a decimal Ilosc, with no logic.
 */
namespace ObiadekKlasyDto.Klient
{
    public class WydanieInwentDto
    {
        public int IdDostawy { get; set; }
        public decimal Ilosc { get; set; }
    }
}

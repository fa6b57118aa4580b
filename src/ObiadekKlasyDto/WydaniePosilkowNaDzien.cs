/*
 * Pairs an integer Typ with a decimal Ilosc, as plain settable properties.
 */
namespace ObiadekKlasyDto.Klient
{
    public class WydaniePosilkowNaDzien
    {
        public int Typ { get; set; }
        public decimal Ilosc { get; set; }
    }
}

/*
 * Holds two strings, IdUmowy and IdCPVWZZ, with a decimal Wartosc.
 */
namespace ObiadekKlasyDto.Klient
{
    public class UmowyCPVWZZDto
    {
        public string IdUmowy { get; set; }
        public string IdCPVWZZ { get; set; }
        public decimal Wartosc { get; set; }
    }
}

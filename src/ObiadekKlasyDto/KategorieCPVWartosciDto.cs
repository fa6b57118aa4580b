/*
 * Pairs a string NrCPV with a decimal Wartosc, as plain settable properties.
 */
namespace ObiadekKlasyDto.Klient
{
    public class KategorieCPVWartosciDto
    {
        public string NrCPV { get; set; }
        public decimal Wartosc { get; set; }
    }
}

/*
 * Pairs two strings, NrCPV and Nazwa; NrCPV is typed as a string, so it is kept as text.
 */
namespace ObiadekKlasyDto.Klient
{
    public class KategorieCPVDto
    {
        public string NrCPV { get; set; }
        public string Nazwa { get; set; }
    }
}

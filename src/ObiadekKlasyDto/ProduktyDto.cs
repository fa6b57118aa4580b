/*
 * Data holder for an IdProduktu with Symbol, Nazwa, NrCPV and IdCPVWZZ strings.
 */
namespace ObiadekKlasyDto.Klient
{
    public class ProduktyDto
    {
        public int IdProduktu { get; set; }
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
        public string NrCPV { get; set; }
        public string IdCPVWZZ { get; set; }
    }
}

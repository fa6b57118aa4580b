/*
 * Data holder for IdProduktu, Nazwa, NrCPV and NazwaCPV, declared outside the Klient namespace.
 */
namespace ObiadekKlasyDto
{
    public class ProduktyKategorieCPVDto
    {
        public int IdProduktu { get; set; }
        public string Nazwa { get; set; }
        public string NrCPV { get; set; }
        public string NazwaCPV { get; set; }
    }
}

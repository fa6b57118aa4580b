/*
 * Data holder pairing an IdProduktu with a decimal Ilosc.
 */
namespace ObiadekKlasyDto.Klient
{
    public class StanMagazynu
    {
        public int IdProduktu { get; set; }
        public decimal Ilosc { get; set; }
    }
}

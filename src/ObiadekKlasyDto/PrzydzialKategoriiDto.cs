/*
 * Pairs two integers, IdProduktu and IdKategorii, both zero until set.
 */
namespace ObiadekKlasyDto.Klient
{
    public class PrzydzialKategoriiDto
    {
        public int IdProduktu { get; set; }
        public int IdKategorii { get; set; }
    }
}

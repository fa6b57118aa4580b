/*
 * Pairs an integer IdProduktu with a string Opis, with no logic.
 */
namespace ObiadekKlasyDto.Klient
{
    public class ProduktyDodInfoDto
    {
        public int IdProduktu { get; set; }
        public string Opis { get; set; }
    }
}

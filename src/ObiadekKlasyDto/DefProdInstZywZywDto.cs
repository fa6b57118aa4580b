/*
 * Pairs an integer IdProduktu with a string Nazwa, as plain settable properties.
 */
namespace ObiadekKlasyDto.Klient
{
    public class DefProdInstZywZywDto
    {
        public int IdProduktu { get; set; }
        public string Nazwa { get; set; }
    }
}

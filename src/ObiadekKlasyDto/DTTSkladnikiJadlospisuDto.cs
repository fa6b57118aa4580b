/*
 * Holds four integers (Ident, IdJadlospisu, IdProduktu, IdDania) and a decimal Ilosc; nothing
 * checks their values.
 */
namespace ObiadekKlasyDto.Klient
{
    public class DTTSkladnikiJadlospisuDto
    {
        public int Ident { get; set; }
        public int IdJadlospisu { get; set; }
        public int IdProduktu { get; set; }
        public int IdDania { get; set; }
        public decimal Ilosc { get; set; }
    }
}

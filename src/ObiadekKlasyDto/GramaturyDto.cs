/*
 * Holds integers IdProduktu and Typ with a decimal Gramatura, with no logic.
 */
namespace ObiadekKlasyDto.Klient
{
    public class GramaturyDto
    {
        public int IdProduktu { get; set; }
        public int Typ { get; set; }
        public decimal Gramatura { get; set; }
    }
}

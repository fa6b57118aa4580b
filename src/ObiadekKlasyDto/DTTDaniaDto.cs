/*
 * Carries four settable values: integers Ident, Grupa and TypPosilku, and a string Nazwa.
 */
namespace ObiadekKlasyDto.Klient
{
    public class DTTDaniaDto
    {
        public int Ident { get; set; }
        public int Grupa { get; set; }
        public int TypPosilku { get; set; }
        public string Nazwa { get; set; }
    }
}

/*
 * Data holder pairing two short values, Typ1 and Typ2.
 */
namespace ObiadekKlasyDto.Klient
{
    public class PosilkiPowiazaneDto
    {
        public short Typ1 { get; set; }
        public short Typ2 { get; set; }
    }
}

/*
 * Holds an integer Ident and three strings: GrupaDok, Symbol and Tresc.
 */
namespace ObiadekKlasyDto.Klient
{
    public class WzorceDokDto
    {
        public int Ident { get; set; }
        public string GrupaDok { get; set; }
        public string Symbol { get; set; }
        public string Tresc { get; set; }
    }
}

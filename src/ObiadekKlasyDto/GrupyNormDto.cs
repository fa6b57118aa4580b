/*
 * Pairs two strings, GrupaNorm and Nazwa, both null until set.
 */
namespace ObiadekKlasyDto.Klient
{
    public class GrupyNormDto
    {
        public string GrupaNorm { get; set; }
        public string Nazwa { get; set; }
    }
}

/*
 * Pairs an integer IdNormy with a string GrupaNorm, with no logic.
 */
namespace ObiadekKlasyDto.Klient
{
    public class NormyDto
    {
        public int IdNormy { get; set; }
        public string GrupaNorm { get; set; }
    }
}

/*
 * Pairs two strings, Symbol and Nazwa, both null until set.
 */
namespace ObiadekKlasyDto.Klient
{
    public class DefSkladnikiDto
    {
        public string Symbol { get; set; }
        public string Nazwa { get; set; }
    }
}

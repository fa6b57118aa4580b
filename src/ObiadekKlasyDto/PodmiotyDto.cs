/*
 * Pairs an integer NrEwid with a string Nazwa, with no logic.
 */
namespace ObiadekKlasyDto.Klient
{
    public class PodmiotyDto
    {
        public int NrEwid { get; set; }
        public string Nazwa { get; set; }
    }
}

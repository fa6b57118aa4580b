/*
 * Pairs an integer IdDostawy with a decimal DoWydania, with no logic.
 */
namespace ObiadekKlasyDto.Klient
{
    public class DostawyDoWydanDto
    {
        public int IdDostawy { get; set; }
        public decimal DoWydania { get; set; }
    }
}

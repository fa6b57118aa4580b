/*
 * Data holder pairing an integer IdentDostawcy key with a string Nazwa.
 */
namespace ObiadekKlasyDto.Klient
{
    public class DostawcyDto
    {
        public int IdentDostawcy { get; set; }
        public string Nazwa { get; set; }
    }
}

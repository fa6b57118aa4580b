/*
 * Wraps a single string Opis, which is null until set.
 */
namespace ObiadekKlasyDto.Klient
{
    public class SerwisDto
    {
        public string Opis { get; set; }
    }
}

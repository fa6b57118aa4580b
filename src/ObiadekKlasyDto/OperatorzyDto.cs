/*
 * Pairs two strings, Login and Haslo, as plain settable properties.
 */
namespace ObiadekKlasyDto.Klient
{
    public class OperatorzyDto
    {
        public string Login { get; set; }
        public string Haslo { get; set; }
    }
}

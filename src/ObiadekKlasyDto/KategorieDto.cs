/*
 * Holds integers IdKategorii and Nr with a string Nazwa, with no logic.
 */
namespace ObiadekKlasyDto.Klient
{
    public class KategorieDto
    {
        public int IdKategorii { get; set; }
        public int Nr { get; set; }
        public string Nazwa { get; set; }
    }
}

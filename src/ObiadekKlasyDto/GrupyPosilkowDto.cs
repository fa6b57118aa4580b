/*
 * Holds an integer IdGrupy, a GrupaNorm string and a bool Inwentaryzacja, which is false by
 * default.
 */
namespace ObiadekKlasyDto.Klient
{
    public class GrupyPosilkowDto
    {
        public int IdGrupy { get; set; }
        public string GrupaNorm { get; set; }
        public bool Inwentaryzacja { get; set; }
    }
}

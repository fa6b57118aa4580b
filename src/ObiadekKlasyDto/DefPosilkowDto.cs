/*
 * Data holder pairing a short Typ with IdGrupy and decimal Spozycie.
 */
namespace ObiadekKlasyDto.Klient
{
    public class DefPosilkowDto
    {
        public short Typ { get; set; }
        public int IdGrupy { get; set; }
        public decimal Spozycie { get; set; }
    }
}

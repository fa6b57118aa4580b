/*
 * Holds IdGrupyPosilkow and LiczbaOsob as integers, with a DateTime DataOd.
 */
using System;

namespace ObiadekKlasyDto.Klient
{
    public class DefOsobNaPosilkachDto
    {
        public int IdGrupyPosilkow { get; set; }
        public DateTime DataOd { get; set; }
        public int LiczbaOsob { get; set; }
    }
}

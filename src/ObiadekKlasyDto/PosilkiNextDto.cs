/*
 * Holds a DateTime DataPosilku with integers Typ and IdGrupyPosilkow.
 */
using System;

namespace ObiadekKlasyDto.Klient
{
    public class PosilkiNextDto
    {
        public DateTime DataPosilku { get; set; }
        public int Typ { get; set; }
        public int IdGrupyPosilkow { get; set; }
    }
}

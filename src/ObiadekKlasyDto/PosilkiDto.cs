/*
 * Holds a DateTime DataPosilku and integers Typ, IdGrupy and IdNormy as settable properties.
 */
using System;

namespace ObiadekKlasyDto.Klient
{
    public class PosilkiDto
    {
        public DateTime DataPosilku { get; set; }
        public int Typ { get; set; }
        public int IdGrupy { get; set; }
        public int IdNormy { get; set; }
    }
}

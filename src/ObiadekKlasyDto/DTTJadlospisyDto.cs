/*
 * Holds integers Ident and Grupa, a DateTime DataJadlospisu and a string Nazwa, with no logic.
 */
using System;

namespace ObiadekKlasyDto.Klient
{
    public class DTTJadlospisyDto
    {
        public int Ident { get; set; }
        public int Grupa { get; set; }
        public DateTime DataJadlospisu { get; set; }
        public string Nazwa { get; set; }
    }
}

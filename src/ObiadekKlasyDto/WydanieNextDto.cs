/*
 * Holds a DateTime DataPosilku, integers Typ and IdProduktu, and a decimal Ilosc.
 */
using System;

namespace ObiadekKlasyDto.Klient
{
    public class WydanieNextDto
    {
        public DateTime DataPosilku { get; set; }
        public int Typ { get; set; }
        public int IdProduktu { get; set; }
        public decimal Ilosc { get; set; }
    }
}

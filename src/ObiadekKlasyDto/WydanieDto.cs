/*
 * Data holder tying a DataPosilku date and Typ to an IdDostawy and decimal Ilosc.
 */
using System;

namespace ObiadekKlasyDto.Klient
{
    public class WydanieDto
    {
        public DateTime DataPosilku { get; set; }
        /// <summary>
        /// Declared as int here, whereas DefPosilkowDto declares Typ as short.
        /// </summary>
        public int Typ { get; set; }
        public int IdDostawy { get; set; }
        public decimal Ilosc { get; set; }
    }
}

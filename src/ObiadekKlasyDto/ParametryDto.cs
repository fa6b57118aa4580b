/*
 * Holds an integer Podmiot, strings Symbol, Wartosc and Oper, and a DateTime DataCzas; Wartosc is
 * typed as a string, not as a number.
 */
using System;

namespace ObiadekKlasyDto.Klient
{
    public class ParametryDto
    {
        public int Podmiot { get; set; }
        public string Symbol { get; set; }
        public string Wartosc { get; set; }
        public string Oper { get; set; }
        public DateTime DataCzas { get; set; }
    }
}

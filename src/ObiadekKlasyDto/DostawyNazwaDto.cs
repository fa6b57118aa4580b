/*
 * Holds IdDostawy and IdentDostawcy as integers, strings Nazwa and Faktura, and a DateTime
 * Datapel.
 */
using System;

namespace ObiadekKlasyDto.Klient
{
    public class DostawyNazwaDto
    {
        public int IdDostawy { get; set; }
        public string Nazwa { get; set; }
        public int IdentDostawcy { get; set; }
        public string Faktura { get; set; }
        public DateTime Datapel { get; set; }
    }
}

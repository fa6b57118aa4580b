/*
 * Data holder for a Faktura under an IdentDostawcy, with a nullable DataFaktury, a FakturaZbiorcza
 * string and a boolean WZ flag.
 */
using System;

namespace ObiadekKlasyDto.Klient
{
    public class FakturyDto
    {
        public int IdentDostawcy { get; set; }
        public string Faktura { get; set; }
        public DateTime? DataFaktury { get; set; }
        public string FakturaZbiorcza { get; set; }
        public bool WZ { get; set; }
    }
}

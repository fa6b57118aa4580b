/*
 * Data holder naming a FakturaZbiorcza per IdentDostawcy, with a nullable DataWystawienia.
 */
using System;

namespace ObiadekKlasyDto.Klient
{
    public class FakturyZbiorczeDto
    {
        public int IdentDostawcy { get; set; }
        public string FakturaZbiorcza { get; set; }
        public DateTime? DataWystawienia { get; set; }
    }
}

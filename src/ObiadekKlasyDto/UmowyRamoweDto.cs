/*
 * Holds a string IdUmowy, an integer IdentDostawcy and two DateTime values, DataOd and DataDo.
 */
using System;

namespace ObiadekKlasyDto.Klient
{
    public class UmowyRamoweDto
    {
        public string IdUmowy { get; set; }
        public int IdentDostawcy { get; set; }
        public DateTime DataOd { get; set; }
        public DateTime DataDo { get; set; }
    }
}

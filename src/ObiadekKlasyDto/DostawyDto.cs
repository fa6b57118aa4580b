/*
 * Data holder keyed by IdDostawy, referencing IdProduktu and IdentDostawcy, with a Faktura string,
 * a Datapel date and decimal Ilosc and Wartosc.
 */
using System;

namespace ObiadekKlasyDto.Klient
{
    public class DostawyDto
    {
        public int IdDostawy { get; set; }
        public int IdProduktu { get; set; }
        public int IdentDostawcy { get; set; }
        public string Faktura { get; set; }
        public DateTime Datapel { get; set; }
        public decimal Ilosc { get; set; }
        public decimal Wartosc { get; set; }
    }
}

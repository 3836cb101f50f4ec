/*
 * Serializable data holder implementing IRotina, with five string properties and no logic, so any
 * of them stays null until set.
 */
using TELVOVIO.ZALRADORPadrao.Interfaces;
using System;

namespace TELVOVIO.ZALRADORPadrao.DML
{
    [Serializable]
    public class Rotina : IRotina
    {
        public string NomeSistema { get; set; }
        public string NomeRotina { get; set; }
        public string DescricaoRotina { get; set; }
        public string DescricaoMenu { get; set; }
        public string Nivel { get; set; }
    }
}

/*
 * Carries a financing proposal as XML through XmlSerializer attributes. Identifiers and status are
 * strings, dates and amounts are nullable values, and vehicle and proposal types are enums.
 */
using System;
using System.Xml.Serialization;

namespace TELVOVIO.Modulos.DML.PUSH
{
    [XmlRoot("FINANCIAMENTO")]
    public class FinanciamentoPush
    {
        [XmlElement("CODIGOPHENIX")]
        public string CodigoPhenix { get; set; }

        /// <summary>
        /// TipoVeiculo and TipoProposta are non-nullable enums, so they always hold a value, the
        /// enum's default when never set.
        /// </summary>
        [XmlElement("TIPOVEICULO")]
        public TiposVeiculoProposta TipoVeiculo { get; set; }

        [XmlElement("TIPOPROPOSTA")]
        public TipoDeProposta TipoProposta { get; set; }

        [XmlElement("NUMEROPROPOSTA")]
        public string NumeroProposta { get; set; }

        [XmlElement("NUMEROSIMULACAO")]
        public string NumeroSimulacao { get; set; }

        [XmlElement("NUMEROCONTRATO")]
        public string NumeroContrato { get; set; }

        [XmlElement("DATACADASTRO")]
        public DateTime? DataCadastro { get; set; }

        [XmlElement("DATAULTIMAALTERACAO")]
        public DateTime? DataUltimaAlteracao { get; set; }

        [XmlElement("DATAPRIMEIRASIMULACAO")]
        public DateTime? DataPrimeiraSimulacao { get; set; }

        [XmlElement("DATAULTIMASIMULACAO")]
        public DateTime? DataUltimaSimulacao { get; set; }

        [XmlElement("SITUACAOPROPOSTA")]
        public string SituacaoProposta { get; set; }

        /// <summary>
        /// Amounts are double?, binary floating point, so decimal cents such as 0.10 are stored
        /// only approximately.
        /// </summary>
        [XmlElement("VALORFINANCIADOSEMIMPOSTOS")]
        public double? ValorFinanciadoSemImpostos { get; set; }

        [XmlElement("VALORFINANCIADOCOMIMPOSTOS")]
        public double? ValorFinanciadoComImpostos { get; set; }

        [XmlElement("QUANTIDADEPARCELAS")]
        public int? QuantidadeParcelas { get; set; }

        [XmlElement("VALORPARCELASEMIMPOSTOS")]
        public double? ValorParcelaSemImpostos { get; set; }

        [XmlElement("VALORPARCELACOMIMPOSTOS")]
        public double? ValorParcelaComImpostos { get; set; }
    }
}

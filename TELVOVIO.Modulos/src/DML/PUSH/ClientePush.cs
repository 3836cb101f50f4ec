/*
 * Maps a client record, with address, phones and partners, onto XML through XmlSerializer
 * attributes. Class attributes set root names, and property attributes set element names, which
 * are written in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TELVOVIO.Modulos.DML.PUSH
{
    [XmlRoot("CLIENTE")]
    // Soma todos os dados da Tela para efetivar a Cadastrado do Cliente
    public class ClientePush
    {
        [XmlElement("TIPOPESSOA")]
        public TipoPessoa? TipoPessoa { get; set; }

        [XmlElement("CPFCNPJ")]
        public string CpfCnpj { get; set; }

        [XmlElement("RGIE")]
        public string RgIe { get; set; }

        [XmlElement("NOME")]
        public string Nome { get; set; }

        [XmlElement("PROFISSAO")]
        public string Profissao { get; set; }

        [XmlElement("TITULO")]
        public TituloCliente? Titulo { get; set; }

        [XmlElement("ENDERECO")]
        public EnderecoTipo Endereco { get; set; }

        [XmlElement("EMAIL")]
        public string Email { get; set; }

        [XmlElement("FONERESIDENCIAL")]
        public TelefoneTipo FoneResidencial { get; set; }

        [XmlElement("CELULARRESIDENCIAL")]
        public TelefoneTipo CelularResidencial { get; set; }

        [XmlElement("FONECOMERCIAL")]
        public TelefoneTipo FoneComercial { get; set; }

        [XmlElement("CELULARCOMERCIAL")]
        public TelefoneTipo CelularComercial { get; set; }

        [XmlElement("FAX")]
        public TelefoneTipo Fax { get; set; }

        [XmlElement("PAGINAWEB")]
        public string PaginaWeb { get; set; }

        /// <summary>
        /// XmlElement on a list makes each partner its own SOCIOS element directly inside CLIENTE,
        /// with no wrapper; a null or empty list writes none.
        /// </summary>
        [XmlElement("SOCIOS")]
        public List<Socio> Socios { get; set; }
    }


    /// <summary>
    /// SOCIO names the root only when a Socio is serialized on its own. Inside ClientePush, each
    /// item is named SOCIOS, from the property.
    /// </summary>
    [XmlRoot("SOCIO")]
    public class Socio
    {
        [XmlElement("TITULO")]
        public TituloCliente? Titulo { get; set; }

        [XmlElement("NOME")]
        public string Nome { get; set; }

        /// <summary>
        /// XmlSerializer writes a DateTime as a full xs:dateTime, time part included.
        /// </summary>
        [XmlElement("DATANASCIMENTO")]
        public DateTime? DataNascimento { get; set; }

        [XmlElement("CELULARRESIDENCIAL")]
        public TelefoneTipo CelularResidencial { get; set; }

        [XmlElement("FONECOMERCIAL")]
        public TelefoneTipo FoneComercial { get; set; }

        [XmlElement("CELULARCOMERCIAL")]
        public TelefoneTipo CelularComercial { get; set; }

        [XmlElement("FAX")]
        public TelefoneTipo Fax { get; set; }

        [XmlElement("EMAIL")]
        public string Email { get; set; }

        [XmlElement("ENDERECO")]
        public EnderecoTipo Endereco { get; set; }
    }
}

/*
 * Describes connection parameters as XML for XmlSerializer: five strings, a nullable brand enum
 * and a nullable current date. The element names in the attributes, not the property names, decide
 * the XML.
 */
using System;
using System.Xml.Serialization;

namespace TELVOVIO.Modulos.DML.PUSH
{
        [XmlRoot("PARAMETROSCONEXAO")]
        public class ParametrosConexaoPush
        {
            [XmlElement("NUMEROOFERTACOMERCIAL")]
            public string NumeroOfertaComercial { get; set; }

            [XmlElement("LOGINUSUARIO")]
            public string LoginUsuario { get; set; }

            [XmlElement("NUMEROOFERTABPF")]
            public string NumeroOfertaBPF { get; set; }

            [XmlElement("VERSAOOFERTA")]
            public string VersaoOferta { get; set; }

            [XmlElement("CODIGOORIGEM4")]
            public string CodigoOrigem4 { get; set; }

            [XmlElement("MARCA")]
            public TiposCodigoMarca? Marca { get; set; }

            [XmlElement("DATAATUAL")]
            public DateTime? DataAtual { get; set; }
        }
}

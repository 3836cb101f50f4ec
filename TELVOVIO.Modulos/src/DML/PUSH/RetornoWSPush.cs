/*
 * Holds the client and financing replies as strings; XmlSerializer escapes any markup in them as
 * text, not as nested elements.
 */
using System.Xml.Serialization;

namespace TELVOVIO.Modulos.DML.PUSH
{
    [XmlRoot("RETORNOWS")]
    public class RetornoWSPush
    {
        [XmlElement("RETORNO_CLIENTE")]
        public string XmlRetornoCliente { get; set; }

        [XmlElement("RETORNO_FINANCIAMENTO")]
        public string XmlRetornoFinanciamento { get; set; }
    }
}

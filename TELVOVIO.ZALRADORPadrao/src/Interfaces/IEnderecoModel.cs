/*
 * Contract for an address record with its kind and text fields. Every member is read-write, and
 * even latitude and longitude are held as strings rather than numbers.
 */
using TELVOVIO.ZALRADORPadrao.DML;
using TELVOVIO.ZALRADORPadrao.Tipos;

namespace TELVOVIO.ZALRADORPadrao.Interfaces
{
    public interface IEnderecoModel
    {
        TipoEndereco TipoEndereco { get; set; }

        string CEP { get; set; }
        string Logradouro { get; set; }
        string Numero { get; set; }
        string Complemento { get; set; }
        string Bairro { get; set; }
        string Cidade { get; set; }
        string UF { get; set; }
        string Latitude { get; set; }
        string Longitude { get; set; }
    }
}

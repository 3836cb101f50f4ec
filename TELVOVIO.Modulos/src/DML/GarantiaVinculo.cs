/*
 * Holds a guarantee link's code, description and TipoGarantiaVinculo type.
 */
namespace TELVOVIO.Modulos.DML
{
  public class GarantiaVinculo
  {
    public string Codigo { get; set; }

    public string Descricao { get; set; }

    public TipoGarantiaVinculo Tipo { get; set; }
  }
}

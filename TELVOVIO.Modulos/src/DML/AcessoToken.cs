using System;
using System.Web.UI.WebControls;
using TELVOVIO.Classes.Rotinas;

namespace TELVOVIO.Modulos.DML
{
  /// <summary>
  /// Serializable so it can be kept in serialized state.
  /// </summary>
  [Serializable]
  public class AcessoToken
  {
    /// <summary>
    /// Carrega o Tipo do Bloqueio caso o Token esteja liberado
    /// </summary>
    public JDEnum.OrigemBloqueio TipoBloqueio { get; set; }

    /// <summary>
    ///Diz se é para validar o Token ou não, conforme tipo do Bloqueio
    /// </summary>
    public bool LiberaToken { get; set; }
  }
}

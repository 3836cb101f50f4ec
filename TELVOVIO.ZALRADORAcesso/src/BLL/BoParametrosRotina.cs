using System.Collections.Generic;
using TELVOVIO.ZALRADORAcesso.DAL.Dispatchers.ParametrosRotina;
using TELVOVIO.ZALRADORAcesso.DML;
using TELVOVIO.ZALRADORAcesso.DML.Interfaces;
using static TELVOVIO.ZALRADORAcesso.DML.TiposAcesso;
using TELVOVIO.Modulos.DML;

namespace TELVOVIO.ZALRADORAcesso.BLL;

/// <summary>
/// Each call opens its own dispatcher for the configured product type.
/// </summary>
public class BoParametrosRotina
{
    private readonly TipoProduto _tipoAcessoProduto;
    public BoParametrosRotina(TipoProduto tipoAcessoProduto)
    {
        _tipoAcessoProduto = tipoAcessoProduto;
    }

    /// <summary>
    /// Retorna a Lista de Parâmetros da Rotina passada
    /// </summary>
    /// <param name="pNomeRotina">Nome da Rotina</param>
    public List<IParametroRotina> ListarParametrosRotina(string pNomeRotina)
    {
        var dispatcher = new DispatcherParametrosRotina(_tipoAcessoProduto);
        return dispatcher.ListarParametrosRotina(pNomeRotina);
    }
    
    /// <summary>
    /// Retorna a Lista de Parâmetros da Sequência passada
    /// </summary>
    /// <param name="pSeq">Seq</param>
    public List<IParametroRotina> ListarParametrosRotinaSeq(int pSeq)
    {
        var dispatcher = new DispatcherParametrosRotina(_tipoAcessoProduto);
        // Looks the parameters up by sequence number instead of by rotina name.
        return dispatcher.ListarParametrosRotinaSequence(pSeq);
    }

    /// <summary>
    /// Retorna os Parâmetros associados a uma Rotina
    /// </summary>
    /// <param name="pNomeRotina">Nome da Rotina</param>
    public TELVOVIO.ZALRADORAcesso.DML.ParametrosRotina? ConsultarParametrosRotina(string pNomeRotina)
    {
        var dispatcher = new DispatcherParametrosRotina(_tipoAcessoProduto);
        return dispatcher.ConsultarParametrosRotina(pNomeRotina);
    }

    /// <summary>
    /// Inclui os Parametros na rotina
    /// </summary>
    /// <param name="pParametrosRotina">Lista de Parametros</param>
    public void IncluirParametrosRotina(List<TELVOVIO.Modulos.DML.ParametrosRotina> pParametrosRotina)
    {
        // A null list is ignored.
        if(pParametrosRotina == null) return;
        
        var dispatcher = new DispatcherParametrosRotina(_tipoAcessoProduto);
        foreach (var parametro in pParametrosRotina)
        {
            // Every parameter is inserted with an empty value. Each insert is a separate call, and
            // nothing here undoes earlier inserts if a later one fails.
            dispatcher.IncluirParametrosRotina(parametro.NomeRotina, parametro.Sequencial, 
                parametro.NomeParametro, parametro.DescricaoParametro, string.Empty);
        }
    }

    /// <summary>
    /// Atualiza o Parametro na rotina
    /// </summary>
    /// <param name="pNomeRotina">Nome da Rotina</param>
    /// <param name="pParametros">Lista de Parametros</param>

    public void AtualizarParametroRotina(string pNomeRotina, Dictionary<string, string>? pParametros)
    {
        // A null dictionary is ignored. Each key is a parameter name and its value is the new
        // value.
        if(pParametros == null) return;

        var dispatcher = new DispatcherParametrosRotina(_tipoAcessoProduto);
        foreach (var parametro in pParametros)
        {
            dispatcher.AtualizarParametroRotina(pNomeRotina, parametro.Key, parametro.Value);
        }
    }

}

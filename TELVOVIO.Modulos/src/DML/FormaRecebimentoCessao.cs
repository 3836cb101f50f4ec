/*
 * Builds the list of receipt methods offered for a cession as Web Forms list items. Each item uses
 * an enum member's formatted description as its text and that member's converted code as its
 * value. A new collection is built on every call, so callers get their own copy and can bind or
 * change it freely. The entries keep the order written here when bound.
 */
using TELVOVIO.Modulos.Classes;
using System.Web.UI.WebControls;

namespace TELVOVIO.Modulos.DML
{
  public class FormaRecebimentoCessao
  {
    /// <summary>
    /// Only the nine TiposFormaRecebimento members named here are offered. Text and value come from
    /// the EnumUtil and JDEnum helpers, so changing a description or code there changes this list
    /// without touching this method.
    /// </summary>
    public static ListItemCollection ObterListaTiposRecebimentoCessao()
    {
      return new ListItemCollection()
        {
            new ListItem(
              EnumUtil.RetornarEnumItemDescricaoFormatada(JDEnum.TiposFormaRecebimento.BoletoComRegistro),
              JDEnum.ConverterTipoFormaRecebimento(JDEnum.TiposFormaRecebimento.BoletoComRegistro)),

            new ListItem(
              EnumUtil.RetornarEnumItemDescricaoFormatada(JDEnum.TiposFormaRecebimento.BoletoSemRegistro),
              JDEnum.ConverterTipoFormaRecebimento(JDEnum.TiposFormaRecebimento.BoletoSemRegistro)),
              
            new ListItem(
              EnumUtil.RetornarEnumItemDescricaoFormatada(JDEnum.TiposFormaRecebimento.DebitoAutomaticoCC),
              JDEnum.ConverterTipoFormaRecebimento(JDEnum.TiposFormaRecebimento.DebitoAutomaticoCC)),

            new ListItem(
              EnumUtil.RetornarEnumItemDescricaoFormatada(JDEnum.TiposFormaRecebimento.DebitoCC_Condicional_Parcial),
              JDEnum.ConverterTipoFormaRecebimento(JDEnum.TiposFormaRecebimento.DebitoCC_Condicional_Parcial)),
               
            new ListItem(
              EnumUtil.RetornarEnumItemDescricaoFormatada(JDEnum.TiposFormaRecebimento.DebitoCC_Condicional_Parcial_Com_Limite),
              JDEnum.ConverterTipoFormaRecebimento(JDEnum.TiposFormaRecebimento.DebitoCC_Condicional_Parcial_Com_Limite)),

            new ListItem(
              EnumUtil.RetornarEnumItemDescricaoFormatada(JDEnum.TiposFormaRecebimento.DebitoCC_Condicional_Total),
              JDEnum.ConverterTipoFormaRecebimento(JDEnum.TiposFormaRecebimento.DebitoCC_Condicional_Total)),

            new ListItem(
              EnumUtil.RetornarEnumItemDescricaoFormatada(JDEnum.TiposFormaRecebimento.DebitoCC_Condicional_Total_Com_Limite),
              JDEnum.ConverterTipoFormaRecebimento(JDEnum.TiposFormaRecebimento.DebitoCC_Condicional_Total_Com_Limite)),

            new ListItem(
              EnumUtil.RetornarEnumItemDescricaoFormatada(JDEnum.TiposFormaRecebimento.DescFolha_DebitoCC_Cliente),
              JDEnum.ConverterTipoFormaRecebimento(JDEnum.TiposFormaRecebimento.DescFolha_DebitoCC_Cliente)),

            new ListItem(
              EnumUtil.RetornarEnumItemDescricaoFormatada(JDEnum.TiposFormaRecebimento.DebitoCC_incondicional),
              JDEnum.ConverterTipoFormaRecebimento(JDEnum.TiposFormaRecebimento.DebitoCC_incondicional))
        };
    }
  }
}

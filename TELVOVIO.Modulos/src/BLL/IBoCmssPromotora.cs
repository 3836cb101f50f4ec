/*
 * Declares one method, with no parameters, that returns a DML.CmssPromotoras value.
 */
namespace TELVOVIO.Modulos.BLL
{
    public interface IBoCmssPromotora
    {        
        TELVOVIO.Modulos.DML.CmssPromotoras ConsultarListaPromotoras();
    }
}

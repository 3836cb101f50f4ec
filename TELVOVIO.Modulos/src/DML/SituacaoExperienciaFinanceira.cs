/*
 * Stores char codes, 'A' as 65 and 'Q' as 81; 0 matches no member.
 */
namespace TELVOVIO.Modulos.DML
{
    public enum SituacaoExperienciaFinanceira
    {
        Ativo = 'A',

        Quitado = 'Q'
    }
}

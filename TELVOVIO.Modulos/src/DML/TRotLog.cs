/*
 * Lists routines, each with an explicit number from 0 to 50 and a Portuguese DescriptionAttribute
 * text that can only be read through reflection on the field. Because every number is written out,
 * members can be reordered without changing stored values. Each new member still needs its own
 * unused number, because a repeated value compiles but leaves Enum.GetName free to return either
 * name.
 */
using System.ComponentModel;

namespace TELVOVIO.Modulos.DML
{
    public enum TRotLog
    {
        /// <summary>
        /// Values 0 to 3 describe settling installments, including early settlement and payroll
        /// deduction, and renegotiating an operation.
        /// </summary>
        [Description("Baixa de Parcela")]
        C_MTLCBAIX = 0,

        [Description("Baixa de Parcela Antecipada")]
        C_MTBXPRAN = 1,

        [Description("Renegociação de operação")]
        C_MTLCRENE = 2,

        [Description("Baixa de parcelas por desconto em folha")]
        C_MTLCBXPG = 3,

        /// <summary>
        /// This value is still 4 despite the missing space. Values 4 and 5 describe reversing
        /// settlements and reversing operations.
        /// </summary>
        [Description("Estorno de baixa de parcelas")]
        C_MTESBAIX =4,

        [Description("Estorno de Operação")]
        C_MTESOPER = 5,

        /// <summary>
        /// Values 6 to 11 describe cancelling movements, renegotiations and operation changes,
        /// deleting operations, and changing due dates one at a time or in batch.
        /// </summary>
        [Description("Cancelamento de Movimento")]
        C_MTEXMOVI = 6,

        [Description("Cancelamento de Renegociação")]
        C_MTCNRENE = 7,

        [Description("Exclusão de Operação")]
        C_MTEXOPER = 8,

        [Description("Alteração de Vencimento de Parcela")]
        C_MTALPARC = 9,

        [Description("Alteração de Vencimento em lote")]
        C_MTALTVLT = 10,

        [Description("Cancelamento de Alteração de Operação")]
        C_MTCNALOP = 11,

        [Description("Baixa de Parcelas por Cessão de Crédito ou Bco Comp/vend.")]
        C_MTLCBCCV = 12,

        /// <summary>
        /// Values 13 to 20 all describe capturing files or settlements, including effecting and
        /// cancelling those captures.
        /// </summary>
        [Description("Captura de Arquivos Padrão CNAB")]
        C_MTCPCNAB = 13,

        [Description("Caixa (captura de baixas e estornos)")]
        C_MTCPBXAP = 14,

        [Description("Efetivação da Captura do Arquivo de Baixas")]
        C_MTCPARBX = 15,

        [Description("Captura de Arquivo de operações canceladas")]
        C_MTCPOCAN = 16,

        [Description("Cancelamento da captura de baixas e estornos")]
        C_MTCNBXES = 17,

        [Description("Efetivação da Captura do Arquivo de Estornos")]
        C_MTCPARES = 18,

        [Description("Efetivação da Captura do Arquivo de Baixas e Estornos")]
        C_MTCPBXES = 19,

        [Description("Captura de Baixas Externas")]
        C_MTCPBXEX = 20,

        [Description("Baixa de parcelas com pagamentos confirmados")]
        C_MTBXCCEP = 21,

        [Description("Redirecionamento de Crédito Identificado e Baixado")]
        C_MTRECRED = 22,

        /// <summary>
        /// Reversal entries are not contiguous: they sit at 4, 5, 23 to 27 and 31.
        /// </summary>
        [Description("Estorno de Renegociação/Refinanciamento")]
        C_MTESRENE = 23,

        [Description("Estorno de pagamentos confirmados e baixados")]
        C_MTCABXEP = 24,

        [Description("Estorno de BNDU")]
        C_MTESBNDU = 25,

        [Description("Estorno de parcela via Stored Procedure")]
        C_MTESTSP = 26,

        [Description("Estorno de baixa automática de acordos")]
        C_MTEFBXAC = 27,

        [Description("Geração de operação por pagamento parcial de Fatura")]
        C_MTFEOPFA = 28,

        [Description("Venda de Bem em BNDU")]
        C_MTLCVEND = 29,

        [Description("Integração de Proposta")]
        C_FINTPROP = 30,

        [Description("Estorno de Baixa de Parcelas em lote por operação")]
        C_MTESBXLT = 31,

        [Description("Baixa de Parcelas da Carteira")]
        C_OBBXPACA = 32,

        [Description("Procedure de Remessa WEB")]
        C_PROCREMWEB = 33,

        /// <summary>
        /// Values 34 to 36 are further capture routines, for endorsement, lien-return and
        /// assignment-return files.
        /// </summary>
        [Description("Captura de Averbação")]
        C_MTCPAVRB = 34,

        [Description("Captura de Retorno de Gravames")]
        C_MTCPCSGR = 35,

        [Description("Captura do Arquivo de Retorno de Cessão")]
        C_MTCPCECR = 36,

        [Description("Confirmação On-line")]
        C_MTRMCNWE = 37,

        /// <summary>
        /// From 38 up to the last value, 50, every description concerns transferring, downloading,
        /// uploading, checking, listing or delivering files.
        /// </summary>
        [Description("Transferência de arquivo de descontos para empresa")]
        C_MTTRFEMP = 38,

        [Description("Download de Arquivos de Consignação")]
        C_MTDOWNARQ = 39,

        [Description("Upload de Arquivos de Pagamentos")]
        C_MTUPLDARQP = 40,

        [Description("Conferência de Arquivos Processados")]
        C_MTCNARQP = 41,

        [Description("Cadastro de Entrega de Arquivos")]
        C_MTCDENTR = 42,

        [Description("Entregar Arquivos")]
        C_MTENTARQ = 43,

        [Description("Criar Lista de Arquivos")]
        C_MTCLLST = 44,

        [Description("Upload de Arquivos de Consignação")]
        C_MTUPLDARQC = 45,

        [Description("Efetivação de Arquivos Processados")]
        C_MTEFARQP = 46,

        [Description("Upload de Arquivo de Reembolso de Despesas")]
        C_MTUPACOB = 47,

        [Description("Upload de Arquivo de Cobrança Judicial")]
        C_MTUPCBJD = 48,

        [Description("Upload de Arquivo de Cobrança de Ajuizamento")]
        C_MTUPCBAJ = 49,

        /// <summary>
        /// This is the highest value, so a new member would take 51 to keep the numbering unbroken.
        /// </summary>
        [Description("Upload de Arquivos de Emissão de Linhas Digitáveis")]
        C_MTUPLHDT = 50,
    }
}

/*
 * Formats an exception and its web request context as plain text for the log. ObterTextoLog reads
 * the inherited request properties and the base class's system and exception data. It writes them
 * as session data, general information and exception details, then the original and base stack
 * sections. GeraLogProcessamento.GerarLogExcecao appends this text under its ERRO banner.
 */
using System;
using System.Text;

namespace TELVOVIO.Util
{
    public class LogExcecaoWebService : LogExcecaoWeb
    {
        public LogExcecaoWebService(Exception pEx)
            : base(pEx)
        {
        }

        public override string ObterTextoLog()
        {
            var stb = new StringBuilder();

            // The leading blank line leaves an empty line between the ERRO banner and this block.
            stb.AppendLine();
            stb.AppendLine("Dados da Sessão");
            stb.AppendLine("ID da Sessão:.......: " + this.IdSessao);
            stb.AppendLine("Servidor............: " + this.Servidor);
            stb.AppendLine("Url.................: " + this.Url);
            stb.AppendLine("IP..................: " + this.IP);
            stb.AppendLine("Data Ultimo Request.: " + this.DataUltimoRequest);
            stb.AppendLine("Tempo Ultimo Request: " + this.TempoUltimoRequest);
            stb.AppendLine("Usuário.............: " + this.Usuario);

            stb.AppendLine("Informações Gerais");
            stb.AppendLine("Aplicativo..........: " + this.NomeSistema);
            stb.AppendLine("Versão do Projeto...: " + this.VersaoProjeto);
            stb.AppendLine("Sigla Cliente.......: " + this.SiglaCliente);
            stb.AppendLine("Data Sistema........: " + this.DataSistema.ToShortDateString());

            // Extra lines appear only when the list has entries. They are joined with a line break
            // plus four spaces so each one is indented; for example, items "a" and "b" give "
            // a" and "    b" on separate lines.
            if (this.OutrasInformacoes != null && this.OutrasInformacoes.Count > 0)
            {
                stb.AppendLine("Outras Informações..: ");
                stb.AppendLine("    " + String.Join(Environment.NewLine + "    ", this.OutrasInformacoes.ToArray()));
            }

            stb.AppendLine("Detalhes da Exceção");
            stb.AppendLine("ID do Erro..........: " + this.IDErro);
            stb.AppendLine("Classe da Exceção...: " + this.ClasseExcecao);
            stb.AppendLine("Mensagem Original...: " + this.MensagemExcecao);
            stb.AppendLine();
            stb.AppendLine("Pilha Original:");
            stb.AppendLine("MSG: " + this.MensagemExcecao);
            stb.AppendLine("Erro: " + this.ExcecaoTexto);

            stb.AppendLine("Pilha Base:");
            stb.AppendLine("MSG: " + this.MensagemExcecaoBase);
            stb.AppendLine("Erro: " + this.ExcecaoBase);
            stb.AppendLine();

            return stb.ToString();
        }
    }
}

/*
 * Builds XML-shaped request text from a set of header properties and a dictionary of named
 * parameters. Callers fill the properties and Parametros, then call one of two builders.
 * ToStringParam gives a flat form with one element per parameter. montarXMLIntegracao gives a form
 * in which each header field and each parameter becomes a CAMPOS block holding CAMPO and VALOR.
 * Both builders upper-case parameter keys and escape only & and < in values, and they write keys
 * as they are.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TELVOVIO.Modulos.DML
{
    public class DadosXML
    {
        #region Variaveis privadas

        private string rotina;
        private string codigoSistema;
        private string urlRetorno;
        /// <summary>
        /// The constructor creates this empty so both builders can enumerate it at once; assigning
        /// null through the Parametros setter makes their foreach throw.
        /// </summary>
        private Dictionary<String, String> parametros;
        private string siteorigem;
        private string siteDestino;
        private string usuario;
        private string urlFiMenu;
        private string conteudo;
        #endregion

        #region Propriedades
        public string Usuario
        {
            get { return usuario; }
            set { usuario = value; }
        }

        public string Rotina
        {
            get { return rotina; }
            set { rotina = value; }
        }

        public string SiteOrigem
        {
            get { return this.siteorigem; }
            set { this.siteorigem = value; }
        }

        public string CodigoSistema
        {
            get { return codigoSistema; }
            set { codigoSistema = value; }
        }

        public string UrlRetorno
        {
            get { return urlRetorno; }
            set { urlRetorno = value; }
        }

        public string UrlAnterior
        {
            get { return urlFiMenu; }
            set { urlFiMenu = value; }
        }

        public string Conteudo
        {
            get { return conteudo; }
            set { conteudo = value; }
        }

        public string SiteDestino
        {
            get { return siteDestino; }
            set { siteDestino = value; }
        }

        public Dictionary<String, String> Parametros
        {
            get { return parametros; }
            set { parametros = value; }
        }
        #endregion

        public DadosXML()
        {
            parametros = new Dictionary<String, String>();
        }

        /// <summary>
        /// Writes one element per parameter inside DADOS. For example, {"cpf": "A&amp;B"} gives
        /// "&lt;DADOS&gt;" and a newline, then "&lt;CPF&gt;A&amp;amp;B&lt;/CPF&gt;", then
        /// "&lt;/DADOS&gt;" and a newline, with no newlines between parameter elements. Each value
        /// must be non-null, since Replace is called on it.
        /// </summary>
        public String ToStringParam()
        {
            StringBuilder ret = new StringBuilder();
            ret.AppendLine("<DADOS>");
            foreach (KeyValuePair<string, string> item in this.Parametros)
            {
                ret.Append("<");
                // Because keys are upper-cased, "cpf" and "CPF" both produce a CPF element.
                ret.Append(item.Key.ToUpper());
                ret.Append(">");
                // The ampersand must be replaced first. Otherwise the "&lt;" produced for "<"
                // would become "&amp;lt;".
                ret.Append(item.Value.Replace("&", "&amp;").Replace("<", "&lt;"));
                ret.Append("</");
                ret.Append(item.Key.ToUpper());
                ret.Append(">");
            }
            ret.AppendLine("</DADOS>");
            return ret.ToString();
        }

        /// <summary>
        /// Writes the six header fields in a fixed order under DADOSGERAIS, then every parameter
        /// under PARAMETROS in the dictionary's enumeration order. Each header property must be
        /// non-null, because its value goes through TrocaCharEspecial.
        /// </summary>
        public string montarXMLIntegracao()
        {
            StringBuilder ret = new StringBuilder();
            ret.AppendLine("<DADOS>");
            ret.AppendLine("<DADOSGERAIS>");
            this.MontarCamposConsultaXML(ret, "CODIGOSISTEMA", this.CodigoSistema);
            this.MontarCamposConsultaXML(ret, "URLRETORNO", this.UrlRetorno);
            this.MontarCamposConsultaXML(ret, "SITEORIGEM", this.SiteOrigem);
            this.MontarCamposConsultaXML(ret, "USUARIO", this.Usuario);
            this.MontarCamposConsultaXML(ret, "ROTINA", this.Rotina);
            this.MontarCamposConsultaXML(ret, "URLANTERIOR", this.UrlAnterior);
            ret.AppendLine("</DADOSGERAIS>");
            ret.AppendLine("<PARAMETROS>");

            foreach (KeyValuePair<string, string> item in this.Parametros)
            {
                this.MontarCamposConsultaXML(ret, item.Key.ToUpper(), item.Value);
            }
            ret.AppendLine("</PARAMETROS>");
            ret.AppendLine("</DADOS>");
            return ret.ToString();
        }

        /// <summary>
        /// Appends one block with fixed leading spaces but no line breaks, so consecutive blocks
        /// run together on one line. For ("ROTINA", "a&lt;b"), VALOR holds "a&amp;lt;b"; the field
        /// name is written unescaped.
        /// </summary>
        private void MontarCamposConsultaXML(StringBuilder pString, String pCampo, String pValor)
        {
            pString.Append("       <CAMPOS>");
            pString.Append("            <CAMPO>");
            pString.Append(pCampo);
            pString.Append("</CAMPO>");
            pString.Append("            <VALOR>");
            pString.Append(this.TrocaCharEspecial(pValor));
            pString.Append("</VALOR>");
            pString.Append("       </CAMPOS>");
        }

        private string TrocaCharEspecial(string valor)
        {
            return valor.Replace("&", "&amp;").Replace("<", "&lt;");
        }

    }
}

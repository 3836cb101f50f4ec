/*
 * Wraps the static TELVOVIO.Dados.CriarProc operations for loading configuration, generating and
 * saving procedure scripts and writing RegrasDeAcesso.xml, and can gate some of them behind a
 * console check. Instances hold no fields, so any state between calls lives in that static class.
 * The gate calls ValidarDominio first and prompts for a counter-password only if it returns false.
 * The answer is computed by GerarSenha from a time- and random-based challenge.
 */
using TELVOVIO.Dados;
using TELVOVIO.Util;
using System;
using System.IO;
using System.Net.NetworkInformation;

namespace TELVOVIO.SQL
{
    using Util = TELVOVIO.Util.Util;

    public class CriarProc
    {
        /// <summary>
        /// Both constructors only forward to the static CarregarConfiguracao, with or without sigla
        /// and alias.
        /// </summary>
        public CriarProc(string pDiretorioBase = "")
        {
            TELVOVIO.Dados.CriarProc.CarregarConfiguracao(pDiretorioBase);
        }
        public CriarProc(string pSigla, string pAlias, string pDiretorioBase = "")
        {
            TELVOVIO.Dados.CriarProc.CarregarConfiguracao(pSigla, pAlias, pDiretorioBase);
        }
        public void AlimentarTodosOsScripts(string pDiretorioBase = "")
        {
            TELVOVIO.Dados.CriarProc.AlimentarTodosOsScripts(pDiretorioBase);
        }
        /// <summary>
        /// Both branches pass false as the first argument; only CriarProcsNaoExistentesNaBase
        /// passes true. When validation is requested and fails, nothing runs and 0 is returned.
        /// </summary>
        public int CriarProcs(bool pValidarContraChave = false, string pDiretorioBase = "", string pUDLs = "")
        {
            int i = 0;

            if (pValidarContraChave)
            {
                if (ValidarDominio() || ValidarContraSenha())
                {
                    i = TELVOVIO.Dados.CriarProc.CriarProcs(false, pDiretorioBase, pUDLs);
                }
            }
            else
            {
                i = TELVOVIO.Dados.CriarProc.CriarProcs(false, pDiretorioBase, pUDLs);
            }
           
            return i;
        }
        public int CriarProcs(string pSigla, string pDiretorioBase = "", string pUDLs = "")
        {
            return TELVOVIO.Dados.CriarProc.CriarProcs(pSigla, pDiretorioBase, pUDLs);
        }
        public int CriarProcsNaoExistentesNaBase(string pDiretorioBase = "", string pUDLs = "")
        {
            return TELVOVIO.Dados.CriarProc.CriarProcs(true, pDiretorioBase, pUDLs);
        }
        /// <summary>
        /// The file is written only when GerarRegraAcessoXML leaves Docregras non-null. An empty or
        /// whitespace directory falls back to the current directory, and an existing file is
        /// deleted before Save.
        /// </summary>
        public void CriarXmlRegraDeAcesso(string pDiretorioBase = "")
        {
            TELVOVIO.Dados.CriarProc.GerarRegraAcessoXML(pDiretorioBase);

            if (TELVOVIO.Dados.CriarProc.Docregras != null)
            {
                if (string.IsNullOrWhiteSpace(pDiretorioBase))
                    pDiretorioBase = Arquivos.GetCorrenteDirectory();
                string sPathRegras = Path.Combine(pDiretorioBase, "RegrasDeAcesso.xml");

                if (File.Exists(sPathRegras))
                    File.Delete(sPathRegras);

                TELVOVIO.Dados.CriarProc.Docregras.Save(sPathRegras);              
            }
        }
        /// <summary>
        /// Produces either a 7-digit code (CriarSenha, and any type other than PlainText) or a
        /// PlainText form. Example for "AB" with VersaoLeaoV1: 65*2+66*3=328, sqrt*1e6 plus 209e6
        /// gives 227110770.28, scaled once to 22711077.03, giving "2711077".
        /// </summary>
        private string GerarSenha(string Pa_String, Util.Tipo Pa_Tipo, Util.Versao Pa_Versao)
        {
            int vlrVersao;
            double val = 0;
            //Desliga case-sensitive, antes digitava sobre uma string case-sensitive
            string Algo = Pa_String.ToUpper();

            if (Pa_Versao == Util.Versao.Versao100)
                vlrVersao = 0;
            else if (Pa_Versao == Util.Versao.Versao200)
                vlrVersao = 200;
            else if (Pa_Versao == Util.Versao.VersaoLeaoV1)
                vlrVersao = 209;
            else
                vlrVersao = 0;

            // This branch returns early, so the digit loop below never runs for PlainText under
            // VersaoLeaoV1. It uses the original casing of Pa_String plus the current HHmmss time,
            // so the result varies between calls.
            if (Pa_Versao == Util.Versao.VersaoLeaoV1 && Pa_Tipo == Util.Tipo.PlainText)
            {
                var s = Util.L_Algor(Util.L_Algor("900", Util.Tipo.PlainText, Pa_Versao), Util.Tipo.PlainText, Pa_Versao);
                return s + Util.L_Algor(s + Pa_String + DateTime.Now.ToString("HHmmss"), Util.Tipo.PlainText, Pa_Versao);
            }
            if (Pa_Tipo != Util.Tipo.CriarSenha && Pa_Tipo != Util.Tipo.PlainText)
                Pa_Tipo = Util.Tipo.CriarSenha;

            // Characters are weighted by their 1-based position plus one, so the first character
            // counts twice.
            for (int i = Algo.Length; i >= 1; i--)
            {
                char letra = Convert.ToChar(Algo[i - 1].ToString());
                val += (Convert.ToInt32(letra) * (i + 1));
            }
            val = Math.Round(Math.Sqrt(val) * 1000000 + (vlrVersao * 1000000), 2);
            // Dividing by ten until the value fits keeps at most 8 integer digits before rounding.
            while (val > 99999999)
                val *= 0.1;

            // PadLeft(8) always yields at least 8 characters, so the next step always keeps
            // exactly the last 7.
            string sRet = Convert.ToString(Math.Round(val, 0)).PadLeft(8, '0');
            if (sRet.Length > 7)
                sRet = sRet.Substring(sRet.Length - 7, sRet.Length - (sRet.Length - 7));

            if (Pa_Tipo != Util.Tipo.PlainText)
                return sRet;

            // The two substrings overlap on the second digit. Each is shifted so that, for
            // example, 27 becomes 69 ('E') while 71 stays 'G'. For "2711077" that gives "EG1077".
            int i1 = Convert.ToInt32(sRet.Substring(0, 2));
            int i2 = Convert.ToInt32(sRet.Substring(1, 2));

            if (i1 < 23)
                i1 += 100;
            else if (i1 > 22 && i1 < 48)
                i1 += 42;
            else if (i1 > 47 && i1 < 65)
                i1 += 26;
            else if (i1 > 90 && i1 < 97)
                i1 -= 10;

            if (i2 < 23)
                i2 += 100;
            else if (i2 > 22 && i2 < 48)
                i2 += 42;
            else if (i2 > 47 && i2 < 65)
                i2 += 26;
            else if (i2 > 90 && i2 < 97)
                i2 -= 10;

            return Convert.ToString((char)i1) + Convert.ToString((char)i2) + sRet.Substring(sRet.Length - 4, 4);
        }
        public string PegaScriptPronto(string pDiretorioBase = "")
        {
            return TELVOVIO.Dados.CriarProc.PegaScriptPronto(pDiretorioBase);
        }
        /// <summary>
        /// Without a path the current directory is used for output, but pDiretorioBase is passed on
        /// unchanged, even if empty.
        /// </summary>
        public void SalvarProcs(string pDiretorioBase = "")
        {
            string sPath = pDiretorioBase;
            if (string.IsNullOrEmpty(sPath))
                sPath = Arquivos.GetCorrenteDirectory();

            if (ValidarDominio() || ValidarContraSenha())
            {
                SalvarProcs(sPath, false, pDiretorioBase);
            }
        }
        public void SalvarProcs(string pPath, bool pSomenteDiferenca, string pDiretorioBase = "")
        {
            SalvarProcs(pPath, pSomenteDiferenca, false, pDiretorioBase);
        }
        /// <summary>
        /// This overload does no validation; only the wrappers around it prompt.
        /// </summary>
        public void SalvarProcs(string pPath, bool pSomenteDiferenca, bool pArquivoUnico, string pDiretorioBase = "")
        {
            TELVOVIO.Dados.CriarProc.SalvarProcs(pPath, pSomenteDiferenca, pArquivoUnico, pDiretorioBase);
        }
        public void SalvarProcsArquivoUnico(string pDiretorioBase = "")
        {
            string sPath = pDiretorioBase;
            if (string.IsNullOrEmpty(sPath))
                sPath = Arquivos.GetCorrenteDirectory();

            if (ValidarDominio() || ValidarContraSenha())
            {
                SalvarProcs(sPath, false, true, pDiretorioBase);
            }
        }
        public void SalvarProcsNaoExistentesNaBase(string pDiretorioBase = "")
        {
            string sPath = pDiretorioBase;
            if (string.IsNullOrEmpty(sPath))
                sPath = Arquivos.GetCorrenteDirectory();

            if (ValidarDominio() || ValidarContraSenha())
            {
                SalvarProcs(sPath, true, pDiretorioBase);
            }
        }
        /// <summary>
        /// Shows a challenge made from a random 0–999 prefix and the time-based PlainText form,
        /// then expects the 7-digit CriarSenha code of that challenge typed exactly. Any other
        /// input, including end of input, prints the error and returns false.
        /// </summary>
        private bool ValidarContraSenha()
        {
            string sSenha = Util.L_Algor(DateTime.Now.ToString("HHmmssfff"), Util.Tipo.PlainText, Util.Versao.VersaoLeaoV1);
            sSenha = GerarSenha(new Random().Next(0, 1000).ToString() + sSenha, Util.Tipo.PlainText, Util.Versao.VersaoLeaoV1);
            
            Console.WriteLine(string.Format(PROC.App_GlobalResources.GlobalCriaProc.MSG_CRIAPROC_SENHA, sSenha));
            Console.WriteLine(PROC.App_GlobalResources.GlobalCriaProc.MSG_CRIAPROC_CONTRA_SENHA);

            string contraSenha = GerarSenha(sSenha, Util.Tipo.CriarSenha, Util.Versao.VersaoLeaoV1);
            if (Console.ReadLine() == contraSenha)
                return true;

            Console.WriteLine(PROC.App_GlobalResources.GlobalCriaProc.ERRO_CRIAPROC_CONTRA_SENHA);
            return false;
        }
        /// <summary>
        /// No ping is sent: it returns true unless creating the Ping object throws a PingException.
        /// </summary>
        private bool ValidarDominio()
        {
            try
            {
                Ping pingSender = new Ping();
                return true;
            }
            catch (PingException)
            {
                return false;
            }
        }
    }
}

/*
 * Checks the check digits of Brazilian bank branch and account numbers against the limits and
 * flags of a DML.Banco. The public entry points first test lengths, then, when ValidaDvCalcNum is
 * set, pick a routine by bank number through ValidarDvCC or ValidarDvAgencia. Each routine
 * computes the expected digit from a weighted sum of the leading digits, returns it in
 * pDvCalculado and compares it with the given digit, ignoring case. Most account routines share
 * CalculaRestoPadrao for the sum modulo 11. Errors come back as text built by DML.EnumUtil from an
 * ErroAgenciaConta value, and bank numbers not listed pass unchecked.
 */
using System;

namespace TELVOVIO.Modulos.BLL
{
    /// <summary>
    /// Holds no fields, so each call works only on its arguments and its out parameters.
    /// </summary>
    public class BoValidaDadosBancarios
    {
        /// <summary>
        /// Passes pWebService as false, so an empty account digit always fails the digit length
        /// check when the bank sets digit limits.
        /// </summary>
        public void ValidaDVContaCorrente(DML.Banco pBanco, string pNrAgencia, string pNrConta,
           string pDvConta, out string pDvCalculado, out string pMensagemErro)
        {
            ValidaDVContaCorrente(pBanco, pNrAgencia, pNrConta, pDvConta, out pDvCalculado, out pMensagemErro, false);
        }

        /// <summary>
        /// Runs the checks in a fixed order: account length, then digit length, then the computed
        /// digit. The first failure sets pMensagemErro and ends the call. pDvCalculado is filled
        /// only when a routine actually computes a digit.
        /// </summary>
        public void ValidaDVContaCorrente(DML.Banco pBanco, string pNrAgencia, string pNrConta,
            string pDvConta, out string pDvCalculado, out string pMensagemErro, bool pWebService)
        {
            pDvCalculado = string.Empty;
            pMensagemErro = string.Empty;
            // Null strings become empty so the Length reads and ToUpper below cannot throw;
            // pNrAgencia is left as given.
            pNrConta = pNrConta == null ? string.Empty : pNrConta;
            pDvConta = pDvConta == null ? string.Empty : pDvConta;

            // A missing bank returns with both outputs empty, which callers see as no error.
            if (pBanco == null)
                return;
            // Both limits apply, inclusive, once either is positive. With minimum 5 and maximum 8,
            // "1234" and "123456789" fail and "12345678" passes. A blank account fails whenever
            // limits are set.
            if (pBanco.TamanhoMaxConta > 0 || pBanco.TamanhoMinConta > 0)
            {
                if (string.IsNullOrWhiteSpace(pNrConta) || pBanco.TamanhoMaxConta < pNrConta.Length || pNrConta.Length < pBanco.TamanhoMinConta)
                {
                    pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.ContaCorrenteInvalida);
                    return;
                }
            }
            if (pBanco.TamanhoMaxDvConta > 0 || pBanco.TamanhoMinDvConta > 0)
            {
                // In web-service mode an empty digit skips the length test, so the calculation
                // below can still run and return the computed digit.
                if (!pWebService || pDvConta.Length != 0)//webservice passa 0 campos, e quando calcular, atualizar os campos
                {
                    // Digit length outside the bank's inclusive minimum and maximum is reported as
                    // an invalid digit, not as an invalid account.
                    if (pBanco.TamanhoMaxDvConta < pDvConta.Length || pDvConta.Length < pBanco.TamanhoMinDvConta)
                    {
                        //2014/03/11 - tarefa#10325
                        if (pWebService && pBanco.ValidaDvCalcNum)
                        {
                            // Runs only to fill pDvCalculado for the web-service caller; its
                            // result and message are discarded because the next line overwrites
                            // the message.
                            ValidarDvCC(pBanco.Numero, pNrAgencia, pNrConta, pDvConta.ToUpper(), out pDvCalculado, out pMensagemErro);
                        }
                        pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.DVContaInvalido);
                        return;
                    }
                }
            }
            // Short-circuit order matters: the digit is computed only when ValidaDvCalcNum is set.
            // A mismatch becomes an error only if the routine left no message of its own (that
            // message, such as too few digits, is kept) and AssumirDvCalcConta is off. With
            // AssumirDvCalcConta on, a wrong or empty digit gives no error and the caller can take
            // pDvCalculado instead.
            if (pBanco.ValidaDvCalcNum && !ValidarDvCC(pBanco.Numero, pNrAgencia, pNrConta, pDvConta.ToUpper(), out pDvCalculado, out pMensagemErro)
                && string.IsNullOrWhiteSpace(pMensagemErro) && !pBanco.AssumirDvCalcConta)
            {
                pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.DVContaInvalido);
            }
        }
        /// <summary>
        /// Valida DV da conta 
        /// Criada referente a US#43275
        /// Utilizando como base a js US#43419-RN006
        /// </summary>
        /// <param name="pCodigoBanco">banco</param>
        /// <param name="pAgencia">agencia</param>
        /// <param name="pConta">conta</param>
        /// <param name="pDv">dv - digito verificador</param>
        /// <returns>DV informado está correto</returns>
        public bool ValidarDvCC(string pCodigoBanco, string pAgencia, string pConta, string pDv, out string pDvCalculado, out string pMensagemErro)
        {
            // Dispatches on the three-character bank number. Any other number returns true with an
            // empty computed digit, so such accounts always pass.
            pDvCalculado = string.Empty;
            pMensagemErro = string.Empty;
            switch (pCodigoBanco)
            {
                case "001": return ValidaDvCCBancoDoBrasil(pConta, pDv, out pDvCalculado, out pMensagemErro);
                case "033": return ValidaDvCCSantander(pAgencia, pConta, pDv, out pDvCalculado, out pMensagemErro);
                case "041": return ValidaDvCCBanrisul(pConta, pDv, out pDvCalculado, out pMensagemErro);
                case "104": return ValidaDvCCCaixaEconomica(pAgencia, pConta, pDv, out pDvCalculado, out pMensagemErro);
                case "237": return ValidaDvCCBradesco(pConta, pDv, out pDvCalculado, out pMensagemErro);
                case "341": return ValidaDvCCItau(pAgencia, pConta, pDv, out pDvCalculado, out pMensagemErro);
                case "356": return ValidaDvCCReal(pAgencia, pConta, pDv, out pDvCalculado, out pMensagemErro);
                case "399": return ValidaDvCCHSBC(pAgencia, pConta, pDv, out pDvCalculado, out pMensagemErro);
                case "745": return ValidaDvCCCitibank(pConta, pDv, out pDvCalculado, out pMensagemErro);
                default: return true;
            }
        }
        /// <summary>
        /// Data: 12/06/2013
        /// Descrição: Valida o DV da conta corrente para os 
        ///            BANCOS: DOBRASIL;
        /// </summary>
        /// <param name="pConta">Número da conta</param>
        /// <param name="pDv">Dígito verificador</param>
        /// <param name="pMensagemErro">Mensagem a ser apresentada</param>
        private bool ValidaDvCCBancoDoBrasil(string pConta, string pDv, out string pDvCalculado, out string pMensagemErro)
        {
            // Uses only the first 8 account characters with weights 9 down to 2; anything after
            // them is ignored.
            pDvCalculado = string.Empty;
            pMensagemErro = string.Empty;
            int[] _peso = { 9, 8, 7, 6, 5, 4, 3, 2 };
            int _valorFixo = 11;
            // Too few characters cannot be weighted, so this is reported as a configuration error
            // rather than a wrong digit.
            if (pConta.Length < 8)
            {
                pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.ConfigBancariasInvalidas);
                return false;
            }
            int _resto = CalculaRestoPadrao(8, _peso, pConta, false);
            //Obtém o DV calculado
            int _valorDv = _valorFixo - _resto;
            string _resultado;
            // The digit is 11 minus the remainder: 10 becomes "X" and 11 (remainder 0) becomes
            // "0". For "00000001" the sum is 1*2 = 2, the remainder is 2 and the digit is "9".
            switch (_valorDv)
            {
                case 10:
                    _resultado = "X";
                    break;
                case 11:
                    _resultado = "0";
                    break;
                default:
                    _resultado = _valorDv.ToString();
                    break;
            }
            pDvCalculado = _resultado;
            //Confirmação do DV
            return string.Compare(_resultado, pDv, true) == 0;
        }

        /// <summary>
        /// Descrição: Valida o DV da conta corrente para os BANCOS: SANTANDER
        /// </summary>
        /// <param name="pConta">Número da conta</param>
        /// <param name="pDv">Dígito verificador</param>
        /// <param name="pMensagemErro">Mensagem a ser apresentada</param>
        private bool ValidaDvCCSantander(string pAgencia, string pConta, string pDv, out string pDvCalculado, out string pMensagemErro)
        {
            pDvCalculado = string.Empty;
            pMensagemErro = string.Empty;
            int _somaTotal = 0;
            int[] _valores = new int[14];
            int[] _resultadoFinal = new int[14];
            int[] _peso = new int[] { 9, 7, 3, 1, 0, 0, 9, 7, 1, 3, 1, 9, 7, 3 };
            // Joins agency, the literal "00" and the account, then weights the first 14
            // characters. The zero weights fall on positions 5 and 6, where the inserted zeros sit
            // when the agency has 4 digits.
            string _agenciaConta = pAgencia + "00" + pConta;
            if (_agenciaConta.Length < 14)
            {
                pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.ConfigBancariasInvalidas);
                return false;
            }
            for (int x = 0; x < 14; x++)
            {
                // Each character is parsed on its own, so a non-digit makes Convert.ToInt32 throw
                // a FormatException.
                _valores[x] = Convert.ToInt32(_agenciaConta[x].ToString());
                _resultadoFinal[x] = _valores[x] * _peso[x];
            }
            foreach (int _resultado in _resultadoFinal)
            {
                // Products are at most 9*9 = 81, so they have at most two digits; for products of
                // 10 or more only the units digit is added, e.g. 63 adds 3.
                if (_resultado >= 10)
                {
                    _somaTotal = _somaTotal + Convert.ToInt32(_resultado.ToString()[1].ToString());
                }
                else
                {
                    _somaTotal = _somaTotal + _resultado;
                }
            }
            //Obtém o DV calculado
            int _restoDivisao = _somaTotal % 10;
            string _resultado2;
            // The digit is what lifts the sum to the next multiple of ten: a sum of 43 gives
            // remainder 3 and digit "7", a sum of 40 gives "0".
            if (_restoDivisao == 0)
            {
                _resultado2 = "0";
            }
            else
            {
                int _dezenaSuperior = 10 - _restoDivisao;
                _resultado2 = _dezenaSuperior.ToString();
            }
            pDvCalculado = _resultado2;
            //Confirmação do DV
            return (string.Compare(_resultado2, pDv, true) == 0);
        }

        /// <summary>
        /// Descrição: Valida o DV da conta corrente para os BANCOS: BANRISUL
        /// </summary>
        /// <param name="pConta">Número da conta</param>
        /// <param name="pDv">Dígito verificador</param>
        /// <param name="pMensagemErro">Mensagem a ser apresentada</param>
        private bool ValidaDvCCBanrisul(string pConta, string pDv, out string pDvCalculado, out string pMensagemErro)
        {
            pDvCalculado = string.Empty;
            pMensagemErro = string.Empty;
            // Weights the first 9 account digits with this table and takes the sum modulo 11
            // through CalculaRestoPadrao.
            int[] _peso = { 3, 2, 4, 7, 6, 5, 4, 3, 2 };
            int _valorFixo = 11;
            if (pConta.Length < 9)
            {
                pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.ConfigBancariasInvalidas);
                return false;
            }
            int _resto = CalculaRestoPadrao(9, _peso, pConta, false);
            //Obtém o DV calculado
            string _resultado;
            // Remainder 0 gives "0", remainder 1 gives "6", and any other remainder r gives 11 -
            // r; remainder 4 gives "7".
            switch (_resto)
            {
                case 0:
                    _resultado = "0";
                    break;
                case 1:
                    _resultado = "6";
                    break;
                default:
                    _resultado = (_valorFixo - _resto).ToString();
                    break;
            }
            pDvCalculado = _resultado;
            //Confirmação do DV
            return string.Compare(_resultado, pDv, true) == 0;
        }

        /// <summary>
        /// Validates account digits for bank 104 over agency plus account, at least 15 characters.
        /// </summary>
        private bool ValidaDvCCCaixaEconomica(string pAgencia, string pConta, string pDv, out string pDvCalculado, out string pMensagemErro)
        {
            pDvCalculado = string.Empty;
            pMensagemErro = string.Empty;
            int[] _peso = { 8, 7, 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            string _agenciaConta = pAgencia + pConta;
            if (_agenciaConta.Length < 15)
            {
                pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.ConfigBancariasInvalidas);
                return false;
            }
            // The flag makes CalculaRestoPadrao multiply the sum by 10 before taking it modulo 11.
            // A sum of 5 gives 50 % 11 = 6, so the digit is "6".
            int _resto = CalculaRestoPadrao(15, _peso, _agenciaConta, true);
            //Obtém o DV calculado
            string _resultado = (_resto == 10 ? "0" : _resto.ToString());
            pDvCalculado = _resultado;
            //Confirmação do DV
            return (string.Compare(_resultado, pDv, true) == 0);
        }

        /// <summary>
        /// Validates account digits for bank 237 from the first 7 account characters with weights
        /// 2,7,6,5,4,3,2.
        /// </summary>
        private bool ValidaDvCCBradesco(string pConta, string pDv, out string pDvCalculado, out string pMensagemErro)
        {
            pMensagemErro = string.Empty;
            pDvCalculado = string.Empty;
            int[] _peso = new int[] { 2, 7, 6, 5, 4, 3, 2 };
            int _valorFixo = 11;
            if (pConta.Length < 7)
            {
                pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.ConfigBancariasInvalidas);
                return false;
            }
            int _resto = CalculaRestoPadrao(7, _peso, pConta, false);
            //Obtém o DV calculado
            string _resultado;
            // Remainder 0 gives "0", remainder 1 gives the letter "P" (lower-case "p" also matches
            // because the comparison ignores case), and any other remainder r gives 11 - r.
            switch (_resto)
            {
                case 0:
                    _resultado = "0";
                    break;
                case 1:
                    _resultado = "P";
                    break;
                default:
                    _resultado = (_valorFixo - _resto).ToString();
                    break;
            }
            pDvCalculado = _resultado;
            //Confirmação do DV
            return (string.Compare(_resultado, pDv, true) == 0);
        }

        /// <summary>
        /// Validates account digits for bank 341 from the first 9 characters of agency plus
        /// account, with weights alternating 2 and 1.
        /// </summary>
        private bool ValidaDvCCItau(string pAgencia, string pConta, string pDv, out string pDvCalculado, out string pMensagemErro)
        {
            pDvCalculado = string.Empty;
            pMensagemErro = string.Empty;
            int[] _valores = new int[09];
            int[] _totalMulti = new int[09];
            int[] _peso = new int[] { 2, 1, 2, 1, 2, 1, 2, 1, 2 };
            int _somaTotal = 0;
            string _agenciaConta = pAgencia + pConta;
            if (_agenciaConta.Length < 9)
            {
                pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.ConfigBancariasInvalidas);
                return false;
            }
            for (int x = 0; x < 9; x++)
            {
                _valores[x] = Convert.ToInt32(_agenciaConta[x].ToString());
                _totalMulti[x] = _valores[x] * _peso[x];
            }
            foreach (int _resultado in _totalMulti)
            {
                // Products are at most 9*2 = 18; for two-digit products both digits are added, so
                // 16 adds 1 + 6 = 7.
                if (_resultado >= 10)
                {
                    _somaTotal = _somaTotal + (Convert.ToInt32(_resultado.ToString()[0].ToString()) + Convert.ToInt32(_resultado.ToString()[1].ToString()));
                }
                else
                {
                    _somaTotal = _somaTotal + _resultado;
                }
            }
            int _dezena = 10;
            int _resto = _somaTotal % _dezena;
            //Obtém o DV calculado
            string _resultado2;
            // As with Santander, the digit tops the sum up to a multiple of ten: a sum of 27 gives
            // "3", a sum of 30 gives "0".
            if (_resto == 0)
            {
                _resultado2 = "0";
            }
            else
            {
                int _subtracao = _dezena - _resto;
                _resultado2 = _subtracao.ToString();
            }
            pDvCalculado = _resultado2;
            //Confirmação do DV
            return (string.Compare(_resultado2, pDv, true) == 0);
        }

        /// <summary>
        /// Descrição: Valida o DV da conta corrente para os BANCOS: REAL
        /// </summary>
        private bool ValidaDvCCReal(string pAgencia, string pConta, string pDv, out string pDvCalculado, out string pMensagemErro)
        {
            pDvCalculado = string.Empty;
            pMensagemErro = string.Empty;
            // Weights the first 11 characters of agency plus account; the sum is taken modulo 11
            // through CalculaRestoPadrao.
            int[] _peso = { 8, 1, 4, 7, 2, 2, 5, 9, 3, 9, 5 };
            int _valorFixo = 11;
            string _agenciaConta = pAgencia + pConta;
            if (_agenciaConta.Length < 11)
            {
                pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.ConfigBancariasInvalidas);
                return false;
            }
            int _resto = CalculaRestoPadrao(11, _peso, _agenciaConta, false);
            //Obtém o DV calculado
            string _resultado;
            // Remainder 0 gives "1", remainder 1 gives "0", and any other remainder r gives 11 -
            // r.
            switch (_resto)
            {
                case 0:
                    _resultado = "1";
                    break;
                case 1:
                    _resultado = "0";
                    break;
                default:
                    _resultado = (_valorFixo - _resto).ToString();
                    break;
            }
            pDvCalculado = _resultado;
            //Confirmação do DV
            return (string.Compare(_resultado, pDv, true) == 0);
        }

        /// <summary>
        /// Descrição: Valida o DV da conta corrente para os BANCOS: HSBC
        /// </summary>
        private bool ValidaDvCCHSBC(string pAgencia, string pConta, string pDv, out string pDvCalculado, out string pMensagemErro)
        {
            pDvCalculado = string.Empty;
            pMensagemErro = string.Empty;
            // Weights the first 10 characters of agency plus account with 8, 9, then 2 up to 9.
            int[] _peso = { 8, 9, 2, 3, 4, 5, 6, 7, 8, 9 };
            string _agenciaConta = pAgencia + pConta;
            if (_agenciaConta.Length < 10)
            {
                pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.ConfigBancariasInvalidas);
                return false;
            }
            int _resto = CalculaRestoPadrao(10, _peso, _agenciaConta, false);
            //Obtém o DV calculado
            string _resultado;
            // Here the remainder is the digit itself, with 0 and 10 both written as "0"; remainder
            // 7 gives "7".
            if (_resto == 0 || _resto == 10)
            {
                _resultado = "0";
            }
            else
            {
                _resultado = _resto.ToString();
            }
            pDvCalculado = _resultado;
            //Confirmação do DV
            return (string.Compare(_resultado, pDv, true) == 0);
        }

        /// <summary>
        /// Descrição: Valida o DV da conta corrente para os BANCOS: Citibank
        /// </summary>
        private bool ValidaDvCCCitibank(string pConta, string pDv, out string pDvCalculado, out string pMensagemErro)
        {
            pDvCalculado = string.Empty;
            pMensagemErro = string.Empty;
            // Weights the first 10 account characters with 11 down to 2; the agency takes no part.
            int[] _peso = { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };
            int _valorFixo = 11;
            if (pConta.Length < 10)
            {
                pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.ConfigBancariasInvalidas);
                return false;
            }
            int _resto = CalculaRestoPadrao(10, _peso, pConta, false);
            //Obtém o DV calculado
            string _resultado;
            // Remainders 0 and 1 give "0", and any other remainder r gives 11 - r, so the digit is
            // never 10.
            if (_resto <= 1)
            {
                _resultado = "0";
            }
            else
            {
                _resultado = (_valorFixo - _resto).ToString();
            }
            pDvCalculado = _resultado;
            //Confirmação do DV
            return (string.Compare(_resultado, pDv, true) == 0);
        }
        /// <summary>
        /// Parses the first pQtdValores characters of pDigitos one by one and returns the weighted
        /// sum modulo 11, a value from 0 to 10. pPeso must hold at least pQtdValores weights,
        /// callers check the string length first, and a non-digit character makes Convert.ToInt32
        /// throw a FormatException.
        /// </summary>
        private int CalculaRestoPadrao(int pQtdValores, int[] pPeso, string pDigitos, bool pIsCaixaEcononomica)
        {
            int _somaTotal = 0;
            int _valorFixo = 11;

            int[] _valores = new int[pQtdValores];
            for (int _i = 0; _i < pQtdValores; _i++)
            {
                _valores[_i] = Convert.ToInt32(pDigitos[_i].ToString());
            }
            for (int _i = 0; _i < pQtdValores; _i++)
            {
                _somaTotal = _somaTotal + _valores[_i] * pPeso[_i];
            }
            if (pIsCaixaEcononomica)
            {
                // Only the Caixa routine sets this flag; scaling by 10 changes the remainder, e.g.
                // a sum of 5 gives 50 % 11 = 6 instead of 5.
                _somaTotal = _somaTotal * 10;
            }
            //Obtém o Resto da divisão
            return (_somaTotal % _valorFixo);
        }

        /// <summary>
        /// Descrição: Valida o DV da agência para os bancos específicos na RNF003
        /// </summary>
        /// <param name="pBanco">O banco</param>
        /// <param name="pNrAgencia">Número da agência</param>
        /// <param name="pDvAgencia">Dígito da agência</param>
        /// <param name="pDvCalculado">Dígito da agência calculado</param>
        /// <param name="pMensagemErro">A mensagem de erro, se ocorrer</param>
        public void ValidaDVAgencia(DML.Banco pBanco, string pNrAgencia, string pDvAgencia, out string pDvCalculado, out string pMensagemErro)
        {
            // Passes pWebService as false, so an empty agency digit always meets the digit length
            // check when limits are set.
            ValidaDVAgencia(pBanco, pNrAgencia, pDvAgencia, out pDvCalculado, out pMensagemErro, false);
        }

        /// <summary>
        /// Descrição: Valida o DV da agência para os bancos específicos na RNF003
        /// </summary>
        /// <param name="pBanco">O banco</param>
        /// <param name="pNrAgencia">Número da agência</param>
        /// <param name="pDvAgencia">Dígito da agência</param>
        /// <param name="pDvCalculado">Dígito da agência calculado</param>
        /// <param name="pMensagemErro">A mensagem de erro, se ocorrer</param>
        /// <param name="pWebService">Determina se o método está sendo chamado pelo WebService</param>
        public void ValidaDVAgencia(DML.Banco pBanco, string pNrAgencia, string pDvAgencia, out string pDvCalculado, out string pMensagemErro, bool pWebService)
        {
            // Follows the same order as ValidaDVContaCorrente, but reads pBanco without a null
            // test, so callers must pass a bank.
            pDvCalculado = string.Empty;
            pMensagemErro = string.Empty;
            pNrAgencia = pNrAgencia == null ? string.Empty : pNrAgencia;
            pDvAgencia = pDvAgencia == null ? string.Empty : pDvAgencia;
            // Limits apply inclusively once either is positive; a blank agency fails whenever
            // limits are set.
            if (pBanco.TamanhoMaxAgen > 0 || pBanco.TamanhoMinAgen > 0)
            {
                if (string.IsNullOrWhiteSpace(pNrAgencia) || pBanco.TamanhoMaxAgen < pNrAgencia.Length || pNrAgencia.Length < pBanco.TamanhoMinAgen)
                {
                    pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.AgenciaInvalida);
                    return;
                }
            }
            if (pBanco.TamanhoMaxDvAgen > 0 || pBanco.TamanhoMinDvAgen > 0)
            {
                // In web-service mode an empty agency digit skips the length test, so the computed
                // digit can still be returned below.
                if (!pWebService || pDvAgencia.Length != 0)//webservice passa 0 campos, e quando calcular, atualizar os campos
                {
                    if (pBanco.TamanhoMaxDvAgen < pDvAgencia.Length || pDvAgencia.Length < pBanco.TamanhoMinDvAgen)
                    {
                        //2014/03/11 - tarefa#10325
                        if (pWebService && pBanco.ValidaDvCalcNum)
                        {
                            // Computes the digit only to hand it back in pDvCalculado; the outcome
                            // is still reported as an invalid digit.
                            ValidarDvAgencia(pBanco.Numero, pNrAgencia, pDvAgencia.ToUpper(), out pDvCalculado);
                        }
                        pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.DvAgenciaInvalido);
                        return;
                    }
                }
            }
            // The agency routines set no message of their own, so any mismatch is an error unless
            // AssumirDvCalcAgen is on, in which case pDvCalculado carries the digit to use.
            if (pBanco.ValidaDvCalcNum && !ValidarDvAgencia(pBanco.Numero, pNrAgencia, pDvAgencia.ToUpper(), out pDvCalculado) && !pBanco.AssumirDvCalcAgen)
            {
                pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.DvAgenciaInvalido);
            }
        }

        /// <summary>
        /// Valida DV da agencia 
        /// Criada referente a US#43275
        /// Utilizando como base a js US#43419-RN007
        /// </summary>
        /// <param name="pCodigoBanco">Código do banco</param>
        /// <param name="pCodigoAgencia">Código da agência</param>
        /// <param name="pDv">Dígito verificador</param>
        /// <returns></returns>
        public bool ValidarDvAgencia(string pCodigoBanco, string pCodigoAgencia, string pDv, out string pDvCalculado)
        {
            // Only banks 001, 041 and 237 get a computed agency digit; every other number returns
            // true with an empty pDvCalculado.
            pDvCalculado = string.Empty;
            switch (pCodigoBanco)
            {
                case "001": return ValidaDvAgenciaBancoDoBrasilBradesco(pCodigoBanco, pCodigoAgencia, pDv, out pDvCalculado);
                case "041": return ValidaDvAgenciaBanrisul(pCodigoAgencia, pDv, out pDvCalculado);
                case "237": return ValidaDvAgenciaBancoDoBrasilBradesco(pCodigoBanco, pCodigoAgencia, pDv, out pDvCalculado);
                default: return true;
            }
        }

        /// <summary>
        /// Descrição: Valida o DV da agência para os BANCOS: DOBRASIL e BRADESCO
        /// </summary>
        /// <param name="pCodigoBanco">Código do banco</param>
        /// <param name="pCodigoAgencia">Código da agência</param>
        /// <param name="pDv">Dígito verificador</param>
        /// <returns>DV informado está correto</returns>
        private bool ValidaDvAgenciaBancoDoBrasilBradesco(string pCodigoBanco, string pCodigoAgencia, string pDv, out string pDvCalculado)
        {
            // Weights the first 4 agency digits with 5,4,3,2. For "1234" the sum is 5+8+9+8 = 30,
            // 30 % 11 = 8, and the digit is 11 - 8 = "3".
            pDvCalculado = string.Empty;
            int _somaTotal = 0;
            int _valorFixo = 11;
            string _resultado = null;
            int[] _valores = new int[4];
            int[] _peso = new int[] { 5, 4, 3, 2 };
            for (int x = 0; x < 4; x++)
            {
                _valores[x] = Convert.ToInt32(pCodigoAgencia[x].ToString());
            }
            for (int x = 0; x < 4; x++)
            {
                _somaTotal = _somaTotal + _valores[x] * _peso[x];
            }
            int _resto = _somaTotal % _valorFixo;
            int _valorDv = _valorFixo - _resto;
            // A result of 10 is written "X" for bank 001 and "P" for bank 237. A result of 11
            // (remainder 0) is "0". The letter case only depends on the bank number, so the
            // dispatcher passes only those two numbers here.
            switch (_valorDv)
            {
                case 10:
                    if (pCodigoBanco == "001")
                    {
                        _resultado = "X";
                    }
                    else if (pCodigoBanco == "237")
                    {
                        _resultado = "P";
                    }
                    break;

                case 11:
                    _resultado = "0";
                    break;

                default:
                    _resultado = _valorDv.ToString();
                    break;
            }
            pDvCalculado = _resultado;
            return (string.Compare(_resultado, pDv, true) == 0);
        }

        /// <summary>
        /// Descrição: Valida o DV da agência para o BANRISUL
        /// </summary>
        /// <param name="pCodigoAgencia">Código da agência</param>
        /// <param name="pDv">Dígito verificador</param>
        /// <returns>DV informado está correto</returns>
        private bool ValidaDvAgenciaBanrisul(string pCodigoAgencia, string pDv, out string pDvCalculado)
        {
            // Builds a two-character digit for bank 041. The first character brings a
            // 1,2,1,2-weighted digit sum up to a multiple of ten. The second comes from a
            // modulo-11 sum over the four digits plus that first character.
            pDvCalculado = string.Empty;
            int[] _valores = new int[4];
            int[] _totalMulti = new int[4];
            int[] _peso = new int[] { 1, 2, 1, 2 };
            for (int x = 0; x < 4; x++)
            {
                _valores[x] = Convert.ToInt32(pCodigoAgencia[x].ToString());
                _totalMulti[x] = _valores[x] * _peso[x];
            }
            int _somaTotal = 0;
            foreach (int _resultado in _totalMulti)
            {
                // Products are at most 9*2 = 18, so two-digit products add both digits, e.g. 14
                // adds 5.
                if (_resultado >= 10)
                {
                    int[] vetCombinado = new int[] { Convert.ToInt32(_resultado.ToString()[0].ToString()), Convert.ToInt32(_resultado.ToString()[1].ToString()) };
                    int _valor = vetCombinado[0] + vetCombinado[1];
                    _somaTotal = _somaTotal + _valor;
                }
                else
                {
                    _somaTotal = _somaTotal + _resultado;
                }
            }
            int _dezena = 10;
            int _resto = _somaTotal % _dezena;
            int _valorFaltante;
            if (_resto != 0)
            {
                _valorFaltante = _dezena - _resto;
            }
            else
            {
                _valorFaltante = 0;
            }
            int _valorFaltante2;

            // When the second sum leaves remainder 1, the first digit is raised by one (9 wraps to
            // 0) and the sum is redone. The first digit carries weight 2, and 2*d differs modulo
            // 11 for each d from 0 to 9, so only one first digit can give remainder 1 and the loop
            // adjusts at most once.
            while (true)
            {
                CalcularDv2Banrisul(_valores, _valorFaltante, out _resto);
                int _valorFixo = 11;

                if (_resto == 0)
                {
                    _valorFaltante2 = 0;
                    break;
                }
                else if (_resto == 1)
                {
                    if (_valorFaltante != 9)
                    {
                        _valorFaltante += 1;
                        continue;
                    }
                    else
                    {
                        _valorFaltante = 0;
                        continue;
                    }
                }
                else
                {
                    // For agency "1234" the first digit is 4 (sum 16). The second sum is
                    // 6+10+12+12+8 = 48, 48 % 11 = 4, so the second digit is 7 and the result is
                    // "47".
                    _valorFaltante2 = _valorFixo - _resto;
                    break;
                }
            }

            string _resultado2 = _valorFaltante.ToString() + _valorFaltante2.ToString();
            pDvCalculado = _resultado2;
            return (string.Compare(_resultado2, pDv, true) == 0);
        }

        /// <summary>
        /// Descrição: Calcula os 2 DVs a partir do algoritmo do Banrisul
        /// </summary>
        /// <param name="pValores1">Carteneção dos valores da agência</param>
        /// <param name="pDv1">Valor do 1º DV</param>
        /// <param name="pResto">Resto da divisão</param>
        private void CalcularDv2Banrisul(int[] pValores1, int pDv1, out int pResto)
        {
            // Reads the first four entries of pValores1, so it needs at least four, and uses pDv1
            // as the fifth value with weights 6,5,4,3,2. It returns the sum modulo 11 through
            // pResto.
            int _somaTotal = 0;
            int _valorFixo = 11;
            int[] _valores = new int[5];
            int[] _peso = new int[] { 6, 5, 4, 3, 2 };
            _valores[0] = pValores1[0];
            _valores[1] = pValores1[1];
            _valores[2] = pValores1[2];
            _valores[3] = pValores1[3];
            _valores[4] = pDv1;
            for (int x = 0; x < 5; x++)
            {
                _somaTotal = _somaTotal + (_valores[x] * _peso[x]);
            }
            pResto = _somaTotal % _valorFixo;
        }

        /// <summary>
        /// Descrição: Chamado quando fica foco no campo da Agência da conta
        /// </summary>
        /// <param name="pBanco">O banco</param>
        /// <param name="pNrAgencia">Número da agência</param>
        /// <param name="pDvAgencia">Dígito da agência</param>
        /// <param name="pDvCalculado">Dígito da agência calculado</param>
        /// <param name="pMensagemErro">A mensagem de erro, se ocorrer</param>
        public void ValidarDVAGTextChanged(DML.Banco pBanco, string pNrAgencia, string pDvAgencia, out string pDvCalculado, out string pMensagemErro)
        {
            // Lighter check meant for the agency field: it tests length only, with no blank test
            // and no null replacement. It only fills pDvCalculado. The result of ValidarDvAgencia
            // is dropped, so a wrong agency digit never sets pMensagemErro here.
            pDvCalculado = string.Empty;
            pMensagemErro = string.Empty;
            if (pBanco.TamanhoMaxAgen > 0 || pBanco.TamanhoMinAgen > 0)
            {
                if (pBanco.TamanhoMaxAgen < pNrAgencia.Length || pNrAgencia.Length < pBanco.TamanhoMinAgen)
                {
                    pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.AgenciaInvalida);
                    return;
                }
            }
            if (!pBanco.ValidaDvCalcNum)
            {
                return;
            }
            ValidarDvAgencia(pBanco.Numero, pNrAgencia, pDvAgencia.ToUpper(), out pDvCalculado);
        }

        /// <summary>
        /// Descrição: Chamado quando fica foco no campo da conta corrente
        /// </summary>
        /// <param name="pBanco">O banco</param>
        /// <param name="pNrAgencia">Número da agência</param>
        /// <param name="pNrConta">Número da conta</param>
        /// <param name="pDvConta">Dígito da conta</param>
        /// <param name="pDvCalculado">Dígito da conta calculado</param>
        /// <param name="pMensagemErro">A mensagem de erro, se ocorrer</param>
        public void ValidarDVCCTextChanged(DML.Banco pBanco, string pNrAgencia, string pNrConta, string pDvConta, out string pDvCalculado, out string pMensagemErro)
        {
            // Account counterpart of ValidarDVAGTextChanged: it tests length, then lets
            // ValidarDvCC fill pDvCalculado. A wrong digit is not reported, and pMensagemErro
            // changes only when the routine finds too few characters.
            pDvCalculado = string.Empty;
            pMensagemErro = string.Empty;
            if (pBanco.TamanhoMaxConta > 0 || pBanco.TamanhoMinConta > 0)
            {
                if (pBanco.TamanhoMaxConta < pNrConta.Length || pNrConta.Length < pBanco.TamanhoMinConta)
                {
                    pMensagemErro = DML.EnumUtil.RetornarEnumItemDescricaoFormatada(ErroAgenciaConta.ContaCorrenteInvalida);
                    return;
                }
            }
            if (!pBanco.ValidaDvCalcNum)
            {
                return;
            }
            ValidarDvCC(pBanco.Numero, pNrAgencia, pNrConta, pDvConta.ToUpper(), out pDvCalculado, out pMensagemErro);
        }
    }
}

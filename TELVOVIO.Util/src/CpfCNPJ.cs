/*
 * Formats and validates Brazilian CPF (11-digit) and CNPJ (14-digit) taxpayer numbers, and splits
 * them into body, branch and check digits. The double, long and string overloads all narrow to one
 * long-based validator or one string-based formatter. String input is first reduced with
 * Caracter.OnlyNr.
 */
using System;
using System.Collections.Generic;
namespace TELVOVIO.Util
{
	public class CpfCNPJ
	{
		public enum TipoCPFCNPJ {
			CPF,
			CNPJ
		}

        public enum TipoPessoaNum {
			Indefinido = 0,
			Fisica,
			Juridica,
			CodExterior
		}
		/// <summary>
		/// The match ignores case: F gives Fisica, J gives Juridica, and anything else gives
		/// Indefinido. CodExterior is never returned.
		/// </summary>
		public static TipoPessoaNum Parse(string str) {
			
            if (str.ToUpper() == "F") {
                return TipoPessoaNum.Fisica;
            }
            else if (str.ToUpper() == "J") {
                return TipoPessoaNum.Juridica;
            }
            else {
                return TipoPessoaNum.Indefinido;
            }
        }
		/// <summary>
		/// The numbers of one repeated digit (00000000000 to 99999999999) pass the check-digit test
		/// and are rejected before it.
		/// </summary>
		protected static List<long> obtemListaCpfsInvalidos() {
			var l = new List<long>();
			for (long d = 0; d <= 9; d++)
				l.Add(d * 11111111111);
			return l;
		}

        public static string FormataCpfCNPJ(double pCpfCNPJ, TipoCPFCNPJ pTpPessoa) {
            return FormataCpfCNPJ(Convert.ToInt64(pCpfCNPJ), pTpPessoa);
        }

        public static string FormataCpfCNPJ(long pCpfCNPJ, TipoCPFCNPJ pTpPessoa){
            return FormataCpfCNPJ(pCpfCNPJ.ToString(), pTpPessoa);
        }

        public static string FormataCpfCNPJ(string pCpfCNPJ, TipoCPFCNPJ pTpPessoa) {
            pCpfCNPJ = Caracter.OnlyNr(pCpfCNPJ);

            if (pTpPessoa == TipoCPFCNPJ.CPF)
            {
                // The inserts run right to left so that each index still counts positions in the
                // bare digits: 12345678901 becomes 123456789-01, then 123456.789-01, then
                // 123.456.789-01.
                return Caracter.StrZ(pCpfCNPJ, 11).Insert(9, "-").Insert(6, ".").Insert(3, ".");
            }
            // Any type other than CPF takes the CNPJ layout: 12345678000195 becomes
            // 12.345.678/0001-95.
            return Caracter.StrZ(pCpfCNPJ, 14).Insert(12, "-").Insert(8, "/").Insert(5, ".").Insert(2, ".");
        }

		public static bool ValidaCpfCNPJ(CpfCNPJ.TipoCPFCNPJ pTipo, double pCpfCgc) {
			return ValidaCpfCNPJ(pTipo, pCpfCgc, true);
		}

		public static bool ValidaCpfCNPJ(CpfCNPJ.TipoCPFCNPJ pTipo, String pCpfCgc) {
			return ValidaCpfCNPJ(pTipo, pCpfCgc, true);
		}

		public static bool ValidaCpfCNPJ(CpfCNPJ.TipoCPFCNPJ pTipo, long pCpfCgc) {
			return ValidaCpfCNPJ(pTipo, pCpfCgc, true);
		}

		public static bool ValidaCpfCNPJ(CpfCNPJ.TipoCPFCNPJ pTipo, double pCpfCgc, bool pValidaCPF) {
			long nr = Convert.ToInt64(pCpfCgc);
			return ValidaCpfCNPJ(pTipo, nr, pValidaCPF);
		}

		public static bool ValidaCpfCNPJ(CpfCNPJ.TipoCPFCNPJ pTipo, String pCpfCgc, bool pValidaCPF) {
			long nr;
			// No digits, such as an empty form field, is no number to validate.
			if (!long.TryParse(Caracter.OnlyNr(pCpfCgc), out nr)) {
				return false;
			}
			return ValidaCpfCNPJ(pTipo, nr, pValidaCPF);
		}

		public static bool ValidaCpfCNPJ(CpfCNPJ.TipoCPFCNPJ pTipo, long pCpfCgc, bool pValidaCPF) {
			int[] arr = Matemati.GetArrayValor(pCpfCgc);
			Int16 QtdCorpoMinNr;
            int[] Modelo;
			if (pTipo == CpfCNPJ.TipoCPFCNPJ.CNPJ) {
				QtdCorpoMinNr = 12;
				Modelo = Caracter.ModeloDv9;
                // A long drops leading zeros, so shorter arrays pass. The caps reject any array
                // longer than the body plus two check entries: 14 for CNPJ and 11 for CPF.
                if (arr.Length > 14) {
                    return false;
                }
            }
			else {
				// Only CPF gets the repeated-digit rejection.
				if (pValidaCPF) {                    
						if (obtemListaCpfsInvalidos().Contains(pCpfCgc)) {
							return false;
						}
                }		

				QtdCorpoMinNr = 9;
                Modelo = Caracter.ModeloDv11;
                if (arr.Length > 11) {
                    return false;
                }

            }

			int[] vet = new int[QtdCorpoMinNr];
			int QtdDigitos = 2;
			// The last two entries form the check number; Math.Max keeps the start at 0 for arrays
			// shorter than two.
			int pIni = Math.Max(arr.Length - QtdDigitos, 0);
			int nrDigito = Matemati.ValorArrayAgrupado(arr, pIni, QtdDigitos);
			// The body is copied right-aligned into vet, so unfilled leading slots stay 0 and take
			// the place of the lost leading zeros. A CPF array of 10 entries gives l = 8, which
			// fills vet[1] to vet[8] and leaves vet[0] at 0.
			for (int i = 0, l = arr.Length - QtdDigitos; i < l; i++) {
				vet[vet.Length - l + i] = arr[i];
			}
      
            // The number is valid only when the value Caracter.dv computes from the body with
            // Modelo equals the trailing check number.
            return Convert.ToInt16(Caracter.dv(vet, QtdDigitos, Modelo, 11, '0', '0')) == nrDigito;
		}

		public static string RetornaFilialCpfCnpjSemFormatacao(string pCnpjFormatado, TipoCPFCNPJ pTipo) {
			var strAux = Caracter.OnlyNr(pCnpjFormatado);
            // For 12345678000195 the branch is the four characters before the last two, 0001. CPF
            // has no branch and yields an empty string.
            var strRetornar = pTipo == TipoCPFCNPJ.CNPJ ? strAux.Substring(strAux.Length - 6, 4) : String.Empty;

            return strRetornar.PadLeft(pTipo == TipoCPFCNPJ.CPF ? 0 : 4, pTipo == TipoCPFCNPJ.CPF ? ' ' : '0');
        }
	
        public static string RetornaDigitoCpfCnpjSemFormatacao(string pCnpjFormatado, TipoCPFCNPJ pTipo) {
			var strAux = Caracter.OnlyNr(pCnpjFormatado);
			return strAux.Substring(strAux.Length - 2);
		}

		public static string RetornaCpfCnpjSemFormatacaoDigitoEFilial(string pCnpjFormatado, TipoCPFCNPJ pTipo) {
			var strAux = Caracter.OnlyNr(pCnpjFormatado);
			// CNPJ drops the last six characters and CPF the last two; the rest is zero-padded to
			// 8 or 9. So 12345678000195 gives 12345678.
			var strRetornar = pTipo == TipoCPFCNPJ.CNPJ ? strAux.Substring(0, strAux.Length -6) : strAux.Substring(0, strAux.Length - 2);
		
			return strRetornar.PadLeft(pTipo == TipoCPFCNPJ.CPF ? 9 : 8, '0'); 
		}

		public static void RetornaCpfCnpjCorpoFilialDigito(CpfCNPJ.TipoPessoaNum pTipoPessoaNum, string pCpfCnpj, out string pCorpo, out string pFilial, out string pDigito) {
            // All outputs start empty. Fisica fills the body and check, Juridica also fills the
            // branch, CodExterior copies the input untouched as the body, and Indefinido leaves
            // all three empty.
            pCorpo = pFilial = pDigito = String.Empty;
            if (pTipoPessoaNum == CpfCNPJ.TipoPessoaNum.Fisica) {
                pCorpo = CpfCNPJ.RetornaCpfCnpjSemFormatacaoDigitoEFilial(pCpfCnpj, CpfCNPJ.TipoCPFCNPJ.CPF);
                pDigito = CpfCNPJ.RetornaDigitoCpfCnpjSemFormatacao(pCpfCnpj, CpfCNPJ.TipoCPFCNPJ.CPF);
            }
            else if (pTipoPessoaNum == CpfCNPJ.TipoPessoaNum.Juridica) {
                pCorpo = CpfCNPJ.RetornaCpfCnpjSemFormatacaoDigitoEFilial(pCpfCnpj, CpfCNPJ.TipoCPFCNPJ.CNPJ);
                pFilial = CpfCNPJ.RetornaFilialCpfCnpjSemFormatacao(pCpfCnpj, CpfCNPJ.TipoCPFCNPJ.CNPJ);
                pDigito = CpfCNPJ.RetornaDigitoCpfCnpjSemFormatacao(pCpfCnpj, CpfCNPJ.TipoCPFCNPJ.CNPJ);
            }
            else if (pTipoPessoaNum == CpfCNPJ.TipoPessoaNum.CodExterior) {
                pCorpo = pCpfCnpj;
            }
        }
	}
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Funções de tratamento de caracteres e de cálculo de dígito verificador.
    /// </summary>
    public static class Caracter
    {
        /// <summary>
        /// Pesos do módulo 11 de 2 a 9, aplicados da direita para a esquerda e repetidos (CNPJ).
        /// </summary>
        public static readonly int[] ModeloDv9 = { 2, 3, 4, 5, 6, 7, 8, 9 };

        /// <summary>
        /// Pesos do módulo 11 de 2 a 11, aplicados da direita para a esquerda (CPF).
        /// </summary>
        public static readonly int[] ModeloDv11 = { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };

        /// <summary>
        /// Retorna somente os dígitos do texto; nulo retorna vazio.
        /// </summary>
        public static string OnlyNr(string pTexto)
        {
            return Filtrar(pTexto, false);
        }

        /// <summary>
        /// Retorna somente os dígitos e as letras do texto; nulo retorna vazio.
        /// </summary>
        public static string OnlyNrAlf(string pTexto)
        {
            return Filtrar(pTexto, true);
        }

        private static string Filtrar(string pTexto, bool pLetras)
        {
            var sb = new StringBuilder();
            foreach (char c in pTexto ?? String.Empty)
            {
                if (Char.IsAsciiDigit(c) || (pLetras && Char.IsLetter(c)))
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Primeira letra de cada palavra em maiúscula e as demais em minúscula.
        /// </summary>
        public static string Upper_Lower(string pTexto)
        {
            var cultura = new CultureInfo("pt-BR");
            return cultura.TextInfo.ToTitleCase((pTexto ?? String.Empty).ToLower(cultura));
        }

        /// <summary>
        /// Completa com zeros à esquerda até o tamanho informado.
        /// </summary>
        public static string StrZ(string pTexto, int pTamanho)
        {
            return (pTexto ?? String.Empty).PadLeft(pTamanho, '0');
        }

        /// <summary>
        /// Calcula os pQtdDigitos dígitos verificadores do corpo pelo módulo informado. Cada dígito
        /// usa os pesos do modelo da direita para a esquerda sobre o corpo já acrescido dos dígitos
        /// anteriores; o resultado 10 vira pDigito10 e o 11 vira pDigito11.
        /// </summary>
        public static string dv(int[] pCorpo, int pQtdDigitos, int[] pModelo, int pModulo, char pDigito10, char pDigito11)
        {
            var numeros = new List<int>(pCorpo);
            var digitos = new StringBuilder();
            for (int d = 0; d < pQtdDigitos; d++)
            {
                int soma = 0;
                for (int i = numeros.Count - 1, p = 0; i >= 0; i--, p++)
                {
                    soma += numeros[i] * pModelo[p % pModelo.Length];
                }

                int digito = pModulo - (soma % pModulo);
                char c = digito == 10 ? pDigito10 : digito == 11 ? pDigito11 : (char)('0' + digito);
                digitos.Append(c);
                numeros.Add(c - '0');
            }
            return digitos.ToString();
        }
    }
}

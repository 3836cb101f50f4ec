using System;

namespace TELVOVIO.Util
{
    /// <summary>
    /// Funções numéricas auxiliares.
    /// </summary>
    public static class Matemati
    {
        /// <summary>
        /// Dígitos do número, do mais significativo para o menos significativo.
        /// </summary>
        public static int[] GetArrayValor(long pValor)
        {
            string nr = Math.Abs(pValor).ToString();
            int[] arr = new int[nr.Length];
            for (int i = 0; i < nr.Length; i++)
            {
                arr[i] = nr[i] - '0';
            }
            return arr;
        }

        /// <summary>
        /// Número formado por pQtd dígitos do array a partir da posição pIni.
        /// </summary>
        public static int ValorArrayAgrupado(int[] pArray, int pIni, int pQtd)
        {
            int valor = 0;
            for (int i = pIni; i < pIni + pQtd && i < pArray.Length; i++)
            {
                valor = valor * 10 + pArray[i];
            }
            return valor;
        }

        /// <summary>
        /// Arredonda para pCasas casas decimais, com a metade para cima (afastando do zero). Passa
        /// por decimal para que 12.345 * 100 arredonde como 1234.5.
        /// </summary>
        public static double L_Round(double pValor, int pCasas)
        {
            return Convert.ToDouble(Math.Round(Convert.ToDecimal(pValor), pCasas, MidpointRounding.AwayFromZero));
        }
    }
}
